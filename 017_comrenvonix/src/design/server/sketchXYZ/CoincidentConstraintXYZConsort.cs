/*
 * Decides whether two 3D sketch items may be made coincident, then records that constraint through
 * the session. Both methods reduce the sequence's first and last elements to reference figures,
 * taking a figure primitive's primary reference figure where one is given. checkRelations rejects
 * pairs that are both fixed, share a figure primitive (save a spline's two end points), or already
 * carry a matching coincident constraint, then asks a shared checker. recordConstraint records the
 * constraint and handles B-spline parameters around evaluation.
 */
using System;
using System.Runtime.CompilerServices;
using java;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.sketchXYZ;
using com.renvonix.geometry;
using com.renvonix.net;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server.sketchXYZ
{
	/// <summary>
	/// Checks and records coincident constraints between two figures of a 3D sketch.
	/// </summary>
	public class CoincidentConstraintXYZConsort : ConstraintXYZConsort
	{
		private const int COINCIDENT_CONSTRAINT_TYPE = 6;
		private const int CHECK_IMPOSSIBLE = 2;
		[JavaFlags(0)]
		public ConstraintPairXYZ coincidentChecker;
		private SketchXYZSession session;
		private ConstraintContextXYZ context;

		public CoincidentConstraintXYZConsort(SketchXYZSession session)
		{
			coincidentChecker = null;
			this.session = session;
			context = session.getConstraintContextXYZ();
			coincidentChecker = context.newCoincidentConstraint();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool checkRelations(Sequence items)
		{
			FigurePrimitiveXYZ priFirst = (items.front() is FigurePrimitiveXYZ) ? (FigurePrimitiveXYZ)(items.front()) : null;
			IReferenceFigureXYZ item1 = (priFirst == null) ? (IReferenceFigureXYZ)(items.front()) : priFirst.getPrimaryReferenceFigureLocal();

			FigurePrimitiveXYZ priLast = (items.back() is FigurePrimitiveXYZ) ? (FigurePrimitiveXYZ)(items.back()) : null;
			IReferenceFigureXYZ item2 = (priLast == null) ? (IReferenceFigureXYZ)(items.back()) : priLast.getPrimaryReferenceFigureLocal();

			if(item1.isFixed() && item2.isFixed())
			{
				return false;
			}
			Sequence ids1=session.findPrimitivesRelatedTo(item1);
			Sequence ids2=session.findPrimitivesRelatedTo(item2);
			// The first primitive in ids2 that also appears in ids1 is taken as the figure both
			// items share.
			FigurePrimitiveXYZ commonFigure = null;   
			ForwardIterator idsIter = ids2.start();
			while(!idsIter.atEnd())
			{
				FigurePrimitiveXYZ htemp = (FigurePrimitiveXYZ) idsIter.nextElement();

				if(ids1.contains(htemp))
				{ 
					commonFigure = htemp;
					break;
				}
			}

			bool makeableConstraint = true;
			if (commonFigure != null)
			{
				makeableConstraint = false;
				// The one allowed case on a shared figure: two reference points on a spline with
				// more than two reference figures, and only when they are its first and last
				// reference figures, e.g. joining a spline's two ends.
				if(commonFigure.getFigure() is SplineXYZ && item1 is IReferencePointXYZ && item2 is IReferencePointXYZ
					&& commonFigure.getReferenceFigures().size() > 2 )
				{
					Sequence ref_ = new Array();
					ref_.add(commonFigure.getReferenceFigures().front());
					ref_.add(commonFigure.getReferenceFigures().back());
					if(ref_.contains(item1) && ref_.contains(item2))
						makeableConstraint=true;
				}
			}
			if (!makeableConstraint)
				return false;

			Sequence tempSeq1=session.findExternalConstraints(item1);
			ForwardIterator tempIter=tempSeq1.start();
			while(!tempIter.atEnd())
			{
				ConstraintXYZ item3 = (ConstraintXYZ) tempIter.nextElement();

				// A coincident constraint among item1's external constraints that already matches
				// both items makes a new one redundant.
				if(item3.getType()==COINCIDENT_CONSTRAINT_TYPE)
				{  
					if(item3.matches(item1, item2))
						return false;
				}
			}

			{
				PointXYZ [] helper1 = new PointXYZ[1];
				PointXYZ [] helper2 = new PointXYZ[1];
				getPrescribedHelpPoints(item1,item2, helper1, helper2);
				// Help points come from the consort's help-point list and may be null; the
				// checker's help data is cleared on both outcomes so it does not carry over to the
				// next call.
				coincidentChecker.setHelpData(item1, helper1[0], item2, helper2[0]);
				if(coincidentChecker.check(item1, item2) == CHECK_IMPOSSIBLE)
				{
					coincidentChecker.getDimension().clearHelpData();
					return false;
				}
				else
				{
					coincidentChecker.getDimension().clearHelpData();
					return true;
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual ConstraintXYZ recordConstraint(Sequence items)
		{
			FigurePrimitiveXYZ priFirst = (items.front() is FigurePrimitiveXYZ) ? (FigurePrimitiveXYZ)(items.front()) : null;
			IReferenceFigureXYZ item1 = (priFirst == null) ? (IReferenceFigureXYZ)(items.front()) : priFirst.getPrimaryReferenceFigureLocal();

			FigurePrimitiveXYZ priLast = (items.back() is FigurePrimitiveXYZ) ? (FigurePrimitiveXYZ)(items.back()) : null;
			IReferenceFigureXYZ item2 = (priLast == null) ? (IReferenceFigureXYZ)(items.back()) : priLast.getPrimaryReferenceFigureLocal();

			PointXYZ [] helper1 = new PointXYZ[1];
			PointXYZ [] helper2 = new PointXYZ[1];
			getPrescribedHelpPoints(item1, item2, helper1, helper2);
			ConstraintPairXYZ result = session.recordConstrainCoincident(item1, helper1[0], item2, helper2[0]);
			// For B-spline curves the parameters are fixed against the new constraint and the
			// definition is evaluated once with them fixed; unless fixHelpParam is set they are
			// then unfixed, and the definition is evaluated again below.
			if(item1 is IReferenceBSplineCurveXYZ || item2 is IReferenceBSplineCurveXYZ)
			{
				if(item1 is IReferenceBSplineCurveXYZ)
					session.recordFixParameter(item1, result);
				if(item2 is IReferenceBSplineCurveXYZ)
					session.recordFixParameter(item2, result);
				session.evaluateDefinition();
				if(!fixHelpParam)
				{
					if(item1 is IReferenceBSplineCurveXYZ)
						session.recordUnfixParameter(item1,result);
					if(item2 is IReferenceBSplineCurveXYZ)
						session.recordUnfixParameter(item2,result);
				}
			}
			session.evaluateDefinition();
			return result;
		}
	}
}
