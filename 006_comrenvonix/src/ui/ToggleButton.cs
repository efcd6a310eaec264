/*
 * Draws an image button that flips a pressed flag on each click and paints a two-pixel raised or
 * sunken border from that flag. The constructor sizes the control to the image plus four pixels. A
 * left mouse release goes through onClick, which toggles pressed before the base handler runs, and
 * then forces an immediate repaint so the border swaps. onPaint copies the image into a
 * transparent bitmap keyed on maskColor and centres it inside the border.
 */
namespace com.renvonix.ui {
	using com.ms.lang;
	using com.ms.vjsharp.cor;
	using com.ms.wfc.ui;
	using com.ms.wfc.core;
	using com.ms.win32;

	[JavaInterfaces("1;com/ms/wfc/ui/IButtonControl;")]
	public class ToggleButton : com.renvonix.ui.LocalizableControl, IButtonControl {
		private com.ms.wfc.ui.Image image = null;
		private com.ms.wfc.ui.Point imageSize = new com.ms.wfc.ui.Point();
		private bool pressed = false;
		private com.ms.wfc.ui.Color maskColor = com.ms.wfc.ui.Color.WHITE;

		public ToggleButton(com.ms.wfc.ui.Image image, bool pressed) 
		{
			this.image = image;
			this.pressed = pressed;
			// imageSize must be set before setSize, which reads it back; image must be non-null,
			// since its size is read here.
			setImageSize(image);
			// Four extra pixels leave two on each side for the border: a 16x16 image gives a 20x20
			// control.
			setSize(new com.ms.wfc.ui.Point(getImageSize().x + 4, getImageSize().y + 4));
		}

		public virtual void notifyDefault(bool isDefaultButton) {
			invalidate();
			this.update();
		}

		public virtual void performClick() {
			onClick(com.ms.wfc.core.Event.EMPTY);
		}

		[JavaFlags(4)]
		public override CreateParams getCreateParams() {
			com.ms.wfc.ui.CreateParams createParams = base.getCreateParams();
			createParams.className = "BUTTON";
			createParams.style |= 2 | 8 | 1;
			return createParams;
		}

		[JavaFlags(4)]
		public virtual com.ms.wfc.ui.Point getImageSize() {
			return imageSize;
		}

		[JavaFlags(4)]
		public override void onClick(com.ms.wfc.core.Event @event) {
			bool toggle = true;
			// XOR with true inverts the flag, so each click, whether from the mouse or from
			// performClick, flips the state exactly once.
			pressed ^= toggle;
			base.onClick(@event);
		}

		[JavaFlags(4)]
		public override void onMouseUp(com.ms.wfc.ui.MouseEvent @event) {
			if (@event.button == MouseButton.LEFT) {
				invalidate();
				onClick(com.ms.wfc.core.Event.EMPTY);
				this.update();
			}
			base.onMouseUp(@event);
		}

		[JavaFlags(4)]
		public override void onPaint(com.ms.wfc.ui.PaintEvent @event) {
			drawImage(@event.graphics);
		}

		private void draw3DBorder(com.ms.wfc.ui.Graphics graphics, com.ms.wfc.ui.Rectangle rect) {
			com.ms.wfc.ui.Pen savePen = graphics.getPen();
			// The top and left edges are two lines thick and use pen 17 when released and 15 when
			// pressed; the bottom and right edges swap the pens, so the bevel inverts when
			// pressed.
			graphics.setPen(StyleSheet.getSingleton().getStandardPen(!pressed ? 17 : 15));
			graphics.drawLine(rect.x, rect.y, rect.x + rect.width - 1, rect.y);
			graphics.drawLine(rect.x, rect.y + 1, rect.x + rect.width - 1, rect.y + 1);
			graphics.drawLine(rect.x, rect.y, rect.x, rect.y + rect.height - 1);
			graphics.drawLine(rect.x + 1, rect.y, rect.x + 1, rect.y + rect.height - 1);
			graphics.setPen(StyleSheet.getSingleton().getStandardPen(!pressed ? 15 : 17));
			graphics.drawLine(rect.x + rect.width - 1, rect.y, rect.x + rect.width - 1, rect.y + rect.height - 1);
			graphics.drawLine(rect.x + rect.width - 2, rect.y, rect.x + rect.width - 2, rect.y + rect.height - 2);
			graphics.drawLine(rect.x, rect.y + rect.height - 1, rect.x + rect.width - 1, rect.y + rect.height - 1);
			graphics.drawLine(rect.x, rect.y + rect.height - 2, rect.x + rect.width - 1, rect.y + rect.height - 2);
			graphics.setPen(savePen);
		}

		private void drawImage(com.ms.wfc.ui.Graphics graphics) {
			com.ms.wfc.ui.Rectangle rect = getClientRect();
			com.ms.wfc.ui.Bitmap bitmap = new com.ms.wfc.ui.Bitmap(imageSize.x, imageSize.y);
			com.ms.wfc.ui.Graphics doubleBufferGraphics = bitmap.getGraphics();
			// Pixels matching maskColor, white by default, are treated as transparent when the
			// bitmap is drawn onto the control.
			bitmap.setTransparent(true);
			bitmap.setTransparentColor(maskColor);
			doubleBufferGraphics.drawImage(image, 0, 0);
			draw3DBorder(graphics, rect);
			// This offset centres the image: a 20x20 client area with a 16x16 image puts it at
			// (2,2), just inside the border.
			graphics.drawImage(bitmap, (rect.width - imageSize.x) / 2, (rect.height - imageSize.y) / 2);
			// A new bitmap is created on every paint, so it and its graphics are disposed here
			// each time.
			doubleBufferGraphics.dispose();
			bitmap.dispose();
		}

		private void setImageSize(com.ms.wfc.ui.Image image) {
			imageSize = image.getSize();
		}

		[JavaFlags(41)]
		public new class ClassInfo : com.renvonix.ui.LocalizableControl.ClassInfo {
			public ClassInfo() {
			}
		}
	}
}
