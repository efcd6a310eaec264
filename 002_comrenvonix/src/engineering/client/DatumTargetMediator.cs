/*
 * Drives creation and editing of a datum target annotation, which setupNewAnnotation gives at
 * least one leader. setSourceAnnotationHolder picks the working annotation: the object
 * MemberwiseClone returns for an existing holder, or a new DatumTargetAnnotation on the current
 * layer when the holder is null. The last clicked anchor and leader points are written onto that
 * annotation only in commitCurrentAnnotation. setupNewAnnotation then derives the next annotation
 * from the one just committed.
 */
using System;
using com.renvonix.addon;
using com.renvonix.client;
using com.renvonix.drawing.client;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering.client
{
	public class DatumTargetMediator : AnnotationMediator
	{
		public DatumTargetMediator(EngineeringContext context) : base(context)
		{
		}
		/// <summary>
		/// When an existing holder is edited outside design mode, commit is allowed only after an
		/// edit; otherwise it needs the COMMIT_ANNOTATION interest area or an annotation valid for
		/// designs.
		/// </summary>
		public override bool canCommit()
		{
			bool u;
			if (!isForDesigns() && getSourceAnnotationHolder() != null)
			{
				u = isAnnotationEdited();
			}
			else if (getCurrentInterestArea() == COMMIT_ANNOTATION || isValidAnnotationForDesigns())
			{
				u = true;
			}
			else
			{
				u = false;
			}
			return u;
		}
		/// <summary>
		/// Copies the remembered anchor and leader points onto the annotation before
		/// commitPendingChanges. After a new annotation is committed, the next one is prepared at
		/// the same anchor through setupNewAnnotation(false).
		/// </summary>
		public override void commitCurrentAnnotation()
		{
			if (canCommit())
			{
				Annotation u = getAnnotation();
				PointHolderXYZ v = getLastClickedAnchorPt();
				if (v != null)
				{
					u.setAnchorPoint(v);
				}
				if (u.hasLeader())
				{
					IPointProducerXYZ x = getLastClickedLeaderPt();
					if (x != null)
					{
						((Leader)u.getLeaders().front()).setToPoint(x);
					}
				}
				commitPendingChanges();
				if (!isModifyingAnnotation())
				{
					setupNewAnnotation(false);
				}
			}
		}

		public virtual void ensureCleanAnnotation()
		{
			setupNewAnnotation(true);
		}
		public override void setSourceAnnotationHolder(IAnnotationHolder sourceAnnotationHolder)
		{
			internalSetSourceAnnotationHolder(sourceAnnotationHolder);
			if (sourceAnnotationHolder != null)
			{
				Annotation u = sourceAnnotationHolder.getAnnotation();
				// Later edits act on this returned object, not on the holder's annotation. The
				// last clicked points are seeded so that a commit without new clicks reapplies the
				// current anchor and leader end.
				internalSetNewAnnotation((Annotation)u.MemberwiseClone());
				if (!isForDesigns())
				{
					setLastClickedAnchorPt((PointHolderXYZ)u.getAnchorPoint());
					if (u.hasLeader())
					{
						setLastClickedLeaderPt(((Leader)u.getLeaders().front()).getToPoint());
					}
				}
			}
			else
			{
				internalSetNewAnnotation(new DatumTargetAnnotation(getEngineeringContext().getAnnotationOptions(), getHeaderProperties(getEngineeringContext())));
			}
			isEdited = false;
		}
		[JavaFlags(4)]
		public override void setupNewAnnotation(bool initAnnotation)
		{
			DatumTargetAnnotation u = (DatumTargetAnnotation)getAnnotation();
			DatumTargetAnnotation v = (DatumTargetAnnotation)u.copyTransform(u.getLeadersRoots(), u.getAnchorPoint().getPoint());
			// A copy with no leaders gets one, pointing at the anchor and using the source
			// annotation's arrowhead.
			if (v.getLeaders().isEmpty())
			{
				Sequence x = new com.fenvovio.jgl.Array();
				Leader y = new Leader(u.getArrowHead());
				y.setToPoint(u.getAnchorPoint());
                x.@add(y);
                v.setLeaders(x);
			}
            v.setHasLeader(true);
			if (initAnnotation || isForDesigns())
			{
                v.setAnchorPoint(getDefaultPosition());
				((Leader)v.getLeaders().front()).setToPoint(getDefaultPosition());
			}
			else
			{
				((Leader)v.getLeaders().front()).setToPoint(v.getAnchorPoint());
			}
			setCurrentInterestArea(!v.hasLeader() ? AnnotationMediator.SELECT_PLACEMENT : AnnotationMediator.SELECT_TARGET);
			setNewAnnotation(v);
		}
		private static EntityHeaderProperties getHeaderProperties(EngineeringContext context)
		{
			return new EntityHeaderProperties(context.getCurrentEntityLayerId(), null);
		}
	}
}
