// Build step (run by this part's project after its build, with Mono's csharp): writes the default resource files
// that Localizer reads, ObnoFen.resources and ObnoFenImages.resources, with Localizer's own writer, into each folder
// given after the parts' root folder. In their plainest form: each string ID that the parts' code names literally
// (getLocalizedString, LString) has that ID as its text, but an ID of the STRING_IDS_AND_DEFAULTS tables has the text
// that its table gives (which those lookups fall back to without the files), and a language's name (lang_name_<code>,
// which LocaleCode.toLocalizedLanguage composes) the name that LocaleCode's table gives; each image ID gets a
// blank image (an icon where the code casts it to one, as ApplicationHost.getResIcon does), each image-list ID a list of one blank image (the drawing viewer's, two), and each image
// index ID (LInteger, which Localizer reads from the image file; also the design tree's FEATURE_ICON_ IDs and the drawing
// tree's DRAWING_DRAWING_ICON, which their code picks in a variable first, and the toolbar buttons' <command ID>_ICON, which
// the toolbars compose) index 0 of such a list (the drawing viewer's arrows, 1). A feature's string
// (getFeatureString) is one more string ID; the two that DimensionConstants parses as integers carry the size and style
// of 009's default FontDescription (12, regular) in place of their ID. The resource ID that a repository or general
// user exception is made with (its first argument) is a string ID too, and so is one that ResourceAccessor.getString or
// DesignAdapterSponsorFactory.getString reads, a string constant of a file that hands it to getLocalizedString, a
// selection filter ID that DesignSceneBuilder hands to newFilters, and a profile prototype's custom toolbar category; the
// colour scheme page's IDs of the built-in schemes have the IDs of ColorScheme's names as their text, as the page
// selects a scheme by its name. A string that the code puts into a file dialog's filter is an entry "ID|pattern" of the
// file kind that the code pairs with it (its filter index constant, its name, or the extension that the command or the
// import takes), ending in a bar where the code joins such strings with nothing between.
using System.IO;
using System.Text.RegularExpressions;
using com.ms.wfc.core;

var call = new Regex(@"(\((?:com\.ms\.wfc\.ui\.)?Icon\)\s*(?:\([Oo]bject\)\s*)?[\w.\s]*?)?\b(?:getLocalized|getL|L)(String|StringWithArguments|Integer|ImageList|Image)"
	+ @"(?:\(\s*\(?\s*(?:\((?:System\.)?String\)\s*)?@?""([^""\\]+)""|\([^;""]*\?\s*""([^""\\]+)""\s*:\s*""([^""\\]+)"")");
var resIcon = new Regex(@"getResIcon\(\s*""([^""\\]+)""");  // 006 ApplicationHost's icons, cast to Icon there
var feature = new Regex(@"getFeatureString\(\s*""[^""\\]*""\s*,\s*""([^""\\]+)""");
var featureIcon = new Regex(@"""(FEATURE_ICON_[A-Z0-9_]+|HIDDEN_PART_ICON|DRAWING_DRAWING_ICON)""");  // the design and drawing trees' icon index IDs, chosen before LInteger reads them
var filters = new Dictionary<string, string> {  // each ID's pattern; a trailing bar where the code joins the strings directly
	{ "DLG_ExportFileCommand_473", "*.AD_*|" },  // the native entry (ialibre) of the part and drawing exports; "*.AD_*" is the code's native file pattern
	{ "DLG_ExportFileCommand_DWG_2007", "*.dwg|" }, { "DLG_ExportFileCommand_DWG_2004", "*.dwg|" }, { "DLG_ExportFileCommand_DWG_2000", "*.dwg|" }, { "DLG_ExportFileCommand_DWG_14", "*.dwg|" },
	{ "DLG_ExportFileCommand_DXF_2007", "*.dxf|" }, { "DLG_ExportFileCommand_DXF_2004", "*.dxf|" }, { "DLG_ExportFileCommand_DXF_2000", "*.dxf|" }, { "DLG_ExportFileCommand_DXF_14", "*.dxf|" },
	{ "RENVONIX_JPEG_IMAGE_FILE", "*.jpg|" }, { "RENVONIX_BITMAP_FILE_BMP", "*.bmp|" }, { "RENVONIX_PNG_FILE_PNG", "*.png|" }, { "RENVONIX_TIFF_FILE_TIFF", "*.tiff|" },
	{ "RENVONIX_GIF_FILE_GIF", "*.gif|" }, { "RENVONIX_ENHANCED_METAFILE_FILE", "*.emf|" },  // ExportFileMediator's extension of each format
	{ "DOCINTEROP_FILETYPES", "*.AD_BOM|DOCINTEROP_FILETYPES|*.csv|DOCINTEROP_FILETYPES|*.csv" },  // the BOM export's native, CSV, CSV with hidden rows
	{ "DLG_ImportFileHelper_1057", "*.stp;*.step;*.igs;*.sat;*.3dm;*.dwg;*.dxf;*.cgm" }, { "DLG_ImportFileHelper_AllFiles", "*.*" },  // what ImportFileHelper takes
	{ "DLG_OpenDesign_Filter", "*.AD_*" }, { "DLG_OpenDesign_Drawing", "*.AD_PRT;*.AD_SMP;*.AD_ASM" }, { "DLG_OpenDesign_DRW", "*.AD_DRW" },
	{ "DLG_OpenDesign_BOM", "*.AD_BOM" }, { "DLG_OpenDesign_Symbol_Filter", "*.AD_SYM" }, { "DLG_PDFPublishingWizard_PDFFileFilter", "*.pdf" },
	{ "DLG_CHECK_BODY_RICH_TEXT_FORMAT", "*.rtf" }, { "DLG_BrowserCommandFactory_1401", "*{1}" }, { "DLG_RepositoryCommandFactory_1303", "*.*" } };
