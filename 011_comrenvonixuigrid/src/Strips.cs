/*
 * Lays out a row of strips along one axis of a Grid, holding each strip's size, line size and line
 * colour, and turning between strip indexes and pixel positions. The first fixedStrips strips sit
 * at pixel 0 and stay there, and the rest scroll behind them. Where the scrolled part starts is
 * kept as firstStrip plus the pixel offset firstStripRem, and getFirstPixel, getStripPos and
 * scroll all build on that pair. Subclasses supply the page size and create the Strip objects.
 * After each change to the array, copyStripArrayReference runs, then createStrips, then
 * ensureValid, then a repaint.
 */
namespace com.renvonix.ui.grid
{
	using System;
	using System.ComponentModel;
	
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	
	using java.lang;
	using com.ms.wfc.ui;
	
	
	
	/**
	 * The Strip class stores necessary data for each strip. The Strips class allocates and
	 * handles instances of the Strip class. It knows how many pixels
	 * each strip uses and where exactly each strip is. It is an abstract class, and cannot be
	 * used directly; derived classes create the concrete strips.
	 */
	[JavaFlags(1056)]
	public abstract class Strips
	{
		[JavaFlags(0)]
		public Grid grid;

		[JavaFlags(0)]
		public Strip[] strips;

		
		[JavaFlags(34), InnerAttribute]
		private class StripPos
		{
			/// <summary>
			/// Index of the strip that holds the pixel, or of the nearest end strip when the pixel
			/// lies outside every strip.
			/// </summary>
			[JavaFlags(0)]
			public int pos;

			/// <summary>
			/// Pixel minus the first pixel of pos. A value of zero or more on the last strip means
			/// the pixel is at or past that strip's end.
			/// </summary>
			[JavaFlags(0)]
			public int rem;
			

			[JavaFlags(0)]
			public StripPos(Strips owner, int pos, int rem)
			{
				this.owner = owner;
				if (owner == null)
					ObjectImpl.getClass(owner);
				this.pos = pos;
				this.rem = rem;
			}
			
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private Strips owner;
		}
		
		
		private int firstStrip;
		
		/// <summary>
		/// Pixel offset of firstStrip's start from the end of the fixed area. scroll keeps it above
		/// minus the size of firstStrip unless firstStrip is the last strip. It stays positive only
		/// when firstStrip is the first scrollable strip.
		/// </summary>
		private int firstStripRem;
		
		private int curStrip;
		
		private int selStrip;
		
		private int fixedStrips;
		
		private int maxLineSize;
		
		/// <summary>
		/// Index of the strip whose trailing edge is being dragged, or -1 when there is none.
		/// </summary>
		private int resizingStrip;
		
		private int resizingStripPos;
		
		private int defSize;
		
		private int defLineSize;
		
		private Color defLineColor;
		
		private bool defAllowResizing;
		
		/// <summary>
		/// Compared by reference in getStoreStripPos, so the same object is found again after the
		/// array has been reordered.
		/// </summary>
		private Strip curStripBeforeReorder;
		
		[JavaFlags(1024)]
		public abstract int getPageSize();
		
		[JavaFlags(1024)]
		public abstract void  copyStripArrayReference();
		
		[JavaFlags(1024)]
		public abstract void  createStrips(int first, int last);
		
		[JavaFlags(0)]
		public virtual void  ensureValid()
		{
			// Clamps the scroll start into fixedStrips to getFirstStripAtEnd, so the view cannot
			// scroll past the end. It also clamps the current and selected strips into fixedStrips
			// to the last index.
			if (firstStrip < fixedStrips)
			{
				firstStrip = fixedStrips;
				firstStripRem = 0;
			}
			if (firstStrip > getFirstStripAtEnd())
			{
				firstStrip = getFirstStripAtEnd();
				firstStripRem = 0;
			}
			if (curStrip < fixedStrips)
			{
				curStrip = fixedStrips;
			}
			if (selStrip < fixedStrips)
			{
				selStrip = fixedStrips;
			}
			if (curStrip >= strips.Length)
			{
				curStrip = strips.Length - 1;
			}
			if (selStrip >= strips.Length)
			{
				selStrip = strips.Length - 1;
			}
		}
		
