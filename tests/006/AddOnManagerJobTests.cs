using System.IO;
using com.renvonix.addon.client;
using com.renvonix.addon.ui;
using Microsoft.Win32;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// The add-on manager's job: an add-on built here from the add-on interface and registered as the client
	/// looks add-ons up (a value under HKLM\SOFTWARE\Renvonix Design Add-Ons naming a folder of .adc files)
	/// is listed by the manager's page, under the name its configuration gives.
	/// </summary>
	public class AddOnManagerJobTests
	{
		private const string Key = @"SOFTWARE\Renvonix Design Add-Ons";

		[Fact]
		public void ManagerListsAnAddOnRegisteredByItsFolder()
		{
			tests.p002.ClientRun.Ensure();
			string dir = Path.Combine(Path.GetTempPath(), "rv-addon-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string addOnInterface = typeof(AddOn).GetMethod("GetAddOnInterface").ReturnType.Assembly.Location;
			var options = new System.CodeDom.Compiler.CompilerParameters(new[] { addOnInterface }, Path.Combine(dir, "TestAddOn.dll"));
			var built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options,
				"public class TestAddOn : RenvonixAddOn.IRenvonixAddOn { public int RootMenuItem { get { return 1; } }" +
				" public string MenuItemText(int id) { return \"Test\"; } public string MenuItemToolTip(int id) { return null; }" +
				" public System.Array SubMenuItems(int id) { return null; } public void setIsAddOnLicensed(bool l) { }" +
				" public bool HasPersistentDataToSave(string s) { return false; } public void SavePersistentData(string s, int h) { }" +
				" public void LoadPersistentData(string s, bool o) { } public object InvokeCommand(int id, string s) { return null; }" +
				" public RenvonixAddOn.ADDONMenuItemState MenuItemState(int id, string s) { return 0; } }");
			Assert.False(built.Errors.HasErrors);
			File.WriteAllText(Path.Combine(dir, "Test.adc"),
				"<ObnoFenAddOn specificationVersion=\"1.0\" friendlyName=\"Test Add-On\"><DLL location=\"TestAddOn.dll\" loadedWhen=\"Invoke\" />" +
				"<Description>Built by the test.</Description><Menu text=\"Test Menu\" /><Property name=\"identifier\" value=\"Test-AddOn\" /></ObnoFenAddOn>");
			RegistryKey key = Registry.LocalMachine.CreateSubKey(Key);
			object before = key.GetValue("Test-AddOn");
			key.SetValue("Test-AddOn", dir);
			AddOnPage page = new AddOnPage();
			try
			{
				page.run();
				Assert.True(ListedNames(page).Contains("Test Add-On"));
				AddOn addOn = null;
				foreach (AddOn registered in new AddOnRegistry().getAddOns())
				{
					if (registered.getIdentifier() == "Test-AddOn")
					{
						addOn = registered;
					}
				}
				Assert.Equal("Test Menu", addOn.getMenuText());
				Assert.Equal(Path.Combine(dir, "TestAddOn.dll"), addOn.configuration.location);
			}
			finally
			{
				page.dispose();
				if (before == null)
				{
					key.DeleteValue("Test-AddOn", false);
				}
				else
				{
					key.SetValue("Test-AddOn", before);
				}
				key.Close();
				Directory.Delete(dir, true);
			}
		}

		private static System.Collections.Generic.List<string> ListedNames(AddOnPage page)
		{
			var names = new System.Collections.Generic.List<string>();
			foreach (System.Windows.Forms.ListViewItem item in ((System.Windows.Forms.ListView)page.addOnList.getPeer()).Items)
			{
				names.Add(item.Text);
			}
			return names;
		}
	}
}
