/*
 * Pans the design scene by mouse drag: each drag update calls moveScene with the pointer position,
 * while clicks and popup requests are ignored. startDragging records whether remedial rendering
 * was on, switches it off and starts a view change. stopDragging ends the view change and restores
 * the recorded setting, so the two calls must come as a pair. The listener activates itself on
 * construction with rotation disabled and shows the size-all cursor.
 */
using com.renvonix.design.ui;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using Cursor = com.ms.wfc.ui.Cursor;

namespace com.renvonix.design.app
{
		public sealed class DesignPanListener : DesignListener
		{
				/// <summary>
				/// Holds a meaningful value only between startDragging and stopDragging. A stop
				/// without a prior start restores false, the field's default.
				/// </summary>
				private bool wasRemedialRendering;

				public DesignPanListener(DesignSceneViewer viewer) : base(viewer, "ACTION_DesignPanListener")
				{
						this.activate();
						this.disableRotation();
				}

				public override bool isStackable()
				{
						return true;
				}

				[JavaFlags(4)]
				public override bool executePopupMenuCommand(int currentX, int currentY)
				{
						return false;
				}

				[JavaFlags(4)]
				public override void executeClickCommand(int currentX, int currentY)
				{
				}

				[JavaFlags(4)]
				public override Cursor getCurrentCursor()
				{
						return Cursor.SIZEALL;
				}

				[JavaFlags(4)]
				public override void startDragging(int currentX, int currentY)
				{
						this.wasRemedialRendering = this.getActiveCanvas().isRemedialRenderingEnabled();
						this.getActiveCanvas().enableRemedialRendering(false);
						this.getActiveCanvas().setWantRemedial(false);
						this.getViewer().startChangingView(true);
				}

				[JavaFlags(4)]
				public override void stopDragging(int currentX, int currentY)
				{
						this.getViewer().stopChangingView();
						this.getActiveCanvas().enableRemedialRendering(this.wasRemedialRendering);
						this.getActiveCanvas().setWantRemedial(this.wasRemedialRendering);
				}

				[JavaFlags(4)]
				public override void updateMoveLocation(int currentX, int currentY)
				{
				}

				[JavaFlags(4)]
				public override void updateDragLocation(int currentX, int currentY)
				{
						this.moveScene(currentX, currentY);
				}
		}
}
