/*
 * Provides the default sketch plugin: base selection with two extra filter bits, elevation mode
 * and dragging enabled, and unrestricted picking.
 */
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.app.sketchXYZ
{
	public sealed class DefaultPlugin : SelectionPlugin
	{
		
		public override int getSelectionFilter()
		{
			// Adds bits 30 (1073741824) and 26 (67108864) to the base filter.
			int filters = base.getSelectionFilter();
			filters |= 1 << 30;
			filters |= 1 << 26;
			return filters;
		}
		
		
		public override void  initialize(SketchXYZListener listener)
		{
			base.initialize(listener, null);
			listener.enableElevationMode(true);
			enableDragging(true);
		}
		
		public override bool getRestrictPick()
		{
			return false;
		}
	}
}
