/*
 * Pairs an image with a point. dispose releases the image and clears both, so the getters return
 * null afterwards, and getBitmap returns null whatever image is held.
 */
using com.ms.wfc.ui;


namespace com.renvonix.ui {
	/**
	 * A positioned bitmap
	 */
	public class PositionedBitmap {
	
		private Image image;
		private Point point;

		public PositionedBitmap(Image image, Point point) { 
			this.image = image;
			this.point = point;
		} 
		
		/// <summary>
		/// Must be called at most once, because a second call finds image null and throws
		/// NullReferenceException.
		/// </summary>
		public virtual void dispose() { 
			this.image.dispose();
			this.image = null;
			this.point = null;
		} 
			
		public virtual Image getImage() { 
			return this.image;
		} 

		public virtual Bitmap getBitmap() {
			return null;
		}
		
		public virtual Point getPoint() { 
			return this.point;
		} 
			
		public virtual void setImage(Image image) { 
			this.image = image;
		} 
			
		public virtual void setPoint(Point point) { 
			this.point = point;
		} 

	}  // PositionedBitmap

}  // com.renvonix.ui
