/*
 * Supports an abstract design state in which the user defines reference geometry (planes, axes and
 * points) by picking existing elements and setting an angle and a distance offset. Picks from the
 * design context pass through SelectableGeometryRebroadcaster, which rejects unusable candidates.
 * noteChanges copies the accepted picks into matingInstances, asks the subclass factory for a
 * fresh GeometryInfoHolder and pushes the mediator's angle and distance parameters into it; the
 * geometry producer is then rebuilt lazily from that holder. To edit existing geometry,
 * setCurrentGeometry hands the geometry's producer to a Router, whose connectors rebuild the
 * selection from the producer's source references. onActivate must create the local parameters
 * before the selection observer is attached, and onDeactivate puts every piece of per-session
 * state back to its default.
 */
using com.renvonix.parametrics;
using com.ms.com;
using java.awt;
using java.io;
using java.lang;
using com.renvonix.utils;
using java.util;
using java.util.zip;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using java.text;
using com.renvonix.design.sketchXYZ;
using com.renvonix.topology;
namespace com.renvonix.design.client
{

    /// <summary>
    /// Subclasses supply getGeometryInfoHolderFactory, which decides how the picked elements become
    /// a GeometryInfoHolder; the state handling and parameter handling below are shared.
    /// </summary>
    abstract public class GeometrySpecificationMediator : DesignStateMediator
    {
        /// <summary>
        /// Interest areas of this state; noteChanges ignores selection changes while
        /// PARAMETER_EDITING is the current interest area, so editing a value does not rebuild the
        /// holder.
        /// </summary>
        public static InterestArea ENTITY_LIST = new InterestArea("ENTITY_LIST");
        public static InterestArea PARAMETER_EDITING = new InterestArea("PARAMETER_EDITING");
        /// <summary>
        /// Defaults that lastOffset and lastAngle go back to in onDeactivate.
        /// </summary>
        private static double DEFAULT_OFFSET = 0.0;
        private static AngleUV DEFAULT_ANGLE = new AngleUV(0.0, 0.0);
        /// <summary>
        /// Maps each producer interface to the connector that turns that producer's sources back
        /// into selected elements; it is filled in the constructor and used by setCurrentGeometry.
        /// </summary>
        private Router router;
        /// <summary>
        /// These four sequences are cleared by resetInstanceData and exposed to subclasses through
        /// protected getters; nothing in this class adds to them.
        /// </summary>
        private Sequence planes;
        private Sequence axes;
        private Sequence points;
        private Sequence curvedSurfaces;
        /// <summary>
        /// The last angle and offset are remembered so that the parameters created in
        /// setLocalParameters start from the user's previous values rather than the defaults.
        /// </summary>
        private AngleUV lastAngle = DEFAULT_ANGLE;
        /// <summary>
        /// The reversed flags cache the sign of the current parameter values; the setReversed
        /// methods compare against them to decide whether a flip is needed.
        /// </summary>
        private bool angleReversed;
        private double lastOffset = DEFAULT_OFFSET;
        private bool distanceReversed;
        /// <summary>
        /// Elements picked by the user or rebuilt from an edited producer. noteChanges and
        /// setCurrentGeometry replace this reference outright, so a sequence obtained earlier from
        /// getSelectedItems can stop being the live one.
        /// </summary>
        private Sequence matingInstances;
        /// <summary>
        /// Null while new geometry is being created; otherwise the geometry being edited. The
        /// rebroadcaster also reads it to keep that geometry from being picked as its own
        /// reference.
        /// </summary>
        private IDesignAssociatedGeometry currentGeometry = null;
        private SelectionRebroadcaster rebroadcaster;
        /// <summary>
        /// Starts as a NullGeometryInfoHolder rather than null, so the methods that forward to the
        /// holder can run before anything is selected.
        /// </summary>
        private GeometryInfoHolder geometryInfoHolder;
        /// <summary>
        /// Cached producer; resetGeometryProducer clears it whenever the holder or its parameters
        /// change, and getGeometryProducer rebuilds it on demand.
        /// </summary>
        private IGeometryProducer geometryProducer;
        /// <summary>
        /// Session parameters are either created by setLocalParameters or taken over from the
        /// producer of the geometry being edited; removeParameters and onDeactivate set both to
        /// null.
        /// </summary>
        private IDoubleParameter distanceParam;
        private IAngleParameter angleParam;

