/*
 * Builds and records, as session changes, the constraint network that ties each sketch figure
 * (line, node, circular or elliptical figure and arc) to reference figures in the sketch's
 * constraint context. It also records removals, undo and redo snapshots, and the start and stop of
 * a transform. The builders work in the same order each time: they bind reference points to the
 * figure's holders, create reference circles, ellipses, axes or planes, record coincident,
 * concentric, tangent or perpendicular constraints between them, and attach each reference figure
 * to the primitive. Constraint consorts are created on first request and cached in session fields.
 * Parent-session updates reach updateParentSession either directly or through a thread broker, and
 * the nested types keep back-references to the owning session.
 */
using System;

namespace com.renvonix.design.server.sketchXYZ
{
    public partial class SketchXYZSession : com.renvonix.net.collaboration.ReplicatingSession, com.renvonix.design.sketchXYZ.ISketchXYZSession, ISketchXYZSessionReplicatedInternal, com.renvonix.engineering.ISketchConstraintSession
    {
        /// <summary>
        /// Binds the arc's start and end holders to refStart and refEnd, builds the circle network
        /// through recordConstrainCircularFigure, optionally makes the circle tangent to
        /// tangentPrimitive at the start point, and then puts both end points on the circle. The
        /// end points are attached to primitive after the circle, centre and plane that
        /// recordConstrainCircularFigure attached, so the circle stays first in the primitive's
        /// list.
        /// </summary>
        private void recordConstrainCircularArc(FigurePrimitiveXYZ tangentPrimitive, PrimitiveXYZ primitive, com.renvonix.geometry.CircularArcXYZ arc, com.renvonix.constraint.IReferencePointXYZ refCenter, com.renvonix.constraint.IReferencePointXYZ refStart, com.renvonix.constraint.IReferencePointXYZ refEnd)
        {
            this.recordAddDependentPoint(refStart, arc.getStartHolder());
            this.recordAddDependentPoint(refEnd, arc.getEndHolder());
            com.renvonix.constraint.IReferenceCircleXYZ refCircle = this.recordConstrainCircularFigure(primitive, arc, refCenter);
            // A null tangentPrimitive records no tangent constraint, so the arc is held only by
            // its circle, centre, plane and end points; otherwise refStart.getPoint() is passed
            // both after the tangent figure and after the circle.
            if (tangentPrimitive != null)
            {
                this.recordConstrainTangent(tangentPrimitive.getPrimaryReferenceFigure(), refStart.getPoint(), refCircle, refStart.getPoint());
            }
            this.recordConstrainCoincident(refCircle, refStart);
            this.recordConstrainCoincident(refCircle, refEnd);
            this.recordAddReferenceFigure(primitive, refStart);
            this.recordAddReferenceFigure(primitive, refEnd);
        }

        /// <summary>
        /// Shared by the circular arc builder and returns the reference circle so callers can add
        /// constraints to it. The centre holder is bound first. A new CircleXYZ is then built from
        /// the figure's plane, radius and centre, and the constraint context wraps it. The circle's
        /// radius and plane follow the figure's radius and base-plane holders. The circle is
        /// concentric with refCenter, lies in refPlane, and refCenter lies in the same plane. The
        /// circle is attached with the true flag, while the centre and plane are attached without
        /// it.
        /// </summary>
        private com.renvonix.constraint.IReferenceCircleXYZ recordConstrainCircularFigure(PrimitiveXYZ primitive, com.renvonix.geometry.CircularFigureXYZ figure, com.renvonix.constraint.IReferencePointXYZ refCenter)
        {
            this.recordAddDependentPoint(refCenter, figure.getCenterHolder());
            com.renvonix.geometry.CircleXYZ circle = new com.renvonix.geometry.CircleXYZ(figure.getBasePlane(), figure.getRadius());
            // The centre is set on its own line because the constructor used here takes only the
            // base plane and the radius.
            circle.setCenter(figure.getCenter());
            com.renvonix.constraint.IReferenceCircleXYZ refCircle = this.sketch.getConstraintContext().newReferenceCircleXYZ(circle);
            com.renvonix.constraint.IReferencePlaneXYZ refPlane = this.sketch.getConstraintContext().newReferencePlane(circle.getBasePlane());
            this.recordAddDependentRadius(refCircle, figure.getRadiusHolder());
            this.recordAddDependentPlane(refPlane, figure.getBasePlaneHolder());
            this.recordConstrainConcentric(refCircle, refCenter);
            this.recordConstrainCoincident(refCircle, refPlane);
            this.recordConstrainCoincident(refPlane, refCenter);
            this.recordAddReferenceFigure(primitive, refCircle, true);
            this.recordAddReferenceFigure(primitive, refCenter);
            this.recordAddReferenceFigure(primitive, refPlane);
            return refCircle;
        }

