using System;
using System.Runtime.CompilerServices;
using java.lang;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.data;

namespace com.renvonix.ui
{
	public class ScrollingGraph:LocalizableControl
	{

        private readonly Color borderColor;
        private readonly Color gridlineColor;
        /// <summary>
        /// Ring buffer of up to MAX_QUEUE_SIZE samples; firstAt is the oldest entry and queueSize
        /// the count.
        /// </summary>
        private readonly long[][] sampleQueue;
        private int firstAt;
        private int queueSize;
        private string[] itemNames;
        private int[] baseUnits;
        private Color[] baseColors;
        private int[] scaleGroups;
        private int[] lineStyles;
        /// <summary>
        /// Per-item top of scale; items in one scale group always share the same value after
        /// rescale.
        /// </summary>
        private long[] upperLimits;
        private int rescaleClock;
        private int[] attributes;
		
		/// <summary>
		/// The graph is drawn on the back colour, with its border and grid lines in their colours.
		/// </summary>
		public ScrollingGraph(Color backColor, Color borderColor, Color gridlineColor)
		{
			this.borderColor = borderColor;
			this.gridlineColor = gridlineColor;
			sampleQueue = new long[MAX_QUEUE_SIZE][];
			setBackColor(backColor);
		}

		public const int UNITS_SIMPLE = 0;
		public const int UNITS_PERCENT = 1;
		public const int UNITS_BYTES = 2;
		
		public const int ATTRIBUTE_ENABLED = 1;
		public const int ATTRIBUTE_SELECTED = 2;
		
		
		/// <summary>
		/// <p> Returns a String containing formatted number, using comma or decimal (depending on the base units)
		/// separator to make the string more readable.</p>
		/// 
		/// <p> Note that this routine only works with decimal based groupings of three, whether with commas or periods.</p>
		/// </summary>
		public static System.String formatNumber(long number, int baseUnits)
		{
			System.String numStr=Long.toString(number);
			System.Text.StringBuilder buf = new System.Text.StringBuilder();
			// Positions where i % 3 equals startAt get a separator before them; for 1234567
			// startAt is 1, giving 1,234,567.
			int startAt=numStr.Length%3;
			System.String prefix="";
			int length=numStr.Length;
			char sep=',';
			switch (baseUnits)
			{
				
				// For bytes, the shown digits are cut to at most the first four groups' worth and
				// a K, M or G suffix is appended; 1234567 becomes 1.234 M.
				case UNITS_BYTES: 
					sep='.';
					if (length > 9)
					{
						prefix=" G";
						// Above 9 digits only the leading length minus 6 digits remain, so
						// 12345678901 shows as 12.345 G.
						length-=6;
					}
					else if (length > 6)
					{
						prefix=" M";
						length-=3;
					}
					else if (length > 3)
					{
						prefix=" K";
					}
					break;
				
				}
			for (int i=0; i < length; i++)
			{
				if (i % 3 == startAt && i != 0)
				{
					buf.Append(sep);
				}
				buf.Append(numStr[i]);
			}
			buf.Append(prefix);
			return buf.ToString();
		}
		
		/// <summary>
		/// <p> This method will add a sample to the end of the sample queue.</p>
		///
		/// </summary>
		/// <param name="sample">
		/// <p> This is the sample array to be added to the end of the sample
		/// queue.</p>
		/// </param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  addSample(long[] sample)
		{
			// Slot just after the newest sample; once the queue is full this is the oldest slot,
			// which is overwritten.
			int at = (firstAt + queueSize) % MAX_QUEUE_SIZE;
			sampleQueue[at] = sample;
			if (queueSize < MAX_QUEUE_SIZE)
			{
				queueSize++;
			}
			else
			{
				// When full, the oldest sample is dropped by moving the start forward one slot,
				// wrapping at MAX_QUEUE_SIZE.
				firstAt = ((firstAt + 1) % MAX_QUEUE_SIZE);
			}
			bool needRescaled = false;
			// Each sample must have at least as many entries as items passed to setup.
			for (int i = 0; i < sample.Length; i++)
			{
				if (sample[i] > upperLimits[i])
				{
					needRescaled = true;
				}
			}
			// The scale is rebuilt at once when a value exceeds its limit, and otherwise every
			// CHECK_SCALE_INTERVAL samples so limits can shrink again.
			if (needRescaled || (++rescaleClock > CHECK_SCALE_INTERVAL))
			{
				rescale();
				rescaleClock = 0;
			}
			invalidate();
		}
		