        /// <summary>
        /// Builds empty selection sequences and a null holder, then registers one connector per
        /// producer interface. The rebroadcaster is given this mediator twice: once so it can read
        /// currentGeometry, and once as the Notable it reports to.
        /// </summary>
        public GeometrySpecificationMediator(DesignContext context, Class validClass)
            : base(context, validClass)
        {
            router = new Router();
            planes = new com.fenvovio.jgl.Array();
            axes = new com.fenvovio.jgl.Array();
            points = new com.fenvovio.jgl.Array();
            curvedSurfaces = new com.fenvovio.jgl.Array();
            matingInstances = new com.fenvovio.jgl.Array();
            rebroadcaster = new SelectableGeometryRebroadcaster(this, this);
            geometryInfoHolder = new NullGeometryInfoHolder();
            // Plane producers.
            router.registerConnector(Class.FromType(typeof(IOffsetPlaneProducer)), new OffsetPlaneConnector(this));
            router.registerConnector(Class.FromType(typeof(IThreePointPlaneProducer)), new ThreePointPlaneConnector(this));
            router.registerConnector(Class.FromType(typeof(ITwoAxesPlaneProducer)), new TwoAxesPlaneConnector(this));
            router.registerConnector(Class.FromType(typeof(IOffsetPointPlaneProducer)), new OffsetPointPlaneConnector(this));
            router.registerConnector(Class.FromType(typeof(IPointAxisPlaneProducer)), new PointAxisPlaneConnector(this));
            router.registerConnector(Class.FromType(typeof(IEdgeEndPlaneProducer)), new EdgeEndPlaneConnector(this));
            router.registerConnector(Class.FromType(typeof(ISketchXYZEndPlaneProducer)), new SketchEndPlaneConnector(this));
            router.registerConnector(Class.FromType(typeof(IAxisAnglePlaneProducer)), new AxisAnglePlaneConnector(this));
            router.registerConnector(Class.FromType(typeof(ITangentPlaneProducer)), new TangentPlaneConnector(this));
            router.registerConnector(Class.FromType(typeof(ITangentSlopePlaneProducer)), new TangentSlopePlaneConnector(this));
            // Axis producers.
            router.registerConnector(Class.FromType(typeof(ITwoPlaneAxisProducer)), new TwoPlaneAxisConnector(this));
            router.registerConnector(Class.FromType(typeof(ITwoPointAxisProducer)), new TwoPointAxisConnector(this));
            router.registerConnector(Class.FromType(typeof(IOneEdgeAxisProducer)), new OneEdgeAxisConnector(this));
            router.registerConnector(Class.FromType(typeof(IPointPlaneAxisProducer)), new PointPlaneAxisConnector(this));
            router.registerConnector(Class.FromType(typeof(IAxisPlaneAxisProducer)), new AxisPlaneAxisConnector(this));
            router.registerConnector(Class.FromType(typeof(ICylinderFaceAxisProducer)), new CylinderFaceAxisConnector(this));
            router.registerConnector(Class.FromType(typeof(IRevolvedFaceAxisProducer)), new RevolvedFaceAxisConnector(this));
            // Point producers.
            router.registerConnector(Class.FromType(typeof(IOffsetPointProducer)), new OffsetPointConnector(this));
            router.registerConnector(Class.FromType(typeof(ICenterPointProducer)), new CenterPointConnector(this));
            router.registerConnector(Class.FromType(typeof(IToroidPointProducer)), new ToroidPointConnector(this));
            router.registerConnector(Class.FromType(typeof(ITwoAxisPointProducer)), new TwoAxisPointConnector(this));
            router.registerConnector(Class.FromType(typeof(IMidRatioPointProducer)), new MidRatioPointConnector(this));
            router.registerConnector(Class.FromType(typeof(IThreePlanePointProducer)), new ThreePlanePointConnector(this));
            router.registerConnector(Class.FromType(typeof(IPlaneAxisPointProducer)), new PlaneAxisPointConnector(this));
            router.registerConnector(Class.FromType(typeof(IAlongEdgePointProducer)), new AlongEdgePointConnector(this));
            router.registerConnector(Class.FromType(typeof(IPlaneProjectedPointProducer)), new PlaneProjectedPointConnector(this));
        }

        /// <summary>
        /// Whether the state can be committed depends entirely on the current holder, so a
        /// NullGeometryInfoHolder decides this until something valid is selected.
        /// </summary>
        public override bool canCommit()
        {
            return geometryInfoHolder.canCommit();
        }

        /// <summary>
        /// Empties the mating instances in place, then calls the inherited removeAll.
        /// </summary>
        public virtual void clearSelectedItems()
        {
            matingInstances.clear();
            removeAll();
        }

        /// <summary>
        /// Can return null when the current holder has no angle; setAngle and setAngleReversed
        /// check for this before use.
        /// </summary>
        public virtual IAngleParameter getAngle()
        {
            return geometryInfoHolder.getAngle();
        }

        /// <summary>
        /// Can return null when the current holder has no distance offset; setDistance and
        /// setDistanceReversed check for this before use.
        /// </summary>
        public virtual IDoubleParameter getDistance()
        {
            return geometryInfoHolder.getDistanceOffset();
        }

        /// <summary>
        /// Called on every accepted selection change to build a new holder for the current picks.
        /// </summary>
        abstract public GeometryInfoHolderFactory getGeometryInfoHolderFactory();

