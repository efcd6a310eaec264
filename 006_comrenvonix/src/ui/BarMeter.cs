using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	/**
	 * This class implements an old fashion bar type audio level meter.
	 */
	public class BarMeter : LocalizableControl
	{
		/// <summary>
		/// Setting this style makes the control paint itself, which onPaint and onEraseBackground
		/// depend on.
		/// </summary>
		private const int USER_PAINT_STYLE = 2;

		//the bottom languge coloring break point.
		private const float LOW_SPAN = 0.6f;
		//the medium language coloring break point.
		private const float MEDIUM_SPAN = 0.2f;
		//the high languge coloring break point.
		private const float HIGH_SPAN = 1-(LOW_SPAN+MEDIUM_SPAN);

		//the border color of this button.
		private static readonly Color BORDER_COLOR = Color.DARKGRAY;
		// The border is drawn with a one-pixel pen of BORDER_COLOR.
		private const int BORDER_WIDTH = 1;
		//the background color of this button.
		private static readonly Color BACKGROUND_COLOR = Color.WHITESMOKE;
		//the off tick color of this button.
		private static readonly Color OFF_COLOR = Color.GRAY;
		//the low level tick color of this button.
		private static readonly Color LOW_COLOR = Color.LIME;
		//the medium level tick color of this button.
		private static readonly Color MEDIUM_COLOR = Color.YELLOW;
		//the high level tick color of this button.
		private static readonly Color HIGH_COLOR = Color.RED;

		//the normal bar height.
		private const int MAX_BAR_HEIGHT = 5;
		//the new minimum number of bars.
		private const int MIN_BAR_COUNT = 5;
		//vertical spacing between bars.
		private const int BAR_SPACING = 1;

		//how many meter widgets are on the screen.
		private static int referenceCount = 0;

		//the brush used to draw the border background.
		private static Brush borderBrush;
		//the brush used for inactive meters.
		private static Brush offBrush;
		//the brush used for low level meters.
		private static Brush lowBrush;
		//the brush used for medium level meters.
		private static Brush mediumBrush;
		//the brush used for high level meters.
		private static Brush highBrush;
		//the pen used to draw the border.
		private static Pen borderPen;
		//the off pen used to draw meter bars.
		private static Pen offPen;
		//the pen used to draw meter bars ranging from zero to a the LOW_SPAN value.
		private static Pen lowPen;
		//the pen used to draw meter bars ranging from the LOW_SPAN to MEDIUM_SPAN.
		private static Pen mediumPen;
		//the pen used to draw the bars rangeing from the MEDIUM_SPAN to 100.
		private static Pen highPen;

		//the invoker used to set the value of this meter.
		private readonly SetValueInvoker setValueInvoker;
		//the rectangle that is used to draw the border.
		private Rectangle border;
		//the rectangles that represent the meter bars being drawn.
		private Rectangle[] bars;
		//the level at which we start coloring with the medium color.
		private int mediumAt;
		//the level at which we start coloring with the high color.
		private int highAt;
		//the current value of this meter.
		private int currentValue;

		/**
		 * This constructor creates a new bar meter. It also creates all of the paint
		 * brushes and pens.
		 */
		public BarMeter()
		{
			// Nothing in this class calls the invoker; it is kept for callers that set the value
			// from a background thread.
			setValueInvoker = new SetValueInvoker(this, "setValue");

			setStyle(USER_PAINT_STYLE, true);
			// Every constructed meter raises the shared reference count, and dispose must lower it
			// again or the shared pens and brushes are never released.
			createBrushes();
		}

		/**
		 * This method gets called before it is been garbage collected
		 * so that it can release any of its shared resources.
		 */
		public override void dispose()
		{
			// Must run once per instance to keep the shared reference count balanced; the last
			// instance to dispose frees the pens and brushes.
			releaseBrushes();
			base.dispose();
		}

		/**
		 * This will do a thread safe invalidation of the control.
		 * @param The value from 0-100 to move the meter to.
		 */
		public virtual void setValue(int value)
		{
			// Repeating the same value causes no repaint, so frequent level events with unchanged
			// levels cost nothing.
			if (currentValue != value)
			{
				currentValue = value;
				invalidate();
			}
		}

		/**
		 * This method overrides erase background to do nothing.
		 * We don't need to erase the background because we are
		 * going to double buffer the drawing to a 32 bit image.
		 * Then we do the final draw of the image to the screen.
		 * @param The PaintEvent being thrown to erase the background.
		 */
		public override void onEraseBackground(PaintEvent @event)
		{
			//don't do anything because we paint the entire background in the back buffer.
		}

		/**
		 * Draws the current border and meter bars to an off
		 * screen bitmap and then draws the backbuffer to the
		 * control.
		 * @param The event that contains the graphics object.
		 */
		public override void onPaint(PaintEvent @event)
		{
			//save off our location information
			Point location = getSize();
			//create a bitmap to draw to.
			Bitmap backBuffer = new Bitmap(location.x, location.y);
			//get a graphics object for the back buffer.
			Graphics graphics = backBuffer.getGraphics();
			//save off the pen and brush
			Pen oldPen = graphics.getPen();
			// border and bars stay null until the first onResize, so a paint before that draws
			// only the blank buffer.
			Brush oldBrush = graphics.getBrush();

			//make sure we aren't drawing to a location we don't intend to.
			if (border != null)
			{
				//set the pen to the border pen.
				graphics.setPen(borderPen);
				//set the brush to the border brush.
				graphics.setBrush(borderBrush);
				//actually draw the border.
				graphics.drawRect(border);
			}

			//Paint the meter bars if they are not null, this check is
			//for redundency so that you can call onPaint in any situation.
			if (bars != null)
			{
				//save off the minimum height until it is gone (speed).
				float perBarMin = 100.0f / bars.Length;
				//iterate through all of our locations to draw the meter.
				for (int counter = 0; counter < bars.Length; ++counter)
				{
					//the value of a bar is the middle of the range it covers.
					int value = com.ms.vjsharp.util.Utilities.floatToInt(counter * perBarMin + perBarMin / 2.0f + 0.5f);

					//compare the value we need to be at to the current value passed in.
					if (currentValue < value)
					{
						//set our brushes and pens to the off color.
						graphics.setBrush(offBrush);
						// Bars whose midpoint is above the current value are drawn grey whatever
						// zone they are in.
						graphics.setPen(offPen);
					}
					//if we are talking softly then color it the low color.
					else if (counter < mediumAt)
					{
						//set our brushes and pens to the low color.
						graphics.setBrush(lowBrush);
						// Colour zones are set by bar index, not by value; with 10 bars, bars 0 to
						// 5 are low, 6 and 7 medium, and 8 and 9 high.
						graphics.setPen(lowPen);
					}
					//if we are talking a little bit louder then color it the medium color.
					else if (counter < highAt)
					{
						//set our brushes and pens to the medium color.
						graphics.setBrush(mediumBrush);
						graphics.setPen(mediumPen);
					}
					//otherwise they are shouting so color it the high color.
					else
					{
						//set our brushes and pens to the high color.
						graphics.setBrush(highBrush);
						graphics.setPen(highPen);
					}
					//draw the counter tick.
					graphics.drawRect(bars[counter]);
				}
			}
			//the original graphics paints everything in the control white, but
			//we only want to double buffer the background and not the other stuff.
			//so we here we set the pens back to their original colors.
			graphics.setPen(oldPen);
			// The old pen and brush are put back before the graphics object is disposed.
			graphics.setBrush(oldBrush);

			//okay we need to get rid of the graphics now that we are done drawing.
			graphics.dispose();

			//now draw the entire backbuffer to the control.
			@event.graphics.drawImage(backBuffer, 0, 0);

			//dispose of the backbuffer bitmap (dump, it's yesterday's news).
			backBuffer.dispose();
		}

		/**
		 * This method is called when the size of this control changes.
		 * What needs to happen is that we need to
		 * take the client rect of this window, shrink it down to leave room
		 * for the border, and dispose of the old bar meter rectangles and
		 * create new ones that reflect the new size of the widget.
		 * @param the event parameter that contains useless information.
		 */
		public override void onResize(Event @event)
		{
			//get the client rectange.
			Rectangle client = getClientRect();
			//shrink the rectangle down to account for the border.
			client.inflate(-BORDER_WIDTH, -BORDER_WIDTH);
			//the maximum bar height.
			int barHeight = MAX_BAR_HEIGHT;
			//the spacing between each bar.
			int barSpacing = BAR_SPACING;
			//our height if we have whole number bars.
			int height = client.height / (barHeight + barSpacing);
			//if our height is too small then we need to change things to get back
			//into more of a viewable state.
			if (height < MIN_BAR_COUNT)
			{
				//start us off with the min ticks.
				height = MIN_BAR_COUNT;
				//calculate use the entire length to draw all the
				//bars.
				barHeight = (client.height - ((MAX_BAR_HEIGHT - 1) * barSpacing)) / MIN_BAR_COUNT;
			}
			//there was still not enough room to draw even a half size
			//range, so we drop the spacing between the bars.
			if (barHeight <= 0)
			{
				//we can't see a thin bar with no spacing anyway.
				barSpacing = 0;
				//divide the client length by the max bar height to acheive a
				//shrunk scaling on the meter display.
				barHeight = client.height / MAX_BAR_HEIGHT;
			}
			//if there is still no room then instead of blowing up we turn off the display.
			if (barHeight <= 0)
			{
				//we don't allocate any bars.
				bars = new Rectangle[0];
			}
			else
			{
				//allocate the right number of bars for the thing.
				bars = new Rectangle[height];
				//determin the height of the starting point.
				int start = (client.height + barHeight * (height - 2) + barSpacing * (height - 1)) / 2 + client.y;
				//iterate through all of the items to create the bars.
				for (int counter = 0; counter < bars.Length; ++counter)
				{
					//create a tick object.
					bars[counter] = new Rectangle(client.x, start, client.width, barHeight);
					//move the drawing location up the height + the padding.
					start -= (barHeight + barSpacing);
				}

				//make sure that the call to a float to int operation calls the helper
				//function so that the rounding is done properly.
				//Find out where we start using a different color for each bar location.
				mediumAt = com.ms.vjsharp.util.Utilities.floatToInt(bars.Length * LOW_SPAN + 0.5f);
				//Find out where we stop coloring the bars and start coloring them highly colored.
				highAt = com.ms.vjsharp.util.Utilities.floatToInt(bars.Length * (1.0f - HIGH_SPAN) + 0.5f);
			}
			//set the border rectangle size to be the size of the control and then change it
			//to move the rectangle out of the way of the meter bar so as to not draw overtop
			//of them.
			border = new Rectangle(client);
			//now make the rect slightly bigger to give it room to grow.
			border.inflate(BORDER_WIDTH, BORDER_WIDTH);

			//we've changed the interior and so need to invalidate the control
			//so it'll redraw itself.
			invalidate();
			//do the automated behavior for the super class.
			base.onResize(@event);
		}

		/**
		 * This method will create all of the shared resources that are used
		 * for drawing this button.
		 */
		private static void createBrushes()
		{
			//see if this is the first one of us to come alive in this vm.
			if ((referenceCount ++) == 0)
			{
				//its the first time through, so create the shared resources.
				borderBrush = new Brush(BACKGROUND_COLOR);

				//allocate the brushes that will color the bars.
				offBrush = new Brush(OFF_COLOR);
				// The first instance creates one shared set for all meters.
				lowBrush = new Brush(LOW_COLOR);
				mediumBrush = new Brush(MEDIUM_COLOR);
				highBrush = new Brush(HIGH_COLOR);

				//allocate the pens that will color the bar borders.
				borderPen = new Pen(BORDER_COLOR);
				offPen = new Pen(OFF_COLOR);
				lowPen = new Pen(LOW_COLOR);
				mediumPen = new Pen(MEDIUM_COLOR);
				highPen = new Pen(HIGH_COLOR);
			}
		}

		/**
		 * This method releases any of the shared resources so that the
		 * static values will go away when the last instance goes away.
		 */
		private static void releaseBrushes()
		{
			//see if this is the last one of us to go away in this vm.
			if ((--referenceCount) == 0)
			{
				//kill the border brush.
				borderBrush.dispose();
				// Fields are nulled so that painting after the last release fails visibly rather
				// than drawing with a disposed object.
				borderBrush = null;

				//dispose of the interior brushes that colored the bars.
				offBrush.dispose();
				offBrush = null;
				lowBrush.dispose();
				lowBrush = null;
				mediumBrush.dispose();
				mediumBrush = null;
				highBrush.dispose();
				highBrush = null;

				//dispose of the pens that colored the bar edges.
				borderPen.dispose();
				borderPen = null;
				offPen.dispose();
				offPen = null;
				lowPen.dispose();
				lowPen = null;
				mediumPen.dispose();
				mediumPen = null;
				highPen.dispose();
				highPen = null;
			}
		}

		/**
		 * This delegate is used to allow the background process to change
		 * the value of this control.
		 */
		private sealed class SetValueInvoker : com.ms.lang.Delegate
		{
			public SetValueInvoker(object obj, string methodName) : base(obj, methodName, "()V")
			{
			}
			internal delegate void ValueSetter(int value);
			public void invoke(int value)
			{
				((ValueSetter)__sysDelegate).Invoke(value);
			}
			public override System.Delegate createDelegateHelper(object param1, string param2)
			{
				return System.Delegate.CreateDelegate(typeof(ValueSetter), param1, param2);
			}
			public override object dynamicInvokeHelper(object[] args)
			{
				object[] coerceArgs_0 = new object[args.Length];
				// The single argument must arrive boxed as a java.lang.Integer; any other type
				// causes a cast failure.
				coerceArgs_0[0] = ((java.lang.Integer)args[0]).intValue();
				return ((ValueSetter)__sysDelegate).DynamicInvoke(coerceArgs_0);
			}
		}

		public class ClassInfo : LocalizableControl.ClassInfo
		{
			public ClassInfo()
			{
			}
		}
	}
}