        /// <summary>
        /// The elliptical counterpart of the circular arc builder. It binds the end holders, builds
        /// the ellipse through recordConstrainEllipticalFigure, and puts both end points on the
        /// ellipse. Unlike the circular arc it has no tangent option, and it returns the reference
        /// ellipse to its caller.
        /// </summary>
        private com.renvonix.constraint.IReferenceEllipseXYZ recordConstrainEllipticalArc(FigurePrimitiveXYZ figurePrimitive, com.renvonix.geometry.EllipticalArcXYZ arc, com.renvonix.constraint.IReferencePointXYZ refCenter, com.renvonix.constraint.IReferencePointXYZ refMajorRadius, com.renvonix.constraint.IReferencePointXYZ refMinorRadius, com.renvonix.constraint.IReferencePointXYZ refStart, com.renvonix.constraint.IReferencePointXYZ refEnd)
        {
            this.recordAddDependentPoint(refStart, arc.getStartHolder());
            this.recordAddDependentPoint(refEnd, arc.getEndHolder());
            com.renvonix.constraint.IReferenceEllipseXYZ refEllipse = this.recordConstrainEllipticalFigure(figurePrimitive, arc, refCenter, refMajorRadius, refMinorRadius);
            this.recordConstrainCoincident(refEllipse, refStart);
            this.recordConstrainCoincident(refEllipse, refEnd);
            this.recordAddReferenceFigure(figurePrimitive, refStart);
            this.recordAddReferenceFigure(figurePrimitive, refEnd);
            return refEllipse;
        }

        /// <summary>
        /// Fixes an ellipse with three bound points: the centre, the major-radius point and the
        /// minor-radius point. Two axes run from the centre through each radius point and are kept
        /// perpendicular. A plane holds all three points, and the ellipse passes through both
        /// radius points. Seven reference figures are attached to the primitive, and only the
        /// ellipse gets the true flag.
        /// </summary>
        private com.renvonix.constraint.IReferenceEllipseXYZ recordConstrainEllipticalFigure(FigurePrimitiveXYZ figurePrimitive, com.renvonix.geometry.EllipticalFigureXYZ ellipticalFigure, com.renvonix.constraint.IReferencePointXYZ refCenter, com.renvonix.constraint.IReferencePointXYZ refMajorRadius, com.renvonix.constraint.IReferencePointXYZ refMinorRadius)
        {
            this.recordAddDependentPoint(refCenter, ellipticalFigure.getCenterHolder());
            this.recordAddDependentPoint(refMajorRadius, ellipticalFigure.getMajorRadiusHolder());
            this.recordAddDependentPoint(refMinorRadius, ellipticalFigure.getMinorRadiusHolder());
            com.renvonix.constraint.IReferenceEllipseXYZ refEllipse = this.sketch.getConstraintContext().newReferenceEllipseXYZ(ellipticalFigure);
            // The axes are built from the reference points' getPoint() values, so the holder
            // bindings above must come before them.
            com.renvonix.constraint.IReferenceAxisXYZ refMajorRadiusAxis = this.sketch.getConstraintContext().newReferenceAxis(refCenter.getPoint(), refMajorRadius.getPoint());
            com.renvonix.constraint.IReferenceAxisXYZ refMinorRadiusAxis = this.sketch.getConstraintContext().newReferenceAxis(refCenter.getPoint(), refMinorRadius.getPoint());
            com.renvonix.constraint.IReferencePlaneXYZ refPlane = this.sketch.getConstraintContext().newReferencePlane(ellipticalFigure.getBasePlane());
            this.recordAddDependentPlane(refPlane, ellipticalFigure.getBasePlaneHolder());
            // This four-argument coincident form passes the radius point after both figures, in
            // the same way the tangent call in the arc builder does.
            this.recordConstrainCoincident(refEllipse, refMajorRadius.getPoint(), refMajorRadius, refMajorRadius.getPoint());
            this.recordConstrainCoincident(refEllipse, refMinorRadius.getPoint(), refMinorRadius, refMinorRadius.getPoint());
            this.recordConstrainCoincident(refPlane, refCenter);
            this.recordConstrainCoincident(refPlane, refMajorRadius);
            this.recordConstrainCoincident(refPlane, refMinorRadius);
            this.recordConstrainCoincident(refMajorRadiusAxis, refMajorRadius);
            this.recordConstrainCoincident(refMajorRadiusAxis, refCenter);
            this.recordConstrainCoincident(refMinorRadiusAxis, refCenter);
            this.recordConstrainCoincident(refMinorRadiusAxis, refMinorRadius);
            // Without this constraint the two axes could turn freely about the centre, and the
            // major and minor radius points would no longer fix the ellipse's orientation.
            this.recordConstrainPerpendicular(refMajorRadiusAxis, refMinorRadiusAxis);
            this.recordAddReferenceFigure(figurePrimitive, refEllipse, true);
            this.recordAddReferenceFigure(figurePrimitive, refCenter);
            this.recordAddReferenceFigure(figurePrimitive, refPlane);
            this.recordAddReferenceFigure(figurePrimitive, refMajorRadius);
            this.recordAddReferenceFigure(figurePrimitive, refMinorRadius);
            this.recordAddReferenceFigure(figurePrimitive, refMajorRadiusAxis);
            this.recordAddReferenceFigure(figurePrimitive, refMinorRadiusAxis);
            return refEllipse;
        }

