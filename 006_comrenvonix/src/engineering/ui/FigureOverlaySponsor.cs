/*
 * Factory sponsor for FigureUV sources whose adapters take their figure directly from the source.
 * Rendering draws the figure offscreen, either filled or as an outline with the adapter's pen
 * style, and draws nothing for a null figure.
 */
using System;
using com.renvonix.geometry;
using com.ms.wfc.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;

namespace com.renvonix.engineering.ui
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
	public partial class FigureOverlaySponsor : FactorySponsor
	{
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
		public class FigureOverlayAdapter : com.renvonix.ui.directX.FigureOverlayAdapter
		{
			private FigureOverlaySponsor sponsor;

			public override FigureUV getFigure()
			{
				// The source must be a FigureUV, or the cast throws.
				return (FigureUV) getSource();
			}
			
			public override void  render()
			{
				FigureUV figure = getFigure();
				if (figure != null)
				{
					// Filled figures use only the colour; outlines also use the pen style and a
					// fixed width of 1.
					if (getDrawFilled())
					{
						getCanvas().drawOffscreenFilledFigure(figure, getColor(), false, false);
					}
					else
					{
						getCanvas().drawOffscreenFigure(figure, this.getColor(), this.getPenStyle(), 1, false);
					}
				}
			}

			public FigureOverlayAdapter(FigureOverlaySponsor sponsor, GeometryCanvas canvas, Object source, bool flag) : base(canvas, source, flag)
			{
				this.sponsor = sponsor;
			}
		}
		
		private GeometryCanvas canvas;

		public FigureOverlaySponsor(GeometryCanvas canvas) : base(java.lang.Class.FromType(typeof(FigureUV)))
		{
			this.canvas = canvas;
		}
		
		public override System.Object newInstance(System.Object source)
		{
			// New adapters pass false as the base flag.
			return new FigureOverlaySponsor.FigureOverlayAdapter(this, canvas, source, false);
		}
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1804:RemoveUnusedLocals")]
		[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
