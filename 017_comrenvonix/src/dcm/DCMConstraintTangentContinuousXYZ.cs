/*
 * Builds a 3D tangent-continuity constraint out of two inner constraint pairs: one that makes end
 * points coincide, and one that holds the figures tangent or parallel. Most queries and settings
 * go to the tangent-or-parallel pair. Applying, removing, re-applying and clearing act on both
 * pairs. The two four-figure constrain paths constrain both pairs and then register this composite
 * with the tangent pair's owner. remove undoes that: it forgets the composite first and then
 * removes both pairs. The four-figure check looks only at the coincident pair.
 */
namespace com.renvonix.dcm
{
	using System;
	
	using com.ms.vjsharp.cor;
	using java.lang;
	
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.renvonix.geometry;
	using com.renvonix.utils;
	using com.fenvovio.jgl;
	
	[JavaInterfaces("2;com/renvonix/constraint/IConstraintTangentContinuousXYZ;com/renvonix/dcm/IDCM3Constants;"
		)]
	public class DCMConstraintTangentContinuousXYZ : ConstraintTangentContinuousXYZ, IConstraintTangentContinuousXYZ, IDCM3Constants
	{
		/// <summary>
		/// Pair that joins the end points. getReferenceFigures and internalReApply list its figures
		/// ahead of the tangent pair's figures.
		/// </summary>
		private DCMConstraintPairXYZ coincidentPair;
		/// <summary>
		/// Tangent or parallel pair, chosen once at construction. It supplies status, alignment,
		/// orientation, halfspaces, dimension, context, help data and the owner used to register
		/// the composite.
		/// </summary>
		private DCMConstraintPairXYZ tangentOrParallelPair;
		
		/// <summary>
		/// Passes createParallel = false, so the second pair gets the tangent kind.
		/// </summary>
		public DCMConstraintTangentContinuousXYZ(DimensionSystemAdapterXYZ context):this(context, false)
		{
		}
		
		/// <summary>
		/// Both pairs are built from the same context with the same trailing arguments. Only the
		/// kind code of the second pair changes with createParallel.
		/// </summary>
		public DCMConstraintTangentContinuousXYZ(DimensionSystemAdapterXYZ context, bool createParallel)
		{
			// coincident
			this.coincidentPair = new DCMConstraintPairXYZ(context, 6, 0, 0, 0.0);
			if (!(createParallel))
			{
				// tangent
				this.tangentOrParallelPair = new DCMConstraintPairXYZ(context, 7, 0, 0, 0.0);
			}
			else
			{
				// parallel
				this.tangentOrParallelPair = new DCMConstraintPairXYZ(context, 4, 0, 0, 0.0);
			}
		}
		
		/// <summary>
		/// Stores the given pairs as they are, with no checks. A null pair only shows up as a
		/// NullReferenceException on the first call that forwards to it.
		/// </summary>
		public DCMConstraintTangentContinuousXYZ(DCMConstraintPairXYZ coincidentPair, DCMConstraintPairXYZ tangentOrParallelPair)
		{
			this.coincidentPair = coincidentPair;
			this.tangentOrParallelPair = tangentOrParallelPair;
		}
		
		/// <summary>
		/// Always zero, whatever the inner pairs hold; getDistance behaves the same way.
		/// </summary>
		public override AngleUV getAngle()
		{
			return AngleUV.ZERO;
		}
		
		public override double getDistance()
		{
			return 0;
		}
		
		public override Sequence getReferenceFigures()
		{
			// The tangent pair's figures are appended to the sequence returned by the coincident
			// pair, not to a new sequence. If each pair reports two figures, the result has four,
			// with the coincident ones first.
			Sequence result = this.coincidentPair.getReferenceFigures();
			Sequence tempRefFigures = this.tangentOrParallelPair.getReferenceFigures();
			ForwardIterator iter = tempRefFigures.start();
			while (!iter.atEnd())
			{
				result.add(iter.nextElement());
			}
			return result;
		}
		
		public override int getStatus()
		{
			// Only the tangent-or-parallel pair's status is reported; the coincident pair's status
			// is never consulted.
			return this.tangentOrParallelPair.getStatus();
		}
		
		public override int getType()
		{
			// Constant type code. It is the same whether the inner pair was built as tangent or as
			// parallel.
			return 1003;
		}
		
		public override bool isUnspecified()
		{
			return this.tangentOrParallelPair.isUnspecified();
		}
		
		public override bool isAligned()
		{
			return this.tangentOrParallelPair.isAligned();
		}
		
		public override bool isAntiAligned()
		{
			return this.tangentOrParallelPair.isAntiAligned();
		}
		
		public override bool isApplied()
		{
			// True as soon as either pair is applied, so a half-applied composite still counts as
			// applied.
			return this.coincidentPair.isApplied() || this.tangentOrParallelPair.isApplied();
		}
		
