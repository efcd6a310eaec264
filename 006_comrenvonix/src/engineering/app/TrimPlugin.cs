/*
 * Trims the display primitive under the cursor through the context's trim mediator, which decides
 * the solution case and the intersection points. On hover, updateMoveLocation runs checkTrim and,
 * if the mediator has a solution it can commit and query, builds a preview figure matching the
 * solution figure's type. On click, checkTrim runs again and the trim is committed, after asking
 * the user when the primitive has external constraints plus a midpoint or equal-size constraint.
 * The mediator is fetched and activated in initialize, given the current selection in
 * postInitialize, and detached and cancelled in terminate; a nested observer clears the preview
 * when the mediator becomes inactive. The preview methods share previewFigure. In most of them,
 * case 3 keeps the whole figure, case 0 the part between two intersections, and cases 1 and 2 the
 * part between one intersection and an end.
 */
using java.util;
using com.fenvovio.jgl;
using com.renvonix.constraint;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.utils;

using com.renvonix.ui.directX;

namespace com.renvonix.engineering.app
{
    public sealed partial class TrimPlugin : BlockDefinitionPlugin
    {
        /// <summary>
        /// Both serve here only as keys for hint strings: the first while nothing is previewed, the
        /// second once a trim preview is shown.
        /// </summary>
        public static InterestArea PICK_TRIM_FIGURE = new InterestArea();
        public static InterestArea PICK_SELECTEDTRIM_FIGURE = new InterestArea();

        /// <summary>
        /// Fetched from the context in initMediator. Every hover and click goes through it, so
        /// initialize has to run first.
        /// </summary>
        private TrimMediator mediator;
        /// <summary>
        /// Observer created in initMediator. postInitialize calls it once directly, and terminate
        /// removes it from the mediator.
        /// </summary>
        private MediatorObserver helper;
        /// <summary>
        /// Built by the preview methods for the current hover. Null means nothing was built, and
        /// updateMoveLocation then sends no new preview.
        /// </summary>
        private FigureUV previewFigure = null;

        public override string getDefaultCursorID()
        {
            return "TRIM_CURSOR";
        }

        public override bool reInitialize()
        {
            base.reInitialize();
            // Puts back the pick hint after each reset.
            getListener().updateHint(PICK_TRIM_FIGURE);

            return true;
        }

        public override void click(int currentX, int currentY)
        {
            IBlockPrimitive primitive = getListener()
                .findFirstDisplayPrimitive(currentX, currentY);
            // A click on empty space does nothing.
            if (primitive == null) return;
            // checkTrim is repeated with the click point rather than relying on the last hover, so
            // canCommit and commit refer to where the user clicked.
            mediator.checkTrim(primitive, getListener().getPoint(currentX, currentY));
            if (mediator.canCommit())
            {
                IBlockDefinitionSession session = getSession();
                Sequence externalConstraints = session
                    .findExternalConstraints(primitive);
                // The dialog is reached only when the primitive has external constraints and also
                // a midpoint or equal-size constraint. In every other case the trim is committed
                // at once.
                bool isConstrained = session.hasMidPointConstraint(primitive) ||
                    session.hasEqualSizeConstraint(primitive);
                // Commits when show returns 6 for a box shown with 4; any other answer leaves the
                // figure untrimmed.
                if ((externalConstraints.size() == 0) ||
                    !isConstrained ||
                    (isConstrained &&
                        FlatMessageBox.show(
                            LString.getLocalizedString("CONFIRM_TRIM_MSG"),
                            LString.getLocalizedString("CONFIRM_TRIM_CAPTION"),
                            4) == 6))
                {
                    mediator.commit();
                }
            }
        }

        public override void initialize(BlockListener listener)
        {
            base.initialize(listener, "ACTION_TrimPlugin");
            initMediator();
        }

        public override void initHints()
        {
            base.initHints();
            BlockListener listener = getListener();
            listener.addHintString(PICK_TRIM_FIGURE,
                LString.getLocalizedString("DLG_TrimPlugin_1123"));
            listener.addHintString(PICK_SELECTEDTRIM_FIGURE,
                LString.getLocalizedString("DLG_TrimPlugin_1124"));
            getListener().updateHint(PICK_TRIM_FIGURE);
        }

        public override void postInitialize()
        {
            // Passes the mediator context's current primitive selection to the observer once. The
            // selection is then cleared, so it is not shown during trimming.
            helper.updateMediatorObserver(mediator, mediator.getContext().getPrimitiveSelection());
            getListener().getContext().clearSelection();
            getListener().updateHint(PICK_TRIM_FIGURE);
        }

