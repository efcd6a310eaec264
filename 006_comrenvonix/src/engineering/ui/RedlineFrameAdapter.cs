/*
 * Draws a redline on a geometry canvas as one figure overlay plus one text overlay for each text
 * object the redline holds. Subclasses supply the redline and the mapping from model points to
 * screen points. onConnect builds the text overlays. updateSource replaces the figure overlay and
 * rebuilds the text overlays. onDisconnect removes all the overlays and drops the list.
 */
using System;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.geometry;

using com.renvonix.ui.directX;

using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.engineering.ui
{
	public abstract partial class RedlineFrameAdapter : FrameAdapter
	{
		double PIXELS_TO_HIMETRIC = 26.458333333333332;

		const double REDLINE_VISIBLE_DEGREES = 2.0;

		private Sequence textOverlays;

		public abstract Redline getRedline();

		public abstract Point getScreenPoint(PointXYZ point);

		public RedlineFrameAdapter(GeometryCanvas canvas, Object source, FrameAdapter parent) : 
				base(canvas, source, parent)
		{
		}


		/// <summary>
		/// Divides the canvas scale by the redline's own scale, using the print scale while
		/// printing; for example a canvas scale of 2.0 and a redline scale of 4.0 give 0.5.
		/// </summary>
		public virtual double getScaleFactor()
		{
			Redline redline = this.getRedline();
			double scaleFactor;
			if (this.getCanvas().isPrinting())
			{
				scaleFactor = this.getCanvas().getPrintScale() / redline.getScale();
			}
			else
			{
				scaleFactor = this.getCanvas().getScaleFactor() / redline.getScale();
			}
			return scaleFactor;
		}


		public virtual double getTextScaleFactor()
		{
			return this.getScaleFactor();
		}


		public override void  updateSource()
		{
			RedlineFrameAdapter me = this;
			
			if (this.figureOverlay != null)
				this.figureOverlay.remove();
			
			// The old figure overlay is removed first so that only one figure overlay stays on the
			// canvas.
			figureOverlay = new RedlineFigureOverlay(this, this.getCanvas(), this.getSource(), this.getDefaultMeshID());

			me.refreshText();
		}


		[JavaFlags(0x4)]
		public override void  onConnect()
		{
			Sequence texts = this.getRedline().getTextObjects();
			if (texts == null)
				return ;

			ForwardIterator itr = texts.start();
			while (!itr.atEnd())
			{
				Text text = (Text) itr.get();
				// The list is created lazily, so a redline without text objects leaves it null.
				if (textOverlays == null)
					textOverlays = new Array();

                textOverlays.add(new RedlineTextOverlay(this, text, this.getCanvas(), this.getSource(), this.getDefaultMeshID()));

				itr.advance();
			}
		}


		[JavaFlags(0x4)]
		public override void  onDisconnect(bool deferComCalls)
		{
			if (this.figureOverlay != null)
				this.figureOverlay.remove();
			
			if ((this.textOverlays == null || this.textOverlays.isEmpty()))
				return ;
			
			ForwardIterator itr = this.textOverlays.start();
			while (itr.hasMoreElements())
			{
				((RedlineTextOverlay) itr.nextElement()).remove();
			}
			
			// Setting the list to null lets a later onConnect start a fresh list instead of
			// appending to overlays that were already removed.
			this.textOverlays = null;
		}


		/// <summary>
		/// Precondition: textOverlays must already exist, built by onConnect or refreshText.
		/// </summary>
		private void  deselectText(int priority)
		{
			ForwardIterator itr = this.textOverlays.start();
			while (itr.hasMoreElements())
			{
				((RedlineTextOverlay) itr.nextElement()).deselect(priority);
			}
		}


		private void  refreshText()
		{
			ForwardIterator itr;
			if (textOverlays != null)
			{
				itr = textOverlays.start();
				while (!itr.atEnd())
				{
					((RedlineTextOverlay) itr.get()).remove();
					itr.advance();
				}
			}

			// A new empty list is made even when the redline has no text, so after a refresh the
			// list is never null.
			textOverlays = new Array();

			Sequence texts = this.getRedline().getTextObjects();
			if (texts == null)
				return ;
			
			itr = texts.start();
			
			while (itr.hasMoreElements())
			{
				Text text = (Text)itr.nextElement();
                textOverlays.add(new RedlineTextOverlay(this, text, this.getCanvas(), this.getSource(), this.getDefaultMeshID()));
			}

		}


		private void  selectText(int priority, int color)
		{
			ForwardIterator itr = this.textOverlays.start();
			while (itr.hasMoreElements())
			{
				((RedlineTextOverlay) itr.nextElement()).select(priority, color);
			}
		}

	}
}