        public virtual GeometryInfoHolder getGeometryInfoHolder()
        {
            return geometryInfoHolder;
        }

        /// <summary>
        /// Built lazily from the session using the current holder. Clearing it in
        /// resetGeometryProducer makes the next call reflect the newest holder and parameters.
        /// </summary>
        public virtual IGeometryProducer getGeometryProducer()
        {
            if (geometryProducer == null)
            {
                geometryProducer = getSession().getGeometryProducer(geometryInfoHolder);
            }
            return geometryProducer;
        }

        /// <summary>
        /// Returns the live sequence rather than a copy; clearSelectedItems empties this same
        /// object.
        /// </summary>
        public virtual Sequence getSelectedItems()
        {
            return matingInstances;
        }

        public virtual bool isAngleOptionVisible()
        {
            return geometryInfoHolder.isAngleVisible();
        }

        /// <summary>
        /// Recomputes the flag from the sign of the holder's angle on every call and stores it, so
        /// a later setAngleReversed compares against the current value. For example, an angle value
        /// of -30 gives true.
        /// </summary>
        public virtual bool isAngleReversed()
        {
            angleReversed = geometryInfoHolder.getAngle().getDoubleValue() < 0.0;
            return angleReversed;
        }

        public virtual bool isCoordinateOptionVisible()
        {
            return geometryInfoHolder.isCoordinateOptionVisible();
        }

        public virtual bool isDirectionOptionVisible()
        {
            return geometryInfoHolder.isDirectionVisible();
        }

        public virtual bool isDistanceOptionVisible()
        {
            return geometryInfoHolder.isDistanceVisible();
        }

        public virtual bool isReverseOptionVisible()
        {
            return geometryInfoHolder.isReverseVisible();
        }

        /// <summary>
        /// Same approach as isAngleReversed, based on the sign of the distance offset: an offset of
        /// -5.0 gives true and 0.0 gives false.
        /// </summary>
        public virtual bool isDistanceReversed()
        {
            distanceReversed = geometryInfoHolder.getDistanceOffset().getDoubleValue() < 0.0;
            return distanceReversed;
        }

        public virtual bool isProjectionOptionVisible()
        {
            return geometryInfoHolder.isProjectionOptionVisible();
        }

        public virtual bool isRatioOptionVisible()
        {
            return geometryInfoHolder.isRatioOptionVisible();
        }

        /// <summary>
        /// Reacts only when the change comes from the rebroadcast selection and the user is not
        /// editing a parameter. The filtered selection becomes the new mating instances, a new
        /// holder is built for it, and the current parameters are pushed into that holder. The base
        /// class is notified in every case.
        /// </summary>
        public override void noteChanges(object argument)
        {
            if (rebroadcaster.getRebroadcastSelection().Equals(argument) && getCurrentInterestArea() != PARAMETER_EDITING)
            {
                matingInstances = rebroadcaster.getRebroadcastSelection().getSelectedElements();
                geometryInfoHolder = getGeometryInfoHolderFactory().newGeometryInfoHolder(this);
                setInfoParameters();
            }
            base.noteChanges(argument);
        }

        /// <summary>
        /// Reads the parameter from the holder, not from the field of the same name. After the
        /// inherited modifyParameterValue stores the value, the reversed flag is taken from the
        /// updated angle's degrees and the angle is remembered for the next activation.
        /// </summary>
        public virtual void setAngle(object angle)
        {
            IAngleParameter angleParam = geometryInfoHolder.getAngle();
            if (angleParam != null)
            {
                modifyParameterValue(angleParam, angle);
                angleReversed = angleParam.getAngle().getDegrees() < 0.0;
                lastAngle = angleParam.getAngle();
            }
        }

        /// <summary>
        /// Acts only when the requested state differs from the cached flag, so calling it twice
        /// with true reverses the angle once. The reversed angle becomes lastAngle and is written
        /// back as a fresh AngleUV built from its degrees.
        /// </summary>
        public virtual void setAngleReversed(bool isAngleReversed)
        {
            if (this.angleReversed != isAngleReversed)
            {
                IAngleParameter angleParam = geometryInfoHolder.getAngle();
                if (angleParam != null)
                {
                    this.angleReversed = isAngleReversed;
                    lastAngle = angleParam.getAngle().reverse();
                    this.modifyParameterValue(angleParam,
                        AngleUV.fromDegrees(lastAngle.getDegrees()));
                }
            }
        }