		/// <summary>
		/// <p> This method is used to configure the items to be graphed.</p>
		///
		/// </summary>
		/// <param name="itemNames">
		/// <p> This is an array of item names, one for each different data
		/// item in the series to be graphed.</p>
		///
		/// </param><param name="baseUnits">
		/// <p> This is an array of base units, one for each different data
		/// item in the series to be graphed. Suffixes will be appended to
		/// reference each main number.</p>
		///
		/// <ul>
		/// <code>ScrollingGraph.UNITS_SIMPLE</code> no suffix, but digits are separated every three places by a comma
		/// <code>ScrollingGraph.UNITS_PERCENT</code> no suffix, digits are separated every three places by a comma
		/// <code>ScrollingGraph.UNITS_BYTES</code> uses 3-6 scheme, separator is a period instead
		///
		/// </ul>
		///
		/// </param><param name="baseColors">
		/// <p> This is an array of base colors, one for each different data item
		/// in the series to be graphed.</p>
		///
		/// </param><param name="baseStyles">
		/// <p> This is an array of base line styles, one for each different data item in
		/// the series to be graphed.</p>
		///
		/// </param><param name="scaleGroups">
		/// <p> This is an array of ints. Items with the same scale group number will have
		/// the same scaling applied to their data. Items need to be graph in adjacent
		/// scale group sets (i.e., all 0's, then all 1's, etc.)</p>
		/// </param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  setup(System.String[] itemNames, int[] baseUnits, Color[] baseColors, int[] baseStyles, int[] scaleGroups)
		{
			this.itemNames = itemNames;
			// Units, colors and styles are copied, while names and scale groups keep the caller's
			// arrays.
			this.baseUnits = (int[]) baseUnits.Clone();
			this.baseColors = (Color[]) baseColors.Clone();
			lineStyles = (int[]) baseStyles.Clone();
			this.scaleGroups = scaleGroups;
			// All items start with no attributes, so nothing is drawn until setAttributes enables
			// them.
			attributes = new int[itemNames.Length];
			upperLimits = new long[itemNames.Length];
			for (int i = 0; i < upperLimits.Length; i++)
			{
				upperLimits[i] = MIN_UPPER_LIMIT;
			}
			// Existing samples are discarded, since their length may not match the new item count.
			firstAt = queueSize = 0;
		}
		
		/// <summary>
		/// This method is used to set the display attributes (enabled, selected)
		/// of each graphed item, and repaints the control.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  setAttributes(int[] attributes)
		{
			// The array must have one entry per item set up; it is not copied.
			this.attributes = attributes;
			invalidate();
		}
		
		[JavaFlags(4)]
		public override void  onEraseBackground(PaintEvent @event)
		{
		}
		
