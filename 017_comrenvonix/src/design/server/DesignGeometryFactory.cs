/*
 * Turns a geometry producer into a new named axis, plane or point bound to one workspace, choosing
 * the kind by the producer's concrete class. The constructor builds one small connector per
 * producer type and registers each with a Router under that type's java.lang.Class.
 * newDesignGeometry hands a producer to the router. The matching connector builds a
 * DesignAssociatedAxis, DesignAssociatedPlane or DesignAssociatedPoint and stores it through
 * setDesignGeometry. newDesignGeometry then reads that shared designGeometry field back, so the
 * result comes from a side effect, not from the router's return value.
 */
namespace com.renvonix.design.server
{
    public class DesignGeometryFactory
    {
        /// <summary>
        /// Every object built here is attached to this workspace, and its owned design supplies the
        /// new names. Connectors read it only when they run, so it is enough that the constructor
        /// assigns it before returning.
        /// </summary>
        private DesignWorkspace workspace;
        /// <summary>
        /// Maps each producer type's Class to its connector. It is created with the instance so the
        /// registration in the constructor has something to register into.
        /// </summary>
        private com.renvonix.utils.Router router = new com.renvonix.utils.Router();
        /// <summary>
        /// Result slot shared between the connectors and newDesignGeometry: a connector writes it,
        /// and newDesignGeometry reads it right after routing. Because every call goes through this
        /// one field, calls on the same factory must not overlap, or one caller could read an
        /// object built for another.
        /// </summary>
        private NamedDesignInhabitant designGeometry;

        /// <summary>
        /// The ten axis connector fields start here; each one is registered under exactly one
        /// producer type in registerAxisProducers.
        /// </summary>
        private com.renvonix.utils.IRouteConnector twoPlaneAxisProducer;
        private com.renvonix.utils.IRouteConnector twoPointAxisProducer;
        /// <summary>
        /// This field has the same name as the OneEdgeAxisProducer type, so the code writes
        /// this.OneEdgeAxisProducer where it means the field.
        /// </summary>
        private com.renvonix.utils.IRouteConnector OneEdgeAxisProducer;
        private com.renvonix.utils.IRouteConnector pointPlaneAxisProducer;
        private com.renvonix.utils.IRouteConnector axisPlaneAxisProducer;
        private com.renvonix.utils.IRouteConnector cylinderFaceAxisProducer;
        private com.renvonix.utils.IRouteConnector revolvedFaceAxisProducer;
        private com.renvonix.utils.IRouteConnector oneLineSketchAxisProducer;
        private com.renvonix.utils.IRouteConnector twoPointSketchAxisProducer;
        private com.renvonix.utils.IRouteConnector pointNormalSketchAxisProducer;
        /// <summary>
        /// The eleven plane connector fields start here; each one is registered in
        /// registerPlaneProducers.
        /// </summary>
        private com.renvonix.utils.IRouteConnector threePointPlaneProducer;
        private com.renvonix.utils.IRouteConnector offsetPlaneProducer;
        private com.renvonix.utils.IRouteConnector twoAxesPlaneProducer;
        private com.renvonix.utils.IRouteConnector catalogFeaturePlaneProducer;
        private com.renvonix.utils.IRouteConnector offsetPointPlaneProducer;
        private com.renvonix.utils.IRouteConnector pointAxisPlaneProducer;
        private com.renvonix.utils.IRouteConnector edgeEndPlaneProducer;
        private com.renvonix.utils.IRouteConnector sketchXYZEndPlaneProducer;
        private com.renvonix.utils.IRouteConnector axisAnglePlaneProducer;
        private com.renvonix.utils.IRouteConnector tangentPlaneProducer;
        private com.renvonix.utils.IRouteConnector tangentSlopePlaneProducer;
        /// <summary>
        /// The thirteen point connector fields start here; each one is registered in
        /// registerPointProducers.
        /// </summary>
        private com.renvonix.utils.IRouteConnector directEntryPointProducer;
        private com.renvonix.utils.IRouteConnector offsetPointProducer;
        private com.renvonix.utils.IRouteConnector twoAxesPointProducer;
        private com.renvonix.utils.IRouteConnector midRatioPointProducer;
        private com.renvonix.utils.IRouteConnector threePlanePointProducer;
        private com.renvonix.utils.IRouteConnector planeAxisPointProducer;
        private com.renvonix.utils.IRouteConnector alongEdgePointProducer;
        private com.renvonix.utils.IRouteConnector atEdgeParameterPointProducer;
        private com.renvonix.utils.IRouteConnector planeProjectedPointProducer;
        private com.renvonix.utils.IRouteConnector centerPointProducer;
        private com.renvonix.utils.IRouteConnector toroidPointProducer;
        private com.renvonix.utils.IRouteConnector pointSketchPointProducer;
        private com.renvonix.utils.IRouteConnector twoFigureSketchPointProducer;

