using com.ms.wfc.core;
using com.ms.wfc.ui;

using com.renvonix.design.app;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.executive;


namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Summary description for Plugin.
	/// </summary>
	public sealed class HoleSingleDPlugin : com.renvonix.engineering.app.SketchPatternPlugin
	{
		/// <summary>
		/// Registers the single-flat hole type. The constructor is empty, so all behaviour comes
		/// from SketchPatternPlugin; the dialog itself is HoleSingleDPage.
		/// </summary>
		public HoleSingleDPlugin()
		{
                        	
		}
	}	// Ending of Plugin
}  // Ending of namespace
