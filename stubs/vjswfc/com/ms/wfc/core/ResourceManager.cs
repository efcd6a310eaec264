// Stand-in for WFC (com.ms.wfc.core), written for this project: the naming of localized resource files.
namespace com.ms.wfc.core
{
	public class ResourceManager
	{
		/// <summary>The file name of a base resource file for a locale: base + '.' + culture name + extension (e.g. "App.de-DE.resources").</summary>
		public static string getLocaleFileNameFromBase(global::com.ms.wfc.app.Locale locale, string baseFileName)
		{
			string name = locale.toCulture().Name;
			int dot = baseFileName.LastIndexOf('.');
			return dot < 0 ? baseFileName + "." + name : baseFileName.Substring(0, dot) + "." + name + baseFileName.Substring(dot);
		}
	}
}
