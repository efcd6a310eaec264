/*
 * Turns a geometry selection state into one localized hint message for the user. A single lazily
 * created instance loads all message texts once into an index-addressed array. It also builds one
 * connector object per info-holder type and registers each with a Router, keyed by that holder's
 * class. getHintString hands the holder to the Router; the matching connector inspects the holder,
 * usually only its canCommit result, and writes its chosen text back through setHintString into
 * the shared hintString field, which getHintString then returns. Connectors report their result by
 * side effect, so the field must be written during router.execute for the returned text to belong
 * to the current holder.
 */
namespace com.renvonix.design.app
{

using System;
using com.renvonix.executive.locale;
using com.renvonix.utils;


/// <summary>
/// Sealed and given only a private constructor, so getSingleton is the only way to obtain an
/// instance.
/// </summary>
public sealed class GeometryHintStringFactory
{
	/// <summary>
	/// Created by the first getSingleton call and returned by every later call; this class never
	/// clears it.
	/// </summary>
	private static GeometryHintStringFactory singleton;
	/// <summary>
	/// Each constant is an index into hintStrings, so its value must equal the position of the
	/// matching message in that array; inserting or reordering an array entry shifts the meaning of
	/// every later index.
	/// </summary>
	private const int SELECT_ENTITIES=0;
	private const int CIRCULAR_EDGE=1;
	private const int PARALLEL_PLANES=2;
	private const int GEOMETRY_COMPLETELY_CONSTRAINED=3;
	/// <summary>
	/// COLINEAR_POINT (4) and COLINEAR_POINTS (6) address two array slots that both load the
	/// MSG_COLLINEAR_POINTS key, so either index yields the same text.
	/// </summary>
	private const int COLINEAR_POINT=4;
	private const int PERPENDICULAR_AXIS=5;
	private const int COLINEAR_POINTS=6;
	private const int NON_PARALLEL_AXIS=7;
	private const int NON_COPLANAR_AXES=8;
	private const int COLINEAR_AXIS=9;
	private const int NON_INTERSECTING_NORMAL=10;
	private const int INVALID_INPUT=11;

	/// <summary>
	/// Declared out of numeric order, but the array is ordered by value: indices 12, 13 and 14 come
	/// before EDGE_END at 15 and SKETCHXYZ_END at 16, which are the last two entries.
	/// </summary>
	private const int EDGE_END=15;
    private const int SKETCHXYZ_END = 16;
    private const int SELECT_ENTITIES_POINT=12;
    private const int PLANE_AXIS_PARALLEL = 13;
    private const int NO_INTERSECTION_POINT = 14;
	/// <summary>
	/// Localized texts are looked up once, when the singleton is constructed, because field
	/// initializers run before the constructor body; every later hint reuses these strings. The
	/// array holds 17 entries, indices 0 to 16, in the same order as the constant values above.
	/// </summary>
	private String[] hintStrings =
		{
                LString.getLocalizedString("MSG_SELECT_ENTITIES"),
                LString.getLocalizedString("MSG_CIRCULAR_EDGE"),
                LString.getLocalizedString("MSG_PARALLEL_PLANE"),
                LString.getLocalizedString("MSG_GEOMETRY_COMPLETELY_CONTRAINED"),
                LString.getLocalizedString("MSG_COLLINEAR_POINTS"),
                LString.getLocalizedString("MSG_PERPENDICULAR_AXIS"),
                LString.getLocalizedString("MSG_COLLINEAR_POINTS"),
                LString.getLocalizedString("MSG_NON_PARALLEL_AXIS"),
                LString.getLocalizedString("MSG_NON_COPLANAR_AXES"),
                LString.getLocalizedString("MSG_COLLINEAR_AXIS"),
                LString.getLocalizedString("MSG_NON_INTERSECTING_NORMAL"),
                LString.getLocalizedString("MSG_INVALID_INPUT"),
                LString.getLocalizedString("MSG_SELECT_ENTITIES_POINT"),
                LString.getLocalizedString("MSG_PLANE_AXIS_PARALLEL"),
                LString.getLocalizedString("MSG_NO_INTERSECTION_POINT"),
    LString.getLocalizedString("MSG_PLANE_NORMAL_TO_END_OF_EDGE"),
    LString.getLocalizedString("MSG_PLANE_NORMAL_TO_END_OF_3D_SKETCH")
        };
	/// <summary>
	/// Result slot shared by the connectors and getHintString: a connector writes it through
	/// setHintString, and getHintString reads it right after routing. It starts as null and
	/// otherwise keeps the last text written.
	/// </summary>
	private String hintString;
	
