using System;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;

namespace tests.p005
{
	/// <summary>
	/// Plays the user of a running executive from another thread: waits for the splash form to show
	/// a page and presses its buttons on the form's own thread. Works through reflection, so it also
	/// drives an executive that the launcher loaded itself.
	/// </summary>
	internal static class SplashDriver
	{
		public const string ProductKey = @"Software\Renvonix, Inc.\Renvonix Design";

		/// <summary>Runs <paramref name="body"/> with HKLM's HomeDirectory set to <paramref name="home"/>, then restores it.</summary>
		public static void WithHomeDirectory(string home, Action body)
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ProductKey))
			{
				object old = key.GetValue("HomeDirectory");
				key.SetValue("HomeDirectory", home);
				try
				{
					body();
				}
				finally
				{
					if (old == null)
						key.DeleteValue("HomeDirectory", false);
					else
						key.SetValue("HomeDirectory", old);
				}
			}
		}

		/// <summary>The page of class <paramref name="pageClass"/> (any when null) that a loaded executive's splash form shows, other than <paramref name="previous"/>; null after 30 s.</summary>
		public static object WaitForPage(string pageClass, object previous)
		{
			for (int i = 0; i < 300; i++)
			{
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type form = assembly.GetName().Name == "renvonix-executive" ? assembly.GetType("com.renvonix.executive.SplashForm") : null;
					if (form == null || !(bool)form.GetMethod("isClassInitialized").Invoke(null, null))
						continue;
					object page = Field(form.GetMethod("getSingleton").Invoke(null, null), "currentPage");
					if (page != null && page != previous && (pageClass == null || page.GetType().Name == pageClass))
						return page;
				}
				Thread.Sleep(100);
			}
			return null;
		}

		/// <summary>Ends the page shown by the splash form of <paramref name="page"/>'s executive with a button's result, on the form's thread.</summary>
		public static void Press(object page, int result, Action before = null)
		{
			Type formType = page.GetType().Assembly.GetType("com.renvonix.executive.SplashForm");
			object form = formType.GetMethod("getSingleton").Invoke(null, null);
			System.Windows.Forms.Control peer = (System.Windows.Forms.Control)formType.GetMethod("getPeer").Invoke(form, null);
			peer.BeginInvoke((Action)(() =>
			{
				before?.Invoke();
				formType.GetMethod("exitModal").Invoke(form, new object[] { result });
			}));
		}

		/// <summary>Makes <paramref name="executive"/> the one that Executive.getSingleton gives (null: none yet, as at a start); returns the one before.</summary>
		public static object SetExecutive(object executive)
		{
			FieldInfo singleton = typeof(com.renvonix.executive.Executive).GetField("singleton", BindingFlags.NonPublic | BindingFlags.Static);
			object before = singleton.GetValue(null);
			singleton.SetValue(null, executive);
			return before;
		}

		public static object Field(object target, string name)
		{
			return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
		}
	}
}