        public override void terminate()
        {
            // The observer is removed before the mediator is cancelled, and the base class is
            // terminated last.
            mediator.deleteObserver(helper);
            mediator.cancel();
            base.terminate();
        }

        public override void updateMoveLocation(int currentX, int currentY)
        {
            IBlockPrimitive primitive = getListener().findFirstDisplayPrimitive(currentX, currentY);
            if (primitive != null)
            {
                mediator.checkTrim(primitive, getListener().getPoint(currentX, currentY));
                // A preview is built only when the mediator has a solution it can both commit and
                // query. Otherwise the preview and hint from the last move stay as they were.
                if (mediator.canCommit() && mediator.canQuerySolution())
                {
                    // Reset so that a solution figure of a type with no branch below leaves null,
                    // and no new preview is sent.
                    previewFigure = null;
                    FigureUV sfigure = mediator.getSolutionFigure();
                    // The solution figure's runtime type picks the preview builder, and each
                    // builder assigns previewFigure itself.
                    if (sfigure is LineUV) previewLineTrim((LineUV)sfigure);
                    else if (sfigure is CircleUV) previewCircleTrim((CircleUV)sfigure);
                    else if (sfigure is CircularArcUV) previewCircularArcTrim((CircularArcUV)sfigure);
                    else if (sfigure is EllipseUV) previewEllipseTrim((EllipseUV)sfigure);
                    else if (sfigure is EllipticalArcUV) previewEllipticalArcTrim((EllipticalArcUV)sfigure);
                    else if (sfigure is SplineUV) previewSplineTrim((SplineUV)sfigure);
                    else if (sfigure is BSplineCurveUV) previewBSplineTrim((BSplineCurveUV)sfigure);
                    // A null result, for example a line case with a single intersection, changes
                    // neither hint nor preview.
                    if (previewFigure != null)
                    {
                        getListener().updateHint(PICK_SELECTEDTRIM_FIGURE);
                        getListener().updatePreview(getPreviewSolidChubbySymbol(previewFigure, true));
                    }
                }
            }
            else
            {
                // When no primitive is under the cursor, the preview is cleared by passing a null
                // sequence and the pick hint is restored.
                getListener().updateHint(PICK_TRIM_FIGURE);
                getListener().updatePreview((com.fenvovio.jgl.Sequence) null);
            }
        }
        ///////////////////////////////////////////////////////////////////////
        // private
        ///////////////////////////////////////////////////////////////////////
        private void initMediator()
        {
            // The mediator belongs to the context; it is activated here and cancelled in
            // terminate.
            mediator = getContext().getTrimMediator();
            mediator.activate();
            // The observer keeps this plugin to reach its listener when notified.
            helper = new AnonymousMediatorObserver(this, mediator);
        }
        public class AnonymousMediatorObserver : MediatorObserver
        {
            public AnonymousMediatorObserver(TrimPlugin paramThis, Mediator observedMediator)
                : base(observedMediator)
            {
                outerInstance = paramThis;
            }

            public override void updateMediatorObserver(Mediator mediator, object argument)
            {
                BlockListener listener = outerInstance.getListener();
                // Acts only when the mediator reports itself inactive and the plugin still has a
                // listener. Then the preview is cleared and everything redrawn; other
                // notifications are ignored.
                if (!mediator.isActive() && listener != null)
                {
                    listener.clearPreview();
                    listener.updateAll();
                }
            }
            private TrimPlugin outerInstance;
        }
        ///////////////////////////////////////////////////////////////////////
        // preview methods
        ///////////////////////////////////////////////////////////////////////
        private void previewCircleTrim(CircleUV circle)
        {
            // Case 3 previews an uncut copy of the circle, case 0 an arc between the first two
            // preview intersections, and any other case leaves previewFigure null.
            int solCase = mediator.getSolutionCaseNumber();
            previewFigure = null;
            if (solCase == 3)
            {
                previewFigure = new CircleUV(circle.getCenter(), circle.getRadius());
            }
            else if (solCase == 0)
            {
                Sequence previewIntersections = mediator.getPreviewIntersections();
                PointUV tempIntersect = null;
                PointUV start = null;
                if (!previewIntersections.isEmpty())
                {
                    // Example: intersections A, B, C give start=A and tempIntersect=B, and the
                    // loop breaks at B. The arc then runs from B to A around the centre, in the
                    // solution's handedness. With a single intersection no arc is built.
                    for (ForwardIterator it = previewIntersections.start(); !it.atEnd(); )
                    {
                        Pair pair = (Pair)it.nextElement();
                        if (start == null)
                        {
                            start = new PointUV(((PointUV)pair.first).u, ((PointUV)pair.first).v);
                        }
                        else
                        {
                            tempIntersect = new PointUV(((PointUV)pair.first).u, ((PointUV)pair.first).v);
                        }
                        if (tempIntersect != null)
                        {
                            bool isRightHanded = mediator.isSolutionRightHanded();
                            //Create preview figure here
                            previewFigure = new CircularArcUV(circle.getCenter(), tempIntersect, start, isRightHanded);
                            break;
                        }
                    }
                }
            }
        }