		[JavaFlags(0)]
		public virtual int getFixedSize()
		{
			int val = 0;
			
			for (int i = 0; i < getFixedStrips(); i++)
			{
				val += getSize(i);
			}
			return val;
		}
		
		[JavaFlags(0)]
		public virtual int getCurStrip()
		{
			return curStrip;
		}
		
		[JavaFlags(0)]
		public virtual int getSelStrip()
		{
			return selStrip;
		}
		
		[JavaFlags(0)]
		public virtual int getFixedStrips()
		{
			// Capped at the array length, so a fixed count larger than the array cannot index past
			// its end.
			return java.lang.Math.min(fixedStrips, strips.Length);
		}
		
		[JavaFlags(0)]
		public virtual void  setFixedStrips(int value)
		{
			// Moving the fixed boundary resets scrolling, the current strip and the selection to
			// the first scrollable strip.
			fixedStrips = firstStrip = curStrip = selStrip = value;
			firstStripRem = 0;
		}
		
		[JavaFlags(0)]
		public virtual int getFreeStrips()
		{
			return strips.Length - fixedStrips;
		}
		
		[JavaFlags(0)]
		public virtual int length()
		{
			return strips.Length;
		}
		
		[JavaFlags(0)]
		public virtual int getFirstStripAtEnd()
		{
			// Sums sizes from the last strip backwards until they exceed the scrollable area, and
			// returns the first strip that still fits entirely. Example: page 100, one fixed strip
			// of 20 and strips 1 to 5 of 20 each. avail is 80, and the sum passes 80 at i = 1, so
			// it returns 2.
			int val = 0;
			int avail = getPageSize() - getFixedSize();
			
			for (int i = (strips.Length - 1); i >= fixedStrips; i--)
			{
				val += getSize(i);
				if (val > avail)
				{
					return java.lang.Math.min(i + 1, strips.Length - 1);
				}
			}
			
			return fixedStrips;
		}
		
		[JavaFlags(0)]
		public virtual bool canScrollForward()
		{
			// Depends only on the total scrollable size, not on the current scroll position.
			int val = 0;
			int avail = getPageSize() - getFixedSize();
			
			for (int i = fixedStrips; i < strips.Length; i++)
			{
				val += getSize(i);
				if (val > avail)
				{
					return true;
				}
			}
			return false;
		}
		
		[JavaFlags(0)]
		public virtual bool canScrollBackward()
		{
			if (firstStrip > fixedStrips)
			{
				return true;
			}
			if (firstStrip < 0)
			{
				return true;
			}
			return false;
		}
		
		[JavaFlags(0)]
		public virtual bool canScrollAtAll()
		{
			return (canScrollForward() || canScrollBackward());
		}
		
		private StripPos getStripPos(int pixel)
		{
			// Walks forward or backward from firstStrip's start pixel, which may lie under the
			// fixed area after a partial scroll. So a pixel inside the fixed area maps to a
			// scrolled-out strip. getStripAbs handles that case.
			int val = getFirstPixel();
			
			if (pixel > val)
			{
				for (int i = firstStrip; i < strips.Length; i++)
				{
					if (val > pixel)
					{
						return new StripPos(this, (i - 1), (pixel - (val - getSize(i - 1))));
					}
					val += getSize(i);
				}
				return new StripPos(this, (strips.Length - 1), (pixel - val));
			}
			else
			{
				for (int i = firstStrip - 1; i >= 0; i--)
				{
					if (val <= pixel)
					{
						// Returning i + 1 gives the strip that starts at or before the pixel,
						// since val is now that strip's start.
						return new StripPos(this, (i + 1 < strips.Length?i + 1:i), (pixel - val));
					}
					val -= getSize(i);
				}
				return new StripPos(this, 0, (pixel - val));
			}
		}
		