var literal = new Regex(@"""([A-Z][A-Z0-9_]+)""");  // a toolbar button's command ID, whose icon index ID is <ID>_ICON (StandardBrowser, CustomToolbarsPage)
var literals = new HashSet<string>();
var selectionFilters = new Regex(@"newFilters\(\s*new\s+string\[\]\s*\{([^}]*)\}");  // DesignSceneBuilder's selection filter IDs, each handed to getLocalizedString by newFilters
var cursor = new Regex(@"CursorSponsor\s*\([^;""]*,\s*""([^""\\]+)""\s*\)");  // a cursor sponsor's cursor image ID (its second argument), a blank image
var bitmap = new Regex(@"getTransparentBitmap\(\s*""([^""\\]+)""");  // an image ID that a page hands its getTransparentBitmap (DimensionOptionsPage, the pattern and hole pages), a blank image
var exception = new Regex(@"new\s+(?:Repository|General)\w*Exception\s*\(\s*""([A-Z][A-Z0-9_]+)""");
var accessor = new Regex(@"(?:\b(?:ResourceAccessor|DesignAdapterSponsorFactory)\.|(?<![.\w]))getString\(\s*""([^""\\]+)""");  // 009's ResourceAccessor and the design tree's DesignAdapterSponsorFactory.getString (bare in its own file)
var category = new Regex(@"\.@?add\(\s*""([A-Z][A-Z0-9_]+)""\s*,\s*new\s+(?:System\.)?[Ss]tring\s*\[\d*\]");  // a profile prototype's custom toolbar category, a key of its features map that StandardBrowser looks up
var constant = new Regex(@"\bconst\s+(?:System\.)?[Ss]tring\s+(\w+)\s*=\s*""([^""\\]+)""");  // a string constant, an ID where the file hands it to getLocalizedString
var numbers = new Dictionary<string, string> { { "DIMENSION_DEFAULT_FONT_SIZE", "12" }, { "DIMENSION_DEFAULT_FONT_STYLE", "0" } };
var schemes = new Dictionary<string, string> { { "VERY_DARK_BACKGROUND_SCHEME", "VERY_DARK_BG_COLOR" }, { "DARK_BACKGROUND_SCHEME", "DARK_BG_COLOR" },
	{ "LIGHT_BACKGROUND_SCHEME", "LIGHT_BG_COLOR" }, { "VERY_LIGHT_BACKGROUND_SCHEME", "VERY_LIGHT_BG_COLOR" } };  // ColorSchemePage's IDs of the built-in schemes, whose texts it matches with ColorScheme's names
