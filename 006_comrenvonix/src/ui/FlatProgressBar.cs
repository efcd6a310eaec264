/*
 * Provides a flat progress bar that paints itself by hand. The colours come from the style-sheet
 * singleton, both in the constructor and again whenever the application raises a setting change.
 * Each colour setter swaps in a new cached pen or brush and disposes the old one. onPaint draws
 * the background, the optional border and the filled part into an offscreen bitmap and then copies
 * that bitmap to the screen in one step. setValue, addProgress and step all funnel through one
 * clamp and then invalidate. The nested ClassInfo publishes the six bar properties on top of the
 * base control's set.
 */
using System;
using com.ms.win32;
using com.ms.com;
using com.ms.dll;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.io;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.ms.wfc.win32;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using EventHandler = com.ms.wfc.core.EventHandler;
namespace com.renvonix.ui
{

	public class FlatProgressBar : LocalizableUserControl
	{
        /// <summary>
        /// Adds the border colour, border style, minimum, maximum, progress and step descriptors
        /// after the base class's descriptors.
        /// </summary>
        [JavaFlags(41)] 
public class ClassInfo : LocalizableUserControl.ClassInfo
			{
					public readonly static com.ms.wfc.core.PropertyInfo borderColor;

					public readonly static com.ms.wfc.core.PropertyInfo borderStyle;

					public readonly static com.ms.wfc.core.PropertyInfo minimum;

					public readonly static com.ms.wfc.core.PropertyInfo maximum;

					public readonly static com.ms.wfc.core.PropertyInfo progress;

					public readonly static com.ms.wfc.core.PropertyInfo step;

			
					public override void getProperties(IProperties props)
					{
							base.getProperties(props);
							props.add(borderColor);
							props.add(borderStyle);
							props.add(minimum);
							props.add(maximum);
							props.add(progress);
							props.add(step);
					}
			}

		/// <summary>
		/// Kept next to borderPen so getBorderPen can rebuild the pen from it when no pen has been
		/// cached yet.
		/// </summary>
		private Color borderColor;
        /// <summary>
        /// 0 (BorderStyle.NONE) draws no border; any other value a one-pixel border in the border
        /// colour, which onPaint draws itself.
        /// </summary>
        private int borderStyle;

        public virtual int getBorderStyle()
        {
            return borderStyle;
        }

        public override void setBorderStyle(int value)
        {
            borderStyle = value;
            // Repaints because onPaint reads the style to decide both the border pen and the
            // one-pixel inset of the fill.
            invalidate();
        }
        /// <summary>
        /// The control owns these cached GDI objects: the colour setters replace them and dispose
        /// the old ones, and dispose releases them.
        /// </summary>
        private Pen borderPen;
        private Brush backgroundBrush;
        private Brush progressBrush;
        /// <summary>
        /// Only capped at the top by setValue; nothing raises a value that is below minimum.
        /// </summary>
        private long progress;
        private long maximum;
        private long minimum;
        private long stepSize;
				
		public FlatProgressBar() : base()
		{
				this.setForeColor(new com.ms.wfc.ui.Color(13158));
                setBackColor(StyleSheet.getSingleton().getToolbarColor());
                setForeColor(StyleSheet.getSingleton().getHighlightColor());
                setBorderColor(StyleSheet.getSingleton().getStandardTextColor());
                // dispose removes this handler again, so the style sheet stops calling into a
                // disposed control.
                Application.addOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
        }

        /// <summary>
        /// Goes through setValue so the maximum cap and the repaint apply; a negative addition
        /// lowers the value.
        /// </summary>
        public virtual void addProgress(long addition)
        {
            this.setValue(progress + addition);
        }

        public override void dispose()
        {
            if (borderPen != null)
            {
                borderPen.dispose();
            }
            if (backgroundBrush != null)
            {
                backgroundBrush.dispose();
            }
            if (progressBrush != null)
            {
                progressBrush.dispose();
            }
            // Unregisters the setting-change callback added in the constructor before the base
            // control is torn down.
            Application.removeOnSettingChange(new com.ms.wfc.core.EventHandler(this, "refreshStyleSheetSettings"));
            base.dispose();
        }

        public virtual Color getBorderColor()
        {
            return borderColor;
        }

        public virtual long getMaximum()
        {
            return maximum;
        }

        public virtual long getMinimum()
        {
            return minimum;
        }

        public virtual long getStep()
        {
            return stepSize;
        }

        public virtual long getValue()
        {
            return progress;
        }

        /// <summary>
        /// Rebuilds the background brush to match the new colour but does not invalidate, so the
        /// change shows at the next paint.
        /// </summary>
        public override void setBackColor(Color color)
        {
            base.setBackColor(color);
            if (backgroundBrush != null)
            {
                backgroundBrush.dispose();
            }
            backgroundBrush = new Brush(color);
        }

