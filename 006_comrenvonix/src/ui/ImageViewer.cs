using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.ui
{
	/// <summary>
	/// Picture box that, in fixed mode, scales the image to fit the client area keeping aspect
	/// ratio, centres it and fills the margins with the toolbar colour.
	/// </summary>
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
			// The handler is subscribed per instance; dispose removes it with an equal handler.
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
			// Drawing into an off-screen bitmap first avoids flicker.
			Bitmap bitmap = new Bitmap(getClientSize().x, getClientSize().y);
			Graphics graphics = bitmap.getGraphics();
			Brush brush = graphics.getBrush();
			graphics.setBrush(BACKGROUND_BRUSH);
			if (getImage() != null && getFixedMode())
			{
				Point size = getImage().getSize();
				Point clientSize = getClientSize();
				double num = 0.0;
				double num2 = 0.0;
				double num3 = size.x;
				double num4 = size.y;
				double num5 = 0.0;
				// Example: a 200x100 image (ratio 2) in a 100x100 client gives height 50, so it is
				// drawn 100x50 at offset (0,25).
				num5 = num3 / num4;
				num = (double)clientSize.x / num5;
				// Too tall at full width, so fit by height instead; width is then ratio times
				// client height.
				if (num > (double)clientSize.y)
				{
					num = 0.0;
					num2 = num5 * (double)clientSize.y;
					if (num2 > (double)clientSize.x)
					{
						num2 = 0.0;
					}
				}
				if (num == 0.0)
				{
					num = num2 / num5;
				}
				if (num2 == 0.0)
				{
					num2 = num5 * num;
				}
				int num6 = (clientSize.x - new Double(Math.floor(num2)).intValue()) / 2;
				int num7 = (clientSize.y - new Double(Math.floor(num)).intValue()) / 2;
				// Only the margins around the image are filled, so the image area is not painted
				// twice.
				graphics.excludeFromClip(num6, num7, new Double(Math.floor(num2)).intValue(), new Double(Math.floor(num)).intValue());
				graphics.fill(getClientRect());
				graphics.clearClip();
				graphics.drawImage(getImage(), num6, num7, new Double(Math.floor(num2)).intValue(), new Double(Math.floor(num)).intValue(), true);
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
			if (getFixedMode())
			{
				// Fit depends on client size, so fixed mode repaints on every resize.
				invalidate();
			}
		}

		[JavaFlags(4)]
		public virtual void refreshStyleSheetSettings(object sender, Event @event)
		{
			// Static brush: a settings change in any viewer updates it for all.
			BACKGROUND_BRUSH = new Brush(StyleSheet.getSingleton().getToolbarColor());
		}
	}
}
