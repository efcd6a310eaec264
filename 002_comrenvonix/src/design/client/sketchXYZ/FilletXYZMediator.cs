/*
 * Drives an interactive fillet tool in the XYZ sketch. A selection observer keeps up to two valid
 * primitives, finds where they intersect, and narrows the candidate points to the one nearest the
 * helper points picked on each primitive. The radius is a double parameter created inside a
 * parameter transaction that is opened on activation. A commit temporarily fixes both primitives'
 * reference figures and adds the fillet inside one change transaction. The first fillet also
 * creates a radius-holding reference circle and submits the parameter transaction, and later
 * fillets reuse that circle until the radius changes. onActivate must run first, because it
 * creates the parameter session, helper map and observer that the other methods use.
 */
namespace com.renvonix.design.client.sketchXYZ {
    using System;
    using System.ComponentModel;
    using java.util;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using com.renvonix.constraint;
    using com.renvonix.design.client;
    using com.renvonix.design.sketchXYZ;
    using com.renvonix.engineering;
    using com.renvonix.geometry;
    using com.renvonix.parametrics;
    using com.fenvovio.jgl.predicates;
    using com.renvonix.engineering.client;
    using com.renvonix.utils;
    
    
    public class FilletXYZMediator : SketchXYZIntersectionMediator {
        
        
        /// <summary>
        /// Static, so it is shared by every instance and outlives deactivation.
        /// commitPendingChanges stores it in display units divided by the model-unit adjustment
        /// factor, and onActivate rescales it when that factor has changed.
        /// </summary>
        private static double defaultRadius;
        
        /// <summary>
        /// The adjustment factor in effect when defaultRadius was last stored. onActivate
        /// multiplies by it, so a remembered radius keeps its size across a change of model units.
        /// </summary>
        private static double lastModelAdjustmentFactor;
        
        private IEngineeringSession parameterSession;
        
        /// <summary>
        /// Candidate fillet corner points. It is rebuilt on each selection change and cut down to
        /// one point when both helper points are known, and canCommit needs at least one.
        /// </summary>
        private Sequence intersections;
        
        private IFigurePrimitiveXYZ firstPrimitive;
        
        private IFigurePrimitiveXYZ secondPrimitive;
        
        /// <summary>
        /// Taken from helperPointMap for firstPrimitive. It selects the intersection and is passed
        /// to the session with the fillet.
        /// </summary>
        private PointXYZ firstHelperPoint;
        
        private PointXYZ secondHelperPoint;
        
        /// <summary>
        /// Stays null until the first fillet is added. While it is set, commits take the
        /// addNextFillet path and reuse it. Changing an already-used radius, initializeState and
        /// onDeactivate clear it.
        /// </summary>
        private IReferenceCircleXYZ radiusHolderRefCircle;
        
        /// <summary>
        /// Maps each selected primitive to the helper point recorded when it was first selected. It
        /// is created fresh on every activation.
        /// </summary>
        private com.fenvovio.jgl.HashMap helperPointMap;
        
        private SelectionObserver selectionObserver;
        
        /// <summary>
        /// Created by resetParameters inside the open parameter transaction, and replaced whenever
        /// resetParameters runs again.
        /// </summary>
        private IDoubleParameter radius;
        
        /// <summary>
        /// Null after submitCurrentTransaction or discardCurrentTransaction, and
        /// prepareCurrentTransaction asserts that it is null before opening a new one.
        /// </summary>
        private IParameterTransaction currentTransaction;
        
        /// <summary>
        /// Set once addFirstFillet has consumed the radius parameter and its transaction has been
        /// submitted. From then on, a radius change has to go to a new parameter.
        /// </summary>
        private bool wasParameterUsed;
        
   /// <summary>
   /// The outcome of the most recent addFillet, read by commitFillet.
   /// </summary>
   public bool isApplied;
        
        /// <summary>
        /// Registered on the context's custom change alerter while the tool is active.
        /// </summary>
        private Observer changeObserver;
        
        /// <summary>
        /// Installed as a selection filter so that rollover highlighting goes through
        /// isValidRollover.
        /// </summary>
        private UnaryPredicate rolloverCallback;
        