		public override bool matches(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB)
		{
			// Succeeds if either pair matches, so the two figures need to belong to only one of
			// the pairs.
			return this.coincidentPair.matches(figureA, figureB) || this.tangentOrParallelPair.matches(figureA, figureB);
		}
		
		public override bool matches(IReferenceFigureXYZ figure)
		{
			return this.coincidentPair.matches(figure) || this.tangentOrParallelPair.matches(figure);
		}

		/// <summary>
		/// The tangent figures are accepted but never passed on. The result is 2 only when the
		/// coincident check returns 2; any other value, for example 0, becomes 1.
		/// </summary>
		public override int check(IReferenceFigureXYZ tangentFigureA, IReferenceFigureXYZ tangentFigureB, IReferenceFigureXYZ coincidentFigureA, IReferenceFigureXYZ coincidentFigureB)
		{
			// Note that we're not checking the tangent/parallel constraint for compatibility.
			int result = 0;
			// This check leaves help data on the coincident pair's dimension, which is cleared
			// just before returning.
			int coincidentResult = this.coincidentPair.check(coincidentFigureA, coincidentFigureB);
			if (coincidentResult == 2)
			{
				result = 2;
			}
			else
			{
				result = 1;
			}
			
			// clear out the help data saved by check
			this.coincidentPair.getDimension().clearHelpData();
			
			return result;
		}

		/// <summary>
		/// The two-figure form is rejected. It reports an error through ErrorHandling and returns
		/// 2, so callers must use the four-figure overload.
		/// </summary>
		public override int check(IReferenceFigureXYZ tangentFigureA, IReferenceFigureXYZ tangentFigureB)
		{
			ErrorHandling.errorFound(new global::System.String("Invalid Invocation of Check on DCMConstraintTangentContinuous".ToCharArray()));
			return 2;
		}

		public override object getHelpData(IReferenceFigureXYZ figure)
		{
			global::System.Object result = this.tangentOrParallelPair.getHelpData(figure);
			return result;
		}

		/// <summary>
		/// Does nothing: no pair is constrained and nothing is registered. Use the six-argument
		/// overload or the sequence overload.
		/// </summary>
		public override void constrain(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB)
		{
			// do nothing
		}

		/// <summary>
		/// Builds the help value for one figure. A B-spline gets a Pair holding (parameter at the
		/// chosen end, Boolean true). Any other figure gets the coincident point itself.
		/// </summary>
		private object generateTangentHelpData(IReferenceFigureXYZ refFigure, PointXYZ helpPoint, IReferencePointXYZ coincidentRefPoint)
		{
			global::System.Object result;

			if (refFigure is IReferenceBSplineCurveXYZ)
			{
				IReferenceBSplineCurveXYZ refBSpline = (IReferenceBSplineCurveXYZ)refFigure;
				BSplineCurveXYZ bSpline = refBSpline.getBSpline();
				double[] paramRange = bSpline.getParametricRange();
				Pair hData = new Pair();
				PointXYZ cpt = coincidentRefPoint.getPoint();
				// Uses PointXYZ.Equals. With range [0, 1], a point equal to the curve start gives
				// 0.0, and any other point, even one at neither end, gives 1.0.
				if (cpt.Equals(bSpline.getStart()))
				{
					hData.first = new java.lang.Double(paramRange[0]);
				}
				else
				{
					hData.first = new java.lang.Double(paramRange[1]);
				}
				hData.second = new java.lang.Boolean(true);
				result = hData;
			}
			else
			{
				result = coincidentRefPoint.getPoint();
			}

			return result;
		}

		public override void constrain(IReferenceFigureXYZ figureA, PointXYZ helpPointA, IReferencePointXYZ endPointA, IReferenceFigureXYZ figureB, PointXYZ helpPointB, IReferencePointXYZ endPointB)
		{
			DCMConstraintTangentContinuousXYZ _this = this;
			global::System.Object helpDataA = _this.generateTangentHelpData(figureA, helpPointA, endPointA);
			global::System.Object helpDataB = _this.generateTangentHelpData(figureB, helpPointB, endPointB);

			// Help data for both figures is attached to the tangent pair before that pair is
			// constrained. After that the end points are constrained and the composite is
			// registered.
			_this.tangentOrParallelPair.setHelpData(figureA, helpDataA, figureB, helpDataB);
			_this.tangentOrParallelPair.primitiveConstrain(figureA, figureB);
			_this.coincidentPair.primitiveConstrain(endPointA, endPointB);
			_this.tangentOrParallelPair.getOwner().rememberConstraint(_this);
		}

