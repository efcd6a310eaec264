/*
 * Shows several progress values in one bar, each kept as a ProgressTrack with its own range and
 * colour. Tracks are created through addProgressTrack and kept in progressTracks. Any thread may
 * then change a track, and each repainting setter calls invalidate on the control's thread through
 * invoke when getInvokeRequired is true. onPaint draws the background and then every track from
 * the left edge, in list order, into an off-screen bitmap before copying it to the screen. Colours
 * come from the StyleSheet singleton at construction and again on each application setting change.
 */
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.vjsharp.util;

namespace com.renvonix.ui
{
	/**
	  Progress was made in separate threads.
	  The progress for each thread is kept in
	  a ProgressTrack.
	*/
	public class OverlappedProgressBar : LocalizableControl
	{
		public Color borderColor;
		public com.fenvovio.jgl.SList progressTracks;
		/// <summary>
		/// Zero means no border. Any other value draws a one-pixel border and insets the tracks by
		/// one pixel.
		/// </summary>
		public int borderStyle;

		public OverlappedProgressBar() : base()
		{
			progressTracks = new com.fenvovio.jgl.SList();
			borderStyle = 0;

			setBackColor(StyleSheet.getSingleton().getToolbarColor());
			setForeColor(StyleSheet.getSingleton().getHighlightColor());
            setBorderColor(StyleSheet.getSingleton().getStandardTextColor());		
	
			// The handler is bound by a method-name string, so it must match
			// refreshStyleSheetSettings. dispose removes it again.
			Application.addOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));

		}

        public override void dispose()
        {
            Application.removeOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));

            base.dispose();
        }

		/// <summary>
		/// The new track is appended, so it paints over the tracks added before it. No repaint is
		/// requested here, so the track first shows on the next paint.
		/// </summary>
		public virtual OverlappedProgressBar.ProgressTrack addProgressTrack(long minimum,
            long maximum, long step, long value, Color color)
		{
			ProgressTrack p = new ProgressTrack(this, minimum, maximum, step, value, color);
			progressTracks.add(p);
			return p;
		}

		public virtual void removeProgressTrack(OverlappedProgressBar.ProgressTrack progressTrack)
		{
			progressTracks.remove(progressTrack);
			// Removal can come from a worker thread, so the repaint goes through invoke when the
			// caller is not on the control's thread.
			if (getInvokeRequired())
				invoke(new MethodInvoker(this, "invalidate"));
			else
				invalidate();
		}

		public virtual void setBorderColor(Color color)
		{
			borderColor = color;
			if (getInvokeRequired())
				invoke(new MethodInvoker(this, "invalidate"));
			else
				invalidate();
		}

		public virtual Color getBorderColor()
		{
			return borderColor;
		}

		/// <summary>
		/// Unlike setBorderColor, this does not repaint; the new style shows on the next paint.
		/// </summary>
		public virtual void setBorderStyle(int borderStyle)
		{
			this.borderStyle = borderStyle;
		}

		public virtual int getBorderStyle()
		{
			return this.borderStyle;
		}

		/**
		  Do nothing to stop the flashing.
		*/
		public override void onEraseBackground(PaintEvent paintEvent)
		{
		}

		public override void onPaint(PaintEvent paintEvent)
		{
			Point size = getSize();
			
			// Everything is drawn into this bitmap and copied with one drawImage. Together with
			// the empty onEraseBackground, the screen is only ever shown a finished frame.
			Bitmap screenBitmap = new Bitmap(size.x, size.y);
			Graphics graphicsOriginal = screenBitmap.getGraphics();
			// save off settings
			Pen oldPen = graphicsOriginal.getPen();
			Brush oldBrush = graphicsOriginal.getBrush();
			
			// The border style is only tested against zero; any nonzero value gives a border of
			// width t = 1.
			int thickness = getBorderStyle();
			int t = 0;
			
			Pen p = null;
			if (thickness != 0)
			{
				t = 1;
				p = new Pen(getBorderColor());
			}
			graphicsOriginal.setPen(p);

			Brush b = new Brush(getBackColor());
			graphicsOriginal.setBrush(b);
			// Fills the whole control with the back colour, outlined with the border pen when one
			// was made.
			graphicsOriginal.drawRect(0, 0, size.x, size.y);
			
			b.dispose();
			if (p != null)
				p.dispose();

			// draw track
			java.util.Enumeration paths = progressTracks.elements();
			graphicsOriginal.setPen(null); 
			while (paths.hasMoreElements())
			{
				ProgressTrack p2 = (ProgressTrack)(paths.nextElement());
				// A track still at its minimum draws nothing.
				if (p2.progress == p2.minimum)
					continue;
				Brush b2 = new Brush(p2.color);
				graphicsOriginal.setBrush(b2);
				long range = p2.maximum - p2.minimum;
				int width;
				// An empty range, where maximum equals minimum, is shown as the full width minus
				// two pixels.
				if (range == 0)
					width = size.x - 2;
				else
					width = Utilities.floatToInt(size.x * ((p2.progress - p2.minimum) / (float)range));
				// Each rectangle starts inside the border and loses 2 * t from both sizes so that
				// it stays within the border.
				graphicsOriginal.drawRect(t, t, width - 2 * t, size.y - 2 * t);
				b2.dispose();
			}
			
			paintEvent.graphics.drawImage(screenBitmap, 0, 0); 

			// restore old settings
			graphicsOriginal.setPen(oldPen);
			graphicsOriginal.setBrush(oldBrush); 
			graphicsOriginal.dispose();
			screenBitmap.dispose();
		}

		/**
		*	Refreshes the stylesheet settings of this control.
		*/	
		public virtual void refreshStyleSheetSettings(object source, Event @event)
		{
			setBackColor(StyleSheet.getSingleton().getToolbarColor());
			setForeColor(StyleSheet.getSingleton().getHighlightColor());
            setBorderColor(StyleSheet.getSingleton().getStandardTextColor());
		}

		public class ClassInfo : LocalizableControl.ClassInfo
		{
			/// <summary>
			/// Describe the two border fields by name and type; getProperties adds them after the
			/// base class's properties.
			/// </summary>
			public static readonly PropertyInfo borderColor = new PropertyInfo(java.lang.Class.FromType(typeof(OverlappedProgressBar)), "borderColor", java.lang.Class.FromType(typeof(Color)));
			public static readonly PropertyInfo borderStyle = new PropertyInfo(java.lang.Class.FromType(typeof(OverlappedProgressBar)), "borderStyle", java.lang.Class.FromType(typeof(int)));

			public override void getProperties(IProperties props)
			{
				base.getProperties(props);
				props.add(borderColor);
				props.add(borderStyle);
			}
		}

		/// <summary>
		/// Holds the progress of one thread. The bar reads these public fields directly while
		/// painting, and each setter except setStep requests a repaint of the owning bar.
		/// </summary>
		public class ProgressTrack
		{
			public long progress;
			public long maximum;
			public long minimum;
			public long step;
			public Color color;

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] 
			private OverlappedProgressBar outerThis;

			public ProgressTrack(OverlappedProgressBar outerThis, long minimum, long maximum, 
				long step, long progress, Color color) 
			{
				this.outerThis = outerThis;

				this.minimum  = minimum;
				this.maximum  = maximum;
				this.step     = step;
				this.progress = progress;
				this.color	  = color;
			}

			public virtual void setProgress(long progress)
			{
				this.progress = progress;
				if (outerThis.getInvokeRequired())
					outerThis.invoke(new MethodInvoker(outerThis, "invalidate"));
				else
					outerThis.invalidate();
			}

			/// <summary>
			/// Adds a delta, which may be negative, to the current progress.
			/// </summary>
			public virtual void addProgress(long progress)
			{
				this.progress += progress;
				if (outerThis.getInvokeRequired())
					outerThis.invoke(new MethodInvoker(outerThis, "invalidate"));
				else
					outerThis.invalidate();
			}

			public virtual void setColor(Color color)
			{
				this.color = color;
				if (outerThis.getInvokeRequired())
					outerThis.invoke(new MethodInvoker(outerThis, "invalidate"));
				else
					outerThis.invalidate();
			}

			public virtual void setMimimum(long minimum)
			{
				this.minimum = minimum;
				if (outerThis.getInvokeRequired())
					outerThis.invoke(new MethodInvoker(outerThis, "invalidate"));
				else
					outerThis.invalidate();
			}

			public virtual void setMaximum(long maximum)
			{
				this.maximum = maximum;
				if (outerThis.getInvokeRequired())
					outerThis.invoke(new MethodInvoker(outerThis, "invalidate"));
				else
					outerThis.invalidate();
			}

			public virtual void setStep(long step)
			{
				// No repaint is requested, as onPaint never reads step.
				this.step = step;
			}

		}

	}
}