		[JavaFlags(0)]
		public virtual int getStrip(int pixel)
		{
			return getStripPos(pixel).pos;
		}
		
		[JavaFlags(0)]
		public virtual int getStripAbs(int pixel)
		{
			// Pixels inside the fixed area are matched against the fixed strips alone, which never
			// scroll.
			if (pixel >= getFixedSize())
			{
				return getStrip(pixel);
			}
			else
			{
				int val = 0;
				
				for (int i = 0; i < getFixedStrips(); i++)
				{
					if (val > pixel)
					{
						return (i - 1);
					}
					val += getSize(i);
				}
				return (getFixedStrips() - 1);
			}
		}
		
		[JavaFlags(0)]
		public virtual int getFirstStrip()
		{
			return firstStrip;
		}
		
		[JavaFlags(0)]
		public virtual int getFirstEntireStrip()
		{
			if (getFreeStrips() == 0)
			{
				return 0;
			}
			else if (firstStripRem == 0 || getSize(firstStrip) > getPageSize())
			{
				return firstStrip;
			}
			else
			{
				return java.lang.Math.min(firstStrip + 1, strips.Length - 1);
			}
		}
		
		[JavaFlags(0)]
		public virtual int getLastStrip()
		{
			return getStrip(getPageSize());
		}
		
		[JavaFlags(0)]
		public virtual int getLastEntireStrip()
		{
			// Finds the strip under the page's last pixel. That strip counts only when it is the
			// last strip and ends at or before the page end. Otherwise the one before it is the
			// last whole strip.
			StripPos p = getStripPos(getPageSize());
			
			if ((p.pos == strips.Length - 1) && p.rem >= 0)
			{
				return p.pos;
			}
			else
			{
				return p.pos - 1;
			}
		}
		
		[JavaFlags(0)]
		public virtual int getStripsVis()
		{
			return 1 + getLastEntireStrip() - getFirstEntireStrip();
		}
		
		[JavaFlags(0)]
		public virtual int getFirstPixel(int strip)
		{
			int val;
			
			// Fixed strips are measured from 0. Scrollable strips are measured from firstStrip's
			// start, so strips scrolled out get pixels below the fixed size, possibly negative.
			if (strip < getFixedStrips())
			{
				val = 0;
				for (int i = 0; i < strip; i++)
				{
					val += getSize(i);
				}
			}
			else
			{
				val = getFirstPixel();
				if (strip > firstStrip)
				{
					for (int i = firstStrip; i < strip; i++)
					{
						val += getSize(i);
					}
				}
				else
				{
					for (int i = firstStrip - 1; i >= strip; i--)
					{
						val -= getSize(i);
					}
				}
			}
			return val;
		}
		
		[JavaFlags(0)]
		public virtual int getLastPixel(int strip)
		{
			// An index past the end gives 0, which callers such as getLastPixel() rely on when
			// getLastStrip returns a clamped index.
			if (strip >= strips.Length)
			{
				return 0;
			}
			else
			{
				return (getFirstPixel(strip) + getSize(strip));
			}
		}
		
		[JavaFlags(0)]
		public virtual int getFirstPixel()
		{
			return (getFixedSize() + firstStripRem);
		}
		
		[JavaFlags(0)]
		public virtual int getLastPixel()
		{
			return getLastPixel(getLastStrip());
		}
		
		[JavaFlags(0)]
		public virtual void  setFirstStrip(int value)
		{
			firstStrip = value;
			firstStripRem = 0;
		}
		
		[JavaFlags(0)]
		public virtual int setStrip(int newValue)
		{
			// Clamps into fixedStrips to length() - 1 and returns the stored value, so the caller
			// learns where the cursor actually landed.
			curStrip = newValue;
			if (curStrip < fixedStrips)
			{
				curStrip = fixedStrips;
			}
			if (curStrip >= length())
			{
				curStrip = length() - 1;
			}
			return curStrip;
		}
		
