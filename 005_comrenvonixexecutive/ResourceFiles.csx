// Build step (run by this part's project after its build, with Mono's csharp): writes the default resource files
// that Localizer reads, ObnoFen.resources and ObnoFenImages.resources, with Localizer's own writer, into each folder
// given after the parts' root folder. In their plainest form: each string ID that the parts' code names literally
// (getLocalizedString, LString) has that ID as its text, but an ID of the STRING_IDS_AND_DEFAULTS tables has the text
// that its table gives (which those lookups fall back to without the files); each image ID gets a
// blank image (an icon where the code casts it to one, as ApplicationHost.getResIcon does), each image-list ID a list of one blank image, and each image
// index ID (LInteger, which Localizer reads from the image file; also the design tree's FEATURE_ICON_ IDs and the drawing
// tree's DRAWING_DRAWING_ICON, which their code picks in a variable first, and the toolbar buttons' <command ID>_ICON, which
// the toolbars compose) index 0 of such a list. A feature's string
// (getFeatureString) is one more string ID; the two that DimensionConstants parses as integers carry the size and style
// of 009's default FontDescription (12, regular) in place of their ID. The resource ID that a repository or general
// user exception is made with (its first argument) is a string ID too.
using System.IO;
using System.Text.RegularExpressions;
using com.ms.wfc.core;

var call = new Regex(@"(\((?:com\.ms\.wfc\.ui\.)?Icon\)\s*(?:\([Oo]bject\)\s*)?[\w.\s]*?)?\b(?:getLocalized|getL|L)(String|StringWithArguments|Integer|ImageList|Image)"
	+ @"(?:\(\s*\(?\s*(?:\((?:System\.)?String\)\s*)?@?""([^""\\]+)""|\([^;""]*\?\s*""([^""\\]+)""\s*:\s*""([^""\\]+)"")");
var resIcon = new Regex(@"getResIcon\(\s*""([^""\\]+)""");  // 006 ApplicationHost's icons, cast to Icon there
var feature = new Regex(@"getFeatureString\(\s*""[^""\\]*""\s*,\s*""([^""\\]+)""");
var featureIcon = new Regex(@"""(FEATURE_ICON_[A-Z0-9_]+|HIDDEN_PART_ICON|DRAWING_DRAWING_ICON)""");  // the design and drawing trees' icon index IDs, chosen before LInteger reads them
var fileFilter = new Regex(@"setFilter\(\s*(?:com\.renvonix\.executive\.locale\.)?LString\.getLocalizedString\(\s*""([^""\\]+)""");  // an open dialog's filter: the ID as description, all files as pattern
var literal = new Regex(@"""([A-Z][A-Z0-9_]+)""");  // a toolbar button's command ID, whose icon index ID is <ID>_ICON (StandardBrowser, CustomToolbarsPage)
var literals = new HashSet<string>();
var cursor = new Regex(@"CursorSponsor\s*\([^;""]*,\s*""([^""\\]+)""\s*\)");  // a cursor sponsor's cursor image ID (its second argument), a blank image
var exception = new Regex(@"new\s+(?:Repository|General)\w*Exception\s*\(\s*""([A-Z][A-Z0-9_]+)""");
var numbers = new Dictionary<string, string> { { "DIMENSION_DEFAULT_FONT_SIZE", "12" }, { "DIMENSION_DEFAULT_FONT_STYLE", "0" } };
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
		foreach (Match m in fileFilter.Matches(text))
			strings.setProperty(m.Groups[1].Value, m.Groups[1].Value + "|*.*");
		foreach (Match m in cursor.Matches(text))
			if (!images.contains(m.Groups[1].Value))
				images.setProperty(m.Groups[1].Value, new com.ms.wfc.ui.Bitmap(16, 16));
		foreach (Match m in exception.Matches(text))
			if (!strings.contains(m.Groups[1].Value))
				strings.setProperty(m.Groups[1].Value, m.Groups[1].Value);
		foreach (Match m in literal.Matches(text))
			literals.Add(m.Groups[1].Value);
		foreach (Match m in table.Matches(text))
			foreach (Match r in row.Matches(m.Value))
				strings.setProperty(r.Groups[1].Value, Regex.Unescape(r.Groups[2].Value));
	}
foreach (string id in literals)
	if (literals.Contains(id + "_ICON") && !images.contains(id + "_ICON"))
		images.setProperty(id + "_ICON", new java.lang.Integer(0));
foreach (string id in placeholders)
	strings.setProperty(id, id + " {0}");
for (int i = 1; i < Args.Length; i++) {
	Directory.CreateDirectory(Args[i]);
	foreach (var entry in new[] { Tuple.Create("ObnoFen", strings), Tuple.Create("ObnoFenImages", images) }) {
		var file = new com.ms.wfc.io.File(Path.Combine(Args[i], entry.Item1 + ".resources"), (int)FileMode.Create);
		com.renvonix.executive.locale.Localizer.persistProperties(file, entry.Item2, 0, 0);
		file.close();
	}
}