		/// <summary>
		/// This paints the gridlines, calibration and graphed items into an
		/// off-screen bitmap and then copies it to the screen.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaFlags(36)]
		public override void  onPaint(PaintEvent @event)
		{
			// Nothing is drawn until setup has run.
			if (upperLimits == null)
			{
				return;
			}
			Point size = getClientSize();
			int width = size.x, height = size.y;
			
			// Using a bitmap results in smoother scrolling and
			// enables bitblt to the screen device
			
			Bitmap bitmap = new Bitmap(width, height);
			Graphics g = bitmap.getGraphics();
			Pen pen = g.getPen();
			Brush brush = g.getBrush();
			FontMetrics fm = g.getFont().getFontMetrics();
			
			// Graph extents
			
			int vPadding = fm.height / 2;
			// The side margins are wide enough for a label like "8888 M" so the number labels fit
			// on both sides.
			int hPadding = g.getTextSize("8888 M").x;
			int vPitch = (height - 2 * vPadding) / VERTICAL_GRID_COUNT;
			// The graph is never wider than MAX_QUEUE_SIZE, so one pixel column holds one sample.
			Rectangle graphBounds = new Rectangle(hPadding, vPadding, java.lang.Math.max(0, java.lang.Math.min(MAX_QUEUE_SIZE, (width - 2 * hPadding))), vPitch * VERTICAL_GRID_COUNT);
			
			// Allocate samples to fit graph extents
			
			int actual = queueSize;
			int start = 0;
			int graphQueueSize = actual;
			// When there are more samples than pixel columns, only the newest ones that fit are
			// drawn.
			if (actual > graphBounds.width)
			{
				start = actual - graphBounds.width;
				graphQueueSize = graphBounds.width;
			}
			
			// Draw gridlines
			
			Pen gridPen = new Pen(gridlineColor);
			g.setPen(gridPen);
			for (int i = 1, y = graphBounds.y + graphBounds.height - vPitch; i < VERTICAL_GRID_COUNT; i++, y -= vPitch)
			{
				g.drawLine(graphBounds.x, y, graphBounds.x + graphBounds.width, y);
			}
			// Vertical lines are offset by start so they move with the data as it scrolls; for
			// start 250 the first line is 50 pixels in.
			for (int x = (start != 0 ? graphBounds.x + 100 - (start % 100) : graphBounds.x + 100); x < graphBounds.x + graphBounds.width; x += 100)
			{
				g.drawLine(x, graphBounds.y, x, graphBounds.y + graphBounds.height);
			}
			g.setPen(pen);
			gridPen.dispose();
			
			// Find upper bound - value must be the same for all graphed items
			// Initialize base units while we are at it
			
			long upperBound = 0;
			int baseUnit = 0;
			// The labels use a shared limit only when every enabled item has the same limit;
			// otherwise the bound falls back to zero.
			for (int i = 0; i < upperLimits.Length; i++)
			{
				if ((attributes[i] & ATTRIBUTE_ENABLED) == ATTRIBUTE_ENABLED)
				{
					if (upperBound == 0)
					{
						upperBound = upperLimits[i];
						baseUnit = baseUnits[i];
					}
					else if (upperBound != upperLimits[i])
					{
						upperBound = 0;
						baseUnit = 0;
						break;
					}
				}
			}
			bool haveBaseUnit = false;
			for (int i = 0; i < upperLimits.Length; i++)
			{
				// Selected and enabled items take priority over the result above, with the same
				// rule that their limits must agree.
				if ((attributes[i] & (ATTRIBUTE_ENABLED + ATTRIBUTE_SELECTED)) == (ATTRIBUTE_ENABLED + ATTRIBUTE_SELECTED))
				{
					if (!haveBaseUnit)
					{
						upperBound = upperLimits[i];
						baseUnit = baseUnits[i];
						haveBaseUnit = true;
					}
					else if (upperBound != upperLimits[i])
					{
						upperBound = 0;
						baseUnit = 0;
						break;
					}
				}
			}
			if (upperBound == 0)
			{
				// With no common bound, labels run from 0 to 10 in steps of 1.
				upperBound = 10;
			}
			// One label per gridline; a bound of 4600 gives steps of 460.
			long calibrationInterval = upperBound / (VERTICAL_GRID_COUNT);
			
			// Calibrate graph
			
			long calibrationValue = 0;
			g.setTextColor(Color.WHITE);
			g.setOpaque(false);
			// When ten lines of text plus two do not fit, only every other label is drawn.
			bool skipHorizontalText = (fm.height * (VERTICAL_GRID_COUNT + 2) > graphBounds.height);
			
			int y2 = graphBounds.y + graphBounds.height - vPadding;
			for (int i = 0; i <= VERTICAL_GRID_COUNT; i++)
			{
				System.String calibration = formatNumber(calibrationValue, baseUnit);
				if (!skipHorizontalText || (i % 2 == 0))
				{
					g.drawString(calibration, 0, y2);
					g.drawString(calibration, graphBounds.x + graphBounds.width + 2, y2);
				}
				calibrationValue += calibrationInterval;
                y2 -= vPitch;
            }
			
			// Draw items
			
			Point[] points = new Point[graphQueueSize];
			for (int i = 0; i < upperLimits.Length; i++)
			{
				if ((attributes[i] & ATTRIBUTE_ENABLED) != 0)
				{
					bool selected = ((attributes[i] & ATTRIBUTE_SELECTED) == 0) ? false : true;
					// Each item is scaled by its own limit, so a line reaching the top means its
					// value equals upperLimits for that item.
					float vScale = graphBounds.height / (float) upperLimits[i];
					for (int at = 0; at < graphQueueSize; at++)
					{
						long[] sample = getSample(start + at);
						// Screen y grows downward, so the value is subtracted from the height and
						// rounded to the nearest pixel.
						int y = graphBounds.height - (int) (sample[i] * vScale + 0.5f);
						points[at] = new Point(graphBounds.x + at, graphBounds.y + y);
					}
					Pen linePen = new Pen(baseColors[i], lineStyles[i], (!selected) ? 1 : 3);
					g.setPen(linePen);
					g.drawLines(points);
					g.setPen(pen);
					linePen.dispose();
				}
			}
			
			// Draw border - use temporary bounds rectangle with consistent style, do
			// after graph and calibration for best appearance
			
			graphBounds.inflate(2, 2);
			Pen borderPen = new Pen(borderColor, PenStyle.SOLID, 2);
			g.setTextColor(borderColor);
			g.setBrush(Brush.NULL);
			g.setPen(borderPen);
			g.drawRect(graphBounds);
			g.setPen(pen);
			borderPen.dispose();
			
			// Blit bitmap to screen
			
			g.setPen(pen);
			g.setBrush(brush);
			@event.graphics.drawImage(bitmap, 0, 0);
			bitmap.dispose();
		}
		
