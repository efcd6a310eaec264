/*
 * Identifies one planar clipping region of a drawing view and forwards body, transform and removal
 * requests to that view with the stored region id. Two identifiers are equal when their region ids
 * match and both refer to the same view object. GetHashCode returns 1 for every instance, so equal
 * identifiers always hash alike and hashed collections rely on Equals to tell them apart.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.topology;
namespace com.renvonix.drawing.ui {
	
	public class DrawingViewPlanarClippingBodyIdentifier {
		private IDrawingView drawingView;
		private int clippingRegionId;
		
		public DrawingViewPlanarClippingBodyIdentifier(IDrawingView drawingView, int clippingRegionId) {
			this.drawingView = drawingView;
			this.clippingRegionId = clippingRegionId;
		}
		
		public virtual int getClippingRegionId() {
			return clippingRegionId;
		}
		
		public virtual ISolidBody getPlanarClippingBody() {
			return drawingView.getPlanarClippingBody(clippingRegionId);
		}
		
		public virtual IDrawingView getDrawingView() {
			return drawingView;
		}
		
		public virtual TransformXYZ getTransform() {
			return drawingView.getClippedModelTransform(clippingRegionId);
		}
		
		public override bool Equals(Object other) {
			bool lvarRet;
			if (!(other is DrawingViewPlanarClippingBodyIdentifier)) {
				lvarRet = false;
			}
			else if (clippingRegionId != ((DrawingViewPlanarClippingBodyIdentifier) other).clippingRegionId) {
				lvarRet = false;
			}
			else {
				// Views are compared by reference, not by calling Equals.
				lvarRet = (drawingView == ((DrawingViewPlanarClippingBodyIdentifier) other).drawingView);
			}
			return lvarRet;
		}
		
		public virtual void removePlanarClippingBody(ISolidBody targetBody) {
			drawingView.removePlanarClippingBody(clippingRegionId, targetBody);
		}
		
		public override int GetHashCode() {
			return 1;
		}
	}
}