    //All specific connectors' declarations are from here down.
	Router router = new Router();
	/// <summary>
	/// One connector per holder type, each given this factory so it can read hintStrings and call
	/// setHintString. These fields only keep references; the Router registration is what lets
	/// getHintString reach them.
	/// </summary>
	IRouteConnector twoPlaneHintMaker;
	IRouteConnector oneEdgeHintMaker;
	IRouteConnector pointPlaneHintMaker;
	IRouteConnector twoPointHintMaker;
	IRouteConnector axisPlaneHintMaker;
	IRouteConnector cylinderSurfaceHintMaker;
	IRouteConnector revolvedFaceAxisHintMaker;
	IRouteConnector nullHintMaker;
	IRouteConnector threePointHintMaker;
    IRouteConnector offsetHintMaker;
	IRouteConnector twoAxesHintMaker;
	IRouteConnector offsetPointHintMaker;
	IRouteConnector pointAxisHintMaker;

	IRouteConnector edgeEndHintMaker;
	IRouteConnector sketchXYZEndHintMaker;
	IRouteConnector axisAngleHintMaker;
	IRouteConnector tangentHintMaker;
	IRouteConnector tangentSlopeHintMaker;
    IRouteConnector alongEdgeHintMaker;
    IRouteConnector directEntryHintMaker;
    IRouteConnector offsetForPointHintMaker;
	IRouteConnector centerHintMaker;
	IRouteConnector toroidHintMaker;
	IRouteConnector twoAxisHintMaker;
	IRouteConnector midRatioHintMaker;
	IRouteConnector threePlaneHintMaker;
	IRouteConnector planeAxisHintMaker;
	IRouteConnector planeProjectedHintMaker;
	IRouteConnector nullPointHintMaker;

