/*
 * Turns a geometry info holder into the localized display name of the construction method it
 * records. The constructor looks up all 33 names once through LString and stores them in an array
 * indexed by the private constants. It then builds one nested connector per holder type and
 * registers each with a Router, keyed by that holder's class. getMethodName passes a holder to the
 * router, and the matching connector's execute writes the chosen array entry into the methodName
 * field through setMethodName. getMethodName then returns that field, so the result travels
 * through state held on the single shared instance.
 */
using System;
using com.renvonix.utils;
using com.renvonix.executive.locale;

namespace com.renvonix.design.app
{
    /// <summary>
    /// The class is sealed and its constructor is private, so getSingleton is the only way to get
    /// an instance, and every caller shares its cached names, its router and its methodName field.
    /// </summary>
    public sealed class GeometryMethodNamesFactory
    {

        /// <summary>
        /// Holds the localized names, indexed by the constants below. It has 33 slots so that the
        /// highest index, SKETCHXYZ_END_PLANE = 32, fits. It is filled only in the constructor and
        /// only read after that.
        /// </summary>
        private String[] methodNames;
        /// <summary>
        /// The output slot for getMethodName. A connector writes it while router.execute runs, and
        /// getMethodName reads it straight afterwards. It is null until a connector has run, and
        /// between calls it keeps the last name chosen.
        /// </summary>
        private String methodName;

        /// <summary>
        /// Maps holder class types to connectors. Entries are added only in the constructor.
        /// </summary>
        private Router router;

        /// <summary>
        /// Each connector field holds a nested name maker built around this instance. The fields
        /// are read only to pass the makers to registerConnector, so a maker added here does
        /// nothing until it is also registered below.
        /// </summary>
        private IRouteConnector twoPlaneNameMaker;
        private IRouteConnector oneEdgeNameMaker;
        private IRouteConnector pointPlaneNameMaker;
        private IRouteConnector twoPointNameMaker;
        private IRouteConnector axisPlaneNameMaker;
        private IRouteConnector cylinderSurfaceNameMaker;
        private IRouteConnector revolvedFaceNameMaker;
        private IRouteConnector nullNameMaker;
        private IRouteConnector oneLineSketchAxisNameMaker;
        private IRouteConnector twoPointSketchAxisNameMaker;
        private IRouteConnector pointNormalSketchAxisNameMaker;

        private IRouteConnector threePointNameMaker;
        private IRouteConnector offsetNameMaker;
        private IRouteConnector twoAxesNameMaker;
        private IRouteConnector offsetPointNameMaker;
        private IRouteConnector pointAxisNameMaker;
        private IRouteConnector axisAngleNameMaker;
        private IRouteConnector tangentNameMaker;
        private IRouteConnector tangentSlopeNameMaker;
        private IRouteConnector alongEdgeNameMaker;
        private IRouteConnector directEntryNameMaker;
        private IRouteConnector offsetForPointNameMaker;
        private IRouteConnector centerNameMaker;
        private IRouteConnector toroidNameMaker;
        private IRouteConnector twoAxisNameMaker;
        private IRouteConnector midRatioNameMaker;

        private IRouteConnector threePlaneNameMaker;
        private IRouteConnector planeAxisNameMaker;
        private IRouteConnector planeProjectedNameMaker;
        private IRouteConnector nullPointNameMaker;
        private IRouteConnector pointSketchPointNameMaker;
        private IRouteConnector twoFigureSketchPointNameMaker;

        /// <summary>
        /// These two connectors name the end-of-edge and end-of-3D-sketch holders, using slots 31
        /// and 32.
        /// </summary>
        private IRouteConnector edgeEndPlaneInfoHoderMaker;
        private IRouteConnector sketchXYZEndPlaneInfoHolderMaker;


        /// <summary>
        /// Created lazily by getSingleton. It is null until the first call.
        /// </summary>
        private static GeometryMethodNamesFactory singleton;

