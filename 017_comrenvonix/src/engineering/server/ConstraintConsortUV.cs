/*
 * Base class for constraint consorts. It stores caller-supplied help points and a fixHelpParam
 * flag that subclasses read when recording constraints. It offers a lookup of the help point for
 * each of two figures, and tests whether a point is the start or end of an open figure.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.renvonix.net;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.server
{
	public abstract class ConstraintConsortUV
	{
		/// <summary>
		/// Subclasses compare trial-check results against this value to accept a constraint.
		/// </summary>
		[JavaFlags(28)]
		public const int CHECK_POSSIBLE = 0;
		[JavaFlags(4)]
		public bool fixHelpParam;
		/// <summary>
		/// This is a sequence of Pairs. Each pair holds a block primitive or reference figure
		/// interface and a PointUV, which may be null. The constructor starts it empty, and
		/// setHelpPoints may later set it to null.
		/// </summary>
		private Sequence helpPoints;

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return (base.MemberwiseClone());
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setFixHelpParam(bool fixHelpParam)
		{
			this.fixHelpParam = fixHelpParam;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setHelpPoints(Sequence helpPoints)
		{
			this.helpPoints = helpPoints;
		}

		/// <summary>
		/// Each pair's object is narrowed through the Orb. A block primitive gives its primary
		/// reference figure, and a reference figure is used directly. Its point becomes the helper
		/// for whichever figure it equals. The method returns true only when both helpers are
		/// found, and each output slot is otherwise null.
		/// </summary>
		[JavaFlags(4)]
		public virtual bool getPrescribedHelpPoints(ReferenceFigureUV figure1, ReferenceFigureUV figure2, PointUV[] helper1, PointUV[] helper2)
		{
			PointUV h1 = null, h2 = null;

			if (this.helpPoints != null)
			{
				ForwardIterator iter = this.helpPoints.start();
				while (!iter.atEnd())
				{
					Pair pair = (Pair)iter.nextElement();
					object primObject = pair.first;
					PointUV h = (PointUV) pair.second;

					if (h != null)
					{
						ReferenceFigureUV refFig = null;

						if (primObject is IBlockPrimitive)
						{
							BlockPrimitive bPrim = (BlockPrimitive) Orb.getSingleton().narrow((IBlockPrimitive)primObject);
							refFig = bPrim.getPrimaryReferenceFigureLocal();
						}
						else
						{
							if (primObject is IReferenceFigureUV)
							{
								refFig = (ReferenceFigureUV) Orb.getSingleton().narrow((IReferenceFigureUV)primObject);
							}
						}
						if (refFig != null)
						{
							// figure1 is tested first, so when both figures are equal only h1 gets
							// set. A later pair for the same figure overwrites an earlier one
							// until both are found.
							if (refFig.Equals(figure1))
							{
								h1 = h;
							}
							else
							{
								if (refFig.Equals(figure2))
								{
									h2 = h;
								}
							}
						}
					}
					// I have found them
					if (h1 != null && h2 != null)
					{
						break;
					}
				}
			}
			helper1[0] = h1;
			helper2[0] = h2;
			return (h1 != null && h2 != null);
		}

		[JavaFlags(4)]
		public virtual bool isAtEnd(PointUV point, FigureUV figure)
		{
			// A closed figure never counts as having a start or end point.
			return (figure.isOpen() && figure.getEnd() != null && figure.getEnd().Equals(point));
		}

		[JavaFlags(4)]
		public virtual bool isAtStart(PointUV point, FigureUV figure)
		{
			return (figure.isOpen() && figure.getStart() != null && figure.getStart().Equals(point));
		}

		[JavaFlags(4)]
		public virtual bool isEndPoint(PointUV point, FigureUV figure)
		{
			return (isAtEnd(point, figure) || isAtStart(point, figure));
		}

		public ConstraintConsortUV() : base()
		{
			this.fixHelpParam = false;
			this.helpPoints = new Array();
		}
	}
}