        public virtual void setBorderColor(Color color)
        {
            borderColor = color;
            if (borderPen != null)
            {
                borderPen.dispose();
            }
            borderPen = new Pen(color);
        }

        public override void setForeColor(Color color)
        {
            base.setForeColor(color);
            if (progressBrush != null)
            {
                progressBrush.dispose();
            }
            progressBrush = new Brush(color);
        }

        /// <summary>
        /// Neither re-clamps the current progress nor repaints; onPaint reads the new range the
        /// next time it runs.
        /// </summary>
        public virtual void setMaximum(long maximum)
        {
            this.maximum = maximum;
        }

        public virtual void setMinimum(long Minimum)
        {
            minimum = Minimum;
        }

        public virtual void setStep(long step)
        {
            stepSize = step;
        }

        /// <summary>
        /// Caps the value at maximum, then invalidates. For example, with maximum 100,
        /// setValue(130) stores 100.
        /// </summary>
        public virtual void setValue(long progress)
        {
            this.progress = progress;
            if (progress > maximum)
            {
                this.progress = maximum;
            }
            this.invalidate();
        }

        public virtual void step()
        {
            setValue(progress + stepSize);
        }

        /// <summary>
        /// Left empty because onPaint covers the whole client area with its bitmap, so no separate
        /// erase pass is needed.
        /// </summary>
        [JavaFlags(4)]
        public override void onEraseBackground(PaintEvent paintEvent)
        {
        }

        /// <summary>
        /// The drawing goes into a bitmap of the control's size and is copied to the screen in one
        /// drawImage call. The original pen and brush of the bitmap graphics are saved first and
        /// put back before disposal.
        /// </summary>
        [JavaFlags(4)]
        public override void onPaint(PaintEvent paintEvent)
        {
            Point point = this.getSize();
            Bitmap bitmap = new Bitmap(point.x, point.y);
            Graphics graphics = bitmap.getGraphics();
            Pen pen = graphics.getPen();
            Brush brush = graphics.getBrush();
            int currentBorderStyle = this.getBorderStyle();
            int inset = 0;
            // Style 0 draws the background with no outline and the fill flush to the edge; any
            // other style outlines with the border pen and insets the fill by one pixel.
            if (currentBorderStyle == 0)
            {
                graphics.setPen(null);
            }
            else
            {
                inset = 1;
                graphics.setPen(getBorderPen());
            }
            graphics.setBrush(getBackgroundBrush());
            graphics.setBackColor(this.getBackColor());
            // The first rectangle covers the whole bitmap with the background brush, plus the
            // border when a pen is set.
            graphics.drawRect(0, 0, point.x, point.y);
            graphics.setBrush(getProgressBrush());
            graphics.setPen(null);
            long progressRange = maximum - minimum;
            int fillWidth = 0;
            // An empty range paints the bar as full width minus two instead of dividing by zero.
            if (progressRange == 0L)
            {
                fillWidth = point.x - 2;
            }
            else
            {
                // Fraction of the full width, for example width 200, minimum 0, maximum 100,
                // progress 25 gives 200 * 0.25 = 50.
                fillWidth = Utilities.floatToInt(point.x * ((progress - minimum) / (float)progressRange));
            }
            // With a border, the 50-pixel example draws at (1,1) with width 48 and height y - 2,
            // so the fill stays inside the outline.
            graphics.drawRect(inset, inset, fillWidth - 2 * inset, point.y - 2 * inset);
            paintEvent.graphics.drawImage(bitmap, 0, 0);
            graphics.setPen(pen);
            graphics.setBrush(brush);
            graphics.dispose();
            bitmap.dispose();
        }

        /// <summary>
        /// Lazily creates the brush from the current back colour when no setter has built one yet.
        /// </summary>
        [JavaFlags(4)]
        public virtual Brush getBackgroundBrush()
        {
            if (backgroundBrush == null)
            {
                backgroundBrush = new Brush(this.getBackColor());
            }
            return backgroundBrush;
        }

        [JavaFlags(4)]
        public virtual Pen getBorderPen()
        {
            if (borderPen == null)
            {
                borderPen = new Pen(getBorderColor());
            }
            return borderPen;
        }

        [JavaFlags(4)]
        public virtual Brush getProgressBrush()
        {
            if (progressBrush == null)
            {
                progressBrush = new Brush(this.getForeColor());
            }
            return progressBrush;
        }
    
			/// <summary>
			/// Re-reads the same three style-sheet colours the constructor applied, so the bar
			/// follows system colour changes.
			/// </summary>
			private void refreshStyleSheetSettings(System.Object source, Event _event)
			{
					setBackColor(StyleSheet.getSingleton().getToolbarColor());
					setForeColor(StyleSheet.getSingleton().getHighlightColor());
					setBorderColor(StyleSheet.getSingleton().getStandardTextColor());
			}
    }
}