        /// <summary>
        /// Only a java.lang.Double updates the remembered offset and reversed flag; for example
        /// Double(-5.0) sets lastOffset to -5.0 and distanceReversed to true. Any other value is
        /// still passed to modifyParameterValue without touching that remembered state.
        /// </summary>
        public virtual void setDistance(object offset)
        {
            IDoubleParameter distanceParam = geometryInfoHolder.getDistanceOffset();
            if (distanceParam != null)
            {
                if (offset is java.lang.Double)
                {
                    lastOffset = ((java.lang.Double)offset).doubleValue();
                    this.distanceReversed = lastOffset < 0.0;
                }
                this.modifyParameterValue(distanceParam, offset);
            }
        }

        /// <summary>
        /// Flips the sign of the current offset instead of setting it to a fixed value: 12.5
        /// becomes -12.5 and is stored back as a Double. Nothing happens if the flag already
        /// matches.
        /// </summary>
        public virtual void setDistanceReversed(bool isDistanceReversed)
        {
            if (this.distanceReversed != isDistanceReversed)
            {
                IDoubleParameter distanceParam = geometryInfoHolder.getDistanceOffset();
                if (distanceParam != null)
                {
                    this.distanceReversed = isDistanceReversed;
                    lastOffset = -distanceParam.getDoubleValue();
                    modifyParameterValue(distanceParam, new java.lang.Double(lastOffset));
                }
            }
        }

        public virtual IDesignAssociatedGeometry getCurrentGeometry()
        {
            return currentGeometry;
        }

        /// <summary>
        /// Switches the mediator to edit the given geometry, or to creation mode when it is null;
        /// in both cases the cached producer and the selected items are cleared first.
        /// </summary>
        public virtual void setCurrentGeometry(IDesignAssociatedGeometry geometry)
        {
            currentGeometry = geometry;
            resetGeometryProducer();
            clearSelectedItems();
            if (currentGeometry != null)
            {
                // The connectors registered in the constructor, keyed by producer interface,
                // refill matingInstances with the elements this producer was built from.
                router.execute(currentGeometry.getGeometryProducer());
                // Null entries are left out, so the context is never asked to select null.
                Sequence contextElements = new com.fenvovio.jgl.Array();
                ForwardIterator matingInstancesIterator = matingInstances.start();
                while (!matingInstancesIterator.atEnd())
                {
                    object element = matingInstancesIterator.nextElement();
                    if (element != null)
                    {
                        contextElements.add(element);
                    }
                }

                // The context's selection is cleared before the rebuilt elements are selected, so
                // it ends up holding exactly the edited geometry's references.
                getContext().clearSelection();
                matingInstances = contextElements;
                // The edited geometry's own parameters replace the local ones. The old local
                // parameter is first removed from the session so it is not left behind there.
                IAngleParameter angleParameter = currentGeometry.getGeometryProducer().getAngle();
                if (angleParameter != null)
                {
                    if (this.angleParam != null)
                    {
                        getSession().removeParameter(this.angleParam);
                    }
                    this.angleParam = angleParameter;
                }
                IDoubleParameter distanceParameter = currentGeometry.getGeometryProducer().getOffset();
                if (distanceParameter != null)
                {
                    if (this.distanceParam != null)
                    {
                        getSession().removeParameter(this.distanceParam);
                    }
                    this.distanceParam = distanceParameter;
                }
                // The second argument to selectAll is passed as true; its meaning lies in the
                // context.
                getContext().selectAll(matingInstances, true);
            }
        }

        /// <summary>
        /// This state yields its result through newDesignOperation, so no topology operation is
        /// created here.
        /// </summary>
        public override ITopologyOperation newOperation()
        {
            return null;
        }

        /// <summary>
        /// removeParameters runs first so that hidden parameters leave the session and visible
        /// values are remembered before the fields are set to null. The operation is built from the
        /// edited geometry (null when creating new geometry) and the current producer.
        /// </summary>
        public override IDesignOperation newDesignOperation()
        {
            this.removeParameters();
            IDesignGeometryOperation operation = getFactory().newDesignGeometryOperation(currentGeometry, getGeometryProducer());
            // A name is assigned only to newly created geometry; edited geometry keeps its
            // existing name.
            if (operation != null && currentGeometry == null)
            {
                operation.setGeometryName(getName());
            }
            return operation;
        }

        /// <summary>
        /// Subclasses can override this, but the lazy rebuild in getGeometryProducer depends on the
        /// field being cleared here.
        /// </summary>
        protected virtual void resetGeometryProducer()
        {
            geometryProducer = null;
        }

        /// <summary>
        /// Assumes the current operation is an IDesignGeometryOperation; only associated geometry
        /// is loaded for editing, and any other reference geometry leaves the state unchanged.
        /// </summary>
        public override void updateCurrentOperation()
        {
            IDesignReferenceGeometry referenceGeometry = ((IDesignGeometryOperation)getCurrentOperation()).getGeometry();
            if (referenceGeometry is IDesignAssociatedGeometry)
            {
                setCurrentGeometry((IDesignAssociatedGeometry)referenceGeometry);
            }
        }