   public FilletXYZMediator(SketchXYZContext context) : 
                base(context) {
            this.intersections = new com.fenvovio.jgl.Array();
            this.changeObserver = new FilletXYZMediatorInnerObserver(this);
            this.rolloverCallback = new FilletXYZMediatorInnerRolloverCallback(this);
        }
        
        /// <summary>
        /// The short-circuit order matters here. isRadiusValid reads both primitives' figures, so
        /// it has to run after their null checks.
        /// </summary>
        public override bool canCommit() {
            return ((this.firstPrimitive != null)
                        && ((this.secondPrimitive != null)
                        && ((this.intersections.size() > 0)
                        && ((this.firstHelperPoint != null)
                        && ((this.secondHelperPoint != null)
                        && this.isRadiusValid())))));
        }
        
        /// <summary>
        /// Returns false when addFirstFillet produced nothing. The addNextFillet path always
        /// reports true.
        /// </summary>
        public virtual bool commitFillet() {
            this.commitPendingChanges();
            return this.isApplied;
        }
        
        /// <summary>
        /// Holds zero, one or two entries, with firstPrimitive ahead of secondPrimitive.
        /// updatePrimitives counts this list, and updateHelperPoints uses it to decide which helper
        /// points to keep.
        /// </summary>
        public virtual Sequence getFilletPrimitives() {
            Sequence primitives = new com.fenvovio.jgl.Array();
            if (this.firstPrimitive != null) {
                primitives.add(this.firstPrimitive);
            }
            if (this.secondPrimitive != null) {
                primitives.add(this.secondPrimitive);
            }
            return primitives;
        }
        
        public virtual double getRadius() {
            return this.radius.getDoubleValue();
        }
        
        public virtual IDoubleParameter getRadiusParameter() {
            return this.radius;
        }
        
        /// <summary>
        /// A radius is accepted only when it is positive. For two lines it must also leave each
        /// tangent point on its segment. The tangent distance from the corner is r·cos(θ)/sin(θ),
        /// where θ is half the angle between the rays running to each line's far endpoint. For
        /// example, two perpendicular lines whose far ends are 10 from the corner give θ = 45° and
        /// a distance of r, so r = 10 passes and r = 11 fails. A pairing that involves an arc
        /// accepts any positive radius.
        /// </summary>
        public virtual bool isRadiusValid() {
            if (this.radius != null) {
                if (this.radius.getDoubleValue() > 0.0) {
                    if ((this.firstPrimitive.getFigure() is LineXYZ) && (this.secondPrimitive.getFigure() is LineXYZ)) {
                        LineXYZ firstLine = ((LineXYZ)(this.firstPrimitive.getFigure()));
                        LineXYZ secondLine = ((LineXYZ)(this.secondPrimitive.getFigure()));
                        // A degenerate line has no direction, so the angle below could not be
                        // computed.
                        if (firstLine.getLength() < 1E-06 || secondLine.getLength() < 1E-06) {
                            return false;
                        }
                        if (firstLine.isParallel(secondLine)) {
                            return false;
                        }
                        PointXYZ intersection = firstLine.findIntersection(secondLine);
                        if (intersection == null) {
                            return false;
                        }
                        double startDistance = intersection.distance(firstLine.getStart());
                        double endDistance = intersection.distance(firstLine.getEnd());
                        // Using the endpoint farther from the corner makes the ray follow the
                        // segment away from the intersection, even when the intersection lies
                        // inside the segment.
                        VectorXYZ firstVector = new VectorXYZ(intersection, (startDistance > endDistance) ? firstLine.getStart() : firstLine.getEnd());
                        double firstLength = java.lang.Math.max(startDistance, endDistance);
                        if (java.lang.Math.abs(firstLength) < 1E-06) {
                            return false;
                        }
                        startDistance = intersection.distance(secondLine.getStart());
                        endDistance = intersection.distance(secondLine.getEnd());
                        double secondLength = java.lang.Math.max(startDistance, endDistance);
                        if (java.lang.Math.abs(secondLength) < 1E-06) {
                            return false;
                        }
                        VectorXYZ secondVector = new VectorXYZ(intersection, (startDistance > endDistance) ? secondLine.getStart() : secondLine.getEnd());
                        // The dot product divided by both lengths is the cosine of the angle
                        // between the rays. acos returns a value in [0, π], so θ falls in [0,
                        // π/2].
                        double theta = (java.lang.Math.acos((firstVector.dotProduct(secondVector) / firstLength / secondLength)) / 2.0);
                        double denominator = java.lang.Math.sin(theta);
                        // A sine near zero means the rays point almost the same way. The tangent
                        // distance would then grow without bound.
                        if (java.lang.Math.abs(denominator) < 1E-06) {
                            return false;
                        }
                        double dist = ((this.getRadius() * java.lang.Math.cos(theta)) / denominator);
                        // The 1E-06 allowance lets a radius that puts the tangent point exactly on
                        // a far endpoint pass.
                        return ((dist <= firstLength + 1E-06) && (dist <= secondLength + 1E-06));
                    }
                    return true;
                }
                return false;
            }
            return false;
        }
        