		[JavaFlags(0)]
		public virtual int setSelStrip(int newValue)
		{
			selStrip = newValue;
			if (selStrip < fixedStrips)
			{
				selStrip = fixedStrips;
			}
			if (selStrip >= length())
			{
				selStrip = length() - 1;
			}
			return selStrip;
		}
		
		[JavaFlags(0)]
		public virtual int getScrollToBeVisible(int strip)
		{
			// Returns an offset for scroll, positive forward, or 0 when the strip is already fully
			// visible.
			if (strip < fixedStrips)
			{
				strip = fixedStrips;
			}
			if (strip >= strips.Length - 1)
			{
				strip = strips.Length - 1;
			}
			
			if (getSize(strip) >= (getPageSize() - getFixedSize()))
			{
				// strip size is not smaller than visible area
				return getScrollToBeFirst(strip);
			}
			else if (strip < getFirstEntireStrip())
			{
				return (getFirstPixel(strip) - getFixedSize());
			}
			else if (strip > getLastEntireStrip())
			{
				// Scrolling by val puts the strip's last pixel exactly at the page end.
				int val = getLastPixel(strip) - getPageSize();
				if (fixedStrips == 0)
				{
					return val;
				}
				else
				{
					// With fixed strips, this finds the strip that would be first after scrolling
					// by val. If it would be cut (rem not 0), adding the part of it still in view
					// moves on to the next strip's start. The first scrolled strip then begins
					// flush with the fixed area.
					StripPos p = getStripPos(getFirstPixel() + val);
					if (p.rem == 0)
					{
						return val;
					}
					else
					{
						return (val + (getSize(p.pos) - p.rem));
					}
				}
			}
			return 0;
		}
		
		[JavaFlags(0)]
		public virtual int getScrollToBeFirst(int strip)
		{
			if (strip < fixedStrips)
			{
				strip = fixedStrips;
			}
			// Capped at getFirstStripAtEnd so that making a late strip first never leaves blank
			// space after the last strip.
			if (strip > getFirstStripAtEnd())
			{
				strip = getFirstStripAtEnd();
			}
			
			// The offset from the strip's first pixel to the end of the fixed area aligns the
			// strip with the start of the scrollable area.
			return (getFirstPixel(strip) - getFixedSize());
		}
		
		[JavaFlags(0)]
		public virtual void  scroll(int offset)
		{
			if (offset == 0)
			{
				return ;
			}
			
			// Subtracting moves strips toward the fixed area. Example: strips of 20, firstStrip 1,
			// rem 0 and scroll(25) give rem -25. The first loop then advances to firstStrip 2 with
			// rem -5.
			firstStripRem -= offset;
			while (firstStripRem <= -getSize(firstStrip) && firstStrip < strips.Length - 1)
			{
				firstStripRem += getSize((firstStrip++));
			}
			// Steps back while a gap opens before firstStrip, but never into the fixed strips.
			while (firstStripRem > 0 && firstStrip > fixedStrips)
			{
				firstStripRem -= getSize(--firstStrip);
			}
		}
		
		[JavaFlags(0)]
		public virtual int getResizingStrip(int pixel, int adjacentPixel, int adjacentFixedSize)
		{
			resizingStrip = - 1;
			// Only reacts when the pointer is within the fixed area of the other axis, for example
			// over a header. A grab zone of 4 pixels after a strip's start selects the previous
			// strip's edge. A zone of 4 pixels before its end selects that strip.
			if (adjacentPixel < adjacentFixedSize)
			{
				int i = getStrip(pixel);
				if (pixel - getFirstPixel(i) < 4)
				{
					resizingStrip = i - 1;
				}
				else
				{
					int v = getLastPixel(i);
					if (v >= pixel && v - pixel < 4)
						resizingStrip = i;
				}
				resizingStripPos = getFirstPixel(resizingStrip);
				if (resizingStrip != - 1 && strips[resizingStrip].getAllowResizing())
					return resizingStrip;
				else
					return - 1;
			}
			return resizingStrip;
		}
		