	/// <summary>
	/// Builds every connector first and registers it afterwards, because registerConnector receives
	/// the field values and would be handed null if the two blocks were swapped.
	/// </summary>
	private GeometryHintStringFactory()
    {        
		twoPlaneHintMaker = new TwoPlaneHintConnector(this);
		oneEdgeHintMaker = new OneEdgeHintConnector(this);
		pointPlaneHintMaker = new PointPlaneHintConnector(this);
		twoPointHintMaker = new TwoPointHintConnector(this);
		axisPlaneHintMaker = new AxisPlaneHintConnector(this);
		cylinderSurfaceHintMaker = new CylinderAxisHintConnector(this);
		revolvedFaceAxisHintMaker = new RevolvedFaceAxisHintConnector(this);
		nullHintMaker = new NullHintConnector(this);
		threePointHintMaker = new ThreePointHintConnector(this);
		offsetHintMaker = new OffsetHintConnector(this);
		twoAxesHintMaker = new TwoAxesHintConnector(this);
		offsetPointHintMaker = new OffsetPointHintConnector(this);
		pointAxisHintMaker = new PointAxisHintConnector(this);
		edgeEndHintMaker = new EdgeEndHintConnector(this);
		sketchXYZEndHintMaker = new SketchXYZEndHintConnector(this);
		axisAngleHintMaker = new AxisAngleHintConnector(this);
		tangentHintMaker = new TangentHintConnector(this);
		tangentSlopeHintMaker = new TangentSlopeHintConnector(this);
		alongEdgeHintMaker = new AlongEdgeHintConnector(this);
		directEntryHintMaker = new DirectEntryHintConnector(this);
		offsetForPointHintMaker = new OffsetForPointHintConnector(this);
		centerHintMaker = new CenterHintConnector(this);
		toroidHintMaker = new ToroidHintConnector(this);
		twoAxisHintMaker = new TwoAxisHintConnector(this);
		midRatioHintMaker = new MidRatioHintConnector(this);
		threePlaneHintMaker = new ThreePlaneHintConnector(this);
		planeAxisHintMaker = new PlaneAxisHintConnector(this);
		planeProjectedHintMaker = new PlaneProjectedHintConnector(this);
		nullPointHintMaker = new NullPointHintConnector(this);

        // Each registration pairs a holder class with the connector that casts to that same class,
        // so a connector's cast succeeds only while it stays paired with its own holder type. A
        // new holder type needs both a connector and a registration here.
        router.registerConnector(java.lang.Class.FromType(typeof(TwoPlaneAxisInfoHolder)), twoPlaneHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(OneEdgeAxisInfoHolder)), oneEdgeHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(PointPlaneAxisInfoHolder)), pointPlaneHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(TwoPointAxisInfoHolder)), twoPointHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(AxisPlaneAxisInfoHolder)), axisPlaneHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(CylinderAxisInfoHolder)), cylinderSurfaceHintMaker);
		// NullGeometryInfoHolder here, and NullPointInfoHolder further down, map to connectors
		// that never read the holder and return a selection prompt.
		router.registerConnector(java.lang.Class.FromType(typeof(NullGeometryInfoHolder)), nullHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(RevolvedFaceAxisInfoHolder)), revolvedFaceAxisHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(ThreePointPlaneInfoHolder)),threePointHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(OffsetPlaneInfoHolder)), offsetHintMaker);
		// TwoAxesPlaneInfoHolder goes to twoAxesHintMaker, while TwoAxisPointInfoHolder below goes
		// to the separate twoAxisHintMaker; the names differ by one letter.
		router.registerConnector(java.lang.Class.FromType(typeof(TwoAxesPlaneInfoHolder)), twoAxesHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(OffsetPointPlaneInfoHolder)), offsetPointHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(PointAxisPlaneInfoHolder)), pointAxisHintMaker);

		router.registerConnector(java.lang.Class.FromType(typeof(AxisAnglePlaneInfoHolder)), axisAngleHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(TangentPlaneInfoHolder)), tangentHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(TangentSlopePlaneInfoHolder)), tangentSlopeHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(EdgeEndPlaneInfoHolder)), edgeEndHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(SketchXYZEndPlaneInfoHolder)), sketchXYZEndHintMaker);
        router.registerConnector(java.lang.Class.FromType(typeof(AlongEdgePointInfoHolder)), alongEdgeHintMaker);
        router.registerConnector(java.lang.Class.FromType(typeof(OffsetPointInfoHolder)), offsetForPointHintMaker);
        router.registerConnector(java.lang.Class.FromType(typeof(DirectEntryPointInfoHolder)), directEntryHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(CenterPointInfoHolder)), centerHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(TwoAxisPointInfoHolder)), twoAxisHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(MidRatioPointInfoHolder)), midRatioHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(ThreePlanePointInfoHolder)), threePlaneHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(PlaneAxisPointInfoHolder)), planeAxisHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(PlaneProjectedPointInfoHolder)), planeProjectedHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(ToroidPointInfoHolder)), toroidHintMaker);
		router.registerConnector(java.lang.Class.FromType(typeof(NullPointInfoHolder)), nullPointHintMaker);
	}
	/// <summary>
	/// Returns the text chosen for infoHolder. Example: a TwoPlaneAxisInfoHolder whose canCommit is
	/// false routes to TwoPlaneHintConnector, which stores hintStrings[2], the MSG_PARALLEL_PLANE
	/// text, and that string is returned; with canCommit true it would be hintStrings[3].
	/// </summary>
	public String getHintString(GeometryInfoHolder infoHolder)
	{	
		router.execute(infoHolder);
		// Read after execute, so it relies on the connector having stored its text during that
		// call; if no connector ran, the value left from the previous call is returned.
		return hintString;
	}
	/// <summary>
	/// Creates the instance on first use, which also loads the string table and builds and
	/// registers every connector.
	/// </summary>
	public static GeometryHintStringFactory getSingleton()
	{
		// The instance is created only when the field is still null, so later calls return the
		// same object.
		if(singleton == null)
		{
			singleton=new GeometryHintStringFactory();
		}
		return singleton;
	}
    /// <summary>
    /// Each connector below keeps the owning factory, casts the routed object to its holder type
    /// and picks a text. Where canCommit is checked, false selects the message that names the
    /// problem and true selects the GEOMETRY_COMPLETELY_CONSTRAINED text.
    /// </summary>
    public class  TwoPlaneHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public TwoPlaneHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed, Object argument)
		{
			TwoPlaneAxisInfoHolder object0 = (TwoPlaneAxisInfoHolder)object_Renamed;
			// Two-plane input that cannot commit gets the parallel-planes message at index 2.
			factory.setHintString(!object0.canCommit()?factory.hintStrings[PARALLEL_PLANES]:factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}
    public class OneEdgeHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public OneEdgeHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed, Object argument)
		{
			OneEdgeAxisInfoHolder object0 = (OneEdgeAxisInfoHolder)object_Renamed;
			// One-edge input that cannot commit gets the circular-edge message at index 1.
			factory.setHintString(!object0.canCommit()?factory.hintStrings[CIRCULAR_EDGE]:factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}        
    public class PointPlaneHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public PointPlaneHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			PointPlaneAxisInfoHolder object0 = (PointPlaneAxisInfoHolder)object_Renamed;
			// canCommit is not consulted for this holder type, so the result is always the fully
			// constrained text at index 3.
			factory.setHintString(factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}

    public class TwoPointHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public TwoPointHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			TwoPointAxisInfoHolder object0 = (TwoPointAxisInfoHolder)object_Renamed;
			// Two points that cannot commit produce index 6, the collinear-points text.
			factory.setHintString(!object0.canCommit()?factory.hintStrings[COLINEAR_POINTS]:factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}
    public class AxisPlaneHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public AxisPlaneHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			AxisPlaneAxisInfoHolder object0 = (AxisPlaneAxisInfoHolder)object_Renamed;
			// An axis-plane holder that cannot commit gets the perpendicular-axis message at index
			// 5.
			factory.setHintString(!object0.canCommit()?factory.hintStrings[PERPENDICULAR_AXIS]:factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}		
	}

    public class CylinderAxisHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public CylinderAxisHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			CylinderAxisInfoHolder object0 = (CylinderAxisInfoHolder)object_Renamed;
			// Always the fully constrained text; the holder's state does not change the hint.
			factory.setHintString(factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}		
	}
    public class RevolvedFaceAxisHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public RevolvedFaceAxisHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			RevolvedFaceAxisInfoHolder object0 = (RevolvedFaceAxisInfoHolder)object_Renamed;
			// Always the fully constrained text, whatever the revolved-face holder reports.
			factory.setHintString(factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}		
	}
    public class NullHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public NullHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			// The routed object is neither cast nor read, so the result is always the
			// select-entities prompt at index 0.
			factory.setHintString(factory.hintStrings[SELECT_ENTITIES]);
		}		
	}
    public class ThreePointHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public ThreePointHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			ThreePointPlaneInfoHolder object0 = (ThreePointPlaneInfoHolder)object_Renamed;
			// Shares index 6 with TwoPointHintConnector, so three points that cannot commit show
			// the same collinear text as two.
			factory.setHintString(!object0.canCommit()?factory.hintStrings[COLINEAR_POINTS]:factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}
    public class OffsetHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public OffsetHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			// No cast and no check: an offset-plane holder always yields index 3.
			factory.setHintString(factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}

    public class TwoAxesHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public TwoAxesHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			TwoAxesPlaneInfoHolder object0 = (TwoAxesPlaneInfoHolder)object_Renamed;
			// Two axes that cannot commit get the non-coplanar-axes message at index 8.
			factory.setHintString(!object0.canCommit()?factory.hintStrings[NON_COPLANAR_AXES]:factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);			
		}
	}
    public class OffsetPointHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public OffsetPointHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			// Always index 3; the offset-point-plane holder is never read.
			factory.setHintString(factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}

    public class PointAxisHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public PointAxisHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			// Always index 3; the point-axis-plane holder is never read.
			factory.setHintString(factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}
    public class EdgeEndHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public EdgeEndHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			// No condition: the edge-end holder always yields index 15, loaded from
			// MSG_PLANE_NORMAL_TO_END_OF_EDGE.
			factory.setHintString(factory.hintStrings[EDGE_END]);
		}		
	}
    public class SketchXYZEndHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public SketchXYZEndHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			// No condition: the sketch-end holder always yields index 16, loaded from
			// MSG_PLANE_NORMAL_TO_END_OF_3D_SKETCH.
			factory.setHintString(factory.hintStrings[SKETCHXYZ_END]);
		}		
	}	

	public class AxisAngleHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public AxisAngleHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			AxisAnglePlaneInfoHolder object0 = (AxisAnglePlaneInfoHolder)object_Renamed;
			// An axis-angle holder that cannot commit gets the non-parallel-axis message at index
			// 7.
			factory.setHintString(!object0.canCommit()?factory.hintStrings[NON_PARALLEL_AXIS]:factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}		
	}
    public class TangentHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public TangentHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			TangentPlaneInfoHolder object0 = (TangentPlaneInfoHolder)object_Renamed;
			// A tangent holder that cannot commit gets the non-intersecting-normal message at
			// index 10.
			factory.setHintString(!object0.canCommit()?factory.hintStrings[NON_INTERSECTING_NORMAL]:factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);			
		}
	}

    public class TangentSlopeHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public TangentSlopeHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			TangentSlopePlaneInfoHolder object0 = (TangentSlopePlaneInfoHolder)object_Renamed;
			// Uses the same index 10 as TangentHintConnector, so both tangent variants show one
			// message when they cannot commit.
			factory.setHintString(!object0.canCommit()?factory.hintStrings[NON_INTERSECTING_NORMAL]:
					factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);			
		}
	}

    public class AlongEdgeHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public AlongEdgeHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			AlongEdgePointInfoHolder object0 = (AlongEdgePointInfoHolder)object_Renamed;
			// Always index 3; the along-edge holder's state does not affect the hint.
			factory.setHintString(factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}		
	}
    public class DirectEntryHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public DirectEntryHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			// Always index 3; direct-entry input is never checked here.
			factory.setHintString(factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}
    public class OffsetForPointHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public OffsetForPointHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			// Always index 3 for the point-offset holder, separate from OffsetHintConnector, which
			// serves the plane holder.
			factory.setHintString(factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}

    public class CenterHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public CenterHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			// Always index 3; the center holder is never read.
			factory.setHintString(factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}
	public class ToroidHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public ToroidHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			// Always index 3; the toroid holder is never read.
			factory.setHintString(factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}

    public class TwoAxisHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public TwoAxisHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			TwoAxisPointInfoHolder object0 = (TwoAxisPointInfoHolder)object_Renamed;
			// Two axes that cannot commit get the no-intersection-point message at index 14.
			factory.setHintString(!object0.canCommit()?factory.hintStrings[NO_INTERSECTION_POINT]:factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}

    public class MidRatioHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public MidRatioHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			MidRatioPointInfoHolder object0 = (MidRatioPointInfoHolder)object_Renamed;
			// Uses COLINEAR_POINT (4), not COLINEAR_POINTS (6); both slots hold the
			// MSG_COLLINEAR_POINTS text, so the user sees the same message.
			factory.setHintString(!object0.canCommit()?factory.hintStrings[COLINEAR_POINT]:factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}

    public class ThreePlaneHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public ThreePlaneHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			ThreePlanePointInfoHolder object0 = (ThreePlanePointInfoHolder)object_Renamed;
			// Shares index 14 with TwoAxisHintConnector, so three planes that cannot commit show
			// the same no-intersection text.
			factory.setHintString(!object0.canCommit()?factory.hintStrings[NO_INTERSECTION_POINT]:factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}
	}

    public class PlaneAxisHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public PlaneAxisHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			PlaneAxisPointInfoHolder object0 = (PlaneAxisPointInfoHolder)object_Renamed;
			// A plane-axis holder that cannot commit gets the plane-axis-parallel message at index
			// 13.
			factory.setHintString(!object0.canCommit()?factory.hintStrings[PLANE_AXIS_PARALLEL]:factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);			
		}
	}

    public class PlaneProjectedHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public PlaneProjectedHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			// Always index 3; the projected-point holder is never read.
			factory.setHintString(factory.hintStrings[GEOMETRY_COMPLETELY_CONSTRAINED]);
		}		
	}
    public class NullPointHintConnector:IRouteConnector
	{
		private GeometryHintStringFactory factory;
		public NullPointHintConnector(GeometryHintStringFactory factory)
		{
			this.factory = factory;
		}
		public void execute(Object object_Renamed,Object argument)
		{
			// Like NullHintConnector, but for NullPointInfoHolder, and it returns index 12, the
			// MSG_SELECT_ENTITIES_POINT text, instead of index 0.
			factory.setHintString(factory.hintStrings[SELECT_ENTITIES_POINT]);
		}
	}
    /// <summary>
    /// Called by the connectors during routing to store their result. Because it is public, any
    /// caller can replace the stored text between calls.
    /// </summary>
    public void  setHintString(String hintString)
{
	this.hintString=hintString;
}
}

}