        /// <summary>
        /// Binds the end holders, creates an axis through the two end points, and keeps both points
        /// on it. The axis is attached first with the true flag, followed by the start and end
        /// points.
        /// </summary>
        private void recordConstrainLine(PrimitiveXYZ primitive, com.renvonix.geometry.LineXYZ line, com.renvonix.constraint.IReferencePointXYZ refStart, com.renvonix.constraint.IReferencePointXYZ refEnd)
        {
            this.recordAddDependentPoint(refStart, line.getStartHolder());
            this.recordAddDependentPoint(refEnd, line.getEndHolder());
            com.renvonix.constraint.IReferenceAxisXYZ refAxis = this.sketch.getConstraintContext().newReferenceAxis(refStart.getPoint(), refEnd.getPoint());
            this.recordConstrainCoincident(refAxis, refStart);
            this.recordConstrainCoincident(refAxis, refEnd);
            this.recordAddReferenceFigure(primitive, refAxis, true);
            this.recordAddReferenceFigure(primitive, refStart);
            this.recordAddReferenceFigure(primitive, refEnd);
        }

        /// <summary>
        /// A node has a single reference point, which is bound to the node holder and attached with
        /// the true flag.
        /// </summary>
        private void recordConstrainNode(PrimitiveXYZ primitive, com.renvonix.geometry.NodeXYZ node, com.renvonix.constraint.IReferencePointXYZ refPoint, bool forceInSolution)
        {
            this.recordAddDependentPoint(refPoint, node.getNodeHolder());
            // Only when forceInSolution is set is the point recorded as forced into the solution;
            // otherwise the point is attached without that record.
            if (forceInSolution)
            {
                this.recordForceGeometryInSolution(refPoint);
            }
            this.recordAddReferenceFigure(primitive, refPoint, true);
        }

        /// <summary>
        /// Both snapshot methods hand recordSessionChange an item built from the whole session. The
        /// undo item comes from this method and the redo item from the next one, so they are meant
        /// to bracket an edit in that order.
        /// </summary>
        private void recordDefinitionSnapshotBeforeChange()
        {
            this.recordSessionChange(new UndoSnapshotItem(this));
        }
        
        private void recordDefinitionSnapshotAfterChange()
        {
            this.recordSessionChange(new RedoSnapshotItem(this));
        }
        
        private com.renvonix.constraint.server.ConstraintXYZ recordProperConstraint(com.renvonix.constraint.server.ConstraintXYZ constraint, com.fenvovio.jgl.Sequence figures, com.renvonix.constraint.IReferenceFigureXYZ figure1, Object helpData1, com.renvonix.constraint.IReferenceFigureXYZ figure2, Object helpData2)
        {
            return null;
        }
        