        /// <summary>
        /// Nothing happens when no radius parameter exists yet or the value is unchanged. If the
        /// current parameter already belongs to a committed fillet, a fresh parameter is made and
        /// the holder circle is cleared first. The new value therefore does not land on the earlier
        /// fillet's parameter, and the next commit creates a new holder circle.
        /// </summary>
        public virtual void setRadius(Object value) {
            FilletXYZMediator filletMediator = this;
            if (this.radius != null) {
                if (!this.radius.equalsValue(value)) {
                    if (this.wasParameterUsed) {
                        filletMediator.resetParameters();
                        filletMediator.clearRadiusHolderRefCircle();
                    }
                    this.parameterSession.setParameterValue(this.radius, value);
                    this.noteChanges();
                }
            }
        }
        
  /// <summary>
  /// Expects canCommit to have returned true, since both primitives are dereferenced without a
  /// check.
  /// </summary>
  public override void commitPendingChanges() {
            FilletXYZMediator filletMediator = this;
            // The radius is remembered in display units over the current adjustment factor. That
            // lets the next activation offer it again as the default.
            FilletXYZMediator.lastModelAdjustmentFactor = this.getModelUnitAdjustmentFactor();
            FilletXYZMediator.defaultRadius = ((this.getRadius() * this.getContext().getDefaultDistanceFormat().getPhysicalToDisplayUnitConversionFactor()) 
                        / this.getModelUnitAdjustmentFactor());
            IReferenceFigureXYZ prevRefFigure1 = this.firstPrimitive.getPrimaryReferenceFigure();
            IReferenceFigureXYZ prevRefFigure2 = this.secondPrimitive.getPrimaryReferenceFigure();
            // The original fixed states are captured so that only figures this method fixed get
            // unfixed afterwards. Figures the user had already fixed stay fixed.
            bool wasFixed1 = prevRefFigure1.isFixed();
            bool wasFixed2 = prevRefFigure2.isFixed();
            ISketchXYZSession session = this.getContext().getSession();
            // All of the fixing, the fillet creation and the unfixing go into a single change
            // transaction.
            session.openChangeTransaction();
            session.fixReferenceFigure(prevRefFigure1);
            session.fixReferenceFigure(prevRefFigure2);
            this.isApplied = filletMediator.addFillet();
            if (!wasFixed1) {
                session.unfixReferenceFigure(prevRefFigure1);
            }
            if (!wasFixed2) {
                session.unfixReferenceFigure(prevRefFigure2);
            }
            session.closeChangeTransaction();
            // UPDATE is set before SELECT_PRIMITIVE, which returns the tool to picking primitives
            // for the next fillet. Clearing the selection then drops the pair that was just used.
            this.setCurrentInterestArea(SketchXYZMediator.UPDATE);
            this.setCurrentInterestArea(SketchXYZMediator.SELECT_PRIMITIVE);
            this.getContext().clearSelection();
        }
        