        /// <summary>
        /// Builds all 34 connectors, stores the workspace and then registers every connector. The
        /// order matters only for registration, which needs the connector fields already filled.
        /// </summary>
        public DesignGeometryFactory(DesignWorkspace workspace)
        {
            // Each connector only keeps a reference to this factory, so it does not matter that
            // the workspace field is still unset while they are created.
            twoPlaneAxisProducer = new TwoPlaneAxisConnector(this);
            twoPointAxisProducer = new TwoPointAxisConnector(this);
            this.OneEdgeAxisProducer = new OneEdgeAxisConnector(this);
            pointPlaneAxisProducer = new PointPlaneAxisConnector(this);
            axisPlaneAxisProducer = new AxisPlaneAxisConnector(this);
            cylinderFaceAxisProducer = new CylinderFaceAxisConnector(this);
            revolvedFaceAxisProducer = new RevolvedFaceAxisConnector(this);
            oneLineSketchAxisProducer = new OneLineSketchAxisConnector(this);
            twoPointSketchAxisProducer = new TwoPointSketchAxisConnector(this);
            pointNormalSketchAxisProducer = new PointNormalSketchAxisConnector(this);
            threePointPlaneProducer = new ThreePointPlaneConnector(this);
            offsetPlaneProducer = new OffsetPlaneConnector(this);
            twoAxesPlaneProducer = new TwoAxesPlaneConnector(this);
            catalogFeaturePlaneProducer = new CatalogFeaturePlaneConnector(this);
            offsetPointPlaneProducer = new OffsetPointPlaneConnector(this);
            pointAxisPlaneProducer = new PointAxisPlaneConnector(this);
            edgeEndPlaneProducer = new EdgeEndPlaneConnector(this);
            sketchXYZEndPlaneProducer = new SketchXYZEndPlaneConnector(this);
            axisAnglePlaneProducer = new AxisAnglePlaneConnector(this);
            tangentPlaneProducer = new TangentPlaneConnector(this);
            tangentSlopePlaneProducer = new TangentSlopePlaneConnector(this);
            directEntryPointProducer = new DirectEntryPointConnector(this);
            offsetPointProducer = new OffsetPointConnector(this);
            twoAxesPointProducer = new TwoAxesPointConnector(this);
            midRatioPointProducer = new MidRatioPointConnector(this);
            threePlanePointProducer = new ThreePlanePointConnector(this);
            planeAxisPointProducer = new PlaneAxisPointConnector(this);
            alongEdgePointProducer = new AlongEdgePointConnector(this);
            atEdgeParameterPointProducer = new AtEdgeParameterPointConnector(this);
            planeProjectedPointProducer = new PlaneProjectedPointConnector(this);
            centerPointProducer = new CenterPointConnector(this);
            toroidPointProducer = new ToroidPointConnector(this);
            pointSketchPointProducer = new PointSketchPointConnector(this);
            twoFigureSketchPointProducer = new TwoFigureSketchPointConnector(this);

            // This must be set before the first newDesignGeometry call, because getDesignAxis,
            // getDesignPlane and getDesignPoint read it when a connector runs.
            this.workspace = workspace;
            // This has to come after the assignments above, since registration passes the
            // connector field values, which are null until they are assigned.
            registerAllProducers();
        }

        /// <summary>
        /// Routes the producer and returns what the chosen connector stored. For example, a
        /// ThreePointPlaneProducer reaches ThreePointPlaneConnector, which sets designGeometry to a
        /// new DesignAssociatedPlane named from the "SERVER_PLANE" string, and that plane is
        /// returned. If routing returns without any connector calling setDesignGeometry, the value
        /// from an earlier call comes back instead, or null on the first call.
        /// </summary>
        public virtual NamedDesignInhabitant newDesignGeometry(IGeometryProducer geometryProducer)
        {
            // The router's own result is not used. The new object arrives only through the
            // setDesignGeometry call made inside the connector.
            router.execute(geometryProducer);

            // Reads the field as routing left it, so this must come after the router call and
            // before any other call on this factory.
            return designGeometry;
        }

