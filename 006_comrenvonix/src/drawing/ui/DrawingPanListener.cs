using System;
using com.renvonix.ui;
using com.renvonix.engineering;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.design;

namespace com.renvonix.drawing.ui
{
	/// <summary>
	/// Pan tool. It can be stacked on top of another tool and has no popup menu.
	/// </summary>
	public sealed class DrawingPanListener : DrawingListener
	{
		private bool wasRemedialRendering;
		
		private PointUV lastPoint;
		
		public DrawingPanListener(SheetViewer viewer) : base(viewer, "ACTION_DrawingPanListener")
		{
			activate();
		}  //  end of 'DrawingPanListener' constructor.
		
		public override bool  isStackable()
		{
			return true;
		}  //  end of override 'isStackable'.
		
		public override bool  executePopupMenuCommand(System.Int32 currentX, System.Int32 currentY)
		{
			return false;
		}  //  end of override 'executePopupMenuCommand'.
		
		public override com.ms.wfc.ui.Cursor  getCurrentCursor()
		{
			return com.ms.wfc.ui.Cursor.SIZEALL;
		}  //  end of override 'getCurrentCursor'.
		
		public override void  onActivate()
		{
			base.onActivate();
		}  //  end of override 'onActivate'.
		
		public override void  onDeactivate()
		{
			base.onDeactivate();
		}  //  end of override 'onDeactivate'.
		
		public override void  startDragging(System.Int32 currentX, System.Int32 currentY)
		{
			
			getViewer().startChangingView();
			// Remedial rendering is switched off while dragging and the previous setting is saved.
			// stopDragging restores that saved value rather than forcing the setting on.
			wasRemedialRendering = getActiveCanvas().isRemedialRenderingEnabled();
			getActiveCanvas().enableRemedialRendering(false);
			lastPoint = getActiveCanvas().getFrontPoint(currentX, currentY);
			
		}  //  end of override 'startDragging'.
		
		public override void  stopDragging(System.Int32 currentX, System.Int32 currentY)
		{
			
			// The setting is restored before the forced render, so the final frame is drawn with
			// the normal setting.
			getActiveCanvas().enableRemedialRendering(wasRemedialRendering);
			getActiveCanvas().forceUpdateRender();
			getViewer().invalidate();
			getViewer().stopChangingView();
		}  //  end of override 'stopDragging'.
		
		public override void  updateDragLocation(System.Int32 currentX, System.Int32 currentY)
		{
			moveScene(currentX, currentY);
		}  //  end of override 'updateDragLocation'.
		
		public override void  updateMoveLocation(System.Int32 currentX, System.Int32 currentY)
		{
		}  //  end of override 'updateMoveLocation'.
		
	}
}
