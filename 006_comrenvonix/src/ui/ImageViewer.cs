/*
 * A picture box that, in fixed mode, scales its image to fit the client area, keeps the aspect
 * ratio and centres it. It fills the rest with a brush in the style sheet's toolbar color. The
 * first instance builds the shared static brush, and each instance registers a handler that
 * rebuilds it on every system setting change. dispose asks to remove that handler. With no image,
 * or outside fixed mode, the base painting is used.
 */
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.ui
{
	public class ImageViewer : FlatPictureBox
	{
		private bool @fixed;

		private static Brush BACKGROUND_BRUSH;

		public ImageViewer()
		{
			@fixed = false;
			if (BACKGROUND_BRUSH == null)
			{
				refreshStyleSheetSettings(null, null);
			}
			Application.addOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
		}

		public virtual bool getFixedMode()
		{
			return @fixed;
		}

		public virtual void setFixedMode(bool @fixed)
		{
			this.@fixed = @fixed;
		}

		public override void dispose()
		{
			Application.removeOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
			base.dispose();
		}

		[JavaFlags(4)]
		public override void onPaint(PaintEvent paintevent)
		{
			Bitmap bitmap = new Bitmap(getClientSize().x, getClientSize().y);
			Graphics graphics = bitmap.getGraphics();
			Brush brush = graphics.getBrush();
			graphics.setBrush(BACKGROUND_BRUSH);
			if (getImage() != null && getFixedMode())
			{
				Point size = getImage().getSize();
				Point clientSize = getClientSize();
				double drawnHeight = 0.0;
				double drawnWidth = 0.0;
				double imageWidth = size.x;
				double imageHeight = size.y;
				double aspectRatio = 0.0;
				aspectRatio = imageWidth / imageHeight;
				// Width is fitted first: e.g. a 400x200 image in a 300x300 client gives ratio 2
				// and height 150, which fits, so width becomes 300. If the height overflows, the
				// width comes from the client height instead; a zero marks the side still to
				// derive.
				drawnHeight = clientSize.x / aspectRatio;
				if (drawnHeight > clientSize.y)
				{
					drawnHeight = 0.0;
					drawnWidth = aspectRatio * clientSize.y;
					if (drawnWidth > clientSize.x)
					{
						drawnWidth = 0.0;
					}
				}
				if (drawnHeight == 0.0)
				{
					drawnHeight = drawnWidth / aspectRatio;
				}
				if (drawnWidth == 0.0)
				{
					drawnWidth = aspectRatio * drawnHeight;
				}
				// Drawn sizes are floored and centred; e.g. height 150 in 300 gives offset 75.
				int offsetX = (clientSize.x - new Double(Math.floor(drawnWidth)).intValue()) / 2;
				int offsetY = (clientSize.y - new Double(Math.floor(drawnHeight)).intValue()) / 2;
				// Only the area outside the image is filled; the image is then drawn into the
				// off-screen bitmap, which is copied to the screen in one step.
				graphics.excludeFromClip(offsetX, offsetY, new Double(Math.floor(drawnWidth)).intValue(), new Double(Math.floor(drawnHeight)).intValue());
				graphics.fill(getClientRect());
				graphics.clearClip();
				graphics.drawImage(getImage(), offsetX, offsetY, new Double(Math.floor(drawnWidth)).intValue(), new Double(Math.floor(drawnHeight)).intValue(), true);
				paintevent.graphics.drawImage(bitmap, 0, 0);
			}
			else
			{
				base.onPaint(paintevent);
			}
			graphics.setBrush(brush);
			graphics.dispose();
			bitmap.dispose();
		}

		[JavaFlags(4)]
		public override void onResize(Event @event)
		{
			base.onResize(@event);
			// Repaints on resize only in fixed mode, because the fitted size depends on the client
			// size.
			if (getFixedMode())
			{
				invalidate();
			}
		}

		[JavaFlags(4)]
		public virtual void refreshStyleSheetSettings(object sender, Event @event)
		{
			BACKGROUND_BRUSH = new Brush(StyleSheet.getSingleton().getToolbarColor());
		}
	}
}