		/// <summary>
		/// This occurs when the control is resized so that the graph must be repainted.
		/// </summary>
		[JavaFlags(4)]
		public override void  onResize(Event @event)
		{
			base.onResize(@event);
			invalidate();
		}
		
		
		private long[] getSample(int at)
		{
			// The logical index counts from the oldest sample and wraps around the ring buffer.
			int index = (firstAt + at) % MAX_QUEUE_SIZE;
			return sampleQueue[index];
		}
		
		private void  rescale()
		{
			int i;
			
			// Reset existing limits to zero - will update while scanning the queue
			
			for (i = 0; i < upperLimits.Length; i++)
			{
				// Zero marks a limit not yet set, which the group pass below relies on to handle
				// each scale group once.
				upperLimits[i] = 0;
			}
			
			// Find maximum for each item
			
			long[] maximums = new long[itemNames.Length];
			for (int at = 0; at < queueSize; at++)
			{
				long[] sample = getSample(at);
				for (i = 0; i < maximums.Length; i++)
				{
					if (sample[i] > maximums[i])
					{
						maximums[i] = sample[i];
					}
				}
			}
			
			// Find outer bounds of each scale group
			
			for (i = 0; i < maximums.Length; i++)
			{
				// An item already given a limit by an earlier member of its group is skipped.
				if (upperLimits[i] == 0)
				{
					long scaleGroupMaximum = 0;
					// Only this item and later ones are scanned, so a group is found whole only
					// when its items come first in the arrays.
					for (int j = i; j < maximums.Length; j++)
					{
						if (scaleGroups[i] == scaleGroups[j] && maximums[j] > scaleGroupMaximum)
						{
							scaleGroupMaximum = maximums[j];
						}
					}
					long rounded = MIN_UPPER_LIMIT;
					if (scaleGroupMaximum > MIN_UPPER_LIMIT)
					{
						int length = Long.toString(scaleGroupMaximum).Length;
						// The rounding step is 10 times the digit count; a maximum of 4567 has 4
						// digits, so the step is 40 and the limit becomes 4600.
						long unit = 10;
						for (int j = 0; j < (length - 1); j++)
						{
							unit += 10;
						}
						// Rounds up to the next multiple of the step, so the limit is never below
						// the group maximum.
						rounded = ((scaleGroupMaximum + unit - 1) / unit) * unit;
					}
					for (int j = i; j < maximums.Length; j++)
					{
						if (scaleGroups[i] == scaleGroups[j])
						{
							upperLimits[j] = rounded;
						}
					}
				}
			}
		}

		
		/// <summary>
		/// Also the widest the graph area can be, in pixels.
		/// </summary>
		private const int MAX_QUEUE_SIZE = 1000;

		/// <summary>
		/// Lowest limit an item can have, so small or zero data still gets a usable scale.
		/// </summary>
		private const long MIN_UPPER_LIMIT = 100;

		private const int CHECK_SCALE_INTERVAL = 100;

		private const int HORIZONTAL_GRID_SPACING = 100;

		private const int VERTICAL_GRID_COUNT = 10;
		
		[JavaFlags(41)]
		public class ClassInfo:LocalizableControl.ClassInfo
		{
		}
	}
}