        /// <summary>
        /// Casts each element to ConstraintXYZ and records its removal in sequence order. An
        /// element of another type throws an InvalidCastException, and an empty sequence records
        /// nothing.
        /// </summary>
        private void recordRemoveConstraints(com.fenvovio.jgl.Sequence removedConstraints)
        {
            com.fenvovio.jgl.ForwardIterator currConstraint = removedConstraints.start();
            while (!currConstraint.atEnd())
            {
                com.renvonix.constraint.server.ConstraintXYZ constraint = (com.renvonix.constraint.server.ConstraintXYZ)currConstraint.nextElement();
                this.recordRemoveConstraint(constraint);
            }
        }
        
        /// <summary>
        /// Walks the container through an Enumeration and records the removal of each
        /// DimensionPrimitiveXYZ; any other element type fails the cast.
        /// </summary>
        private void recordRemoveDimensions(com.fenvovio.jgl.Container removedDimensions)
        {
            java.util.Enumeration enumeration = removedDimensions.elements();
            while (enumeration.hasMoreElements())
            {
                DimensionPrimitiveXYZ dimension = (DimensionPrimitiveXYZ)enumeration.nextElement();
                this.recordRemoveDimension(dimension);
            }
        }

        /// <summary>
        /// Records a RemovePrimitiveItem first and then posts a localizable message keyed by a
        /// fixed string to the collaboration session agent, so one message is posted for each
        /// removed primitive.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void recordRemovePrimitive(FigurePrimitiveXYZ primitive)
        {
            this.recordSessionChange(new RemovePrimitiveItem(this, primitive));
            this.getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__REMOVE_14"));
        }
        
        private void recordRemovePrimitives(com.fenvovio.jgl.Container primitives)
        {
            com.fenvovio.jgl.ForwardIterator currPrimitive = primitives.start();
            while (!currPrimitive.atEnd())
            {
                Object primitive = currPrimitive.nextElement();
                // Elements that are not FigurePrimitiveXYZ, including null because `is` is false
                // for null, are skipped without any change being recorded.
                if (primitive is FigurePrimitiveXYZ)
                {
                    this.recordRemovePrimitive((FigurePrimitiveXYZ) primitive);
                }
            }
        }

        /// <summary>
        /// Records the start of a transform of refFigure from startPoint; the matching stop is
        /// recorded by recordStopReferenceFigureTransform.
        /// </summary>
        private void recordStartReferenceFigureTransform(com.renvonix.constraint.IReferenceFigureXYZ refFigure, com.renvonix.geometry.PointXYZ startPoint)
        {
            this.recordSessionChange(new StartTransformItem(this, refFigure, startPoint));
        }
        
        /// <summary>
        /// Takes no arguments and records the figure and start point held in pendingRefFigure and
        /// pendingStartPoint at the time of the call, so those fields must already hold the
        /// transform being stopped.
        /// </summary>
        private void recordStopReferenceFigureTransform()
        {
            com.renvonix.constraint.IReferenceFigureXYZ refFigure = this.pendingRefFigure;
            com.renvonix.geometry.PointXYZ startPoint = this.pendingStartPoint;
            this.recordSessionChange(new StopTransformItem(this, refFigure, startPoint));
        }
        
