/*
 * Runs the sketch elevation tool. A drag with any button other than right starts the listener's
 * elevation mode at the press point, and releasing the button stops it. Outside elevation mode,
 * mouse moves redraw guide lines at the rolled-over point or at the point under the cursor.
 * initialize turns elevation mode on and allows plain dragging but not lasso dragging. terminate
 * clears the preview and guides and stops elevation mode, while Escape switches back to the base
 * plugin.
 */
using com.ms.vjsharp.cor;

namespace com.renvonix.design.app.sketchXYZ
{
	/// <summary>This plugin houses the functionality of elevation sketchin.</summary>
	public class ElevationPlugin:StackedXYZPlugin
	{
		/// <summary> no additional selection of entities is allowed in the base plugin
		/// </summary>
		public override bool isSelectAllAllowed()
		{
			return false;
		}
		
		/// <summary>Gets the cursorID associated with this plugin 
		///  
		/// </summary>
		[JavaFlags(0)]
		public override System.String getDefaultCursorID()
		{
			return "ELEVATE_CURSOR";
		}
		
		public override void  terminate()
		{
			// Listener cleanup happens before base.terminate so no preview, guides or elevation
			// state outlive the plugin.
			getListener().clearPreview();
			getListener().clearGuideLines();
			getListener().stopElevationMode();
			base.terminate();
		}

		[JavaFlags(4)]
		public override void initHints()
		{
			SketchXYZListener listener = getListener();
			listener.addHintString(SelectionPlugin.PICK_OBJECTS, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ElevationPlugin_PICK_OBJECT"));
			listener.updateHint(SelectionPlugin.PICK_OBJECTS);
		}	
		/// <summary> Called when a plugin is started, initializing the plugin 
		/// </summary>
		[JavaFlags(4)]
		public override void initialize(SketchXYZListener listener)
		{
			// Guide lines are cleared before base initialization so none are left over from the
			// previous plugin.
			listener.clearGuideLines();
			base.initialize(listener, "ACTION_ElevationPlugin");
			enableDragging(true);
			enableLassoDragging(false);
			listener.enableElevationMode(true);
		}
		
		public override void onEscape()
		{
			getListener().setPlugin(getBasePlugin());
		}
		
		[JavaFlags(4)]
		public override void startDragging(int currentX, int currentY)
		{
			// A right-button drag does not enter elevation mode but is still passed to the base
			// drag handling.
			if ((com.ms.wfc.ui.Control.getMouseButtons() & com.ms.wfc.ui.MouseButton.RIGHT) == 0)
			{
				getListener().startElevationMode(new java.lang.Integer(currentX), new java.lang.Integer(currentY));
			}
			base.startDragging(currentX, currentY);
		}
		
		[JavaFlags(4)]
		public override void stopDragging(int currentX, int currentY)
		{
			// The base drag ends first, and elevation mode is stopped afterwards.
			base.stopDragging(currentX, currentY);			
			getListener().stopElevationMode();
		}
		
		[JavaFlags(4)]
		public override void updateMoveLocation(int currentX, int currentY)
		{
			SketchXYZListener listener = getListener();
			if (!listener.inElevationMode())
			{
				// When the rollover hits something, the guides snap to the scene's last picked
				// point; otherwise they use the point under the cursor.
				if (listener.rolloverLocation(currentX, currentY) != null)
				{
					updateGuides(listener.getSceneBuilder().getLastPickedPoint());
				}
				else
				{
					updateGuides(listener.getPointXYZ(currentX, currentY));
				}
				// The canvas is repainted so the moved guides appear at once.
				listener.getActiveCanvas().update();
			}
		}
	}
}
