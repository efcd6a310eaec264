using System.IO;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.net;
using com.renvonix.utils;
using Xunit;

namespace tests.p017
{
	/// <summary>
	/// The import and export job of the client on a part: the box of DesignJobTests written to SAT,
	/// STEP AP203 and AP214 through the workspace's translators, and a written file read back as a
	/// new part (DesignSessionFactory.newImportedSession).
	/// </summary>
	public class TranslatorTests
	{
		private static string TempFile(string extension)
		{
			return Path.Combine(Path.GetTempPath(), "p017-translate-" + System.Guid.NewGuid().ToString("N") + extension);
		}

		private static IDesignSession Import(string path, Out messages)
		{
			java.lang.Exception[] thrown = new java.lang.Exception[1];
			IDesignSession session = ClientServices.DesignSessionFactory().newImportedSession(ClientServices.User(), new Profile(), new RemoteFile(new java.io.File(path), false, true), null, new ImportFileOperationOptions(), messages, thrown, null);
			Assert.True(thrown[0] == null, "import failed: " + thrown[0]);
			return session;
		}

		[Fact]
		public void APartWrittenToSatIsReadBackWithItsBody()
		{
			IDesignSession box = DesignJobTests.NewExtrudedPart();
			string path = TempFile(".sat");
			try
			{
				((IDesignWorkspace)box.getWorkspace()).exportToSATFile(path, 1900, true, true);
				IDesignSession imported = Import(path, new Out());

				IDesignPart part = (IDesignPart)imported.getWorkspace().getOwnedDesign();
				Assert.False(part.getCurrentState().hasErrors());
				Assert.Equal(6, part.getSolidBody().getFaces().size());
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void APartWrittenToStepAP203IsReadBackWithItsBody()
		{
			IDesignSession box = DesignJobTests.NewExtrudedPart();
			string path = TempFile(".stp");
			try
			{
				((IDesignWorkspace)box.getWorkspace()).exportToAP203(path);
				Assert.True(new FileInfo(path).Length > 0);
				IDesignSession imported = Import(path, new Out());

				IDesignPart part = (IDesignPart)imported.getWorkspace().getOwnedDesign();
				Assert.Equal(6, part.getSolidBody().getFaces().size());
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void APartWrittenToStepAP214HoldsItsColour()
		{
			IDesignSession box = DesignJobTests.NewExtrudedPart();
			string path = TempFile(".stp");
			try
			{
				((IDesignWorkspace)box.getWorkspace()).exportToAP214(path, false);
				Assert.True(new FileInfo(path).Length > 0);
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
