/*
 * Checks and records coincident constraints between two items. Each item is either a primitive,
 * whose primary reference figure is used, or a reference figure. checkRelations rejects the pair
 * in four cases. The first is when both figures are fixed. The second is when they share a related
 * primitive, except the first and last reference figures of a spline that has more than two. The
 * third is when a matching external constraint of type 6 already exists. The fourth is when
 * figures of different types fail a trial check. recordConstraint records the constraint with the
 * prescribed help points and handles B-spline parameters. Both methods lock the instance.
 */
using System.Runtime.CompilerServices;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using java.util;

namespace com.renvonix.engineering.server
{
	public class CoincidentConstraintConsort : ConstraintConsortUV
	{
		private BlockDefinitionSession session;
		private ConstraintContextUV context;
		/// <summary>
		/// This is a single coincident constraint, created once from the block's constraint context
		/// and reused for every trial check.
		/// </summary>
		private ConstraintPairUV coincidentChecker;

		public CoincidentConstraintConsort(BlockDefinitionSession session)
		{
			this.session = session;
			this.context = session.getBlockDefinition().getConstraintContext();
			this.coincidentChecker = context.newCoincidentConstraint();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool checkRelations(Sequence items)
		{
			// Only the front and back items of the sequence are used; any items between them are
			// ignored.
			Primitive firstPrimitive = (items.front() is Primitive) ? (Primitive) items.front() : null;
			ReferenceFigureUV first = (firstPrimitive == null) ? (ReferenceFigureUV) items.front() : firstPrimitive.getPrimaryReferenceFigureLocal();
			Primitive lastPrimitive = (items.back() is Primitive) ? (Primitive) items.back() : null;
			ReferenceFigureUV last = (lastPrimitive == null) ? (ReferenceFigureUV) items.back() : lastPrimitive.getPrimaryReferenceFigureLocal();
			if (first.isFixed() && last.isFixed())
			{
				return false;
			}
			// The loop looks for a primitive related to both figures and stops at the first one
			// found in last's list.
			Sequence firstRelated = this.session.findPrimitivesRelatedTo(first);
			Sequence lastRelated = this.session.findPrimitivesRelatedTo(last);
			Primitive intersection = null;
			ForwardIterator iter = lastRelated.start();
			while (!iter.atEnd())
			{
				Primitive primitive = (Primitive)iter.nextElement();
				if (firstRelated.contains(primitive))
				{
					intersection = primitive;
					break;
				}
			}
			bool okayToAssoc = true;
			if (intersection != null)
			{
				okayToAssoc = false;
				// Two points linked through a spline are still allowed when they are that spline's
				// first and last reference figures, for example when joining its two ends.
				if ((intersection.getFigure() is SplineUV) && (first is ReferencePointUV) && (last is ReferencePointUV) && (intersection.getReferenceFigures().size() > 2))
				{
					Sequence ends = new Array();
					ends.add(intersection.getReferenceFigures().front());
					ends.add(intersection.getReferenceFigures().back());
					if (ends.contains(first) && ends.contains(last))
					{
						okayToAssoc = true;
					}
				}
			}
			if (!okayToAssoc)
			{
				return (false);
			}
			// Check if last is contained in list of related external constraints
			ForwardIterator cIter = this.session.findExternalConstraints(first).start();
			while (!cIter.atEnd())
			{
				ConstraintUV cur = (ConstraintUV)cIter.nextElement();
				// An existing external constraint on first with type 6 that matches both figures
				// rejects the pair.
				if ((cur.getType() == 6) && cur.matches(first, last))
				{
					return false;
				}
			}
			// Check if the new Constraint is valid
			if (first.GetType() != last.GetType())
			{
				PointUV[] helpPoints1 = new PointUV[1];
				PointUV[] helpPoints2 = new PointUV[1];
				getPrescribedHelpPoints(first, last, helpPoints1, helpPoints2);
				// Help data from the prescribed help points is set on the reusable checker before
				// it checks the pair.
				this.coincidentChecker.setHelpData(first, helpPoints1[0], last, helpPoints2[0]);
				if (this.coincidentChecker.check(first, last) != ConstraintConsortUV.CHECK_POSSIBLE)
				{
					this.coincidentChecker.remove();
					return false;
				}
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void recordConstraint(Sequence items)
		{
			Primitive firstPrimitive = (items.front() is Primitive) ? (Primitive) items.front() : null;
			ReferenceFigureUV first = (firstPrimitive == null) ? (ReferenceFigureUV) items.front() : firstPrimitive.getPrimaryReferenceFigureLocal();
			Primitive lastPrimitive = (items.back() is Primitive) ? (Primitive) items.back() : null;
			ReferenceFigureUV last = (lastPrimitive == null) ? (ReferenceFigureUV) items.back() : lastPrimitive.getPrimaryReferenceFigureLocal();

			PointUV[] helpPoints1 = new PointUV[1];
			PointUV[] helpPoints2 = new PointUV[1];
			getPrescribedHelpPoints(first, last, helpPoints1, helpPoints2);
			// Missing help points are passed on as null, because getPrescribedHelpPoints leaves
			// unmatched slots null.
			ConstraintPairUV constraint = this.session.recordConstrainCoincident(first, helpPoints1[0], last, helpPoints2[0]);

			// A B-spline curve has its parameter fixed to this constraint for the first
			// evaluation. It is unfixed afterwards unless fixHelpParam is set, and a final
			// evaluation runs in every case.
			if ((first is ReferenceBSplineCurveUV) || (last is ReferenceBSplineCurveUV))
			{
				if (first is ReferenceBSplineCurveUV)
				{
					this.session.recordFixParameter(first, constraint);
				}
				if (last is ReferenceBSplineCurveUV)
				{
					this.session.recordFixParameter(last, constraint);
				}
				this.session.evaluateDefinition();
				if (!fixHelpParam)
				{
					if (first is ReferenceBSplineCurveUV)
					{
						this.session.recordUnfixParameter(first, constraint);
					}
					if (last is ReferenceBSplineCurveUV)
					{
						this.session.recordUnfixParameter(last, constraint);
					}
				}
			}
			this.session.evaluateDefinition();
		}
	}
}
