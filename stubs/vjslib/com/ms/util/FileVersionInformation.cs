// Stand-in for the J# runtime (com.ms.util), written for this project: the version resource of a file as
// properties, read through System.Diagnostics.FileVersionInfo: FileVersionNumber and ProductVersionNumber
// ("major.minor.build.private"), and the resource's strings under their own names.
namespace com.ms.util
{
	public class FileVersionInformation : java.util.Properties
	{
		public FileVersionInformation(string fileName)
		{
			System.Diagnostics.FileVersionInfo v = System.Diagnostics.FileVersionInfo.GetVersionInfo(fileName);
			setProperty("FileVersionNumber", v.FileMajorPart + "." + v.FileMinorPart + "." + v.FileBuildPart + "." + v.FilePrivatePart);
			setProperty("ProductVersionNumber", v.ProductMajorPart + "." + v.ProductMinorPart + "." + v.ProductBuildPart + "." + v.ProductPrivatePart);
			string[] names = { "Comments", "CompanyName", "FileDescription", "FileVersion", "InternalName", "LegalCopyright", "LegalTrademarks", "OriginalFilename", "ProductName", "ProductVersion" };
			string[] values = { v.Comments, v.CompanyName, v.FileDescription, v.FileVersion, v.InternalName, v.LegalCopyright, v.LegalTrademarks, v.OriginalFilename, v.ProductName, v.ProductVersion };
			for (int i = 0; i < names.Length; i++)
			{
				if (values[i] != null)
				{
					setProperty(names[i], values[i]);
				}
			}
		}
	}
}