        private void previewCircularArcTrim(CircularArcUV arc)
        {
            int solCase = mediator.getSolutionCaseNumber();
            bool isRightHanded = mediator.isSolutionRightHanded();
            // Cases 1 and 2 take their cut point from the solution intersections, while case 0
            // also needs the preview intersections.
            Sequence solutionIntersections = mediator.getSolutionIntersections();
            previewFigure = null;
            PointUV start = null;
            PointUV end = null;
            if (solCase == 3)
            {
                previewFigure = new CircularArcUV(arc.getCenter(), arc.getStart(), arc.getEnd(), isRightHanded);
            }
            else if (solCase == 0)
            {
                if (!solutionIntersections.isEmpty())
                {
                    Sequence previewIntersections = mediator.getPreviewIntersections();
                    // Case 0 needs at least two preview intersections. Its endpoints come from the
                    // mediator's solution start and end pairs, not from that sequence.
                    if (previewIntersections.size() > 1)
                    {
                        start = (PointUV)mediator.getSolutionStartPair().first;
                        end = (PointUV)mediator.getSolutionEndPair().first;
                        previewFigure = new CircularArcUV(arc.getCenter(), start, end, isRightHanded);
                    }
                }
            }
            else if ((solCase == 1) || (solCase == 2))
            {
                ForwardIterator it = solutionIntersections.start();
                if (!it.atEnd())
                {
                    Pair pair = (Pair)it.nextElement();
                    PointUV inter = (PointUV)pair.first;
                    // The kept side depends on both case and handedness. Right-handed case 2 and
                    // left-handed case 1 keep intersection to arc end; the other two combinations
                    // keep arc start to intersection.
                    if ((isRightHanded && (solCase == 2))
                            || ((!isRightHanded) && (solCase == 1)))
                    {
                        start = inter;
                        end = arc.getEnd();
                    }
                    else
                    {
                        start = arc.getStart();
                        end = inter;
                    }
                    previewFigure = new CircularArcUV(arc.getCenter(), start, end, isRightHanded);
                }
            }
        }

        private void previewEllipseTrim(EllipseUV ellipse)
        {
            // Follows previewCircleTrim: case 3 copies the ellipse, and case 0 becomes an
            // elliptical arc from the second preview intersection to the first, using the
            // ellipse's own radius points.
            int solCase = mediator.getSolutionCaseNumber();
            previewFigure = null;

            if (solCase == 3)
            {
                previewFigure = new EllipseUV(ellipse.getCenter(), ellipse.getMajorRadius(), ellipse.getMinorRadius(), ellipse.getMajorAxisAngle());
            }
            else if (solCase == 0)
            {
                Sequence previewIntersections = mediator.getPreviewIntersections();
                PointUV tempIntersect = null;
                PointUV start = null;

                if (!previewIntersections.isEmpty())
                {
                    for (ForwardIterator it = previewIntersections.start(); !it.atEnd(); )
                    {
                        Pair pair = (Pair)it.nextElement();
                        if (start == null)
                        {
                            start = new PointUV(((PointUV)pair.first).u, ((PointUV)pair.first).v);
                        }
                        else
                        {
                            tempIntersect = new PointUV(((PointUV)pair.first).u, ((PointUV)pair.first).v);
                        }
                        if (tempIntersect != null)
                        {
                            bool isRightHanded = mediator.isSolutionRightHanded();

                            PointUV majorRadiusPoint = ellipse.getMajorRadiusPoint();
                            PointUV minorRadiusPoint = ellipse.getMinorRadiusPoint();

                            //Create preview figure here
                            previewFigure = new EllipticalArcUV(ellipse.getCenter(), majorRadiusPoint, minorRadiusPoint, tempIntersect, start, isRightHanded);
                            break;
                        }
                    }
                }
            }
        }