var placeholders = new[] { "MODIFY_SELECTION", "HIDE_SELECTION", "EDIT_PARTS_SUBASSEM", "CMD_VIEW_SELECTION" };  // DesignEditor's selection menu texts, which name the selection at their {0}
var table = new Regex(@"(?s)STRING_IDS_AND_DEFAULTS\s*=.*?\}\s*\}\s*;");
var row = new Regex(@"new\s+(?:System\.)?[Ss]tring\[\]\s*\{\s*""([^""\\]+)""\s*,\s*""((?:[^""\\]|\\.)*)""");
var strings = new ResourceSet();
var images = new ResourceSet();
// In part order, so that where the tables of 005 and 014 give an ID different texts, 014's text stands.
foreach (string part in Directory.GetDirectories(Args[0], "0*").OrderBy(part => part))
	foreach (string file in Directory.GetFiles(Path.Combine(part, "src"), "*.cs", SearchOption.AllDirectories)) {
		string text = File.ReadAllText(file);
		foreach (Match m in call.Matches(text))
			for (int g = 3; g < m.Groups.Count; g++) {
				string id = m.Groups[g].Value;
				if (!m.Groups[g].Success) continue;
				switch (m.Groups[2].Value) {
					case "Integer": images.setProperty(id, new java.lang.Integer(0)); break;
					case "ImageList": images.setProperty(id, new com.ms.wfc.ui.ImageListStreamer(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16) })); break;
					case "Image":
						if (m.Groups[1].Success)
							images.setProperty(id, new com.ms.wfc.ui.Icon(System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(16, 16).GetHicon())));
						else if (!images.contains(id))
							images.setProperty(id, new com.ms.wfc.ui.Bitmap(16, 16));
						break;
					default:
						if (!strings.contains(id))
							strings.setProperty(id, id);
						break;
				}
			}
		foreach (Match m in resIcon.Matches(text))
			images.setProperty(m.Groups[1].Value, new com.ms.wfc.ui.Icon(System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(16, 16).GetHicon())));
		foreach (Match m in feature.Matches(text))
			strings.setProperty(m.Groups[1].Value, numbers.ContainsKey(m.Groups[1].Value) ? numbers[m.Groups[1].Value] : m.Groups[1].Value);
		foreach (Match m in featureIcon.Matches(text))
			if (!images.contains(m.Groups[1].Value))
				images.setProperty(m.Groups[1].Value, new java.lang.Integer(0));
		foreach (Match m in cursor.Matches(text).Cast<Match>().Concat(bitmap.Matches(text).Cast<Match>()))
			if (!images.contains(m.Groups[1].Value))
				images.setProperty(m.Groups[1].Value, new com.ms.wfc.ui.Bitmap(16, 16));
		foreach (Match m in exception.Matches(text).Cast<Match>().Concat(accessor.Matches(text).Cast<Match>()).Concat(category.Matches(text).Cast<Match>()))
			if (!strings.contains(m.Groups[1].Value))
				strings.setProperty(m.Groups[1].Value, m.Groups[1].Value);
		foreach (Match m in constant.Matches(text))
			if (Regex.IsMatch(text, @"\b(?:getLocalized|getL|L)String(?:WithArguments)?\(\s*" + m.Groups[1].Value + @"\s*[,)]") && !strings.contains(m.Groups[2].Value))
				strings.setProperty(m.Groups[2].Value, m.Groups[2].Value);
		foreach (Match m in selectionFilters.Matches(text))
			foreach (Match id in literal.Matches(m.Groups[1].Value))
				strings.setProperty(id.Groups[1].Value, id.Groups[1].Value);
		foreach (Match m in literal.Matches(text))
			literals.Add(m.Groups[1].Value);
		foreach (Match m in table.Matches(text))
			foreach (Match r in row.Matches(m.Value))
				strings.setProperty(r.Groups[1].Value, Regex.Unescape(r.Groups[2].Value));
	}
// The drawing tree draws the drawing viewer's images as bitmaps, the view and BOM pages' arrow buttons (ImageButton) as
// icons, and CachedImageList keeps one kind an index: the arrows are the list's second image.
images.setProperty("DRAWING_VIEWER_ICONS", new com.ms.wfc.ui.ImageListStreamer(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) }));
foreach (string id in new[] { "DRAWING_UP_ARROW", "DRAWING_DOWN_ARROW", "DRAWING_LEFT_ARROW", "DRAWING_RIGHT_ARROW", "DRAWING_LEFT_ROTATE_ARROW", "DRAWING_RIGHT_ROTATE_ARROW" })
	images.setProperty(id, new java.lang.Integer(1));
foreach (string id in literals)
	if (literals.Contains(id + "_ICON") && !images.contains(id + "_ICON"))
		images.setProperty(id + "_ICON", new java.lang.Integer(0));
foreach (var filter in filters)
	strings.setProperty(filter.Key, filter.Key + "|" + filter.Value);
foreach (var scheme in schemes)
	strings.setProperty(scheme.Key, scheme.Value);
foreach (string id in placeholders)
	strings.setProperty(id, id + " {0}");
foreach (var code in com.renvonix.executive.locale.LocaleCode.getLocaleCodes())  // the language names, whose IDs LocaleCode composes from its table's codes
	strings.setProperty(com.renvonix.executive.locale.LocaleCode.LANGUAGE_TAG + code.getThreeLetterCode(), code.getLanguage());
for (int i = 1; i < Args.Length; i++) {
	Directory.CreateDirectory(Args[i]);
	foreach (var entry in new[] { Tuple.Create("ObnoFen", strings), Tuple.Create("ObnoFenImages", images) }) {
		var file = new com.ms.wfc.io.File(Path.Combine(Args[i], entry.Item1 + ".resources"), (int)FileMode.Create);
		com.renvonix.executive.locale.Localizer.persistProperties(file, entry.Item2, 0, 0);
		file.close();
	}
}
