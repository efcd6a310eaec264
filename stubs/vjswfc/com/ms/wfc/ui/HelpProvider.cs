// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A WFC help provider over a System.Windows.Forms.HelpProvider (a help file, and per-control help strings).</summary>
	public class HelpProvider : global::com.ms.wfc.core.Component
	{
		private readonly System.Windows.Forms.HelpProvider provider = new System.Windows.Forms.HelpProvider();

		public virtual string getHelpFile() => provider.HelpNamespace;

		public virtual void setHelpFile(string value) => provider.HelpNamespace = value;

		public override void dispose() => provider.Dispose();
	}
}