        private void previewEllipticalArcTrim(EllipticalArcUV arc)
        {
            int solCase = mediator.getSolutionCaseNumber();
            bool isRightHanded = mediator.isSolutionRightHanded();
            // Unlike previewCircularArcTrim, every case here reads the preview intersections,
            // including cases 1 and 2.
            Sequence previewIntersections = mediator.getPreviewIntersections();

            previewFigure = null;

            if (solCase == 3)
            {
                previewFigure = new EllipticalArcUV(arc.getCenter(), arc.getMajorRadiusPoint(), arc.getMinorRadiusPoint(), arc.getStart(), arc.getEnd(), isRightHanded);
            }
            else if (solCase == 0)
            {
                PointUV tempIntersect = null;
                PointUV start = null;
                if (!previewIntersections.isEmpty())
                {
                    for (ForwardIterator it = previewIntersections.start(); !it.atEnd(); )
                    {
                        Pair pair = (Pair)it.nextElement();
                        if (start == null)
                        {
                            start = new PointUV(((PointUV)pair.first).u, ((PointUV)pair.first).v);
                        }
                        else
                        {
                            tempIntersect = new PointUV(((PointUV)pair.first).u, ((PointUV)pair.first).v);
                        }
                        if (tempIntersect != null)
                        {
                            PointUV majorRadiusPoint = arc.getMajorRadiusPoint();
                            PointUV minorRadiusPoint = arc.getMinorRadiusPoint();

                            // The order of the two intersections depends on handedness:
                            // right-handed runs second to first, left-handed first to second.
                            if (isRightHanded)
                            {
                                previewFigure = new EllipticalArcUV(arc.getCenter(), majorRadiusPoint, minorRadiusPoint, tempIntersect, start, isRightHanded);
                            }
                            else
                            {
                                previewFigure = new EllipticalArcUV(arc.getCenter(), majorRadiusPoint, minorRadiusPoint, start, tempIntersect, isRightHanded);
                            }
                            break;
                        }
                    }
                }
            }
            else if ((solCase == 1) || (solCase == 2))
            {
                ForwardIterator it = previewIntersections.start();
                if (!it.atEnd())
                {
                    Pair pair = (Pair)it.nextElement();
                    PointUV inter = new PointUV(((PointUV)pair.first).u, ((PointUV)pair.first).v);
                    PointUV majorRadiusPoint = arc.getMajorRadiusPoint();
                    PointUV minorRadiusPoint = arc.getMinorRadiusPoint();

                    // Case 2 keeps intersection to end when right-handed and start to intersection
                    // otherwise; case 1 is the reverse. This matches the side choice in
                    // previewCircularArcTrim.
                    if ((solCase == 2))
                    {
                        if (isRightHanded)
                        {
                            previewFigure = new EllipticalArcUV(arc.getCenter(), majorRadiusPoint, minorRadiusPoint, inter, arc.getEnd(), isRightHanded);
                        }
                        else
                        {
                            previewFigure = new EllipticalArcUV(arc.getCenter(), majorRadiusPoint, minorRadiusPoint, arc.getStart(), inter, isRightHanded);
                        }
                    }
                    else
                    {
                        if (isRightHanded)
                        {
                            previewFigure = new EllipticalArcUV(arc.getCenter(), majorRadiusPoint, minorRadiusPoint, arc.getStart(), inter, isRightHanded);
                        }
                        else
                        {
                            previewFigure = new EllipticalArcUV(arc.getCenter(), majorRadiusPoint, minorRadiusPoint, inter, arc.getEnd(), isRightHanded);
                        }
                    }
                }
            }
        }

        private void previewLineTrim(LineUV line)
        {
            int solCase = mediator.getSolutionCaseNumber();
            Sequence previewIntersections = mediator.getPreviewIntersections();
            previewFigure = null;

            // Cases 3 and 0 share one path. If any intersections exist, the line joins the first
            // two; a single intersection yields no preview. With no intersections the whole line
            // is shown.
            if ((solCase == 3) || (solCase == 0))
            {
                PointUV start = null;
                PointUV end = null;

                if (!previewIntersections.isEmpty())
                {
                    for (ForwardIterator it = previewIntersections.start(); !it.atEnd(); )
                    {
                        Pair pair = (Pair)it.nextElement();
                        if (start == null)
                        {
                            start = new PointUV(((PointUV)pair.first).u, ((PointUV)pair.first).v);
                        }
                        else
                        {
                            end = new PointUV(((PointUV)pair.first).u, ((PointUV)pair.first).v);
                        }
                        // The line is built end-first, so intersections (1,0) then (3,0) give a
                        // line from (3,0) to (1,0).
                        if (end != null)
                        {
                            //Create preview figure here
                            previewFigure = new LineUV(end, start);
                            break;
                        }
                    }
                }
                else
                {
                    start = new PointUV(line.getStart());
                    end = new PointUV(line.getEnd());

                    // With no intersections the whole line is shown, also built end-first.
                    previewFigure = new LineUV(end, start);
                }
            }

            // Case 2 keeps the line's start and case 1 its end, each joined to the first preview
            // intersection. With no intersection previewFigure stays null.
            if ((solCase == 1) || (solCase == 2))
            {
                PointUV inter;
                //Create start and end points of line here
                if (solCase == 2)
                {
                    inter = new PointUV(line.getStart());
                }
                else
                {
                    inter = new PointUV(line.getEnd());
                }
                ForwardIterator it = previewIntersections.start();
                if (!it.atEnd())
                {
                    Pair pair = (Pair)it.nextElement();
                    PointUV nexttemp = new PointUV(((PointUV)pair.first).u, ((PointUV)pair.first).v);
                    //Create preview figure here
                    previewFigure = new LineUV(nexttemp, inter);
                }
            }
        }

