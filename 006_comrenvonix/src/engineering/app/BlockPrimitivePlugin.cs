/*
 * Provides the shared behaviour for sketch tools that build a primitive from picked points. A
 * click opens a change transaction, decides whether the cursor rests on an existing figure,
 * resolves a reference point through the listener, applies horizontal/vertical constraints to it,
 * and then passes the point and that flag to the subclass's processPoint. After a subclass has
 * created its primitive, applyConstraints runs inference processing, pushes the primitive onto the
 * inference consort and adds coincidence at the listener's current coordinates. The static
 * interest areas name the picking stages, and initHints attaches a localized hint to each of them
 * except PICK_SOURCE. The only instance state is the construction-mode flag, which isDisplay
 * reports inverted.
 */
using com.renvonix.constraint;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
    public abstract class BlockPrimitivePlugin : BlockInferencePlugin
    {
        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_POINT = new com.renvonix.utils.InterestArea("PICK_POINT");

        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_START_POINT = new com.renvonix.utils.InterestArea("PICK_START_POINT");

        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_END_POINT = new com.renvonix.utils.InterestArea("PICK_END_POINT");

        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_RADIUS_POINT = new com.renvonix.utils.InterestArea("PICK_RADIUS_POINT");

        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_MAJOR_RADIUS_POINT = new com.renvonix.utils.InterestArea("PICK_MAJOR_RADIUS_POINT");

        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_MINOR_RADIUS_POINT = new com.renvonix.utils.InterestArea("PICK_MINOR_RADIUS_POINT");

        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_CENTER_POINT = new com.renvonix.utils.InterestArea("PICK_CENTER_POINT");

        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_FIRST_POINT = new com.renvonix.utils.InterestArea("PICK_FIRST_POINT");

        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_SECOND_POINT = new com.renvonix.utils.InterestArea("PICK_SECOND_POINT");

        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_THIRD_POINT = new com.renvonix.utils.InterestArea("PICK_THIRD_POINT");

        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_NEXT_POINT = new com.renvonix.utils.InterestArea("PICK_NEXT_POINT");

        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_RELATIVE_POINT = new com.renvonix.utils.InterestArea("PICK_RELATIVE_POINT");

        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_SOURCE = new com.renvonix.utils.InterestArea("PICK_SOURCE");

        /// <summary>
        /// Starts false, so a new tool is in display mode until setIsConstructionMode(true) is
        /// called.
        /// </summary>
        private bool constructionMode;

        /// <summary>
        /// Receives the point already resolved and constrained by click, together with whether a
        /// figure was found under the cursor before that point was resolved.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(1028)]
        public abstract void processPoint(com.renvonix.constraint.IReferencePointUV refPoint, bool isFigureAtPoint);

        public override bool isDirectCoordinateEntryAllowed()
        {
            return true;
        }

        public override bool isInPointPickMode()
        {
            return true;
        }

        /// <summary>
        /// Inferred constraints come first; coincidence is then applied to the primitive's primary
        /// reference figure at the listener's current X/Y, not at the coordinates of the last
        /// click.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void applyConstraints(IBlockPrimitive primitive)
        {
            applyInferredConstraints(primitive);
            BlockListener blockListener = getListener();
            applyCoincidenceAtLocation(primitive.getPrimaryReferenceFigure(), blockListener.getCurrentX(), blockListener.getCurrentY());
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void applyInferredConstraints(IBlockPrimitive primitive)
        {
            // Inference processing takes a sequence, so the single primitive is wrapped in a
            // one-element array; it is pushed to the consort only after its inferences have been
            // processed.
            processInferences(new com.fenvovio.jgl.Array(1, primitive));
            getListener().getInferenceConsort().pushInferencePrimitive(primitive);
        }

        /// <summary>
        /// Base tools skip hit testing entirely, because isFigureAtPoint returns false before any
        /// lookup unless a subclass overrides this to return true.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool checkForObjectsAtLocation()
        {
            return false;
        }

        /// <summary>
        /// Clears all three kinds of transient feedback: alignment guides, the preview figure and
        /// highlighted points.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void clearPreview()
        {
            BlockListener blockListener = getListener();
            blockListener.removeAlignmentVisuals();
            blockListener.clearPreview();
            blockListener.clearHighlightPoints();
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void click(int currentX, int currentY)
        {
            // The transaction is set up before any point is resolved or constrained, so every
            // change made for this click falls inside it.
            setupChangeTransaction();
            bool isOnFigure = isFigureAtPoint(currentX, currentY);
            com.renvonix.constraint.IReferencePointUV referencePoint = getReferencePoint(currentX, currentY);
            applyHorzVertContraints(referencePoint);
            processPoint(referencePoint, isOnFigure);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.constraint.IReferencePointUV getReferencePoint(int currentX, int currentY)
        {
            // Subclasses can override this to resolve the point differently; the base passes a
            // fixed set of three flags to the listener.
            return getListener().getReferencePoint(currentX, currentY, true, false, true);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void initialize(BlockListener listener, string actionTextResourceID)
        {
            base.initialize(listener, actionTextResourceID);
            // Lasso dragging is switched off for every point-picking tool.
            enableLassoDragging(false);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void initHints()
        {
            base.initHints();
            addInterestAreaHint(PICK_POINT, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Point"));
            addInterestAreaHint(PICK_START_POINT, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Point_Start"));
            addInterestAreaHint(PICK_END_POINT, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Point_End"));
            addInterestAreaHint(PICK_RADIUS_POINT, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Point_Rad"));
            addInterestAreaHint(PICK_MAJOR_RADIUS_POINT, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Point_MajRad"));
            addInterestAreaHint(PICK_MINOR_RADIUS_POINT, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Point_MinRad"));
            addInterestAreaHint(PICK_CENTER_POINT, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Point_Center"));
            addInterestAreaHint(PICK_FIRST_POINT, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Point_First"));
            addInterestAreaHint(PICK_SECOND_POINT, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Point_Second"));
            addInterestAreaHint(PICK_THIRD_POINT, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Point_Third"));
            addInterestAreaHint(PICK_NEXT_POINT, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Point_Next"));
            addInterestAreaHint(PICK_RELATIVE_POINT, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Point_Relative"));
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool isDisplay()
        {
            return !constructionMode;
        }

        /// <summary>
        /// Returns true when a display primitive lies under the cursor without belonging to a found
        /// reference point, or when a found point sits on an endpoint of a related primitive.
        /// Example: over the middle of a display line, the line stays in the primitives list and
        /// the result is true; over its endpoint, the line is removed as related to the found
        /// point, and the endpoint test returns true.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool isFigureAtPoint(int currentX, int currentY)
        {
            if (!checkForObjectsAtLocation())
            {
                return false;
            }

            bool relatedToDisplay = false;
            com.fenvovio.jgl.Sequence primitives = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence points = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.HashMap relatedByPoint = new com.fenvovio.jgl.HashMap();
            com.fenvovio.jgl.Sequence displayPrimitives = getContext().getSession().getDefinition().getDisplayPrimitives();

            com.fenvovio.jgl.Container found = getListener().findObjectsAtLocation(currentX, currentY);
            com.fenvovio.jgl.ForwardIterator foundIterator = found.start();
            while (!foundIterator.atEnd())
            {
                object item = foundIterator.nextElement();
                // Primitives are kept only if they belong to the definition's display primitives;
                // other objects are ignored.
                if (item is IBlockPrimitive && displayPrimitives.contains(item))
                {
                    primitives.add(item);
                }
                else if (item is com.renvonix.constraint.IReferencePointUV)
                {
                    points.add(item);
                }
            }

            com.fenvovio.jgl.ForwardIterator pointIterator = points.start();
            while (!pointIterator.atEnd())
            {
                com.renvonix.constraint.IReferencePointUV point = (com.renvonix.constraint.IReferencePointUV)pointIterator.nextElement();
                // Related primitives are cached per point so the endpoint check below does not
                // have to look them up again.
                com.fenvovio.jgl.Sequence related = getSession().findPrimitivesRelatedTo(point);
                relatedByPoint.add(point, related);
                com.fenvovio.jgl.ForwardIterator relatedIterator = related.start();
                while (!relatedIterator.atEnd())
                {
                    IBlockPrimitive primitive = (IBlockPrimitive)relatedIterator.nextElement();
                    // A primitive reached through a found point is handled by the point checks, so
                    // it no longer counts as a direct hit.
                    primitives.remove(primitive);
                    if (!relatedToDisplay && displayPrimitives.contains(primitive))
                    {
                        relatedToDisplay = true;
                    }
                }
            }

            if (!primitives.isEmpty())
            {
                return true;
            }
            // Points are considered only when at least one of their related primitives is a
            // display primitive.
            if (points.isEmpty() || !relatedToDisplay)
            {
                return false;
            }

            com.fenvovio.jgl.ForwardIterator checkIterator = points.start();
            while (!checkIterator.atEnd())
            {
                com.renvonix.constraint.IReferencePointUV point = (com.renvonix.constraint.IReferencePointUV)checkIterator.nextElement();
                // A type-6 external constraint on a point ends the whole search with false, but
                // only if no earlier point in the loop has already returned true.
                com.fenvovio.jgl.Sequence constraints = getSession().findExternalConstraints(point);
                com.fenvovio.jgl.ForwardIterator constraintIterator = constraints.start();
                while (!constraintIterator.atEnd())
                {
                    com.renvonix.constraint.IConstraintUV constraint = (com.renvonix.constraint.IConstraintUV)constraintIterator.nextElement();
                    if (constraint.getType() == 6)
                    {
                        return false;
                    }
                }
                com.fenvovio.jgl.Sequence related = (com.fenvovio.jgl.Sequence)relatedByPoint.get(point);
                com.fenvovio.jgl.ForwardIterator relatedIterator = related.start();
                while (!relatedIterator.atEnd())
                {
                    IBlockPrimitive primitive = (IBlockPrimitive)relatedIterator.nextElement();
                    com.fenvovio.jgl.Sequence endPoints = primitive.getFigure().getEndPoints();
                    // Figures without endpoints return null and are skipped.
                    if (endPoints != null && endPoints.contains(point.getPoint()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool isInConstructionMode()
        {
            return constructionMode;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setIsConstructionMode(bool isInConstructionMode)
        {
            constructionMode = isInConstructionMode;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void updateMoveLocation(int currentX, int currentY)
        {
            // On each move after base handling, any rollover is reset and the inference hot spot
            // is cleared, so stale feedback from the previous position is removed.
            base.updateMoveLocation(currentX, currentY);
            BlockListener blockListener = getListener();
            blockListener.getRolloverHelper().resetRollover();
            blockListener.clearInferenceHotSpot();
        }

        public BlockPrimitivePlugin()
        {
        }
    }
}