  public override void onActivate() {
            FilletXYZMediator filletMediator = this;
            // Rescales the remembered radius from the old factor to the current one. For example,
            // 2 stored under factor 1, with a current factor of 4, becomes 2·1/4 = 0.5.
            FilletXYZMediator.defaultRadius = ((FilletXYZMediator.defaultRadius * FilletXYZMediator.lastModelAdjustmentFactor) 
                        / this.getModelUnitAdjustmentFactor());
            FilletXYZMediator.lastModelAdjustmentFactor = this.getModelUnitAdjustmentFactor();
            base.onActivate();
            if (this.getContext().getCustomChangeAlerter() != null) {
                this.getContext().getCustomChangeAlerter().addObserver(this.changeObserver);
            }
            // These fields must be assigned before initializeState, which opens a parameter
            // transaction, clears the map and replays the selection through the observer.
            this.parameterSession = this.getSession().getParameterSession();
            this.helperPointMap = new com.fenvovio.jgl.HashMap();
            this.selectionObserver = new FilletMediatorInnerSelectionObserver(this);
            Selection primitiveSelection = this.getContext().getPrimitiveSelection();
            primitiveSelection.addObserver(this.selectionObserver);
            this.selectionObserver.reset(primitiveSelection);
            this.getContext().addSelectionFilterCallback(this.rolloverCallback);
            filletMediator.initializeState();
        }
        
  /// <summary>
  /// Cancels any parameter transaction that is still open and unregisters every listener added in
  /// onActivate, so later changes no longer reach this mediator. It then drops the picked
  /// primitives and helper points.
  /// </summary>
  public override void onDeactivate() {
            FilletXYZMediator filletMediator = this;
            base.onDeactivate();
            filletMediator.discardCurrentTransaction();
            if (this.getContext().getCustomChangeAlerter() != null) {
                this.getContext().getCustomChangeAlerter().deleteObserver(this.changeObserver);
            }
            this.getContext().getPrimitiveSelection().deleteObserver(this.selectionObserver);
            this.getContext().removeSelectionFilterCallback(this.rolloverCallback);
            filletMediator.clearRadiusHolderRefCircle();
            this.firstPrimitive = null;
            this.secondPrimitive = null;
            this.firstHelperPoint = null;
            this.secondHelperPoint = null;
        }
        
        /// <summary>
        /// The result replaces the list rather than being added to it. Selecting the same figure
        /// twice, or getting a null result, leaves the list empty.
        /// </summary>
        private void buildIntersections(IFigurePrimitiveXYZ source, IFigurePrimitiveXYZ target) {
            this.intersections.clear();
            FigureXYZ firstFigure = source.getFigure();
            FigureXYZ secondFigure = target.getFigure();
            if (!firstFigure.Equals(secondFigure)) {
                // setTarget has to run before findFilletIntersectionPoints, which works on the
                // pair set here.
                this.setTarget(source, target);
                Sequence result = null;
                result = this.findFilletIntersectionPoints().getIntersections();
                if (result != null) {
                    this.intersections = result;
                }
            }
        }
        
        /// <summary>
        /// The first commit after a reset builds a dimension annotation and calls addFirstFillet,
        /// which creates the radius-holding circle. Later commits pass that circle to
        /// addNextFillet.
        /// </summary>
        private bool addFillet() {
            FilletXYZMediator filletMediator = this;
            if (this.radiusHolderRefCircle == null) {
                DimensionStyle dimStyle = this.getContext().getDefaultDimensionStyle();
                UnitOptions unitOptions = this.getContext().getUnitOptions();
                // Style options 0 and 3 choose the radial format. Every other value chooses the
                // diametric format.
                bool useRadiusDimension = ((dimStyle.diametricDimensionOption == 0) 
                            || (dimStyle.diametricDimensionOption == 3));
                MeasurementFormat diameterFormat;
                if (useRadiusDimension) {
                    diameterFormat = this.getContext().getDefaultRadialFormat();
                }
                else {
                    diameterFormat = this.getContext().getDefaultDiametricFormat();
                }
                Tolerance tolerance = new Tolerance(dimStyle, false);
                Measurement diameterMeasurement = new Measurement(0.0, diameterFormat, tolerance);
                DimensionAnnotation.updateForModifiedDimensionStyle(diameterMeasurement, 1, null, useRadiusDimension, 
                            dimStyle, false);
                DimensionAnnotation diaAnnotation = new DimensionAnnotation(dimStyle, unitOptions, 
                            FilletXYZMediator.getHeaderProperties(this.getContext()), diameterMeasurement, 
                            new TextBundle(dimStyle.dimTextFont));
                IFigurePrimitiveXYZ holderPrimitive = this.getSession().addFirstFillet(this.firstPrimitive, 
                            this.secondPrimitive, this.intersections, this.firstHelperPoint, this.secondHelperPoint, 
                            this.radius, diaAnnotation, FilletXYZMediator.getHeaderProperties(this.getContext()));
                // When the holder comes back null, the parameter transaction is left open and the
                // circle stays null, so the next commit tries addFirstFillet again.
                if (holderPrimitive != null) {
                    this.radiusHolderRefCircle = ((IReferenceCircleXYZ)(holderPrimitive.getPrimaryReferenceFigure()));
                    // Submitting makes the radius parameter permanent. This is why
                    // wasParameterUsed is set, which makes a later radius change start a new
                    // parameter.
                    filletMediator.submitCurrentTransaction();
                    this.wasParameterUsed = true;
                }
                else {
                    return false;
                }
            }
            else {
                EntityHeaderProperties props = new EntityHeaderProperties(this.getContext().getCurrentEntityLayerId(), 
                            null);
                this.getSession().addNextFillet(this.firstPrimitive, this.secondPrimitive, 
                            this.intersections, this.firstHelperPoint, this.secondHelperPoint, this.radiusHolderRefCircle, 
                            props);
            }
            return true;
        }
        
