using System;
using System.IO;
using System.Threading;
using com.ms.wfc.ui;
using com.renvonix.executive;
using Xunit;

namespace tests.p005
{
	/// <summary>
	/// Executive.main with no licence key: the start shows the licence key page, refuses a key
	/// entered there (the licensing library is absent) and goes no further when the user exits.
	/// </summary>
	[Collection("Executive")]
	public class LicenceCheckTests
	{
		[Fact]
		public void StartStopsAtTheLicencePageAndRefusesAnEnteredKey()
		{
			string home = Path.Combine(Path.GetTempPath(), "p005-" + Guid.NewGuid().ToString("N")) + "/";
			object first = null;
			object second = null;
			string[] handedOn = null;
			// A start begins with no executive; one that another test made is put back afterwards.
			object before = SplashDriver.SetExecutive(null);
			SplashDriver.WithHomeDirectory(home, () =>
			{
				Thread user = new Thread(() =>
				{
					first = SplashDriver.WaitForPage("LicenseKeySplashPage", null);
					if (first != null)
					{
						Edit[] edits = (Edit[])SplashDriver.Field(first, "keyEdits");
						SplashDriver.Press(first, ILicenseCheck.RESULT_OK, () => { foreach (Edit edit in edits) edit.setText("ABCDE"); });
						second = SplashDriver.WaitForPage("LicenseKeySplashPage", first);
					}
					// Whatever shows now is left through its exit button, so that main returns.
					SplashDriver.Press(second ?? SplashDriver.WaitForPage(null, null), second != null ? ILicenseCheck.RESULT_EXIT : SplashForm.BUTTON_EXIT);
				});
				user.Start();
				// As the launcher starts it without arguments.
				Executive.main(new string[] { "-y" });
				user.Join();
				handedOn = Executive.getSingleton().getApplicationArguments();
			});
			SplashDriver.SetExecutive(before);
			Directory.Delete(home, true);

			Assert.NotNull(first);
			Assert.Equal(1, SplashDriver.Field(first, "queryType"));
			Assert.NotNull(second);
			// The page comes back as "the entered key is invalid", holding the key that was typed.
			Assert.Equal(2, SplashDriver.Field(second, "queryType"));
			Assert.Equal("ABCDE-ABCDE-ABCDE-ABCDE-ABCDE", SplashDriver.Field(second, "previousKey"));
			// "-y" is the executive's own switch: the client, which refuses it, is handed nothing.
			Assert.Empty(handedOn);
		}

		/// <summary>The executive's clean-up closes the splash form that still shows its progress page.</summary>
		[Fact]
		public void TheSplashFormClosesAtTheEndThoughAPageIsShown()
		{
			SplashForm form = SplashForm.getSingleton();
			form.setVisible(true);
			form.displayFullProgress("Starting", null);

			SplashForm.terminate();

			Assert.True(((System.Windows.Forms.Control)form.getPeer()).IsDisposed);
		}
	}
}
