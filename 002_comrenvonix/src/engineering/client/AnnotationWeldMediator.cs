/*
 * Drives creating and editing weld annotations. setSourceAnnotationHolder selects either a shallow
 * copy of an existing annotation or a new WeldAnnotation, and when not working for designs it
 * seeds the last-clicked anchor and leader points from the source. canCommit decides when a commit
 * is allowed. commitCurrentAnnotation copies the clicked points onto the annotation, commits, and
 * then prepares a fresh annotation unless an existing one is being modified. centerFigure moves a
 * figure's bottom-centre to the origin and shrinks it.
 */
namespace com.renvonix.engineering.client
{
	using com.ms.vjsharp.cor;
	using com.fenvovio.jgl;
	using Geometry = com.renvonix.geometry;
	using Sequence = com.fenvovio.jgl.Sequence;
	public class AnnotationWeldMediator : AnnotationMediator
	{
        public AnnotationWeldMediator(EngineeringContext context) : base(context)
        {
        }

        public override bool canCommit()
        {
            // An existing annotation edited outside designs can be committed only once it has been
            // edited. In any other case a commit needs the COMMIT_ANNOTATION interest area or an
            // annotation that is valid for designs.
            if (!isForDesigns() && getSourceAnnotationHolder() != null)
            {
                return isAnnotationEdited();
            }
            if (getCurrentInterestArea() == COMMIT_ANNOTATION || isValidAnnotationForDesigns())
            {
                return true;
            }
            return false;
        }

        public override void commitCurrentAnnotation()
        {
            if (canCommit())
            {
                Annotation annotation = getAnnotation();
                Geometry.PointHolderXYZ lastClickedAnchorPt = getLastClickedAnchorPt();
                // The clicked points are written onto the annotation before commitPendingChanges,
                // so the commit carries them. A null point leaves the annotation's own value in
                // place, and only the first leader gets the leader point.
                if (lastClickedAnchorPt != null)
                {
                    annotation.setAnchorPoint(lastClickedAnchorPt);
                }
                if (annotation.hasLeader())
                {
                    Geometry.IPointProducerXYZ lastClickedLeaderPt = getLastClickedLeaderPt();
                    if (lastClickedLeaderPt != null)
                    {
                        ((Leader)annotation.getLeaders().front()).setToPoint(lastClickedLeaderPt);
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

        public virtual Sequence getContours()
        {
            return contours;
        }

        public virtual Sequence getSpacers()
        {
            return spacers;
        }

        public virtual Sequence getWeldSymbols()
        {
            return weldSymbols;
        }

        public override void setSourceAnnotationHolder(IAnnotationHolder sourceAnnotationHolder)
        {
            this.internalSetSourceAnnotationHolder(sourceAnnotationHolder);
            if (sourceAnnotationHolder != null)
            {
                Annotation annotation = sourceAnnotationHolder.getAnnotation();
                this.internalSetNewAnnotation((Annotation)annotation.MemberwiseClone());
                if (!this.isForDesigns())
                {
                    // Seeding these from the source means that a commit with no new clicks writes
                    // the same anchor and leader points back.
                    this.setLastClickedAnchorPt((Geometry.PointHolderXYZ)annotation.getAnchorPoint());
                    if (annotation.hasLeader())
                    {
                        this.setLastClickedLeaderPt(((Leader)annotation.getLeaders().front()).getToPoint());
                    }
                }
            }
            else
            {
                this.internalSetNewAnnotation(new WeldAnnotation(this.getEngineeringContext().getAnnotationOptions(), AnnotationWeldMediator.getHeaderProperties(this.getEngineeringContext())));
            }
            this.isEdited = false;
        }

        private static Geometry.FigureUV centerFigure(Geometry.FigureUV localFigure)
        {
            Geometry.ExtentUV extents = localFigure.getExtents();
            // The reference point is the middle of the bottom edge: extents of u 2..6 and v 1..5
            // give (4, 1), and after the shift and the 0.7 scale the corner (6, 5) ends up at
            // (1.4, 2.8).
            Geometry.PointUV @new = new Geometry.PointUV(0.5 * (extents.lower.u + extents.upper.u), extents.lower.v);
            Geometry.TransformUV transform = Geometry.TransformUV.newTranslation(-@new.u, -@new.v);
            localFigure.applyTransform(transform);
            localFigure.applyTransform(Geometry.TransformUV.newScale(SCALE));
            return localFigure;
        }

        private static EntityHeaderProperties getHeaderProperties(EngineeringContext context)
        {
            return new EntityHeaderProperties(context.getCurrentEntityLayerId(), null);
        }

        private const double SCALE = 0.7;
        private static readonly Sequence contours;
        private static readonly Sequence spacers;
        private static readonly Sequence weldSymbols;
    }
}