        /// <summary>
        /// Indices into methodNames, with each of 0 through 32 used exactly once. EDGE_END_PLANE
        /// and SKETCHXYZ_END_PLANE are declared out of numeric order but still take 31 and 32. A
        /// new constant above 32 needs a larger array in the constructor; otherwise its assignment
        /// throws IndexOutOfRangeException.
        /// </summary>
        private const int CALCULATION_OPTIONS = 0;
        private const int ONE_EDGE_OR_AXIS = 1;
        private const int CURVED_SURFACE = 2;
        private const int TWO_PLANES = 3;
        private const int AXIS_PLANE = 4;
        private const int POINT_PLANE = 5;
        private const int TWO_POINTS = 6;
        private const int PLANE_OFFSET_DISTANCE = 7;
        private const int PLANE_OFFSET_POINT = 8;
        private const int PLANE_ANGLE_AXIS = 9;
        private const int TWO_AXES = 10;
        private const int AXIS_POINT = 11;
        private const int THREE_POINTS = 12;
        private const int POINT_NORMAL = 13;
        private const int TANGENT_POINT = 14;
        private const int TANGENT_SLOPE = 15;
        private const int EDGE_END_PLANE = 31;
        private const int SKETCHXYZ_END_PLANE = 32;
        private const int TWO_POINTS_INTERPOLATION = 16;
        private const int PROJECTED_ON_PLANE = 17;
        private const int INTERSECTION_OF_PLANES = 18;
        private const int POINT_OFFSET = 19;
        private const int PLANE_AXIS_INTERSECTION = 20;
        private const int INTERSECTION_OF_AXES = 21;
        private const int ALONG_EDGE = 22;
        private const int DIRECT_COORDINATE_ENTRY = 23;
        private const int CENTER_OF_CURVE = 24;
        private const int ONE_LINE_SKETCH_AXIS = 25;
        private const int TWO_POINT_SKETCH_AXIS = 26;
        private const int POINT_NORMAL_SKETCH_AXIS = 27;
        private const int POINT_SKETCH_POINT = 28;
        private const int TWO_FIGURE_SKETCH_POINT = 29;
        private const int CENTER_OF_TOROID = 30;

