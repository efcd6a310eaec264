/*
 * Moves figures of a 2D constraint context to new geometry and lets the solver carry out the
 * change. Callers queue figures with target geometry through addFigure, addPoint and the like, and
 * queue figures that may move along with them through addPassenger; then they call resize() once.
 * Each target becomes a fixed temporary reference figure tied to the old figure by a coincident
 * constraint, or, with forcePositions, is copied straight into the old figure. resize() evaluates
 * the context, reads a success status, removes the temporary constraints, unfixes the temporaries,
 * refixes the originally fixed figures and evaluates again. getSnapshot and restoreSnapshot use
 * the same path to return a context to a recorded state, and the two public prepare methods
 * rebuild a spline primitive's reference points for new curve geometry.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.dcm;
using com.renvonix.constraint;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.constraint.server
{
    [JavaInterfaces("1;com/renvonix/dcm/IDCM2Constants;")]
    public sealed class ResizerUV : IDCM2Constants
    {
        /// <summary>
        /// Old figures taken over for this resize; those that were fixed are refixed at the end,
        /// and membership also stops an old figure being queued twice.
        /// </summary>
        private HashSet oldFigures;
        private HashSet freeFigures; // old figures that were not fixed, so are not fixed again
        /// <summary>
        /// Temporary reference figures created at the target geometry. prepareResize fixes each
        /// one, and resize() unfixes them.
        /// </summary>
        private Array newFigures;
        /// <summary>
        /// Coincident constraints that tie each old figure to its temporary target; resize()
        /// removes all of them.
        /// </summary>
        private Array constraints;
        private ConstraintContextUV context;
        /// <summary>
        /// When true, targets are copied straight into the old figures instead of being reached
        /// through temporary constraints, and the first evaluation in resize() uses
        /// evaluateAllMinimum.
        /// </summary>
        private bool forcePositions;
        /// <summary>
        /// Result of the resize. It starts true and, once false, stays false until reset(). While
        /// it is false, later B-spline modifications are skipped and the solver status is not read.
        /// </summary>
        private bool resizeStatus;

        public ResizerUV(ConstraintContextUV context)
        {
            this.oldFigures = new HashSet();
            this.freeFigures = new HashSet();
            this.newFigures = new Array();
            this.constraints = new Array();
            this.forcePositions = false;
            this.resizeStatus = true;
            this.context = context;
        }


        /// <summary>
        /// Same as the other constructor except for the forcePositions choice. That choice holds
        /// for the whole life of the resizer, since reset() leaves it alone.
        /// </summary>
        public ResizerUV(ConstraintContextUV context, bool forcePositions)
        {
            this.oldFigures = new HashSet();
            this.freeFigures = new HashSet();
            this.newFigures = new Array();
            this.constraints = new Array();
            this.forcePositions = false;
            this.resizeStatus = true;
            this.context = context;
            this.forcePositions = forcePositions;
        }

        /// <summary>
        /// Picks the kind of figure by runtime type and returns its geometry through that
        /// geometry's copy() method; any other kind of figure gives null.
        /// </summary>
        public static Object getOriginal(ReferenceFigureUV refFigure)
        {
            Object original;
            if(refFigure is ReferencePointUV)
            {
                original = ((ReferencePointUV)refFigure).getPoint().copy();
            } else
            if(refFigure is ReferenceAxisUV)
            {
                original = ((ReferenceAxisUV)refFigure).getAxis().copy();
            } else
            if(refFigure is ReferenceCircleUV)
            {
                original = ((ReferenceCircleUV)refFigure).getCircle().copy();
            } else
            if(refFigure is ReferenceEllipseUV)
            {
                original = ((ReferenceEllipseUV)refFigure).getEllipse().copy();
            } else
            if(refFigure is ReferenceBSplineCurveUV)
            {
                original = ((ReferenceBSplineCurveUV)refFigure).getBSpline().copy();
            } else
            {
                original = null;
            }
            return original;
        }

        /// <summary>
        /// Builds a list of Pairs. First comes every reference figure with its geometry from
        /// getOriginal, then every DCMConstraintPairUV with its dimension's second help data.
        /// restoreSnapshot replays the list in that order.
        /// </summary>
        public static Sequence getSnapshot(ConstraintContextUV context)
        {
            Array snapshot = new Array();
            Sequence refFigures = context.getReferenceFigures();
            ForwardIterator e1 = refFigures.start();
            while(!e1.atEnd()) 
            {
                ReferenceFigureUV refFigureUV = (ReferenceFigureUV)e1.nextElement();
                Pair figurePair = new Pair(refFigureUV, getOriginal(refFigureUV));
                snapshot.add(figurePair);
            }
            Sequence constraints = context.getConstraints();
            ForwardIterator e2 = constraints.start();
            while(!e2.atEnd()) 
            {
                ConstraintUV constraintuv = (ConstraintUV)e2.nextElement();
                if(constraintuv is DCMConstraintPairUV)
                {
                    Pair constraintPair = new Pair(constraintuv, ((DCMConstraintPairUV)constraintuv).getDimension().getHelpData2());
                    snapshot.add(constraintPair);
                }
            }
            return snapshot;
        }

        /// <summary>
        /// Dispatches on the figure's runtime type, and the target must be the matching geometry
        /// type or the cast throws InvalidCastException. Figures of any other kind, and a null
        /// figure, are ignored.
        /// </summary>
        public void addFigure(ReferenceFigureUV refFigure, Object target)
        {
            if(refFigure is ReferencePointUV)
            {
                addPoint((ReferencePointUV)refFigure, (PointUV)target);
            } else
            if(refFigure is ReferenceAxisUV)
            {
                addAxis((ReferenceAxisUV)refFigure, (AxisUV)target);
            } else
            if(refFigure is ReferenceCircleUV)
            {
                addCircle((ReferenceCircleUV)refFigure, (CircularFigureUV)target);
            } else
            if(refFigure is ReferenceEllipseUV)
            {
                addEllipse((ReferenceEllipseUV)refFigure, (EllipticalFigureUV)target);
            } else
            if(refFigure is ReferenceBSplineCurveUV)
            {
                addBSpline((ReferenceBSplineCurveUV)refFigure, (BSplineCurveUV)target);
            }
        }

        /// <summary>
        /// Targets each figure at a copy of its own current geometry, so that a resize asks for
        /// these figures to stay where they are while others move.
        /// </summary>
        public void addFigures(Sequence refFigures)
        {
            ForwardIterator forwarditerator = refFigures.start();
            while(!forwarditerator.atEnd()) 
            {
                ReferenceFigureUV refFigureUV = (ReferenceFigureUV)forwarditerator.nextElement();
                addFigure(refFigureUV, getOriginal(refFigureUV));
            }
        }

        public void addAxis(ReferenceAxisUV oldAxis, AxisUV target)
        {
            // HashSet.get returning null means the figure is not yet queued.
            if(this.oldFigures.get(oldAxis) == null)
            {
                // The temporary figure is created at the target and linked to the old figure by a
                // fresh coincident constraint. A figure that is already queued is left alone, so
                // the first target wins. Calling addPassenger first for the same figure also makes
                // this a no-op, because membership in oldFigures is the only check.
                ReferenceAxisUV referenceaxisuv = this.context.newReferenceAxis(target);
                this.prepareResize(this.context.newCoincidentConstraint(), oldAxis, referenceaxisuv);
            }
        }

        /// <summary>
        /// B-splines get no temporary figure: prepareBSplineResize changes the curve's geometry in
        /// the context directly.
        /// </summary>
        public void addBSpline(ReferenceBSplineCurveUV oldBSpline, BSplineCurveUV target)
        {
            if(this.oldFigures.get(oldBSpline) == null)
            {
                this.prepareBSplineResize(oldBSpline, target);
            }
        }

        public void addCircle(ReferenceCircleUV oldCircle, CircularFigureUV target)
        {
            if(this.oldFigures.get(oldCircle) == null)
            {
                ReferenceCircleUV referencecircleuv = this.context.newReferenceCircle(target);
                this.prepareResize(this.context.newCoincidentConstraint(), oldCircle, referencecircleuv);
            }
        }

        public void addEllipse(ReferenceEllipseUV oldEllipse, EllipticalFigureUV target)
        {
            if(this.oldFigures.get(oldEllipse) == null)
            {
                ReferenceEllipseUV referenceellipseuv = this.context.newReferenceEllipse(target);
                this.prepareResize(this.context.newCoincidentConstraint(), oldEllipse, referenceellipseuv);
            }
        }

        /// <summary>
        /// Applies help data to a constraint only when the constraint has as many figures as there
        /// are entries. The first and last entries are used, and each entry's figure must be null
        /// or match the constraint, otherwise nothing is set. With one figure and one entry, both
        /// sides use that same entry.
        /// </summary>
        public void addHelpData(ConstraintPairUV constraint, Sequence helpData)
        {
            if(constraint.getReferenceFigures().size() == helpData.size())
            {
                ReferenceFigureUV referencefigureuv = (ReferenceFigureUV)constraint.getReferenceFigures().front();
                ReferenceFigureUV referencefigureuv1 = (ReferenceFigureUV)constraint.getReferenceFigures().back();
                Pair pair = (Pair)helpData.front();
                Pair pair1 = (Pair)helpData.back();
                ReferenceFigureUV referencefigureuv2 = (ReferenceFigureUV)pair.first;
                ReferenceFigureUV referencefigureuv3 = (ReferenceFigureUV)pair1.first;
                Object helpData1 = pair.second;
                Object helpData2 = pair1.second;
                if(referencefigureuv2 == null || constraint.matches(referencefigureuv2))
                {
                    if(referencefigureuv3 == null || constraint.matches(referencefigureuv3))
                    {
                        constraint.setHelpData(referencefigureuv2, helpData1, referencefigureuv3, helpData2);
                    }
                }
            }
        }

        /// <summary>
        /// Every figure is recorded; only fixed ones are unfixed, and free ones are noted so that
        /// resize() does not fix them, and figures that started free stay free.
        /// </summary>
        public void addPassenger(ReferenceFigureUV oldFigure)
        {
            if(this.oldFigures.get(oldFigure) == null)
            {
                this.oldFigures.add(oldFigure);
                if(oldFigure.isFixed())
                {
                    oldFigure.unfix();
                }
                else
                {
                    this.freeFigures.add(oldFigure);
                }
            }
        }

        /// <summary>
        /// Queues figures that may move along with the targets without having a target of their
        /// own; figures already queued are skipped.
        /// </summary>
        public void addPassengers(Sequence refFigures)
        {
            ForwardIterator forwarditerator = refFigures.start();
            while(!forwarditerator.atEnd()) 
            {
                ReferenceFigureUV refFigureUV = (ReferenceFigureUV)forwarditerator.nextElement();
                addPassenger(refFigureUV);
            }
        }

        public void addPoint(ReferencePointUV oldPoint, PointUV target)
        {
            if(this.oldFigures.get(oldPoint) == null)
            {
                ReferencePointUV referencepointuv = this.context.newReferencePoint(target);
                this.prepareResize(this.context.newCoincidentConstraint(), oldPoint, referencepointuv);
            }
        }

        /// <summary>
        /// Replaces a spline primitive's figure with a B-spline and rebuilds its reference figures.
        /// It returns false and changes nothing when the primitive's figure is not a SplineUV. It
        /// acts on the context and the primitive at once and queues nothing in this resizer.
        /// </summary>
        public bool prepareBSplineResize(BlockPrimitive primitive, BSplineCurveUV newBSpline)
        {
            bool isPrepared ;
            if(primitive.getFigure() is SplineUV)
            {
                SplineUV spline = (SplineUV)primitive.getFigure();
                bool isOpen = spline.isOpen();
                // The loop iterates over a clone because it removes each point from the
                // primitive's own list.
                Sequence refFigures = (Sequence)primitive.getReferenceFigures().MemberwiseClone();
                int count = refFigures.size();
                // The first and last points are the spline's endpoints. For an open spline they
                // keep their constraints and are moved onto the new curve's ends below.
                ReferencePointUV referencepointuv = (ReferencePointUV)refFigures.front();
                ReferencePointUV referencepointuv1 = (ReferencePointUV)refFigures.back();
                for(int index = 0; index < count; index++)
                {
                    ReferencePointUV referencepointuv2 = (ReferencePointUV)refFigures.at(index);
                    // Interior points, or every point when the spline is closed, are unfixed and
                    // lose every constraint. Every point, endpoints included, then leaves the
                    // primitive.
                    if(!isOpen || !(referencepointuv2.Equals(referencepointuv) || referencepointuv2.Equals(referencepointuv1)))
                    {
                        if(referencepointuv2.isFixed())
                        {
                            referencepointuv2.unfix();
                        }
                        Sequence constraints = this.context.findConstraints(referencepointuv2);
                        if(constraints != null)
                        {
                            java.util.Enumeration enumeration = constraints.elements();
                            while(enumeration.hasMoreElements()) 
                            {
                                ConstraintUV constraintuv = (ConstraintUV)enumeration.nextElement();
                                constraintuv.remove();
                            }
                        }
                    }
                    primitive.removeReferenceFigure(referencepointuv2);
                }

                primitive.setFigure(newBSpline);
                ReferenceBSplineCurveUV refBSpline = this.context.newReferenceBSpline(newBSpline);
                refBSpline.includeInSolution();
                primitive.addReferenceFigure(refBSpline);
                refBSpline.fix();
                // For an open new curve, the old endpoints are moved to its start and end. They
                // are tied to the curve by coincident constraints with the curve's help parameter
                // fixed, and then returned to the primitive. For a closed curve they stay out of
                // the primitive.
                if(newBSpline.isOpen())
                {
                    referencepointuv.setPoint(newBSpline.getStart());
                    ConstraintPairUV constraintpairuv = this.context.newCoincidentConstraint(refBSpline, referencepointuv.getPoint(), referencepointuv, null);
                    constraintpairuv.constrain(refBSpline, referencepointuv);
                    constraintpairuv.fixHelpParameter(refBSpline);
                    referencepointuv1.setPoint(newBSpline.getEnd());
                    ConstraintPairUV constraintpairuv1 = this.context.newCoincidentConstraint(refBSpline, referencepointuv1.getPoint(), referencepointuv1, null);
                    constraintpairuv1.constrain(refBSpline, referencepointuv1);
                    constraintpairuv1.fixHelpParameter(refBSpline);
                    primitive.addReferenceFigure(referencepointuv);
                    primitive.addReferenceFigure(referencepointuv1);
                }
                isPrepared = true;
            } else
            {
                isPrepared = false;
            }
            return isPrepared;
        }

        /// <summary>
        /// Moves a spline primitive's reference points to a new spline. It returns false and
        /// changes nothing in three cases: the old spline's point holders and the primitive's
        /// reference figures differ in count; one spline is open and the other closed; or a point
        /// that would be rebuilt has a constraint reaching outside the points being replaced.
        /// </summary>
        public bool prepareSplineResize(BlockPrimitive primitive, SplineUV newSpline)
        {
            bool isPrepared ;
            SplineUV spline = (SplineUV)primitive.getFigure();
            Sequence refFigures = primitive.getReferenceFigures();
            Sequence pointHolders = spline.getPointHolders();
            Sequence pointHolders1 = newSpline.getPointHolders();
            if(pointHolders.size() != refFigures.size())
            {
                isPrepared = false;
            } else
            {
                int i1;
                // Same number of points: each reference point is targeted at the new holder with
                // the same index, so the primitive's reference figures must follow point-holder
                // order. Topology is kept and only positions change; for example, with 4 old and 4
                // new holders, point i goes to new holder i.
                if(pointHolders.size() == pointHolders1.size())
                {
                    for(i1 = 0; i1 < pointHolders.size();i1++)
                    {
                        ReferencePointUV referencepointuv = (ReferencePointUV)refFigures.at(i1);
                        PointUV point = ((OwnedPointHolderUV)pointHolders1.at(i1)).getPoint();
                        this.addPoint(referencepointuv, point);
                    }

                    isPrepared = true;
                } else
                {
                    // Different number of points: the points are rebuilt, which is allowed only
                    // when both splines are open or both are closed.
                    bool newSplineIsOpen = !newSpline.isClosed();
                    bool oldSplineIsOpen = !spline.isClosed();
                    if(newSplineIsOpen != oldSplineIsOpen)
                    {
                        isPrepared = false;
                    } else
                    {
                        Sequence candidates = (Sequence)refFigures.MemberwiseClone();
                        // For an open spline the endpoints are dropped from the candidates, so
                        // their outside constraints do not block the rebuild.
                        if(newSplineIsOpen)
                        {
                            candidates.popFront();
                            candidates.popBack();
                        }
                        if(this.hasExternalConstraints(candidates))
                        {
                            isPrepared = false;
                        } else
                        {
                            // isClosed is true only for an open spline whose endpoints have
                            // constraints reaching beyond the two of them. Such endpoints are kept
                            // and retargeted instead of being rebuilt.
                            bool isClosed = false;
                            if(newSplineIsOpen)
                            {
                                candidates.clear();
                                candidates.add(refFigures.front());
                                candidates.add(refFigures.back());
                                isClosed = this.hasExternalConstraints(candidates);
                            }
                            ReferencePointUV referencepointuv = null;
                            ReferencePointUV referencepointuv1 = null;
                            OwnedPointHolderUV ownedpointholderuv = null;
                            OwnedPointHolderUV ownedpointholderuv1 = null;
                            OwnedPointHolderUV ownedpointholderuv2 = null;
                            OwnedPointHolderUV ownedpointholderuv3 = null;
                            if(isClosed)
                            {
                                // The kept endpoints, and the first and last holders of both
                                // splines, are popped off so that the loops below touch only the
                                // interior.
                                referencepointuv = (ReferencePointUV)refFigures.popFront();
                                referencepointuv1 = (ReferencePointUV)refFigures.popBack();
                                ownedpointholderuv = (OwnedPointHolderUV)pointHolders1.popFront();
                                ownedpointholderuv1 = (OwnedPointHolderUV)pointHolders1.popBack();
                                ownedpointholderuv2 = (OwnedPointHolderUV)pointHolders.popFront();
                                ownedpointholderuv3 = (OwnedPointHolderUV)pointHolders.popBack();
                            }
                            // Every point still in refFigures loses all its constraints and is
                            // then removed from the context and the primitive. This includes the
                            // endpoints when they were not kept.
                            ForwardIterator forwarditerator = refFigures.start();
                            while(!forwarditerator.atEnd()) 
                            {
                                ReferencePointUV referencepointuv2 = (ReferencePointUV)forwarditerator.nextElement();
                                Sequence constraints = this.context.findConstraints(referencepointuv2);
                                ForwardIterator forwarditerator2 = constraints.start();
                                while(!forwarditerator2.atEnd()) 
                                {
                                    ConstraintUV constraintuv = (ConstraintUV)forwarditerator2.nextElement();
                                    constraintuv.remove();
                                }
                            }

                            ForwardIterator forwarditerator1 = refFigures.start();
                            while(!forwarditerator1.atEnd()) 
                            {
                                ReferencePointUV referencepointuv3 = (ReferencePointUV)forwarditerator1.nextElement();
                                this.context.removeReferenceFigure(referencepointuv3);
                                primitive.removeReferenceFigure(referencepointuv3);
                            }

                            if(isClosed)
                            {
                                // Kept endpoints drop their old holders and leave the primitive,
                                // so they can be added back in order below.
                                referencepointuv.removeDependentPoint(ownedpointholderuv2);
                                referencepointuv1.removeDependentPoint(ownedpointholderuv3);
                                primitive.removeReferenceFigure(referencepointuv);
                                primitive.removeReferenceFigure(referencepointuv1);
                            }
                            // The new holder list and the primitive's reference figures are added
                            // in the same order: start point, interior points, end point. This
                            // keeps the index pairing valid for a later same-count resize.
                            Sequence sequence1 = new Array();
                            if(isClosed)
                            {
                                referencepointuv.addDependentPoint(ownedpointholderuv);
                                primitive.addReferenceFigure(referencepointuv);
                                this.addPoint(referencepointuv, ownedpointholderuv.getPoint());
                                sequence1.add(ownedpointholderuv);
                            }
                            ForwardIterator forwarditerator3 = pointHolders1.start();
                            while(!forwarditerator3.atEnd()) 
                            {
                                OwnedPointHolderUV ownedpointholderuv4 = (OwnedPointHolderUV)forwarditerator3.nextElement();
                                // Each interior holder gets a fresh reference point at its own
                                // position, queued with that position as its target.
                                ReferencePointUV referencepointuv4 = this.context.newReferencePoint(ownedpointholderuv4.getPoint());
                                referencepointuv4.addDependentPoint(ownedpointholderuv4);
                                ConstraintPairUV constraintpairuv1 = this.context.newCoincidentConstraint();
                                constraintpairuv1.constrain(referencepointuv4, referencepointuv4);
                                primitive.addReferenceFigure(referencepointuv4);
                                this.addPoint(referencepointuv4, ownedpointholderuv4.getPoint());
                                sequence1.add(ownedpointholderuv4);
                            }

                            if(isClosed)
                            {
                                referencepointuv1.addDependentPoint(ownedpointholderuv1);
                                primitive.addReferenceFigure(referencepointuv1);
                                this.addPoint(referencepointuv1, ownedpointholderuv1.getPoint());
                                sequence1.add(ownedpointholderuv1);
                            }
                            newSpline.setPointHolders(sequence1);
                            primitive.setFigure(newSpline);
                            isPrepared = true;
                        }
                    }
                }
            }
            return isPrepared;
        }

        /// <summary>
        /// Clears every queue and sets the status back to true. The context and forcePositions are
        /// kept, so the resizer can be reused.
        /// </summary>
        public void reset()
        {
            this.constraints.clear();
            this.newFigures.clear();
            this.oldFigures.clear();
            this.freeFigures.clear();
            this.resizeStatus = true;
        }

        /// <summary>
        /// Returns whether the solver accepted the change, and always resets afterwards.
        /// Scaffolding is removed and original fixes are restored only when something was queued.
        /// </summary>
        public bool resize()
        {
            if(this.forcePositions)
            {
                this.context.evaluateAllMinimum();
            } else
            {
                this.context.evaluateAll();
            }
            // With nothing queued, the evaluation is the only effect and the result is true,
            // because resizeStatus can only turn false after something has been queued.
            if(!this.oldFigures.isEmpty() || !this.constraints.isEmpty() || !this.newFigures.isEmpty())
            {
                if(this.resizeStatus)
                {
                    // The solver status is read only while no B-spline modification has failed; a
                    // false from either source is what gets returned.
                    this.resizeStatus = this.getResizeStatus();
                }
                // The temporary constraints and targets are taken down before the closing
                // evaluateAllMinimum, so that evaluation runs without them.
                ForwardIterator forwarditerator = this.constraints.start();
                while(!forwarditerator.atEnd()) 
                {
                    ConstraintPairUV constraintpairuv = (ConstraintPairUV)forwarditerator.nextElement();
                    constraintpairuv.remove();
                }

                ForwardIterator forwarditerator1 = this.newFigures.start();
                while(!forwarditerator1.atEnd()) 
                {
                    ReferenceFigureUV referencefigureuv = (ReferenceFigureUV)forwarditerator1.nextElement();
                    referencefigureuv.unfix();
                }

                ForwardIterator forwarditerator2 = this.oldFigures.start();
                while(!forwarditerator2.atEnd()) 
                {
                    ReferenceFigureUV referencefigureuv1 = (ReferenceFigureUV)forwarditerator2.nextElement();
                    if(this.freeFigures.get(referencefigureuv1) == null)
                    {
                        referencefigureuv1.fix();
                    }
                }

                this.context.evaluateAllMinimum();
                this.constraints.clear();
                this.newFigures.clear();
                this.oldFigures.clear();
            }
            bool status = this.resizeStatus;
            this.reset();
            return status;
        }

        /// <summary>
        /// Replays a list from getSnapshot: each figure is targeted at its recorded geometry, each
        /// constraint gets its recorded help data, and then resize() runs.
        /// </summary>
        public void restoreSnapshot(Sequence snapshot)
        {
            ForwardIterator forwarditerator = snapshot.start();
            while(!forwarditerator.atEnd()) 
            {
                Pair pair = (Pair)forwarditerator.nextElement();
                if(pair.first is ReferenceFigureUV)
                {
                    this.addFigure((ReferenceFigureUV)pair.first, pair.second);
                } else
                if(pair.first is ConstraintPairUV)
                {
                    this.addHelpData((ConstraintPairUV)pair.first, (Sequence)pair.second);
                }
            }

            this.resize();
        }

        /// <summary>
        /// Asks the context for each queued old figure's status string through a one-element array
        /// and fails on the first not-consistent, not-changed or over-defined. Passengers are
        /// checked as well as figures with targets, and with no old figures the result is true.
        /// </summary>
        private bool getResizeStatus()
        {
            String status = " ";
            String[] sta = new String[1];
            ForwardIterator forwarditerator = this.oldFigures.start();
            while(!forwarditerator.atEnd())
            {
                ReferenceFigureUV refFigure = (ReferenceFigureUV)forwarditerator.nextElement();
                this.context.getGeometryStatus(refFigure, sta);
                status = sta[0];
                if(status.Equals("not-consistent") || status.Equals("not-changed") || status.Equals("over-defined"))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True when any constraint on a candidate point references a figure that is not among the
        /// candidates; constraints with no figure list are skipped. For example, candidates {p1,
        /// p2} with a constraint between p1 and a line L give true, while a constraint between only
        /// p1 and p2 gives false.
        /// </summary>
        private bool hasExternalConstraints(Sequence candidates)
        {
            ForwardIterator forwarditerator = candidates.start();
            while(!forwarditerator.atEnd()) 
            {
                ReferencePointUV referencepointuv = (ReferencePointUV)forwarditerator.nextElement();
                Sequence constraints = this.context.findConstraints(referencepointuv);
                ForwardIterator forwarditerator1 = constraints.start();
                while(!forwarditerator1.atEnd()) 
                {
                    ConstraintUV constraintuv = (ConstraintUV)forwarditerator1.nextElement();
                    Sequence referenceFigures = constraintuv.getReferenceFigures();
                    if(referenceFigures == null)
                    {
                        continue;
                    }
                    ForwardIterator forwarditerator2 = referenceFigures.start();
                    while(!forwarditerator2.atEnd()) 
                    {
                        ReferenceFigureUV referencefigureuv = (ReferenceFigureUV)forwarditerator2.nextElement();
                        if(!candidates.contains(referencefigureuv))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike other figures, a B-spline is queued as an old figure with no temporary target.
        /// While the status is still true, the context changes its geometry directly, and that
        /// call's result becomes the status. wasFixed is read before addPassenger unfixes the
        /// curve, so a fixed curve is fixed again here and stays fixed through the solve.
        /// </summary>
        private void prepareBSplineResize(ReferenceBSplineCurveUV refBSpline, BSplineCurveUV newBSpline)
        {
            bool wasFixed = refBSpline.isFixed();
            this.addPassenger(refBSpline);
            if(this.resizeStatus)
            {
                this.resizeStatus = this.context.modifyBSplineGeometry(refBSpline, newBSpline);
            }
            if(wasFixed)
            {
                refBSpline.fix();
            }
        }

        /// <summary>
        /// Queues oldFigure. Without forcePositions, it fixes newFigure and constrains oldFigure to
        /// be coincident with it, so the solver pulls the old figure onto the fixed target; both
        /// are recorded for removal and unfixing in resize(). With forcePositions, the target's
        /// geometry is copied straight into the old figure for points, circles, axes and ellipses,
        /// and nothing is recorded in newFigures or constraints.
        /// </summary>
        private void prepareResize(ConstraintPairUV constraint, ReferenceFigureUV oldFigure, ReferenceFigureUV newFigure)
        {
            this.addPassenger(oldFigure);
            if(this.forcePositions)
            {
                if(oldFigure is ReferencePointUV)
                {
                    ReferencePointUV referencepointuv = (ReferencePointUV)newFigure;
                    ReferencePointUV referencepointuv1 = (ReferencePointUV)oldFigure;
                    referencepointuv1.setPoint(referencepointuv.getPoint());
                } else
                if(oldFigure is ReferenceCircleUV)
                {
                    ReferenceCircleUV referencecircleuv = (ReferenceCircleUV)newFigure;
                    ReferenceCircleUV referencecircleuv1 = (ReferenceCircleUV)oldFigure;
                    referencecircleuv1.setCircle(referencecircleuv.getCircle());
                } else
                if(oldFigure is ReferenceAxisUV)
                {
                    ReferenceAxisUV referenceaxisuv = (ReferenceAxisUV)newFigure;
                    ReferenceAxisUV referenceaxisuv1 = (ReferenceAxisUV)oldFigure;
                    referenceaxisuv1.setAxis(referenceaxisuv.getAxis());
                } else
                if(oldFigure is ReferenceEllipseUV)
                {
                    ReferenceEllipseUV referenceellipseuv = (ReferenceEllipseUV)newFigure;
                    ReferenceEllipseUV referenceellipseuv1 = (ReferenceEllipseUV)oldFigure;
                    referenceellipseuv1.setEllipse(referenceellipseuv.getEllipse());
                }
            } else
            {
                this.newFigures.add(newFigure);
                newFigure.fix();
                constraint.constrain(oldFigure, newFigure);
                this.constraints.add(constraint);
            }
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public new Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