        /// <summary>
        /// The channel the connectors use to hand back their result. It overwrites any earlier
        /// value with no checks, and a null simply clears the slot.
        /// </summary>
        public virtual void setDesignGeometry(NamedDesignInhabitant designGeometry)
        {
            this.designGeometry = designGeometry;
        }

        /// <summary>
        /// Builds a new axis tied to the workspace and keeps the producer with it. Its name comes
        /// from the owned design's getIndexedNewStateName, given the localized text for the key
        /// "SERVER_AXIS". The method is private but is called from the nested connector classes,
        /// which C# allows because nested types can reach the enclosing type's private members.
        /// </summary>
        private NamedDesignInhabitant getDesignAxis(IGeometryProducer geometryProducer)
        {
            // This local hides the designGeometry field. Nothing here writes the field; the
            // calling connector stores the result through setDesignGeometry.
            NamedDesignInhabitant designGeometry = new DesignAssociatedAxis(workspace,
                    workspace.getOwnedDesign().getIndexedNewStateName(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_AXIS")),
                    geometryProducer);
            return designGeometry;
        }

        /// <summary>
        /// Plane version of getDesignAxis: same workspace and producer, with the name built from
        /// the "SERVER_PLANE" text. The plane connectors call it.
        /// </summary>
        private NamedDesignInhabitant getDesignPlane(IGeometryProducer geometryProducer)
        {
            NamedDesignInhabitant designGeometry = new DesignAssociatedPlane(workspace,
                    workspace.getOwnedDesign().getIndexedNewStateName(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_PLANE")),
                    geometryProducer);
            return designGeometry;
        }

        /// <summary>
        /// Point version of getDesignAxis, with the name built from the "SERVER_POINT" text. The
        /// point connectors call it.
        /// </summary>
        private NamedDesignInhabitant getDesignPoint(IGeometryProducer geometryProducer)
        {
            NamedDesignInhabitant designGeometry = new DesignAssociatedPoint(workspace,
                    workspace.getOwnedDesign().getIndexedNewStateName(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_POINT")),
                    geometryProducer);
            return designGeometry;
        }

        /// <summary>
        /// The three groups register different producer types, so running axis, plane and point in
        /// this order does not change which connector any type maps to.
        /// </summary>
        private void registerAllProducers()
        {
            registerAxisProducers();
            registerPlaneProducers();
            registerPointProducers();
        }

        /// <summary>
        /// One connector exists per producer type. Each keeps the factory it belongs to, and its
        /// execute builds the matching kind of object and stores it as the factory's result. This
        /// is the first of the ten axis connectors, which all have this same body.
        /// </summary>
        private class TwoPlaneAxisConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public TwoPlaneAxisConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                // The cast throws InvalidCastException if the routed object is not an
                // IGeometryProducer. A null passes the cast and goes on to the axis constructor.
                factory.setDesignGeometry(factory.getDesignAxis((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for TwoPointAxisProducer; builds an axis exactly as TwoPlaneAxisConnector
        /// does.
        /// </summary>
        private class TwoPointAxisConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public TwoPointAxisConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignAxis((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for OneEdgeAxisProducer and held in the capitalized field of the same name;
        /// builds an axis.
        /// </summary>
        private class OneEdgeAxisConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public OneEdgeAxisConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignAxis((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for PointPlaneAxisProducer; builds an axis through getDesignAxis.
        /// </summary>
        private class PointPlaneAxisConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public PointPlaneAxisConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignAxis((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for AxisPlaneAxisProducer; builds an axis through getDesignAxis.
        /// </summary>
        private class AxisPlaneAxisConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public AxisPlaneAxisConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignAxis((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for CylinderFaceAxisProducer; builds an axis through getDesignAxis.
        /// </summary>
        private class CylinderFaceAxisConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public CylinderFaceAxisConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignAxis((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for RevolvedFaceAxisProducer, the last entry in registerAxisProducers; builds
        /// an axis.
        /// </summary>
        private class RevolvedFaceAxisConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public RevolvedFaceAxisConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignAxis((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for OneLineSketchAxisProducer; builds an axis through getDesignAxis.
        /// </summary>
        private class OneLineSketchAxisConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public OneLineSketchAxisConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignAxis((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for TwoPointSketchAxisProducer; builds an axis through getDesignAxis.
        /// </summary>
        private class TwoPointSketchAxisConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public TwoPointSketchAxisConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignAxis((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for PointNormalSketchAxisProducer; the last of the ten axis connectors.
        /// </summary>
        private class PointNormalSketchAxisConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public PointNormalSketchAxisConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignAxis((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// The first of the eleven plane connectors, registered for ThreePointPlaneProducer. Each
        /// plane connector stores a new DesignAssociatedPlane from getDesignPlane as the factory's
        /// result.
        /// </summary>
        private class ThreePointPlaneConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public ThreePointPlaneConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                // The cast rule is the same as in the axis connectors: a wrong type throws, and
                // null passes through.
                factory.setDesignGeometry(factory.getDesignPlane((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for OffsetPlaneProducer; builds a plane through getDesignPlane.
        /// </summary>
        private class OffsetPlaneConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public OffsetPlaneConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPlane((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for TwoAxesPlaneProducer; builds a plane through getDesignPlane.
        /// </summary>
        private class TwoAxesPlaneConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public TwoAxesPlaneConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPlane((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for CatalogFeaturePlaneProducer; builds a plane through getDesignPlane.
        /// </summary>
        private class CatalogFeaturePlaneConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public CatalogFeaturePlaneConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPlane((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for OffsetPointPlaneProducer; it yields a plane, not a point, since it calls
        /// getDesignPlane.
        /// </summary>
        private class OffsetPointPlaneConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public OffsetPointPlaneConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPlane((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for PointAxisPlaneProducer; builds a plane through getDesignPlane.
        /// </summary>
        private class PointAxisPlaneConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public PointAxisPlaneConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPlane((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for EdgeEndPlaneProducer; builds a plane through getDesignPlane.
        /// </summary>
        private class EdgeEndPlaneConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public EdgeEndPlaneConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPlane((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for SketchXYZEndPlaneProducer, the last entry in registerPlaneProducers;
        /// builds a plane.
        /// </summary>
        private class SketchXYZEndPlaneConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public SketchXYZEndPlaneConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPlane((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for AxisAnglePlaneProducer; builds a plane through getDesignPlane.
        /// </summary>
        private class AxisAnglePlaneConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public AxisAnglePlaneConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPlane((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for TangentPlaneProducer; builds a plane through getDesignPlane.
        /// </summary>
        private class TangentPlaneConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public TangentPlaneConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPlane((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for TangentSlopePlaneProducer; the last of the eleven plane connectors.
        /// </summary>
        private class TangentSlopePlaneConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public TangentSlopePlaneConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPlane((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// The first of the thirteen point connectors, registered for DirectEntryPointProducer.
        /// Each point connector stores a new DesignAssociatedPoint from getDesignPoint as the
        /// factory's result.
        /// </summary>
        private class DirectEntryPointConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public DirectEntryPointConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                // The same cast rule applies here: a wrong type throws, and null passes through.
                factory.setDesignGeometry(factory.getDesignPoint((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for OffsetPointProducer; builds a point through getDesignPoint.
        /// </summary>
        private class OffsetPointConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public OffsetPointConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPoint((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered under the TwoAxisPointProducer type, although its field is named
        /// twoAxesPointProducer; builds a point.
        /// </summary>
        private class TwoAxesPointConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public TwoAxesPointConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPoint((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for MidRatioPointProducer; builds a point through getDesignPoint.
        /// </summary>
        private class MidRatioPointConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public MidRatioPointConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPoint((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for ThreePlanePointProducer; builds a point through getDesignPoint.
        /// </summary>
        private class ThreePlanePointConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public ThreePlanePointConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPoint((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for PlaneAxisPointProducer; builds a point through getDesignPoint.
        /// </summary>
        private class PlaneAxisPointConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public PlaneAxisPointConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPoint((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for AlongEdgePointProducer; builds a point through getDesignPoint.
        /// </summary>
        private class AlongEdgePointConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public AlongEdgePointConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPoint((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for AtEdgeParameterPointProducer; builds a point through getDesignPoint.
        /// </summary>
        private class AtEdgeParameterPointConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public AtEdgeParameterPointConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPoint((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for PlaneProjectedPointProducer; builds a point through getDesignPoint.
        /// </summary>
        private class PlaneProjectedPointConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public PlaneProjectedPointConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPoint((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for CenterPointProducer; builds a point through getDesignPoint.
        /// </summary>
        private class CenterPointConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public CenterPointConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPoint((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for ToroidPointProducer; builds a point through getDesignPoint.
        /// </summary>
        private class ToroidPointConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public ToroidPointConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPoint((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for PointSketchPointProducer; builds a point through getDesignPoint.
        /// </summary>
        private class PointSketchPointConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public PointSketchPointConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPoint((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Registered for TwoFigureSketchPointProducer, the last entry in registerPointProducers;
        /// builds a point.
        /// </summary>
        private class TwoFigureSketchPointConnector : com.renvonix.utils.IRouteConnector
        {
            private DesignGeometryFactory factory;
            public TwoFigureSketchPointConnector(DesignGeometryFactory factory) { this.factory = factory; }
            public virtual void execute(System.Object @object, System.Object argument)
            {
                factory.setDesignGeometry(factory.getDesignPoint((IGeometryProducer)@object));
            }
        }

        /// <summary>
        /// Pairs each of the ten axis producer types with its connector. Keys are java.lang.Class
        /// objects made from the CLR types with Class.FromType. A producer type that is missing
        /// from every register method has no connector to build its object.
        /// </summary>
        private void registerAxisProducers()
        {
            router.registerConnector(java.lang.Class.FromType(typeof(TwoPlaneAxisProducer)), twoPlaneAxisProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(TwoPointAxisProducer)), twoPointAxisProducer);
            // Here typeof names the producer type, while this.OneEdgeAxisProducer names the field
            // that shares its name.
            router.registerConnector(java.lang.Class.FromType(typeof(OneEdgeAxisProducer)), this.OneEdgeAxisProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(PointPlaneAxisProducer)), pointPlaneAxisProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(AxisPlaneAxisProducer)), axisPlaneAxisProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(CylinderFaceAxisProducer)), cylinderFaceAxisProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(OneLineSketchAxisProducer)), oneLineSketchAxisProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(TwoPointSketchAxisProducer)), twoPointSketchAxisProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(PointNormalSketchAxisProducer)), pointNormalSketchAxisProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(RevolvedFaceAxisProducer)), revolvedFaceAxisProducer);
        }

        /// <summary>
        /// Pairs each of the eleven plane producer types with the connector that calls
        /// getDesignPlane.
        /// </summary>
        private void registerPlaneProducers()
        {
            router.registerConnector(java.lang.Class.FromType(typeof(ThreePointPlaneProducer)), threePointPlaneProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(OffsetPlaneProducer)), offsetPlaneProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(TwoAxesPlaneProducer)), twoAxesPlaneProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(OffsetPointPlaneProducer)), offsetPointPlaneProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(PointAxisPlaneProducer)), pointAxisPlaneProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(AxisAnglePlaneProducer)), axisAnglePlaneProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(TangentPlaneProducer)), tangentPlaneProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(TangentSlopePlaneProducer)), tangentSlopePlaneProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(CatalogFeaturePlaneProducer)), catalogFeaturePlaneProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(EdgeEndPlaneProducer)), edgeEndPlaneProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(SketchXYZEndPlaneProducer)), sketchXYZEndPlaneProducer);
        }

        /// <summary>
        /// Pairs each of the thirteen point producer types with the connector that calls
        /// getDesignPoint.
        /// </summary>
        private void registerPointProducers()
        {
            router.registerConnector(java.lang.Class.FromType(typeof(DirectEntryPointProducer)), directEntryPointProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(OffsetPointProducer)), offsetPointProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(CenterPointProducer)), centerPointProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(ToroidPointProducer)), toroidPointProducer);
            // The key type is TwoAxisPointProducer, and its connector is the one held in
            // twoAxesPointProducer.
            router.registerConnector(java.lang.Class.FromType(typeof(TwoAxisPointProducer)), twoAxesPointProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(MidRatioPointProducer)), midRatioPointProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(ThreePlanePointProducer)), threePlanePointProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(PlaneAxisPointProducer)), planeAxisPointProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(AlongEdgePointProducer)), alongEdgePointProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(AtEdgeParameterPointProducer)), atEdgeParameterPointProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(PlaneProjectedPointProducer)), planeProjectedPointProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(PointSketchPointProducer)), pointSketchPointProducer);
            router.registerConnector(java.lang.Class.FromType(typeof(TwoFigureSketchPointProducer)), twoFigureSketchPointProducer);
        }
    }
}