        /// <summary>
        /// Runs only from getSingleton. The order of its steps matters: methodNames is filled
        /// before any connector can run, and the router exists before anything is registered with
        /// it.
        /// </summary>
        private GeometryMethodNamesFactory()
        {
            // The length is 33 because SKETCHXYZ_END_PLANE is 32, plus one. Every slot from 0 to
            // 32 is assigned below, so no connector can read a null entry left in a gap.
            this.methodNames = new String[33];

            // Each name is fetched once by resource key and cached here. Whatever LString returns
            // at this moment is what getMethodName reports for the whole life of the singleton.
            this.methodNames[CALCULATION_OPTIONS] = LString.getLocalizedString("MSG_CALCULATION_OPTIONS");
            this.methodNames[ONE_EDGE_OR_AXIS] = LString.getLocalizedString("MSG_ONE_EDGE_OR_AXIS");
            this.methodNames[CURVED_SURFACE] = LString.getLocalizedString("MSG_CURVED_SURFACE");
            this.methodNames[TWO_PLANES] = LString.getLocalizedString("MSG_TWO_PLANES");
            this.methodNames[AXIS_PLANE] = LString.getLocalizedString("MSG_AXIS_PLANE");
            this.methodNames[POINT_PLANE] = LString.getLocalizedString("MSG_POINT_PLANE");
            this.methodNames[TWO_POINTS] = LString.getLocalizedString("MSG_TWO_POINTS");
            this.methodNames[PLANE_OFFSET_DISTANCE] = LString.getLocalizedString("MSG_PLANE_OFFSET_DISTANCE");
            this.methodNames[PLANE_OFFSET_POINT] = LString.getLocalizedString("MSG_PLANE_OFFSET_POINT");
            this.methodNames[PLANE_ANGLE_AXIS] = LString.getLocalizedString("MSG_PLANE_ANGLE_AXIS");
            this.methodNames[TWO_AXES] = LString.getLocalizedString("MSG_TWO_AXES");
            this.methodNames[AXIS_POINT] = LString.getLocalizedString("MSG_AXIS_POINT");
            this.methodNames[THREE_POINTS] = LString.getLocalizedString("MSG_THREE_POINTS");
            this.methodNames[POINT_NORMAL] = LString.getLocalizedString("MSG_POINT_NORMAL");
            this.methodNames[TANGENT_POINT] = LString.getLocalizedString("MSG_TANGENT_POINT");
            this.methodNames[TANGENT_SLOPE] = LString.getLocalizedString("MSG_TANGENT_SLOPE");
            this.methodNames[TWO_POINTS_INTERPOLATION] = LString.getLocalizedString("MSG_TWO_POINTS_INTERPOLATION");
            this.methodNames[PROJECTED_ON_PLANE] = LString.getLocalizedString("MSG_PROJECTED_ON_PLANE");
            this.methodNames[INTERSECTION_OF_PLANES] = LString.getLocalizedString("MSG_INTERSECTION_OF_PLANES");
            this.methodNames[POINT_OFFSET] = LString.getLocalizedString("MSG_POINT_OFFSET");
            this.methodNames[PLANE_AXIS_INTERSECTION] = LString.getLocalizedString("MSG_PLANE_AXIS_INTERSECTION");
            this.methodNames[INTERSECTION_OF_AXES] = LString.getLocalizedString("MSG_INTERSECTION_OF_AXES");
            this.methodNames[ALONG_EDGE] = LString.getLocalizedString("MSG_ALONG_EDGE");
            this.methodNames[DIRECT_COORDINATE_ENTRY] = LString.getLocalizedString("MSG_DIRECT_COORDINATE_ENTRY");
            this.methodNames[CENTER_OF_CURVE] = LString.getLocalizedString("MSG_CENTER_OF_CURVE");
            // The resource keys for the sketch entries do not follow the constant names. For
            // example, ONE_LINE_SKETCH_AXIS reads "MSG_SKETCH_LINE". Check the key here rather
            // than deriving it from the constant.
            this.methodNames[ONE_LINE_SKETCH_AXIS] = LString.getLocalizedString("MSG_SKETCH_LINE");
            this.methodNames[TWO_POINT_SKETCH_AXIS] = LString.getLocalizedString("MSG_SKETCH_TWO_POINTS");
            this.methodNames[POINT_NORMAL_SKETCH_AXIS] = LString.getLocalizedString("MSG_SKETCH_POINT_NORMAL");
            this.methodNames[POINT_SKETCH_POINT] = LString.getLocalizedString("MSG_SKETCH_POINT");
            this.methodNames[TWO_FIGURE_SKETCH_POINT] = LString.getLocalizedString("MSG_SKETCH_TWO_FIGURES");
            this.methodNames[CENTER_OF_TOROID] = LString.getLocalizedString("MSG_CENTER_OF_TOROID");
            // Slots 31 and 32 are filled after slot 30, matching their constants rather than the
            // order in which the constants are declared.
            this.methodNames[EDGE_END_PLANE] = LString.getLocalizedString("MSG_END_OF_EDGE");
            this.methodNames[SKETCHXYZ_END_PLANE] = LString.getLocalizedString("MSG_END_OF_3D_SKETCH");

            
            // The router is created before the connectors and their registrations, which are added
            // to it straight away.
            router = new Router();

            // Every connector receives this instance so it can read methodNames and call
            // setMethodName. Both members are private, but C# nested classes may access private
            // members of their enclosing class.
            twoPlaneNameMaker = new TwoPlaneAxisNameMaker(this);
            oneEdgeNameMaker = new OneEdgeAxisNameMaker(this);
            pointPlaneNameMaker = new PointPlaneAxisNameMaker(this);
            twoPointNameMaker = new TwoPointAxisNameMaker(this);
            axisPlaneNameMaker = new AxisPlaneAxisNameMaker(this);
            cylinderSurfaceNameMaker = new CylinderSurfaceAxisNameMaker(this);
            revolvedFaceNameMaker = new RevolvedFaceAxisNameMaker(this);
            nullNameMaker = new NullAxisNameMaker(this);
            oneLineSketchAxisNameMaker = new OneLineSketchAxisNameMaker(this);
            twoPointSketchAxisNameMaker = new TwoPointSketchAxisNameMaker(this);
            pointNormalSketchAxisNameMaker = new PointNormalSketchAxisNameMaker(this);

            threePointNameMaker = new ThreePointNameMaker(this);
            offsetNameMaker = new OffsetNameMaker(this);
            twoAxesNameMaker = new TwoAxesNameMaker(this);
            offsetPointNameMaker = new OffsetPointNameMaker(this);
            pointAxisNameMaker = new PointAxisNameMaker(this);
            axisAngleNameMaker = new AxisAngleNameMaker(this);
            tangentNameMaker = new TangentNameMaker(this);
            tangentSlopeNameMaker = new TangentSlopeNameMaker(this);
            alongEdgeNameMaker = new AlongEdgeNameMaker(this);
            directEntryNameMaker = new DirectEntryNameMaker(this);
            offsetForPointNameMaker = new OffsetForPointNameMaker(this);
            centerNameMaker = new CenterNameMaker(this);
            toroidNameMaker = new ToroidNameMaker(this);
            twoAxisNameMaker = new TwoAxisNameMaker(this);
            midRatioNameMaker = new MidRatioNameMaker(this);

            threePlaneNameMaker = new ThreePlaneNameMaker(this);
            planeAxisNameMaker = new PlaneAxisNameMaker(this);
            planeProjectedNameMaker = new PlaneProjectedNameMaker(this);
            nullPointNameMaker = new NullPointNameMaker(this);
            pointSketchPointNameMaker = new PointSketchPointNameMaker(this);
            twoFigureSketchPointNameMaker = new TwoFigureSketchPointNameMaker(this);

            edgeEndPlaneInfoHoderMaker = new EdgeEndPlaneInfoHoderMaker(this);
            sketchXYZEndPlaneInfoHolderMaker = new Sketch3DEndPlaneInfoHolderMaker(this);


            // Each holder class is registered once with its own connector, giving 34 registrations
            // for the 34 connectors. Some connectors write the same slot: CylinderAxisInfoHolder
            // and RevolvedFaceAxisInfoHolder both give methodNames[2], and NullGeometryInfoHolder
            // and NullPointInfoHolder both give methodNames[0].
            router.registerConnector(java.lang.Class.FromType(typeof(TwoPlaneAxisInfoHolder)), twoPlaneNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(OneEdgeAxisInfoHolder)), oneEdgeNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(PointPlaneAxisInfoHolder)), pointPlaneNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(TwoPointAxisInfoHolder)), twoPointNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(AxisPlaneAxisInfoHolder)), axisPlaneNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(CylinderAxisInfoHolder)), cylinderSurfaceNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(NullGeometryInfoHolder)), nullNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(OneLineSketchAxisInfoHolder)), oneLineSketchAxisNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(TwoPointSketchAxisInfoHolder)), twoPointSketchAxisNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(PointNormalSketchAxisInfoHolder)), pointNormalSketchAxisNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(RevolvedFaceAxisInfoHolder)), revolvedFaceNameMaker);

            // These plane holders map to slots 7 to 15. PointAxisPlaneInfoHolder is the one whose
            // slot depends on the holder's contents.
            router.registerConnector(java.lang.Class.FromType(typeof(ThreePointPlaneInfoHolder)), threePointNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(OffsetPlaneInfoHolder)), offsetNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(TwoAxesPlaneInfoHolder)), twoAxesNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(OffsetPointPlaneInfoHolder)), offsetPointNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(PointAxisPlaneInfoHolder)), pointAxisNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(AxisAnglePlaneInfoHolder)), axisAngleNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(TangentPlaneInfoHolder)), tangentNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(TangentSlopePlaneInfoHolder)), tangentSlopeNameMaker);

            // The two end-plane holders are registered separately from the other plane holders.
            // They map to slots 31 and 32.
            router.registerConnector(java.lang.Class.FromType(typeof(EdgeEndPlaneInfoHolder)), edgeEndPlaneInfoHoderMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(SketchXYZEndPlaneInfoHolder)), sketchXYZEndPlaneInfoHolderMaker);

            // These point holders map to slots 16 and 19 to 24. Note that OffsetPointInfoHolder
            // and OffsetPointPlaneInfoHolder are different keys with different names.
            router.registerConnector(java.lang.Class.FromType(typeof(AlongEdgePointInfoHolder)), alongEdgeNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(OffsetPointInfoHolder)), offsetForPointNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(DirectEntryPointInfoHolder)), directEntryNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(CenterPointInfoHolder)), centerNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(TwoAxisPointInfoHolder)), twoAxisNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(MidRatioPointInfoHolder)), midRatioNameMaker);

            // ToroidPointInfoHolder is registered after the other point holders and maps to slot
            // 30.
            router.registerConnector(java.lang.Class.FromType(typeof(ThreePlanePointInfoHolder)), threePlaneNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(PlaneAxisPointInfoHolder)), planeAxisNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(PlaneProjectedPointInfoHolder)), planeProjectedNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(NullPointInfoHolder)), nullPointNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(PointSketchPointInfoHolder)), pointSketchPointNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(TwoFigureSketchPointInfoHolder)), twoFigureSketchPointNameMaker);
            router.registerConnector(java.lang.Class.FromType(typeof(ToroidPointInfoHolder)), toroidNameMaker);
        }

        /// <summary>
        /// Gets its result as a side effect. router.execute sends infoHolder to the connector
        /// registered for its class, that connector calls setMethodName, and this method then reads
        /// the field. For example, an OffsetPlaneInfoHolder reaches OffsetNameMaker, which stores
        /// methodNames[7], the MSG_PLANE_OFFSET_DISTANCE text, and that string is returned. If no
        /// connector runs, the value returned is whatever an earlier call left behind, or null.
        /// </summary>
        public String getMethodName(GeometryInfoHolder infoHolder)
        {
            // The connector must set the name during this call, because the very next line reads
            // the field.
            router.execute(infoHolder);
            return methodName;
        }

        /// <summary>
        /// Builds the instance on the first call and returns that same instance every time after.
        /// The first call therefore pays for all 33 lookups and 34 registrations.
        /// </summary>
        public static GeometryMethodNamesFactory getSingleton()
        {
            if (singleton == null)
                singleton = new GeometryMethodNamesFactory();
            return singleton;
        }

        /// <summary>
        /// Has default (private) access, so only this class and its nested connectors can call it.
        /// This is the only path by which a connector hands its result back.
        /// </summary>
        void setMethodName(String methodName)
        {
            this.methodName = methodName;
        }

        /// <summary>
        /// Registered for TwoPlaneAxisInfoHolder and writes slot 3, TWO_PLANES. The index is
        /// written as a literal. Several makers use literals that equal the constants, so
        /// renumbering a constant means updating those literals too.
        /// </summary>
        public class TwoPlaneAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            /// <summary>
            /// Ignores both arguments. The name depends only on which holder class the router
            /// matched to this connector.
            /// </summary>
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[3]);
            }
            /// <summary>
            /// Delegates to InitBlock, which only stores the enclosing factory. outerInstance has
            /// to be set before execute runs; otherwise the call through it would throw
            /// NullReferenceException.
            /// </summary>
            public TwoPlaneAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for OneEdgeAxisInfoHolder. Writes the literal slot 1, which is
        /// ONE_EDGE_OR_AXIS.
        /// </summary>
        public class OneEdgeAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[1]);
            }
            public OneEdgeAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for PointPlaneAxisInfoHolder. Writes the literal slot 5, which is
        /// POINT_PLANE.
        /// </summary>
        public class PointPlaneAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[5]);
            }
            public PointPlaneAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for TwoPointAxisInfoHolder. Writes the literal slot 6, which is TWO_POINTS.
        /// </summary>
        public class TwoPointAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[6]);
            }
            public TwoPointAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for AxisPlaneAxisInfoHolder. Writes the literal slot 4, which is AXIS_PLANE.
        /// </summary>
        public class AxisPlaneAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[4]);
            }
            public AxisPlaneAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for CylinderAxisInfoHolder. Writes the literal slot 2, which is
        /// CURVED_SURFACE.
        /// </summary>
        public class CylinderSurfaceAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[2]);
            }
            public CylinderSurfaceAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for RevolvedFaceAxisInfoHolder and writes the same slot 2 as the cylinder
        /// maker, so both holder types report one shared curved-surface name.
        /// </summary>
        public class RevolvedFaceAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[2]);
            }
            public RevolvedFaceAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for NullGeometryInfoHolder. Writes slot 0, CALCULATION_OPTIONS, the same
        /// entry NullPointNameMaker writes.
        /// </summary>
        public class NullAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[0]);
            }
            public NullAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for OneLineSketchAxisInfoHolder. Writes slot 25, whose text comes from the
        /// key MSG_SKETCH_LINE.
        /// </summary>
        public class OneLineSketchAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[ONE_LINE_SKETCH_AXIS]);
            }
            public OneLineSketchAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for TwoPointSketchAxisInfoHolder. Writes slot 26, whose text comes from
        /// MSG_SKETCH_TWO_POINTS.
        /// </summary>
        public class TwoPointSketchAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[TWO_POINT_SKETCH_AXIS]);
            }
            public TwoPointSketchAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for PointNormalSketchAxisInfoHolder. Writes slot 27, whose text comes from
        /// MSG_SKETCH_POINT_NORMAL.
        /// </summary>
        public class PointNormalSketchAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[POINT_NORMAL_SKETCH_AXIS]);
            }
            public PointNormalSketchAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for ThreePointPlaneInfoHolder. Writes slot 12, THREE_POINTS.
        /// </summary>
        public class ThreePointNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[THREE_POINTS]);
            }
            public ThreePointNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for OffsetPlaneInfoHolder. Writes the literal slot 7, PLANE_OFFSET_DISTANCE.
        /// Do not confuse it with OffsetPointNameMaker (slot 8) or OffsetForPointNameMaker (slot
        /// 19).
        /// </summary>
        public class OffsetNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[7]);
            }
            public OffsetNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for TwoAxesPlaneInfoHolder. Writes slot 10, TWO_AXES. It is a separate class
        /// from TwoAxisNameMaker, which serves a point holder and writes slot 21.
        /// </summary>
        public class TwoAxesNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[TWO_AXES]);
            }
            public TwoAxesNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for OffsetPointPlaneInfoHolder. Writes the literal slot 8,
        /// PLANE_OFFSET_POINT.
        /// </summary>
        public class OffsetPointNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[8]);
            }
            public OffsetPointNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for PointAxisPlaneInfoHolder. It is the only maker that reads the holder
        /// passed in, and it chooses between two slots depending on that holder.
        /// </summary>
        public class PointAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(Object @object, Object argument)
            {
                // The cast throws InvalidCastException if @object is any other type. The
                // registration is what ties this maker to PointAxisPlaneInfoHolder.
                PointAxisPlaneInfoHolder info = (PointAxisPlaneInfoHolder)@object;

                // If getIsNormal() is true, the result is slot 13, POINT_NORMAL; otherwise it is
                // slot 11, AXIS_POINT. For example, a holder with the flag set reports the
                // MSG_POINT_NORMAL text.
                outerInstance.setMethodName(info.getIsNormal() ? outerInstance.methodNames[POINT_NORMAL] : outerInstance.methodNames[AXIS_POINT]);
            }
            public PointAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for AxisAnglePlaneInfoHolder. Writes the literal slot 9, PLANE_ANGLE_AXIS.
        /// </summary>
        public class AxisAngleNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[9]);
            }
            public AxisAngleNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for TangentPlaneInfoHolder. Writes slot 14, TANGENT_POINT.
        /// </summary>
        public class TangentNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[TANGENT_POINT]);
            }
            public TangentNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for TangentSlopePlaneInfoHolder. Writes slot 15, TANGENT_SLOPE.
        /// </summary>
        public class TangentSlopeNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[TANGENT_SLOPE]);
            }
            public TangentSlopeNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for AlongEdgePointInfoHolder. Writes slot 22, ALONG_EDGE.
        /// </summary>
        public class AlongEdgeNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[ALONG_EDGE]);
            }

            public AlongEdgeNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for DirectEntryPointInfoHolder. Writes slot 23, DIRECT_COORDINATE_ENTRY.
        /// </summary>
        public class DirectEntryNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[DIRECT_COORDINATE_ENTRY]);
            }
            public DirectEntryNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for OffsetPointInfoHolder, a point holder. Writes slot 19, POINT_OFFSET, not
        /// the plane offset slots 7 or 8.
        /// </summary>
        public class OffsetForPointNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[POINT_OFFSET]);
            }
            public OffsetForPointNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for CenterPointInfoHolder. Writes slot 24, CENTER_OF_CURVE.
        /// </summary>
        public class CenterNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[CENTER_OF_CURVE]);
            }
            public CenterNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for ToroidPointInfoHolder. Writes slot 30, CENTER_OF_TOROID.
        /// </summary>
        public class ToroidNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[CENTER_OF_TOROID]);
            }
            public ToroidNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for TwoAxisPointInfoHolder. Writes slot 21, INTERSECTION_OF_AXES.
        /// </summary>
        public class TwoAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[INTERSECTION_OF_AXES]);
            }
            public TwoAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for MidRatioPointInfoHolder. Writes slot 16, TWO_POINTS_INTERPOLATION, a
        /// constant whose name differs from the maker's name.
        /// </summary>
        public class MidRatioNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[TWO_POINTS_INTERPOLATION]);
            }
            public MidRatioNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for ThreePlanePointInfoHolder. Writes slot 18, INTERSECTION_OF_PLANES.
        /// </summary>
        public class ThreePlaneNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[INTERSECTION_OF_PLANES]);
            }
            public ThreePlaneNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for PlaneAxisPointInfoHolder. Writes slot 20, PLANE_AXIS_INTERSECTION.
        /// </summary>
        public class PlaneAxisNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[PLANE_AXIS_INTERSECTION]);
            }
            public PlaneAxisNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for PlaneProjectedPointInfoHolder. Writes slot 17, PROJECTED_ON_PLANE.
        /// </summary>
        public class PlaneProjectedNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[PROJECTED_ON_PLANE]);
            }
            public PlaneProjectedNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for NullPointInfoHolder. Writes slot 0, the same entry NullAxisNameMaker
        /// gives for NullGeometryInfoHolder.
        /// </summary>
        public class NullPointNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[0]);
            }
            public NullPointNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for PointSketchPointInfoHolder. Writes slot 28, whose text comes from
        /// MSG_SKETCH_POINT.
        /// </summary>
        public class PointSketchPointNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[POINT_SKETCH_POINT]);
            }
            public PointSketchPointNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for TwoFigureSketchPointInfoHolder. Writes slot 29, whose text comes from
        /// MSG_SKETCH_TWO_FIGURES.
        /// </summary>
        public class TwoFigureSketchPointNameMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[TWO_FIGURE_SKETCH_POINT]);
            }
            public TwoFigureSketchPointNameMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for EdgeEndPlaneInfoHolder. Writes slot 31, whose text comes from
        /// MSG_END_OF_EDGE.
        /// </summary>
        public class EdgeEndPlaneInfoHoderMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[EDGE_END_PLANE]);
            }
            public EdgeEndPlaneInfoHoderMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }

        /// <summary>
        /// Registered for SketchXYZEndPlaneInfoHolder even though its own name says Sketch3D.
        /// Writes slot 32, the highest index, whose text comes from MSG_END_OF_3D_SKETCH.
        /// </summary>
        public class Sketch3DEndPlaneInfoHolderMaker : IRouteConnector
        {
            private GeometryMethodNamesFactory outerInstance;
            public void execute(object @object, object argument)
            {
                outerInstance.setMethodName(outerInstance.methodNames[SKETCHXYZ_END_PLANE]);
            }
            public Sketch3DEndPlaneInfoHolderMaker(GeometryMethodNamesFactory enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(GeometryMethodNamesFactory enclosingInstance)
            {
                this.outerInstance = enclosingInstance;
            }
        }
    }
}