		[JavaFlags(0)]
		public virtual int getResizingStrip()
		{
			return resizingStrip;
		}
		
		[JavaFlags(0)]
		public virtual int getResizingStripPos()
		{
			return resizingStripPos;
		}
		
		[JavaFlags(0)]
		public virtual int getSize(int strip)
		{
			// A size of -1 stored in the strip means "use defSize". An empty array gives 0.
			if (strips.Length == 0)
			{
				return 0;
			}
			else
			{
				int v = strips[strip].size;
				if (v == - 1)
					return defSize;
				else
					return v;
			}
		}
		
		[JavaFlags(0)]
		public virtual void  setSize(int i, int size)
		{
			strips[i].setSize(size);
		}
		
		[JavaFlags(0)]
		public virtual int getLineSize(int i)
		{
			if (strips.Length == 0)
			{
				return 0;
			}
			else
			{
				int v = strips[i].lineSize;
				if (v == - 1)
					return defLineSize;
				else
					return v;
			}
		}
		
		[JavaFlags(0)]
		public virtual void  setLineSize(int i, int size)
		{
			strips[i].setLineSize(size);
		}
		
		[JavaFlags(0)]
		public virtual Color getLineColor(int i)
		{
			Color v = strips[i].lineColor;
			if (v == null)
				return defLineColor;
			else
				return v;
		}
		
		[JavaFlags(0)]
		public virtual int getDefSize()
		{
			return defSize;
		}
		
		[JavaFlags(0)]
		public virtual void  setDefSize(int value)
		{
			// Only values greater than maxLineSize are accepted, so a strip is always larger than
			// its largest allowed line. Other values are silently ignored.
			if (value > maxLineSize)
				defSize = value;
		}
		
		[JavaFlags(0)]
		public virtual int getDefLineSize()
		{
			return defLineSize;
		}
		
		[JavaFlags(0)]
		public virtual void  setDefLineSize(int value)
		{
			// Line sizes must lie in 0 to maxLineSize, so values outside that range are ignored.
			if (value >= 0 && value <= maxLineSize)
				defLineSize = value;
		}
		
		[JavaFlags(0)]
		public virtual Color getDefLineColor()
		{
			return defLineColor;
		}
		
		[JavaFlags(0)]
		public virtual void  setDefLineColor(Color value)
		{
			if (value == null)
				return ;
			defLineColor = value;
		}
		
		[JavaFlags(0)]
		public virtual bool getDefAllowResizing()
		{
			return defAllowResizing;
		}
		
		[JavaFlags(0)]
		public virtual void  setDefAllowResizing(bool value)
		{
			defAllowResizing = value;
		}
		
		/**
		 * Returns string representation of strip sizes.
		 * Returns "-" for default strip size.
		 */
		[JavaFlags(0)]
		public virtual string getStripSizes()
		{
			StringBuffer sb = new StringBuffer();
			
			// Produces text such as "-,30,-" for three strips where only the middle one has its
			// own size.
			for (int i = 0; i < strips.Length; i++)
			{
				if (strips[i].size >= 0)
				{
					sb.append(strips[i].size);
				}
				else
				{
					sb.append('-');
				}
				if (i != strips.Length - 1)
				{
					sb.append(',');
				}
			}
			
			return sb.ToString();
		}
		