        /// <summary>
        /// Removes whatever each constraint symbol stands for. A symbol carrying a constraint has
        /// that constraint removed once, even if several symbols share it. A symbol without a
        /// constraint is resolved through its primitive and its constraint type. Type 4194304 drops
        /// the primitive's external association and deletes relations of kind 2097152 on the whole
        /// primitive. Type 2097152 deletes relations of that same kind on a target chosen by the
        /// symbol's placement zone, and any other type is ignored.
        /// </summary>
        private void removeConstraintsForSymbols(com.fenvovio.jgl.Sequence constraintSymbols)
        {
            com.fenvovio.jgl.HashSet alreadyCheckedConstraints = new com.fenvovio.jgl.HashSet();
            com.fenvovio.jgl.ForwardIterator i = constraintSymbols.start();
            while (!i.atEnd())
            {
                com.renvonix.engineering.ConstraintSymbol symbol = (com.renvonix.engineering.ConstraintSymbol)i.nextElement();
                com.renvonix.constraint.IConstraintXYZ constraint = (com.renvonix.constraint.IConstraintXYZ) (Object) symbol.getConstraint();
                if (constraint != null)
                {
                    // The HashSet lookup returns null for an unseen constraint. Marking it before
                    // removal makes a second symbol that points at the same constraint skip it
                    // instead of removing it twice.
                    if (alreadyCheckedConstraints.get(constraint) == null)
                    {
                        alreadyCheckedConstraints.add(constraint);
                        // The constraint is read from the symbol again and narrowed through orb
                        // rather than reusing the local cast, and the unqualified removeConstraint
                        // call is used here rather than recordRemoveConstraint.
                        removeConstraint((com.renvonix.constraint.server.ConstraintXYZ) (Object) this.orb.narrow(symbol.getConstraint()));
                    }
                }
                else
                {
                    PrimitiveXYZ primitive = (PrimitiveXYZ)symbol.getPrimitive();
                    com.renvonix.geometry.FigureXYZ figure = primitive.getFigure();
                    int type = symbol.getConstraintType();
                    if (type == 4194304)
                    {
                        this.recordRemoveExternalAssociation(primitive);
                        this.deleteSketchRelations(2097152, new com.fenvovio.jgl.Array(1, primitive));
                    }
                    else if (type == 2097152)
                    {
                        com.fenvovio.jgl.Sequence relationTargets = new com.fenvovio.jgl.Array();
                        // The zone selects the relation target: 8 uses the whole primitive, 16 the
                        // reference point at the figure's start, 32 at its end, 64 at its
                        // centroid, 16384 at its major-radius point and 32768 at its minor-radius
                        // point. For example, zone 32 on a line targets the reference point at
                        // figure.getEnd(). An unlisted zone leaves the array empty, but
                        // deleteSketchRelations is still called with it.
                        switch (symbol.getPlacementZone())
                        {
                            case 8:
                            {
                                    relationTargets.add(primitive);
                                break;
                            }
                            case 16:
                            {
                                    relationTargets.add(primitive.getReferencePoint(figure.getStart()));
                                break;
                            }
                            case 32:
                            {
                                    relationTargets.add(primitive.getReferencePoint(figure.getEnd()));
                                break;
                            }
                            case 64:
                            {
                                    relationTargets.add(primitive.getReferencePoint(figure.getCentroid()));
                                break;
                            }
                            case 16384:
                            {
                                    relationTargets.add(primitive.getReferencePoint(figure.getMajorRadiusPoint()));
                                break;
                            }
                            case 32768:
                            {
                                    relationTargets.add(primitive.getReferencePoint(figure.getMinorRadiusPoint()));
                                break;
                            }
                        }
                        this.deleteSketchRelations(2097152, relationTargets);
                    }
                }
            }
        }

        /// <summary>
        /// Each consort getter creates its consort on first call through createConstraintConsort
        /// with its own kind code, casts it, caches it in a field, and returns that same instance
        /// on later calls. This getter uses code 1, and the fillet, tangent, tangent-continuous and
        /// coincident getters use 4, 7, the TANGENT_CONTINUOUS_CONSORT constant and 9.
        /// </summary>
        public virtual SketchXYZRelationsConsort getSketchRelationsConsort()
        {
            if (this.relations == null)
            {
                this.relations = (SketchXYZRelationsConsort) this.createConstraintConsort(1);
            }
            return this.relations;
        }
        
        public virtual FilletConSortXYZ getFilletConsort()
        {
            if (this.filletConsort == null)
            {
                this.filletConsort = (FilletConSortXYZ) this.createConstraintConsort(4);
            }
            return this.filletConsort;
        }
        
        public virtual TangentXYZConsort getTangentConsort()
        {
            if (this.tangentConsort == null)
            {
                this.tangentConsort = (TangentXYZConsort) this.createConstraintConsort(7);
            }
            return this.tangentConsort;
        }
        
        public virtual TangentContinuousXYZConsort getTangentContinuousConsort()
        {
            if (this.tangentContinuousConsort == null)
            {
                this.tangentContinuousConsort = (TangentContinuousXYZConsort) this.createConstraintConsort(TANGENT_CONTINUOUS_CONSORT);
            }
            return this.tangentContinuousConsort;
        }
        