        /// <summary>
        /// Nulling the circle sends the next commit down the addFirstFillet path.
        /// </summary>
        private void clearRadiusHolderRefCircle() {
            this.radiusHolderRefCircle = null;
            this.noteChanges();
        }
        
        /// <summary>
        /// Cancels only a transaction that is still open. Either way the reference is dropped, so
        /// prepareCurrentTransaction's assertion holds afterwards.
        /// </summary>
        private void discardCurrentTransaction() {
            if (this.currentTransaction != null) {
                if (this.currentTransaction.isOpen()) {
                    this.parameterSession.cancelParameterTransaction();
                }
                this.currentTransaction = null;
            }
        }
        
        /// <summary>
        /// Returns a single intersection. Only the front and back points are compared, and the one
        /// whose summed distance to both helper points is smaller wins. For example, sums of 3+4=7
        /// for the front and 5+6=11 for the back keep the front point. On a tie the back point is
        /// kept.
        /// </summary>
        private Sequence getValidIntersections(Sequence intersections, PointXYZ firstHelper, PointXYZ secondHelper) {
            if (intersections.size() == 1) {
                return intersections;
            }
            else {
                com.fenvovio.jgl.Array validPoints = new com.fenvovio.jgl.Array();
                PointXYZ firstPoint = ((PointXYZ)(intersections.front()));
                PointXYZ secondPoint = ((PointXYZ)(intersections.back()));
                double firstDist = firstPoint.distance(firstHelper) + firstPoint.distance(secondHelper);
                double secondDist = secondPoint.distance(firstHelper) + secondPoint.distance(secondHelper);
                if (firstDist < secondDist) {
                    validPoints.add(firstPoint);
                }
                else {
                    validPoints.add(secondPoint);
                }
                return ((Sequence)(validPoints.MemberwiseClone()));
            }
        }
        
        /// <summary>
        /// Runs on activation and on every custom change alert. It discards the holder circle, the
        /// helper points and any open transaction, then opens a fresh transaction with a new
        /// default radius and reprocesses the current selection.
        /// </summary>
        private void initializeState() {
            FilletXYZMediator filletMediator = this;
            filletMediator.clearRadiusHolderRefCircle();
            this.helperPointMap.clear();
            if (this.currentTransaction != null) {
                filletMediator.discardCurrentTransaction();
            }
            // The transaction has to be opened here. resetParameters would open one only when none
            // exists, and the assertion in prepareCurrentTransaction needs the earlier discard.
            filletMediator.prepareCurrentTransaction();
            filletMediator.resetParameters();
            this.selectionObserver.updateSelectionObserver(this.getContext().getPrimitiveSelection(), null);
            this.noteChanges();
        }
        
        /// <summary>
        /// Accepts only non-driven lines or circular arcs that are not construction primitives. A
        /// null primitive is rejected.
        /// </summary>
        private bool isValidSelection(IFigurePrimitiveXYZ primitive) {
            if (primitive != null) {
                if (!primitive.isDriven()) {
                    FigureXYZ figure = primitive.getFigure();
                    Sequence constructionPrims = this.getContext().getDefinition().getConstructionPrimitives();
                    return ((primitive != null) 
                                && (!constructionPrims.contains(primitive) 
                                && ((figure is LineXYZ) || (figure is CircularArcXYZ))));
                }
            }
            return false;
        }
        