		/**
		 * Sets the strip sizes from the text that getStripSizes gives: one size per strip,
		 * "-" for the default size.
		 */
		[JavaFlags(0)]
		public virtual void  setStripSizes(string value)
		{
			string[] sizes = value.Split(',');
			// Extra entries are ignored and missing ones leave their strips unchanged.
			// Integer.parseInt throws NumberFormatException for text that is neither "-" nor a
			// number.
			for (int i = 0; i < sizes.Length && i < strips.Length; i++)
			{
				string size = sizes[i].Trim();
				strips[i].setSize(size.Equals("-") ? -1 : Integer.parseInt(size));
			}
		}
		
		/**
		 * Changes the number of strips.
		 *
		 * @param size how many strips the array can hold from now on.
		 */
		[JavaFlags(0)]
		public virtual bool redimension(int size)
		{
			if (size < 0)
				return false;
			if (size == strips.Length)
				return false;
			int oldLength = strips.Length;
			// The subclass keeps its own reference to the array, so it is refreshed before new
			// strips are created in the added slots.
			strips = (Strip[]) ArrayEx.redimension(strips, size);
			copyStripArrayReference();
			createStrips(oldLength, strips.Length - 1);
			ensureValid();
			
			grid.invalidate();
			return true;
		}
		
		[JavaFlags(0)]
		public virtual void  insert(int pos, int numStrips)
		{
			strips = (Strip[]) ArrayEx.insert(strips, pos, numStrips);
			copyStripArrayReference();
			createStrips(pos, pos + numStrips - 1);
			ensureValid();
			
			grid.invalidate();
		}
		
		[JavaFlags(0)]
		public virtual void  remove(int start, int end)
		{
			strips = (Strip[]) ArrayEx.remove(strips, start, end);
			// Cursor and selection both collapse to the smaller index, and ensureValid then pulls
			// them back inside the shortened array.
			curStrip = selStrip = java.lang.Math.min(curStrip, selStrip);
			copyStripArrayReference();
			ensureValid();
			
			grid.invalidate();
		}
		
		[JavaFlags(0)]
		public virtual int getLandableStrip(int strip)
		{
			// Searches in the direction of movement away from curStrip for a strip larger than 1
			// pixel, so thin strips are skipped. Example: cur 3, target 4, strips 4 and 5 of size
			// 0 and strip 6 of size 20 give 6. With no match, or no movement, it returns the
			// target clamped into the scrollable range.
			if (strip > curStrip)
			{
				for (int i = strip; i < strips.Length; i++)
				{
					if (getSize(i) > 1)
					{
						return i;
					}
				}
			}
			else if (strip < curStrip)
			{
				for (int i = strip; i >= 0; i--)
				{
					if (getSize(i) > 1)
					{
						return i;
					}
				}
			}
			return java.lang.Math.max(getFixedStrips(), java.lang.Math.min(strips.Length - 1, strip));
		}
		
		/**
		 * Remember the strip that is currently the current strip.
		 * It may be moved in the next step: reordering.
		 */
		[JavaFlags(0)]
		public virtual void  storeStripBeforeReorder()
		{
			curStripBeforeReorder = strips[curStrip];
		}
		
		/**
		 * Return the position of the strip that was the current strip
		 * before the reordering.
		 */
		[JavaFlags(0)]
		public virtual int getStoreStripPos()
		{
			// The search starts after the fixed strips, and -1 means the stored strip is no longer
			// in the scrollable part.
			for (int i = fixedStrips; i < strips.Length; i++)
			{
				if (strips[i] == curStripBeforeReorder)
				{
					return i; // found
				}
			}
			return - 1;
		}
		
		[JavaFlags(0)]
		public Strips()
		{
			// Starts with one fixed strip, so scrolling, the cursor and the selection all begin at
			// strip 1.
			firstStrip = 1;
			firstStripRem = 0;
			curStrip = 1;
			selStrip = 1;
			fixedStrips = 1;
			maxLineSize = 3;
			resizingStrip = - 1;
			resizingStripPos = - 1;
			defSize = 20;
			defLineSize = 1;
			defLineColor = Color.LIGHTGRAY;
			defAllowResizing = true;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