        public virtual CoincidentConstraintXYZConsort getCoincidentConsort()
        {
            if (this.coincidentConsort == null)
            {
                this.coincidentConsort = (CoincidentConstraintXYZConsort) this.createConstraintConsort(9);
            }
            return this.coincidentConsort;
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Runs, directly or through the update thread broker, when the parent engineering session
        /// reports a change. It re-evaluates the sketch definition unless the change is a single
        /// note of type 4 or 5, and then passes the same argument on to this session's observers.
        /// </summary>
        private void updateParentSession(com.renvonix.engineering.IEngineeringSession parentSession, Object argument)
        {
            bool skipEval = false;
            // A design parent whose current sketch session is another session is ignored entirely,
            // with no evaluation and no notification. A parent that is not an IDesignSession
            // always goes on.
            if ((parentSession is IDesignSession) && ((IDesignSession) parentSession).getCurrentSketchXYZSession() != this)
            {
                return;
            }
            if (argument is com.renvonix.utils.ObservationSummary)
            {
                com.fenvovio.jgl.Sequence allNotes = ((com.renvonix.utils.ObservationSummary) argument).getAllNotes();
                // Evaluation is skipped only for exactly one note. For example, a summary holding
                // one note of type 4 skips evaluateDefinition, while one holding two type-4 notes,
                // or one note of type 3, still evaluates. Observers are notified in every case
                // that gets past the early return.
                if (allNotes != null && allNotes.size() == 1)
                {
                    com.renvonix.utils.ObservationNote note = (com.renvonix.utils.ObservationNote)allNotes.at(0);
                    if (note.type == 4 || note.type == 5)
                    {
                        skipEval = true;
                    }
                }
            }
            if (!skipEval)
            {
                this.evaluateDefinition();
            }
            this.setChanged();
            this.notifyObservers(argument);
        }

        [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IBlockEvent;")]
        [com.ms.vjsharp.cor.JavaFlags(42)]
        private class SketchObservationSummary : com.renvonix.utils.ObservationSummary, com.renvonix.engineering.IBlockEvent
        {
            [com.ms.vjsharp.cor.JavaFlags(2)]
            public SketchObservationSummary()
            {
            }

            public virtual com.renvonix.utils.ObservationSummary getObservations()
            {
                return this;
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }

        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(34)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/server/IEngineeringSessionObserver;")]
        private class SketchXYZObservable : com.renvonix.net.RemoteObservable, com.renvonix.engineering.server.IEngineeringSessionObserver
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private SketchXYZSession this_SketchXYZSession;

            [com.ms.vjsharp.cor.JavaFlags(2)]
            public SketchXYZObservable(SketchXYZSession parent)
            {
                this.this_SketchXYZSession = parent;
            }

            public virtual void updateEngineeringSession(com.renvonix.engineering.IEngineeringSession parentSession, Object argument)
            {
                // Updates arriving while the owning session has no design session are dropped.
                if (this.this_SketchXYZSession.designSession == null)
                {
                    return;
                }
                com.renvonix.utils.IThreadBroker broker = ((com.renvonix.engineering.server.EngineeringSession) this.this_SketchXYZSession.designSession).getUpdateThreadBroker();
                // When the design session supplies an update thread broker, the call is handed to
                // it as a BinaryFunction, with parentSession and argument as its two arguments.
                // Without a broker, updateParentSession runs at once on the calling thread.
                if (broker != null)
                {
                    broker.execute(null, new SketchXYZSessionSketchXYZObservableAnonymous0(this), parentSession, argument);
                }
                else
                {
                    this.this_SketchXYZSession.updateParentSession(parentSession, argument);
                }
            }

            [com.ms.vjsharp.cor.InnerAttribute()]
            [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
            [com.ms.vjsharp.cor.JavaFlags(32)]
            public class SketchXYZSessionSketchXYZObservableAnonymous0 : com.fenvovio.jgl.BinaryFunction
            {
                [com.ms.vjsharp.cor.JavaFlags(32770)]
                [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
                private SketchXYZObservable this_SketchXYZObservable;

                /// <summary>
                /// Casts the first argument back to IEngineeringSession and passes the second on
                /// unchanged. It always returns null, since updateParentSession returns nothing.
                /// </summary>
                public virtual Object execute(Object first, Object second)
                {
                    this.this_SketchXYZObservable.this_SketchXYZSession.updateParentSession((com.renvonix.engineering.IEngineeringSession) first, second);
                    return null;
                }

                public SketchXYZSessionSketchXYZObservableAnonymous0(SketchXYZObservable parent)
                {
                    this.this_SketchXYZObservable = parent;
                }

                [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                [com.ms.vjsharp.cor.JavaFlags(4227077)]
                public virtual Object MemberwiseClone()
                {
                    com.ms.vjsharp.lang.ObjectImpl.clone(this);
                    return base.MemberwiseClone();
                }

                [com.ms.vjsharp.cor.JavaFlags(4227073)]
                public override string ToString()
                {
                    return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(1058)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        private abstract class SketchXYZTransformationChangeItem : com.renvonix.utils.ChangeItem
        {
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public bool transform_succeeded = false;

            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private SketchXYZSession this_SketchXYZSession;

            public SketchXYZTransformationChangeItem(SketchXYZSession parent)
            {
                this.this_SketchXYZSession = parent;
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(1058)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public abstract class BSplineModificationChangeItem : com.renvonix.utils.ChangeItem
        {
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public bool modification_succeeded = false;

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private SketchXYZSession this_SketchXYZSession;

            public BSplineModificationChangeItem(SketchXYZSession parent)
            {
                this.this_SketchXYZSession = parent;
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class SketchXYZSessionAnonymous0 : com.fenvovio.jgl.UnaryFunction
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private SketchXYZSession this_SketchXYZSession;

            public virtual Object execute(Object @object)
            {
                PrimitiveXYZ a = (PrimitiveXYZ) @object;
                if (a.getFigure() is com.renvonix.geometry.NodeXYZ && a.getPrimaryReferenceFigureLocal() != null)
                {
                    a.getPrimaryReferenceFigureLocal().includeInSolution();
                }
                return null;
            }

            public SketchXYZSessionAnonymous0(SketchXYZSession parent)
            {
                this.this_SketchXYZSession = parent;
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class SketchXYZSessionAnonymous1 : com.renvonix.utils.ObservationContext
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private SketchXYZSession this_SketchXYZSession;

            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override com.renvonix.utils.ObservationSummary newSummary()
            {
                return new SketchXYZSession.SketchObservationSummary();
            }

            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override void noteSummary(com.renvonix.utils.ObservationSummary summary)
            {
                this.this_SketchXYZSession.noteChanges(summary);
            }

            public SketchXYZSessionAnonymous1(SketchXYZSession parent)
            {
                this.this_SketchXYZSession = parent;
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }

        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(33)]
        public class InsertionOrderedSet : com.fenvovio.jgl.DList
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private SketchXYZSession this_SketchXYZSession;

            /// <summary>
            /// For a duplicate the list is left unchanged and newObject itself is returned;
            /// otherwise the result of the base add is returned.
            /// </summary>
            public override object add(object newObject)
            {
                Object o;
                if (this.contains(newObject))
                {
                    o = newObject;
                }
                else
                {
                    o = base.add(newObject);
                }
                return o;
            }

            /// <summary>
            /// Returns a new set of the elements of this set that thatSet also contains, kept in
            /// this set's order. For example, this [a, b, c] and thatSet [c, a] give [a, c]. Only
            /// this set is locked during the scan, and the result shares this set's owning session.
            /// </summary>
            public virtual SketchXYZSession.InsertionOrderedSet intersection(SketchXYZSession.InsertionOrderedSet thatSet)
            {
                lock(this)
                {
                    SketchXYZSession.InsertionOrderedSet theIntersection = new SketchXYZSession.InsertionOrderedSet(this.this_SketchXYZSession);
                    java.util.Enumeration allOfThis;
                    Object currObject;
                    allOfThis = this.elements();
                    while (allOfThis.hasMoreElements())
                    {
                        currObject = allOfThis.nextElement();
                        if (thatSet.contains(currObject))
                        {
                            theIntersection.add(currObject);
                        }
                    }
                    return theIntersection;
                }
            }

            public InsertionOrderedSet(SketchXYZSession outerParent)
            {
                this.this_SketchXYZSession = outerParent;
            }
        }
    }
}
