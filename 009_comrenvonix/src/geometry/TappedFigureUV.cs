/*
 * Abstract base for thread decorations drawn from a locator figure and a thread description;
 * subclasses rebuild their child figures in generateFigure. The static factory picks the subclass
 * by the locator's runtime type: a NodeUV gets the radial arc form and a LineUV gets the axial
 * two-line form. Any other locator yields null, so callers must check. The two-argument overload
 * passes no clipping figure, zero taper, an open figure and zero angles.
 */
using System;
using com.renvonix.geometry;
using com.ms.vjsharp.cor;

namespace com.renvonix.geometry {

	[JavaInterfaces("1;com/renvonix/geometry/IDecoratorFigure;")]
	public abstract class TappedFigureUV : CompositeFigureUV, IDecoratorFigure	{
		
		[JavaFlags(4)]
		public ITappedThread tappedThread;
		[JavaFlags(4)]
		public FigureUV locator;
		
		/// <summary>
		/// Only stores the fields; each subclass constructor calls generateFigure itself after
		/// setting its own options, which are not yet set here.
		/// </summary>
		[JavaFlags(4)]
		public TappedFigureUV(FigureUV locator, ITappedThread tappedThread) {
			this.locator = locator;
			this.tappedThread = tappedThread;
		}
		
		static public TappedFigureUV createTappedFigureUV(FigureUV locator, ITappedThread tappedThread)	{
			TappedFigureUV decorator = createTappedFigureUV(
					locator, 
					tappedThread,
                     null, 
					AngleUV.ZERO, 
					false, 
					AngleUV.ZERO, 
					AngleUV.ZERO);
			return decorator;
		}
		
		static public TappedFigureUV createTappedFigureUV(FigureUV locator, ITappedThread tappedThread, FigureUV clippingFigure, AngleUV threadTaper, bool isClosed, AngleUV startAngle, AngleUV emptyAngle)	{
			if (locator is NodeUV) {
				return new TappedFigureRadialUV((NodeUV) locator, tappedThread, startAngle, emptyAngle);
			}
			else if (locator is LineUV) {
				return new TappedFigureAxialUV(
						(LineUV) locator, 
						tappedThread, 
						clippingFigure, 
						threadTaper, 
						isClosed);
			}
			else {
				return null;
			}
		}
		
		public virtual ITappedThread getTappedThread() {
			return tappedThread;
		}
		
		public virtual FigureUV getLocator() {
			return locator;
		}
		
		/// <summary>
		/// Rebuilds only when the new thread is not Equals to the current one, so an equal thread
		/// leaves the existing geometry untouched.
		/// </summary>
		public virtual void  setTappedThread(ITappedThread tappedThread) {
			bool changed = !this.tappedThread.Equals(tappedThread);
			if (changed) {
				this.tappedThread = tappedThread;
				generateFigure();
			}
		}
		
		public virtual void  setPaperSpaceScale(double paperScale) {
		}
		
		[JavaFlags(1028)]
		abstract public void  generateFigure();
	}
}