        /// <summary>
        /// Only lines that are not sketch blocks highlight on rollover. Arcs are rejected here,
        /// even though isValidSelection accepts them.
        /// </summary>
        public virtual bool isValidRollover(Object entity) {
            if (entity is SketchBlockPrimitive) {
                return false;
            }
            if (entity is IFigurePrimitiveXYZ) {
                IFigurePrimitiveXYZ primitive = ((IFigurePrimitiveXYZ)(entity));
                FigureXYZ figure = primitive.getFigure();
                return figure is LineXYZ;
            }
            return false;
        }
        
        private IDoubleParameter newDoubleParameter(double value) {
            return this.parameterSession.newDoubleParameter(null, new java.lang.Double(value));
        }
        
        /// <summary>
        /// Callers must discard or submit any earlier transaction first.
        /// </summary>
        private void prepareCurrentTransaction() {
            ErrorHandling.assert((this.currentTransaction == null));
            this.currentTransaction = this.parameterSession.openParameterTransaction();
        }
        
        /// <summary>
        /// The remembered default is converted from display units to model units for the new
        /// parameter. Because the parameter is created inside a transaction, one is opened here if
        /// none is current.
        /// </summary>
        private void resetParameters() {
            FilletXYZMediator filletMediator = this;
            if (this.currentTransaction == null) {
                filletMediator.prepareCurrentTransaction();
            }
            this.radius = filletMediator.newDoubleParameter(filletMediator.displayToModelDistanceUnits(FilletXYZMediator.defaultRadius));
            this.wasParameterUsed = false;
        }
        
        /// <summary>
        /// Closing the transaction keeps the parameter changes made inside it, in contrast to
        /// discardCurrentTransaction, which cancels them.
        /// </summary>
        private void submitCurrentTransaction() {
            ErrorHandling.assert((this.currentTransaction != null));
            this.parameterSession.closeParameterTransaction();
            this.currentTransaction = null;
        }
        
        /// <summary>
        /// The first pass records a helper point only for primitives that are not yet mapped. A
        /// primitive therefore keeps the point it was first picked with, and one with no helper
        /// point gets no entry. The second pass drops entries for primitives that are no longer
        /// fillet primitives.
        /// </summary>
        private void updateHelperPoints(Sequence filletPrimitives) {
            ForwardIterator primIt = filletPrimitives.start();
            while (!primIt.atEnd()) {
                IFigurePrimitiveXYZ fillPrim = ((IFigurePrimitiveXYZ)(primIt.nextElement()));
                if (fillPrim != null) {
                    if (this.helperPointMap.get(fillPrim) == null) {
                        PointXYZ helperPoint = this.getContext().getHelperPoint(fillPrim);
                        if (helperPoint != null) {
                            this.helperPointMap.add(fillPrim, helperPoint);
                        }
                    }
                }
            }
            HashMapIterator mapIt = this.helperPointMap.begin();
            while (!mapIt.atEnd()) {
                IFigurePrimitiveXYZ fillPrim = ((IFigurePrimitiveXYZ)(mapIt.key()));
                if (!filletPrimitives.contains(fillPrim)) {
                    this.helperPointMap.remove(fillPrim);
                }
                mapIt.advance();
            }
        }
        