        /// <summary>
        /// Shows the same part of a B-spline as previewSplineTrim does of a spline: from the start
        /// to the first intersection (case 2), from it to the end (case 1), or between the first
        /// and last intersections (case 0), cut from a copy by splitting it there.
        /// </summary>
        private void previewBSplineTrim(BSplineCurveUV curve)
        {
            int solCase = mediator.getSolutionCaseNumber();
            Sequence previewIntersections = mediator.getPreviewIntersections();
            // With no intersections previewFigure keeps the null set by updateMoveLocation, so no
            // preview is sent.
            if (previewIntersections.isEmpty()) { return; }
            BSplineCurveUV copy = (BSplineCurveUV)curve.copy();
            PointUV v1 = (PointUV)((Pair)previewIntersections.front()).first;
            if (solCase == 2)
            {
                copy.split(copy.getParameterAtPoint(v1), true);
            }
            else if (solCase == 1)
            {
                copy.split(copy.getParameterAtPoint(v1), false);
            }
            else if (solCase == 0 && previewIntersections.size() > 1)
            {
                PointUV v2 = (PointUV)((Pair)previewIntersections.back()).first;
                // The two points are ordered by curve parameter rather than by their place in the
                // sequence.
                bool v1First = copy.getParameterAtPoint(v1) < copy.getParameterAtPoint(v2);
                // The later point is cut first, keeping the head, then the earlier one, keeping
                // the tail. Each parameter is looked up on the copy as it stands at that moment.
                copy.split(copy.getParameterAtPoint(v1First ? v2 : v1), true);
                copy.split(copy.getParameterAtPoint(v1First ? v1 : v2), false);
            }
            // Any other case, including case 0 with one intersection, previews the uncut copy.
            previewFigure = copy;
        }

        private void previewSplineTrim(SplineUV spline)
        {

            int solCase = mediator.getSolutionCaseNumber();
            Sequence previewIntersections = mediator.getPreviewIntersections();
            if (previewIntersections.isEmpty()) { return; }
            // Read front and back alongside the intersections, giving the index paired with each
            // point in setDisplayInterval.
            Sequence previewIndexes = mediator.getIndexes();
            //clone of originial spline
            previewFigure = spline.copy();

            PointUV v1 = (PointUV)((Pair)previewIntersections.front()).first;
            int vi1 = ((java.lang.Integer)previewIndexes.front()).intValue();
            // -1 marks that there is no second point; with one intersection v2 stays null.
            int vi2 = -1;
            PointUV v2 = null;
            if (previewIntersections.size() > 1)
            {
                v2 = (PointUV)((Pair)previewIntersections.back()).first;
                vi2 = ((java.lang.Integer)previewIndexes.back()).intValue();
            }

            // A negative first index, or case 0 without a second index, leaves the copy with no
            // display interval. Otherwise case 2 shows from index 0 at spline.getPoint(0) to vi1
            // at v1. Case 1 shows from vi1 at v1 to index meshPoints.size()-2 at
            // spline.getPoint(1), so 10 mesh points end it at index 8. Case 0 shows from vi1 at v1
            // to vi2 at v2.
            if ((vi1 < 0) || ((vi2 < 0) && (solCase == 0)))
            {
                // a point trim is not enough for display interval
            }
            else if (solCase == 2)
            {
                ((SplineUV)previewFigure).setDisplayInterval(0, spline.getPoint(0), vi1, v1);
            }
            else if (solCase == 1)
            {
                ((SplineUV)previewFigure).setDisplayInterval(vi1, v1,
                        spline.getMeshPoints().size() - 2, spline.getPoint(1));
            }
            else if (solCase == 0)
            {
                ((SplineUV)previewFigure).setDisplayInterval(vi1, v1, vi2, v2);
            }
        }
    }
}