        /// <summary>
        /// Protected access for subclasses to the sequences that resetInstanceData clears.
        /// </summary>
        virtual protected Sequence getAxes()
        {
            return axes;
        }

        virtual protected Sequence getCurvedSurfaces()
        {
            return curvedSurfaces;
        }

        virtual protected Sequence getPlanes()
        {
            return planes;
        }

        virtual protected Sequence getPoints()
        {
            return points;
        }

        /// <summary>
        /// The selection after rebroadcaster filtering, not the raw selection of the context.
        /// </summary>
        virtual protected Selection getSelection()
        {
            return rebroadcaster.getRebroadcastSelection();
        }

        /// <summary>
        /// The local parameters exist before the observer is attached, so the first accepted
        /// selection has parameters to push into its new holder.
        /// </summary>
        public override void onActivate()
        {
            base.onActivate();
            setLocalParameters();
            getContext().addCurrentSelectionObserver(rebroadcaster);
        }

        /// <summary>
        /// Returns every piece of per-session state to its default so the next activation starts
        /// over: default angle and offset, nothing selected, a null holder, no edited geometry, and
        /// no parameters, which makes setLocalParameters create new ones.
        /// </summary>
        public override void onDeactivate()
        {
            lastAngle = DEFAULT_ANGLE;
            lastOffset = DEFAULT_OFFSET;
            getContext().removeCurrentSelectionObserver(rebroadcaster);
            rebroadcaster.getRebroadcastSelection().clear();
            matingInstances.clear();
            resetInstanceData();
            angleReversed = false;
            distanceReversed = false;
            currentGeometry = null;
            angleParam = null;
            distanceParam = null;
            base.onDeactivate();
        }

        /// <summary>
        /// Parameters the holder does not show are removed from the session; the values of shown
        /// ones are saved so the next activation starts from them. Both fields are then set to null
        /// in either case.
        /// </summary>
        virtual protected void removeParameters()
        {
            if (!geometryInfoHolder.isDistanceVisible())
            {
                getSession().removeParameter(distanceParam);
            }
            else
            {
                lastOffset = distanceParam.getDoubleValue();
            }
            if (!geometryInfoHolder.isAngleVisible())
            {
                getSession().removeParameter(angleParam);
            }
            else
            {
                lastAngle = angleParam.getAngle();
            }
            angleParam = null;
            distanceParam = null;
        }

        /// <summary>
        /// Puts back a null holder, drops the cached producer and empties the subclass-facing
        /// sequences; the selection itself is cleared separately.
        /// </summary>
        virtual protected void resetInstanceData()
        {
            geometryInfoHolder = new NullGeometryInfoHolder();
            resetGeometryProducer();
            curvedSurfaces.clear();
            planes.clear();
            axes.clear();
            points.clear();
        }

        /// <summary>
        /// Lets a subclass install a holder directly: the parameters are pushed into it, then the
        /// inherited no-argument noteChanges is called.
        /// </summary>
        virtual protected void setGeometryInfoHolder(GeometryInfoHolder geometryInfoHolder)
        {
            this.geometryInfoHolder = geometryInfoHolder;
            setInfoParameters();
            this.noteChanges();
        }

        /// <summary>
        /// Creates only the parameters that are missing, so parameters taken over from an edited
        /// geometry are kept. New ones start from the remembered angle and offset.
        /// </summary>
        virtual protected void setLocalParameters()
        {
            if (angleParam == null)
            {
                angleParam = newAngleParameter(lastAngle);
            }
            if (distanceParam == null)
            {
                distanceParam = newDoubleParameter(lastOffset);
            }
            setInfoParameters();
        }

        /// <summary>
        /// A null holder receives nothing, and only the options the holder shows receive a
        /// parameter. The cached producer is cleared in every case because it may depend on these
        /// settings.
        /// </summary>
        virtual protected void setInfoParameters()
        {
            if (!geometryInfoHolder.isNull())
            {
                if (geometryInfoHolder.isAngleVisible())
                {
                    geometryInfoHolder.setAngle(angleParam);
                }
                if (geometryInfoHolder.isDistanceVisible())
                {
                    geometryInfoHolder.setDistanceOffset(distanceParam);
                }
            }
            resetGeometryProducer();
        }

        /// <summary>
        /// Looks up the context target for a source geometry and member; the result is cast to
        /// MatingInstance and is added to the selection without a null check.
        /// </summary>
        virtual protected MatingInstance getMatingInstance(object geometry, IMember member)
        {
            return (MatingInstance)getContext().findTarget(member, geometry);
        }

        /// <summary>
        /// Filters context selections before they reach the mediator; a candidate that maps to null
        /// is left out of the rebroadcast selection.
        /// </summary>
        private class SelectableGeometryRebroadcaster : SelectionRebroadcaster
        {
            private GeometrySpecificationMediator mediator;