		public override void constrain(Sequence refFigures)
		{
			// Only a non-null sequence of exactly four entries does anything; any other input is
			// ignored silently. Entries 0–1 go to the coincident pair and entries 2–3 to the
			// tangent pair, the same order getReferenceFigures returns. A non-figure entry throws
			// InvalidCastException.
			if ((refFigures != null) && (refFigures.size() == 4))
			{
				IReferenceFigureXYZ refFigure1 = ((IReferenceFigureXYZ)(refFigures.at(0)));
				IReferenceFigureXYZ refFigure2 = ((IReferenceFigureXYZ)(refFigures.at(1)));
				IReferenceFigureXYZ refFigure3 = ((IReferenceFigureXYZ)(refFigures.at(2)));
				IReferenceFigureXYZ refFigure4 = ((IReferenceFigureXYZ)(refFigures.at(3)));
				this.coincidentPair.primitiveConstrain(refFigure1, refFigure2);
				this.tangentOrParallelPair.primitiveConstrain(refFigure3, refFigure4);
				this.tangentOrParallelPair.getOwner().rememberConstraint(this);
			}
		}

		public virtual ConstraintXYZ copy(ConstraintContextXYZ target)
		{
			// Returns a new constraint from the target context; no figures or settings are carried
			// over from this one.
			return target.newTangentContinuousConstraint();
		}

		public override IReferenceFigureXYZ getAngleAxis()
		{
			return this.tangentOrParallelPair.getAngleAxis();
		}

		public override ConstraintContextXYZ getContext()
		{
			return this.tangentOrParallelPair.getContext();
		}

		public virtual DCMConstraintPairXYZ getCoincidentPair()
		{
			return this.coincidentPair;
		}

		public override int getFirstHalfspace()
		{
			return this.tangentOrParallelPair.getFirstHalfspace();
		}

		public override ApplicationDimensionXYZ getDimension()
		{
			return this.tangentOrParallelPair.getDimension();
		}

		public override int getOrientation()
		{
			return this.tangentOrParallelPair.getOrientation();
		}

		public override int getSecondHalfspace()
		{
			return this.tangentOrParallelPair.getSecondHalfspace();
		}

		public virtual DCMConstraintPairXYZ getTangentOrParallelPair()
		{
			return this.tangentOrParallelPair;
		}

		public virtual void preApplyReferenceFigures(Sequence referenceFigures)
		{
			// Both pairs receive the same sequence, tangent pair first.
			this.tangentOrParallelPair.preApplyReferenceFigures(referenceFigures);
			this.coincidentPair.preApplyReferenceFigures(referenceFigures);
		}

		public override void remove()
		{
			// The owner forgets the composite before either pair is removed. The tangent pair is
			// then removed before the coincident pair.
			this.tangentOrParallelPair.getOwner().forgetConstraint(this);
			this.tangentOrParallelPair.primitiveRemove();
			this.coincidentPair.primitiveRemove();
		}

		public override void setAlignment(bool aligned)
		{
			// Alignment, angle axis, halfspaces, orientation and help data setters change only the
			// tangent pair; the coincident pair keeps its own settings.
			this.tangentOrParallelPair.setAlignment(aligned);
		}

		public override void setAngleAxis(IReferenceFigureXYZ figure)
		{
			this.tangentOrParallelPair.setAngleAxis(figure);
		}

		public override void setFirstHalfspace(int halfspace)
		{
			this.tangentOrParallelPair.setFirstHalfspace(halfspace);
		}

		public override void setHelpData(IReferenceFigureXYZ refFigure1, object helpData1, IReferenceFigureXYZ refFigure2, object helpData2)
		{
			this.tangentOrParallelPair.setHelpData(refFigure1, helpData1, refFigure2, helpData2);
		}

		public override void setOrientation(int orientation)
		{
			this.tangentOrParallelPair.setOrientation(orientation);
		}

		public override void setSecondHalfspace(int halfspace)
		{
			this.tangentOrParallelPair.setSecondHalfspace(halfspace);
		}

		public override void setUnspecified()
		{
			// Unlike the other setters, this one clears both pairs.
			this.tangentOrParallelPair.setUnspecified();
			this.coincidentPair.setUnspecified();
		}

		[JavaFlags(4)]
		public override Sequence internalReApply(ConstraintContextXYZ context)
		{
			// A fresh array is built each time. The tangent pair is re-applied before the
			// coincident pair, but its figures are added after them, keeping the same order as
			// getReferenceFigures.
			Sequence result = new com.fenvovio.jgl.Array();
			Sequence tangentResult = this.tangentOrParallelPair.internalReApply(context);
			Sequence coincidentResult = this.coincidentPair.internalReApply(context);
			ForwardIterator iter = coincidentResult.start();
			while (!iter.atEnd())
			{
				result.add(iter.nextElement());
			}
			iter = tangentResult.start();
			while (!iter.atEnd())
			{
				result.add(iter.nextElement());
			}
			return result;
		}
	}
}
