/*
 * Overlay for a redline preview whose figure is anchored at the redline's anchor point in screen
 * coordinates, using the owning listener to map world points to the screen.
 */
using System;
using com.renvonix.engineering.ui;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.renvonix.geometry;

namespace com.renvonix.engineering.app
{
	public partial class RedlineListener : SceneListener
	{
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed")]
		private class PreviewOverlayAdapter : FigureOverlayAdapter
		{
			private RedlineListener listener;

			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1804:RemovedUnusedLocals")]
			public override FigureUV getFigure()
			{
				// The source given at construction must be a Redline.
				Redline r = ((Redline) getSource());
				// The anchor is mapped to screen coordinates at each call, so the figure follows
				// the current view.
				Point pt = listener.getScreenPoint(r.getAnchorPoint().getPoint());
				// Places the figure at the screen anchor with unit scale, and the placed figure is
				// then returned.
				r.setTransformedFigure(new PointUV(pt.x, pt.y), 1.0);
				return r.getTransformedFigure();
			}

			public PreviewOverlayAdapter(RedlineListener listener, GeometryCanvas canvas, Redline source) : base(canvas, source, false)
			{
				this.listener = listener;
			}
		}

	}
}
