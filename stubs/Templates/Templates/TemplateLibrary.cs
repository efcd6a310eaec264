// Stand-in for Templates.dll (the product's native library of print dialog templates), written for this project:
// the templates are Windows dialog resources, which this machine's print dialog (the J# runtime stand-in's PrintDlg,
// failing as with no printer) can't show, so no template is found and callers use the stock dialog.
namespace Templates
{
	public static class TemplateLibrary
	{
		/// <summary>The module handle of the named template, 0 when there is none.</summary>
		public static int GetTemplate(string templateName)
		{
			return 0;
		}
	}
}
