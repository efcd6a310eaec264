/*
 * Keeps a single base plugin under a selection plugin, and never lets a stacked plugin become the
 * base, so stacking never nests.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using com.renvonix.utils;
	using com.ms.vjsharp.cor;
	
	/// <summary> A selection plugin layered over a base sketch plugin.
	/// </summary>
	public class StackedXYZPlugin : SelectionPlugin
	{
		[JavaFlags(0)]
		public SketchXYZPlugin basePlugin;
		
		public virtual SketchXYZPlugin getBasePlugin()
		{
			return this.basePlugin;
		}
		
		public virtual void  setBasePlugin(SketchXYZPlugin basePlugin)
		{
			// Stacking onto another stacked plugin takes over its base and terminates it, which
			// keeps the chain one level deep.
			if (basePlugin is StackedXYZPlugin)
			{
				StackedXYZPlugin oldPlugin = (StackedXYZPlugin)basePlugin;
				this.basePlugin = oldPlugin.getBasePlugin();
				oldPlugin.terminate();
			}
			else
			{
				this.basePlugin = basePlugin;
			}
		}
	}
}
