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
	public sealed class HoleSquarePlugin : com.renvonix.engineering.app.SketchPatternPlugin
	{
		/// <summary>
		/// Registers the square hole type. The constructor is empty, so all behaviour comes from
		/// SketchPatternPlugin; the dialog itself is HoleSquarePage.
		/// </summary>
		public HoleSquarePlugin()
		{
                        	
		}
	}	// Ending of Plugin
}  // Ending of namespace
