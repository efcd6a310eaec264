/*
 * Wraps one control in a container that paints a 2-pixel blue rectangle around it. The constructor
 * saves the control's location, makes it the only child, moves it to (4,4) and sizes itself 7
 * pixels larger each way. getNewLocation returns the saved location shifted 4 up and left, so the
 * child keeps its screen position.
 */
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	public class BorderDecorator : LocalizableControl
	{
		private const int SOLID_PEN_STYLE = 0;

		private Control component;
		private Point oldLocation;
		private readonly int penWidth = 2;

		public BorderDecorator(Control component)
		{
			this.component = component;
			oldLocation = component.getLocation();
			setControls(new Control[] {component});
			component.setLocation(4, 4);
			setSize();
		}

		public virtual Point getNewLocation()
		{
			return new Point(oldLocation.x - 4, oldLocation.y - 4);
		}

		public override void onPaint(PaintEvent @event)
		{
			BorderDecorator instance = this;
			instance.drawImage(@event.graphics);
			base.onPaint(@event);
		}

		private void drawImage(Graphics graphics)
		{
			Pen oldPen = graphics.getPen();

			Pen pen = new Pen(new Color(50, 100, 250), SOLID_PEN_STYLE, 2);
			graphics.setPen(pen);
			// With a 100×20 child, the rectangle runs from (1,1) and is 106×26.
			Rectangle r = new Rectangle(1, 1, component.getWidth() + 6, component.getHeight() + 6);
			graphics.drawRect(r);

			graphics.setPen(oldPen);
			pen.dispose();
		}

		private void setSize()
		{
			Point sz = component.getSize();
			setSize(sz.x + 7, sz.y + 7);
		}

		public class ClassInfo : LocalizableControl.ClassInfo
		{
			public ClassInfo()
			{
			}
		}
	}
}