            public SelectableGeometryRebroadcaster(GeometrySpecificationMediator mediator, Notable notable)
                : base(notable)
            {
                this.mediator = mediator;
            }

            /// <summary>
            /// Accepts mating instances, faces that have a symmetry axis or a normal plane, and
            /// sketches whose figure is usable. The geometry being edited and surface instances are
            /// rejected, as is anything not listed.
            /// </summary>
            public override object rebroadcastObject(object candidate)
            {
                object returnValue = null;
                // A reference instance is rejected only when it wraps the geometry being edited,
                // so that geometry cannot reference itself.
                if ((candidate is ReferenceGeometryInstance &&
                    ((ReferenceGeometryInstance)candidate).getDesignReferenceGeometry() == mediator.currentGeometry) ||
                    candidate is SurfaceInstance)
                {
                    returnValue = null;
                }
                else if (candidate is FaceInstance)
                {
                    IFace face = ((FaceInstance)candidate).getFace();
                    returnValue = (face.hasSymmetryAxis() || face.hasNormalPlane()) ? candidate : null;
                }
                else if (candidate is MatingInstance)
                {
                    returnValue = candidate;
                }
                else if (candidate is IDesignSketchXYZ)
                {
                    IDesignSketchXYZ sketchXYZ = (IDesignSketchXYZ)candidate;
                    FigureXYZ fig = sketchXYZ.getFigureXYZ();
                    // A composite sketch is accepted only when it holds exactly one figure: with 2
                    // closed or open figures the size is 2 and the candidate is rejected. A single
                    // node figure is rejected too; any other figure type passes.
                    if (fig is CompositeFigureXYZ)
                    {
                        CompositeFigureXYZ compFig = (CompositeFigureXYZ)fig;
                        int size = compFig.getClosedAndOpenFigures().size();
                        if (size == 1)
                        {
                            returnValue = candidate;
                        }
                        else
                        {
                            returnValue = null;
                        }
                    }
                    else if (fig is NodeXYZ)
                    {
                        returnValue = null;
                    }
                    else
                    {
                        returnValue = candidate;
                    }
                }
                else
                {
                    returnValue = null;
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Base class for the router connectors; each subclass casts the producer to its interface
        /// and appends that producer's sources, in order, to the mediator's mating instances.
        /// </summary>
        private abstract class MatingInstanceConnector : IRouteConnector
        {
            private GeometrySpecificationMediator mediator;

            protected MatingInstanceConnector(GeometrySpecificationMediator mediator)
            {
                this.mediator = mediator;
            }

            public abstract void execute(object instance, object argument);

            /// <summary>
            /// Adds the context target for the source and member; setCurrentGeometry later drops
            /// any null entries.
            /// </summary>
            protected void addMatingInstance(object geometry, IMember member)
            {
                mediator.matingInstances.add(mediator.getMatingInstance(geometry, member));
            }

            /// <summary>
            /// Adds the element directly, with no lookup in the context.
            /// </summary>
            protected void addElement(object element)
            {
                mediator.matingInstances.add(element);
            }
        }

        /// <summary>
        /// An offset plane refers back to a single base plane.
        /// </summary>
        private class OffsetPlaneConnector : MatingInstanceConnector
        {
            public OffsetPlaneConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IOffsetPlaneProducer producer = (IOffsetPlaneProducer)instance;
                addMatingInstance(producer.getSourcePlane(), producer.getBasePlaneMember());
            }
        }

        /// <summary>
        /// The points are added in the producer's numbering, so the selection lists them as point
        /// 1, point 2, point 3.
        /// </summary>
        private class ThreePointPlaneConnector : MatingInstanceConnector
        {
            public ThreePointPlaneConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IThreePointPlaneProducer producer = (IThreePointPlaneProducer)instance;
                addMatingInstance(producer.getSourcePoint1(), producer.getPointMember1());
                addMatingInstance(producer.getSourcePoint2(), producer.getPointMember2());
                addMatingInstance(producer.getSourcePoint3(), producer.getPointMember3());
            }
        }

        /// <summary>
        /// Both axes are added, first axis first.
        /// </summary>
        private class TwoAxesPlaneConnector : MatingInstanceConnector
        {
            public TwoAxesPlaneConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                ITwoAxesPlaneProducer producer = (ITwoAxesPlaneProducer)instance;
                addMatingInstance(producer.getSourceAxis1(), producer.getAxisMember1());
                addMatingInstance(producer.getSourceAxis2(), producer.getAxisMember2());
            }
        }

        /// <summary>
        /// Adds the base plane, then the point.
        /// </summary>
        private class OffsetPointPlaneConnector : MatingInstanceConnector
        {
            public OffsetPointPlaneConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IOffsetPointPlaneProducer producer = (IOffsetPointPlaneProducer)instance;
                addMatingInstance(producer.getSourcePlane(), producer.getBasePlaneMember());
                addMatingInstance(producer.getSourcePoint(), producer.getPointMember());
            }
        }

