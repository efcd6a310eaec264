using System.IO;
using com.ms.wfc.core;
using com.renvonix.executive.locale;
using Xunit;

namespace tests.p005
{
	/// <summary>The strings file that the build's resource step writes (ResourceFiles.csx).</summary>
	public class ResourceFilesTests
	{
		/// <summary>
		/// A string ID looked up through ResourceAccessor.getString (a built-in colour scheme's name), through
		/// DesignAdapterSponsorFactory.getString (a design tree category), through a string constant handed to
		/// getLocalizedString (the restore page's disclaimer), among the selection filter IDs handed to DesignSceneBuilder's
		/// newFilters (a filter's name) or as a key of a profile prototype's custom toolbar features (a category) has its ID
		/// as its text; the colour scheme page's ID of a built-in scheme has the ID of ColorScheme's name, as the page
		/// selects the scheme by that name.
		/// </summary>
		[Fact]
		public void EachLookupFormsIDHasItsIDAsItsText()
		{
			IResourceSet strings = Localizer.depersistProperties(Path.Combine(Localizer.getResourceDirectoryPath(), "ObnoFen.resources"));
			foreach (string id in new string[] { "VERY_DARK_BG_COLOR", "PLANES", "RENVONIX_EVERY_REPOSITORY_CONTAINS", "CMD_FILTER_FACE",
				"CUSTOM_TOOLBAR_COMMAND_CATEGORY_PARTS_FILE" })
				Assert.Equal(id, strings.getProperty(id));
			Assert.Equal("VERY_DARK_BG_COLOR", strings.getProperty("VERY_DARK_BACKGROUND_SCHEME"));
		}
	}
}