        /// <summary>
        /// With up to two selected primitives, the slots follow selection order and invalid entries
        /// are nulled. With more, existing slots are kept, and empty slots are filled from valid
        /// selections in order, skipping duplicates. For example, with first=A, second=null and
        /// selection [A,B,C], A is skipped as already first, B becomes second, and C finds no free
        /// slot.
        /// </summary>
        private void updatePrimitives(Sequence selectedPrimitives) {
            FilletXYZMediator filletMediator = this;
            int selectedCount = selectedPrimitives.size();
            if (selectedCount <= 2) {
                this.firstPrimitive = ((selectedCount >= 1) 
                            ? ((IFigurePrimitiveXYZ)(selectedPrimitives.at(0))) : null);
                this.secondPrimitive = ((selectedCount >= 2) 
                            ? ((IFigurePrimitiveXYZ)(selectedPrimitives.at(1))) : null);
                if (!filletMediator.isValidSelection(this.firstPrimitive)) {
                    this.firstPrimitive = null;
                }
                if (!filletMediator.isValidSelection(this.secondPrimitive)) {
                    this.secondPrimitive = null;
                }
            }
            else {
                if (this.getFilletPrimitives().size() < 2) {
                    ForwardIterator selectIt = selectedPrimitives.start();
                    while (!selectIt.atEnd()) {
                        IFigurePrimitiveXYZ primAt = ((IFigurePrimitiveXYZ)(selectIt.nextElement()));
                        if (filletMediator.isValidSelection(primAt)) {
                            if ((this.firstPrimitive == null) 
                                        && (!primAt.Equals(this.secondPrimitive))) {
                                this.firstPrimitive = primAt;
                            }
                            else if ((this.secondPrimitive == null) 
                                        && (!primAt.Equals(this.firstPrimitive))) {
                                this.secondPrimitive = primAt;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Places new entities on the context's current layer.
        /// </summary>
        private static EntityHeaderProperties getHeaderProperties(EngineeringContext context) {
            return new EntityHeaderProperties(context.getCurrentEntityLayerId(), null);
        }

        /// <summary>
        /// Any notification from the custom change alerter resets the mediator through
        /// initializeState. Whatever argument the notification carries is ignored.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute()]
        [JavaFlags(32)]
        [JavaInterfaces("1;java/util/Observer;")]
        public class FilletXYZMediatorInnerObserver : Observer {
            
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private FilletXYZMediator mediator;
            
            public virtual void update(Observable sender, Object argument) {
                this.mediator.initializeState();
            }
            
            public FilletXYZMediatorInnerObserver(FilletXYZMediator outer) {
                this.mediator = outer;
                if (outer == null) {
                    ObjectImpl.getClass(outer);
                }
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual Object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// The selection filter predicate. It answers through the mediator's isValidRollover.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute()]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
        public class FilletXYZMediatorInnerRolloverCallback : UnaryPredicate {
            
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private FilletXYZMediator mediator;
            
            public virtual bool execute(Object candidate) {
                return this.mediator.isValidRollover(candidate);
            }
            
            public FilletXYZMediatorInnerRolloverCallback(FilletXYZMediator outer) {
                this.mediator = outer;
                if (outer == null) {
                    ObjectImpl.getClass(outer);
                }
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual Object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Reacts to each change in primitive selection. It refreshes the primitives and helper
        /// points, rebuilds the intersections, narrows them once both helper points are known, and
        /// then notes the change.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute()]
        [JavaFlags(32)]
        public class FilletMediatorInnerSelectionObserver : SelectionObserver {
            
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private FilletXYZMediator mediator;
            
            public override void updateSelectionObserver(Selection selection, Object argument) {
                FilletXYZMediator filletMediator = this.mediator;
                filletMediator.updatePrimitives(filletMediator.getSelectedPrimitives());
                filletMediator.updateHelperPoints(filletMediator.getFilletPrimitives());
                if ((filletMediator.firstPrimitive != null) && (filletMediator.secondPrimitive != null)) {
                    filletMediator.buildIntersections(filletMediator.firstPrimitive, filletMediator.secondPrimitive);
                    // When no intersections exist, the helper-point fields keep their earlier
                    // values. canCommit still refuses because the intersection list is empty.
                    if (filletMediator.intersections.size() > 0) {
                        filletMediator.firstHelperPoint = ((PointXYZ)(filletMediator.helperPointMap.get(filletMediator.firstPrimitive)));
                        filletMediator.secondHelperPoint = ((PointXYZ)(filletMediator.helperPointMap.get(filletMediator.secondPrimitive)));
                        if (filletMediator.firstHelperPoint != null) {
                            if (filletMediator.secondHelperPoint != null) {
                                filletMediator.intersections = filletMediator.getValidIntersections(filletMediator.intersections, filletMediator.firstHelperPoint, filletMediator.secondHelperPoint);
                            }
                        }
                    }
                }
                this.mediator.noteChanges(selection);
            }
            
            public FilletMediatorInnerSelectionObserver(FilletXYZMediator outer) {
                this.mediator = outer;
                if (outer == null) {
                    ObjectImpl.getClass(outer);
                }
            }
            
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override Object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