        /// <summary>
        /// Adds the point, then the axis.
        /// </summary>
        private class PointAxisPlaneConnector : MatingInstanceConnector
        {
            public PointAxisPlaneConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IPointAxisPlaneProducer producer = (IPointAxisPlaneProducer)instance;
                addMatingInstance(producer.getSourcePoint(), producer.getPointMember());
                addMatingInstance(producer.getSourceAxis(), producer.getAxisMember());
            }
        }

        /// <summary>
        /// The end plane is rebuilt from the producer's source axis and its axis member.
        /// </summary>
        private class EdgeEndPlaneConnector : MatingInstanceConnector
        {
            public EdgeEndPlaneConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IRemoteAxisProducerXYZ axisProd = ((IEdgeEndPlaneProducer)instance).getSourceAxis();
                IMember member = ((IEdgeEndPlaneProducer)instance).getAxisMember();
                addMatingInstance(axisProd, member);
            }
        }

        /// <summary>
        /// The source sketch itself is added as a selected element; the rebroadcaster also accepts
        /// sketches directly.
        /// </summary>
        private class SketchEndPlaneConnector : MatingInstanceConnector
        {
            public SketchEndPlaneConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IDesignSketchXYZ sketch = ((ISketchXYZEndPlaneProducer)instance).getSourceDesignSketch();
                addElement(sketch);
            }
        }

        /// <summary>
        /// Adds the base plane, then the axis it is angled about.
        /// </summary>
        private class AxisAnglePlaneConnector : MatingInstanceConnector
        {
            public AxisAnglePlaneConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IAxisAnglePlaneProducer producer = (IAxisAnglePlaneProducer)instance;
                addMatingInstance(producer.getSourcePlane(), producer.getBasePlaneMember());
                addMatingInstance(producer.getSourceAxis(), producer.getAxisMember());
            }
        }

        /// <summary>
        /// Adds the base face, then the point.
        /// </summary>
        private class TangentPlaneConnector : MatingInstanceConnector
        {
            public TangentPlaneConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                ITangentPlaneProducer producer = (ITangentPlaneProducer)instance;
                addMatingInstance(producer.getSourceFace(), producer.getBasefaceMember());
                addMatingInstance(producer.getSourcePoint(), producer.getPointMember());
            }
        }

        /// <summary>
        /// Adds the base face, then the plane.
        /// </summary>
        private class TangentSlopePlaneConnector : MatingInstanceConnector
        {
            public TangentSlopePlaneConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                ITangentSlopePlaneProducer producer = (ITangentSlopePlaneProducer)instance;
                addMatingInstance(producer.getSourceFace(), producer.getBasefaceMember());
                addMatingInstance(producer.getSourcePlane(), producer.getPlaneMember());
            }
        }

        /// <summary>
        /// Adds both planes in the producer's order.
        /// </summary>
        private class TwoPlaneAxisConnector : MatingInstanceConnector
        {
            public TwoPlaneAxisConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                ITwoPlaneAxisProducer producer = (ITwoPlaneAxisProducer)instance;
                addMatingInstance(producer.getSourcePlane1(), producer.getPlaneMember1());
                addMatingInstance(producer.getSourcePlane2(), producer.getPlaneMember2());
            }
        }

        /// <summary>
        /// Adds both points in the producer's order.
        /// </summary>
        private class TwoPointAxisConnector : MatingInstanceConnector
        {
            public TwoPointAxisConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                ITwoPointAxisProducer producer = (ITwoPointAxisProducer)instance;
                addMatingInstance(producer.getSourcePoint1(), producer.getPointMember1());
                addMatingInstance(producer.getSourcePoint2(), producer.getPointMember2());
            }
        }

        /// <summary>
        /// Uses a single source axis.
        /// </summary>
        private class OneEdgeAxisConnector : MatingInstanceConnector
        {
            public OneEdgeAxisConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IOneEdgeAxisProducer producer = (IOneEdgeAxisProducer)instance;
                addMatingInstance(producer.getSourceAxis(), producer.getAxisMember());
            }
        }

        /// <summary>
        /// Adds the point, then the plane.
        /// </summary>
        private class PointPlaneAxisConnector : MatingInstanceConnector
        {
            public PointPlaneAxisConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IPointPlaneAxisProducer producer = (IPointPlaneAxisProducer)instance;
                addMatingInstance(producer.getSourcePoint(), producer.getPointMember());
                addMatingInstance(producer.getSourcePlane(), producer.getPlaneMember());
            }
        }

        /// <summary>
        /// Adds the axis, then the plane.
        /// </summary>
        private class AxisPlaneAxisConnector : MatingInstanceConnector
        {
            public AxisPlaneAxisConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IAxisPlaneAxisProducer producer = (IAxisPlaneAxisProducer)instance;
                addMatingInstance(producer.getSourceAxis(), producer.getAxisMember());
                addMatingInstance(producer.getSourcePlane(), producer.getPlaneMember());
            }
        }

        /// <summary>
        /// Uses a single source face.
        /// </summary>
        private class CylinderFaceAxisConnector : MatingInstanceConnector
        {
            public CylinderFaceAxisConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                ICylinderFaceAxisProducer producer = (ICylinderFaceAxisProducer)instance;
                addMatingInstance(producer.getSourceFace(), producer.getFaceMember());
            }
        }

        /// <summary>
        /// Uses a single source face.
        /// </summary>
        private class RevolvedFaceAxisConnector : MatingInstanceConnector
        {
            public RevolvedFaceAxisConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IRevolvedFaceAxisProducer producer = (IRevolvedFaceAxisProducer)instance;
                addMatingInstance(producer.getSourceFace(), producer.getFaceMember());
            }
        }

        /// <summary>
        /// Uses a single source point.
        /// </summary>
        private class OffsetPointConnector : MatingInstanceConnector
        {
            public OffsetPointConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IOffsetPointProducer producer = (IOffsetPointProducer)instance;
                addMatingInstance(producer.getSourcePoint(), producer.getPointMember());
            }
        }

        /// <summary>
        /// Uses a single source edge.
        /// </summary>
        private class CenterPointConnector : MatingInstanceConnector
        {
            public CenterPointConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                ICenterPointProducer producer = (ICenterPointProducer)instance;
                addMatingInstance(producer.getSourceEdge(), producer.getEdgeMember());
            }
        }

        /// <summary>
        /// Uses a single source face.
        /// </summary>
        private class ToroidPointConnector : MatingInstanceConnector
        {
            public ToroidPointConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IToroidPointProducer producer = (IToroidPointProducer)instance;
                addMatingInstance(producer.getSourceFace(), producer.getFaceMember());
            }
        }

        /// <summary>
        /// Adds both axes in the producer's order.
        /// </summary>
        private class TwoAxisPointConnector : MatingInstanceConnector
        {
            public TwoAxisPointConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                ITwoAxisPointProducer producer = (ITwoAxisPointProducer)instance;
                addMatingInstance(producer.getSourceAxis1(), producer.getAxisMember1());
                addMatingInstance(producer.getSourceAxis2(), producer.getAxisMember2());
            }
        }

        /// <summary>
        /// Adds both points in the producer's order.
        /// </summary>
        private class MidRatioPointConnector : MatingInstanceConnector
        {
            public MidRatioPointConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IMidRatioPointProducer producer = (IMidRatioPointProducer)instance;
                addMatingInstance(producer.getSourcePoint1(), producer.getPointMember1());
                addMatingInstance(producer.getSourcePoint2(), producer.getPointMember2());
            }
        }

        /// <summary>
        /// Adds all three planes in the producer's numbering.
        /// </summary>
        private class ThreePlanePointConnector : MatingInstanceConnector
        {
            public ThreePlanePointConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IThreePlanePointProducer producer = (IThreePlanePointProducer)instance;
                addMatingInstance(producer.getSourcePlane1(), producer.getPlaneMember1());
                addMatingInstance(producer.getSourcePlane2(), producer.getPlaneMember2());
                addMatingInstance(producer.getSourcePlane3(), producer.getPlaneMember3());
            }
        }

        /// <summary>
        /// Adds the plane, then the axis.
        /// </summary>
        private class PlaneAxisPointConnector : MatingInstanceConnector
        {
            public PlaneAxisPointConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IPlaneAxisPointProducer producer = (IPlaneAxisPointProducer)instance;
                addMatingInstance(producer.getSourcePlane(), producer.getPlaneMember());
                addMatingInstance(producer.getSourceAxis(), producer.getAxisMember());
            }
        }

        /// <summary>
        /// Uses a single source edge.
        /// </summary>
        private class AlongEdgePointConnector : MatingInstanceConnector
        {
            public AlongEdgePointConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IAlongEdgePointProducer producer = (IAlongEdgePointProducer)instance;
                addMatingInstance(producer.getSourceEdge(), producer.getEdgeMember());
            }
        }

        /// <summary>
        /// Adds the plane, then the point projected onto it.
        /// </summary>
        private class PlaneProjectedPointConnector : MatingInstanceConnector
        {
            public PlaneProjectedPointConnector(GeometrySpecificationMediator mediator) : base(mediator) { }

            public override void execute(object instance, object argument)
            {
                IPlaneProjectedPointProducer producer = (IPlaneProjectedPointProducer)instance;
                addMatingInstance(producer.getSourcePlane(), producer.getPlaneMember());
                addMatingInstance(producer.getSourcePoint(), producer.getPointMember());
            }
        }
    }
}
