/*
 * Reads an AutoCAD drawing through the database object that DwgAdapter holds statically, and hands
 * its contents to model and paper spaces for display. A DwgDrawing is built with a file name,
 * session and Out. openDrawing then opens the file, reads the dimension sizes and unit options,
 * and after that displayAllEntities renders the model sheet followed by each paper-space block.
 * closeDrawing releases the shared database afterwards. DwgEntityHeader resolves an entity's
 * BYLAYER and BYBLOCK color, linetype and weight against its DwgLayer. getAcadUnit is a static
 * probe that opens and closes the file just to pick a unit index.
 */
using System;
using TransformUV = com.renvonix.geometry.TransformUV;
using AngleUV = com.renvonix.geometry.AngleUV;
using VectorXYZ = com.renvonix.geometry.VectorXYZ;
using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
using PointXYZ = com.renvonix.geometry.PointXYZ;
using LinePattern = com.renvonix.geometry.LinePattern;
using ApplicationContext = com.renvonix.utils.ApplicationContext;
using Array = com.fenvovio.jgl.Array;
using HashMap = com.fenvovio.jgl.HashMap;
using Sequence = com.fenvovio.jgl.Sequence;
using IDWGPlaceHolder = DWGUTILSLib.IDWGPlaceHolder;
using UserContext = com.renvonix.admin.UserContext;
using DistanceDelimiterSet = com.renvonix.engineering.DistanceDelimiterSet;
using DelimiterSet = com.renvonix.engineering.DelimiterSet;
using MeasurementFactory = com.renvonix.engineering.MeasurementFactory;
using EntityLayer = com.renvonix.engineering.EntityLayer;
using Out = com.renvonix.net.Out;

namespace com.renvonix.dwg
{

/**
 * DwgDrawing Class to Import AutoCAD files
 */
public class DwgDrawing : DwgAdapter, IDWGConstants , IRunTimeEntityTypes
{
	private const double DEFAULT_ARROW_SIZE_FACTOR = 2.54;
	private MeasurementFactory distanceFactory;
	/// <summary>
	/// Stays 1.0 unless setUnitOptions runs, which needs a non-null session; every space created
	/// here is given this value.
	/// </summary>
	private double unitConversionFactor = 1.0;
	private MeasurementFactory angleFactory;
	private int hatchType;
	private int lightWeightPolyLineType;
	private int imageType;
	private int oleType;
	/// <summary>
	/// Both flags are overwritten by openDrawing, so these defaults only hold if entities are
	/// displayed without opening through that method.
	/// </summary>
	private bool maintainViewportProjection = true;
	private bool importOnlyVisibleLayers = true;
	private double dimTxtSz;
	private double dimArrowSz;
	private Out @out;
	/// <summary>
	/// Collects messages from addOutArg; the same list is passed to Out after every block header in
	/// displayAllEntities.
	/// </summary>
	private Sequence errors = new Array();
	private IDwgSession dwgSession;
	private readonly System.String fileName;
	private HashMap importedLayers = new HashMap();
	/// <summary>
	/// Indexed by the same unitIndex as unitStrings, and its value becomes the workspace
	/// decimal-place count; each entry equals its own index, e.g. index 3 gives 3 places.
	/// </summary>
	private int[] unitIndices = new int[] { 0, 1, 2, 3, 4, 5 };
	/// <summary>
	/// Has six entries, so a unitIndex outside 0..5 throws in setUnitOptions.
	/// </summary>
	private System.String[] unitStrings = new System.String[] { DelimiterSet.MILLIMETERS_STRING, DelimiterSet.CENTIMETERS_STRING, DelimiterSet.METERS_STRING, DelimiterSet.STANDARD_INCHES_STRING, DelimiterSet.STANDARD_FEET_STRING, "'" };

	/// <summary>
	/// Static because the database is shared through DwgAdapter, not owned by one drawing; calling
	/// it twice is harmless because the second call finds null.
	/// </summary>
	public static void  closeDrawing()
	{
		com.renvonix.utils.ApplicationContext.trace("Closing DWG file");
		if (DwgAdapter.getDatabase() != null)
		{
			DwgAdapter.getDatabase().closeDrawing();
			DwgAdapter.setDatabase(null);
		}
	}

	// adds to the error message from Out.Arg
	public virtual void  addOutArg(System.String msgString)
	{
		// At most 50 messages are kept; later ones are dropped without notice.
		if (this.errors.size() < 50)
		{
			this.errors.pushBack(msgString);
		}
	}

	/// <summary>
	/// Requires openDrawing first, since it reads the shared database; the model sheet is always
	/// drawn before any paper space.
	/// </summary>
	public virtual void  displayAllEntities(UserContext userContext)
	{
		this.displayModelSheet();
		DwgAdapter.getDatabase().startBlockHeaderGet();
		DwgSpace paperSpace = null;
		// One-element arrays act as holders for the ref outputs of getNextBlockHeader and are
		// reread on each pass.
		System.String[] paperSpaceName = new System.String[1];
		bool[] isPaperSpace = new bool[1];
		bool[] hasMoreBlocks = new bool[1];
		IDWGPlaceHolder phold;

		// A do-while, so one header is fetched even when the drawing has no further blocks; the
		// loop ends when the call reports no more.
		do 
		{
			phold = DwgAdapter.getDatabase().getNextBlockHeader(ref paperSpaceName[0], ref isPaperSpace[0], ref hasMoreBlocks[0]);
			// The model-space header also reports as paper space, so it is excluded by name
			// (case-insensitive) to avoid drawing it a second time.
			if (isPaperSpace[0] && !System.String.Equals(paperSpaceName[0], "*MODEL_SPACE", System.StringComparison.OrdinalIgnoreCase))
			{
				paperSpace = DwgSpaceFactory.createPaperSpace(this, phold, paperSpaceName[0], userContext);
				paperSpace.setConversionFactor(this.unitConversionFactor);
				paperSpace.displayEntities();
			}
			//re-set error list
			@out.setArgument(this.errors);
		}
		while (hasMoreBlocks[0]);
	}

	/// <summary>
	/// Sets up model space from the active viewport: a non-zero view direction with projection kept
	/// gives a tilted plane plus a rotation, otherwise the plain XY plane.
	/// </summary>
	public virtual void  displayModelSheet()
	{
		double[] viewportAngle = new double[1];
		double[] viewX = new double[1];
		double[] viewY = new double[1];
		double[] viewZ = new double[1];
		DwgSpace modelSpace;
		VectorXYZ viewportOrientation;
		PlaneXYZ p;

		// The angle and the three view-direction components come back through the one-element
		// arrays.
		DwgAdapter.getDatabase().getActiveVPortData(ref viewportAngle[0], ref viewX[0], ref viewY[0], ref viewZ[0]);
		modelSpace = DwgSpaceFactory.createModelSpace(this);
		viewportOrientation = new VectorXYZ(viewX[0], viewY[0], viewZ[0]);

		//if there is a viewport orientation
		if (this.maintainViewportProjection && viewportOrientation.getLength() > 0.0)
		{
			// A zero-length direction cannot be normalized, which is why the length is tested
			// before this call.
			p = getAcadArbitraryAxisedPlane(viewportOrientation);
			modelSpace.setViewportProjectionPlane(p);
			modelSpace.setViewportTransform(TransformUV.newRotation(AngleUV.fromRadians(viewportAngle[0])));
		}
		else
		{
			// In this branch no viewport transform is set, so any viewport twist angle is ignored.
			modelSpace.setViewportProjectionPlane(PlaneXYZ.PLANE_XY);
		}

		// Conversion must be set before displayEntities, which draws the entities.
		modelSpace.setConversionFactor(unitConversionFactor);
		modelSpace.displayEntities();
	}

	/// <summary>
	/// <h1>DWG Drawing</h1>
	/// <p>
	/// A DWG deals with a Model sheet and can have multiple paper sheets.
	/// </p>
	/// </summary>
	/// <param name="filename">
	/// Name of the file to open
	/// </param>
	/// <param name="dwgSession">
	/// the ValreVo Session
	/// </param>
	/// <param name="out">
	/// an Out object
	/// </param>
	public DwgDrawing(System.String filename, IDwgSession dwgSession, Out @out)
	{
		fileName = filename;
		this.dwgSession = dwgSession;
		this.@out = @out;
	}

	// returns a plane whose normal is the same as the given vector, and
	// must meet AutoCAD standards
	public static PlaneXYZ getAcadArbitraryAxisedPlane(VectorXYZ normal)
	{
		// Follows the AutoCAD arbitrary-axis rule: when both x and y are below 1/64 the normal is
		// near the Z axis, so Y is crossed with it; otherwise Z is crossed with it.
		VectorXYZ axis = null;
		if (System.Math.Abs(normal.x) < 0.015625 && System.Math.Abs(normal.y) < 0.015625)
			axis = VectorXYZ.UNIT_NORMAL_Y.crossProduct(normal).normalize();
		else
			axis = VectorXYZ.UNIT_NORMAL_Z.crossProduct(normal).normalize();
		// The normal is normalized here, so callers may pass an unnormalized extrusion or view
		// vector.
		return new PlaneXYZ(PointXYZ.ORIGIN_XYZ, normal.normalize(), axis);
	}

	public virtual bool getAcadImportOnlyVisibleLayers()
	{
		return this.importOnlyVisibleLayers;
	}

	public virtual MeasurementFactory getAngleFactory()
	{
		return this.angleFactory;
	}

	public virtual MeasurementFactory getDistanceFactory()
	{
		return this.distanceFactory;
	}

	public virtual double getDimensionTextSize()
	{
		return this.dimTxtSz;
	}

	public virtual double getDimensionArrowSize()
	{
		return this.dimArrowSz;
	}

	public virtual IDwgSession getDwgSession()
	{
		return this.dwgSession;
	}

	public virtual int getHatchType()
	{
		return this.hatchType;
	}

	public virtual int getImageType()
	{
		return this.imageType;
	}

	public virtual int getOLEType()
	{
		return this.oleType;
	}

	public virtual HashMap getImportedLayers()
	{
		return this.importedLayers;
	}

	public virtual int getLightWeightPolyLineType()
	{
		return this.lightWeightPolyLineType;
	}

	/// <summary>
	/// Opens the file only to read its database settings and returns an index into the Renvonix
	/// unit table listed below; any exception logs and gives 3.
	/// </summary>
	public static int getAcadUnit(System.String fileName)
	{
		try
		{
			ApplicationContext context = ApplicationContext.getSingleton();
			String homeDirectory = ApplicationContext.getHomeDirectoryPath();
			// This replaces the shared database, and closeDrawing below sets it to null, so
			// running it while another drawing is open leaves no database for that drawing.
			DwgAdapter.setDatabase(new DWGUTILSLib.DWGDrawingClass());
			DwgAdapter.getDatabase().openDrawing(fileName);
			int[] version = new int[1];
			int[] insUnits = new int[1];
			int[] measurement = new int[1];
			double[] textSize = new double[1];
			double[] arrowSize = new double[1];
			int[] codepage = new int[1];
			DwgAdapter.getDatabase().getDatabaseData(ref version[0], ref insUnits[0], ref measurement[0], ref textSize[0], ref arrowSize[0], ref codepage[0]);
			closeDrawing();
			// A stored unit of 0 is guessed from the measurement flag and text size; e.g.
			// measurement 1 with text size 2.5 sets 4, which the switch turns into 0.
			if (insUnits[0] == 0)
			{ //unitless: guess the unit from the measurement system and the text size
				if (measurement[0] == 1)
				{
					if (textSize[0] >= 2.0)
					{
						insUnits[0] = 4;
					}
					else if (textSize[0] >= 0.2)
					{
						insUnits[0] = 5;
					}
					else
					{
						insUnits[0] = 6;
					}
				}
				else if (textSize[0] >= 0.079)
				{
					// With the other measurement value, text of 0.079 or larger picks 1, mapped to
					// 3 below; smaller text picks 2, mapped to 4.
					insUnits[0] = 1;
				}
				else
				{
					insUnits[0] = 2;
				}
			}
			/*
			Renvonix Enum			Value           Description
			UNIT_MILLI			0               mm
			UNIT_CENTI			1               cm
			UNIT_METER			2               m
			UNIT_INCH			3               in
			UNIT_FOOT			4               ft
			*/
			switch (insUnits[0])
			{
			
				// Each case translates the stored unit code into the Renvonix index; a code that
				// is neither listed nor produced by the guess above falls to the default.
				case 2: 
					return 4;
				
				case 4: 
					return 0;
				
				case 5: 
					return 1;
				
				case 6: 
					return 2;
				
				case 1: 
					return 3;
				
				default: 
					return 3; //default to inch if an odd response is returned
				
			}
		}
		catch (System.Exception e_)
		{
			java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
			ApplicationContext.logException(t_);
			// 3 is the same index the default case uses, so a failure looks like an ordinary
			// result to the caller.
			return 3;
		}
	}

	/// <summary>
	/// Opens the drawing file, reads its database settings and sets the unit options.
	/// </summary>
	public virtual void  openDrawing(System.String homeDirectory, System.String modelUnit, int unitAs, bool maintainViewportProjection, bool importOnlyVisibleLayers)
	{
		com.renvonix.utils.ApplicationContext.trace("Opening DWG file");
		// A new database object replaces any earlier one in DwgAdapter; this drawing does not
		// close that earlier one.
		DwgAdapter.setDatabase(new DWGUTILSLib.DWGDrawingClass());
		DwgAdapter.getDatabase().openDrawing(this.fileName);
		DwgAdapter.getDatabase().setProgressReporter(new DWGProgressReporter());

		int[] db_version = new int[1];
		int[] db_insunits = new int[1];
		int[] db_measurement = new int[1];
		double[] db_dimtxt = new double[1];
		double[] db_dimasz = new double[1];
		int[] db_codepage = new int[1];

		// Only the dimension text and arrow sizes and the codepage are kept; the stored units are
		// not used here, since units come from the modelUnit and unitAs parameters.
		DwgAdapter.getDatabase().getDatabaseData(ref db_version[0], ref db_insunits[0], ref db_measurement[0], ref db_dimtxt[0], ref db_dimasz[0], ref db_codepage[0]);

		this.dimTxtSz = db_dimtxt[0];
		this.dimArrowSz = db_dimasz[0];
		// unitAs must be 0..5; this runs before the flags are stored and does nothing when there
		// is no session.
		setUnitOptions(modelUnit, unitAs);
		this.maintainViewportProjection = maintainViewportProjection;
		this.importOnlyVisibleLayers = importOnlyVisibleLayers;
		// Without a session the angle factory stays null and no codepage property is set.
		if (dwgSession != null)
		{
			this.angleFactory = dwgSession.getAngleFactory();
			dwgSession.setProperty("codepage", new java.lang.Integer(this.getWindowsCodepage(db_codepage[0])));
			dwgSession.setProperty("Show Reference Nodes", new java.lang.Boolean(false));
		}
	}

	/// <summary>
	/// Gets the factor needed to normalize to Renvonix internal rep
	/// </summary>
	public virtual double getUnitConversionFactor()
	{
		return this.unitConversionFactor;
	}

	/// <summary>
	/// Maps the drawing's codepage code to a numeric codepage for the session; several codes give
	/// the same value, and any code not listed gives 0.
	/// </summary>
	private int getWindowsCodepage(int adCodepage)
	{
		int codepage;
		switch (adCodepage)
		{
			
			case 1: 
				codepage = 1252;
				break;
			
			case 2: 
				codepage = 1252;
				break;
			
			case 3: 
				codepage = 28592;
				break;
			
			case 4: 
				codepage = 1252;
				break;
			
			case 5: 
				codepage = 1252;
				break;
			
			case 6: 
				codepage = 1252;
				break;
			
			case 7: 
				codepage = 1252;
				break;
			
			case 8: 
				codepage = 1252;
				break;
			
			case 9: 
				codepage = 1255;
				break;
			
			case 10: 
				codepage = 1252;
				break;
			
			case 11: 
				codepage = 437;
				break;
			
			case 12: 
				codepage = 850;
				break;
			
			case 13: 
				codepage = 852;
				break;
			
			case 14: 
				codepage = 855;
				break;
			
			case 15: 
				codepage = 857;
				break;
			
			case 16: 
				codepage = 860;
				break;
			
			case 17: 
				codepage = 861;
				break;
			
			case 18: 
				codepage = 863;
				break;
			
			case 19: 
				codepage = 864;
				break;
			
			case 20: 
				codepage = 865;
				break;
			
			case 21: 
				codepage = 869;
				break;
			
			case 22: 
				codepage = 932;
				break;
			
			case 23: 
				codepage = 10000;
				break;
			
			case 24: 
				codepage = 950;
				break;
			
			case 25: 
				codepage = 949;
				break;
			
			case 26: 
				codepage = 1361;
				break;
			
			case 27: 
				codepage = 866;
				break;
			
			case 28: 
				codepage = 1250;
				break;
			
			case 29: 
				codepage = 1251;
				break;
			
			case 30: 
				codepage = 1252;
				break;
			
			case 31: 
				codepage = 936;
				break;
			
			case 32: 
				codepage = 1253;
				break;
			
			case 33: 
				codepage = 1254;
				break;
			
			case 34: 
				codepage = 1255;
				break;
			
			case 35: 
				codepage = 1256;
				break;
			
			case 36: 
				codepage = 1257;
				break;
			
			case 37: 
				codepage = 874;
				break;
			
			case 38: 
				codepage = 932;
				break;
			
			case 39: 
				codepage = 936;
				break;
			
			case 40: 
				codepage = 949;
				break;
			
			case 41: 
				codepage = 950;
				break;
			
			case 42: 
				codepage = 1361;
				break;
			
			case 43: 
				codepage = 1200;
				break;
			
			case 44: 
				codepage = 1258;
				break;
			
			default: 
				codepage = 0; // Use OS default
				break;
			
		}
		return codepage;
	}

	//Private methods
	//---------------------------------------------------------------------------------

	private void  setUnitOptions(System.String modelUnit, int unitIndex)
	{
		// Returning early leaves the conversion factor at 1.0 and the distance factory null.
		if (this.dwgSession == null)
			return ;

		DistanceDelimiterSet ddset = new DistanceDelimiterSet(DelimiterSet.MILLIMETERS_STRING);
		// Ratio of the chosen source unit's factor to the model unit's, both from one
		// millimeter-based set; if both strings name the same unit the ratio is 1.
		this.unitConversionFactor = (ddset.getConversionFactor(unitStrings[unitIndex]) / ddset.getConversionFactor(modelUnit));
		System.String initialDistanceUnit = modelUnit;
		// The unit index doubles as the decimal-place count, via unitIndices.
		int decimalPlaces = unitIndices[unitIndex];
		this.dwgSession.setWorkspaceDistanceProperties(initialDistanceUnit, decimalPlaces);
		this.distanceFactory = new MeasurementFactory(this.dwgSession.getDistanceFactory());
	}
}
}

namespace com.renvonix.dwg
{
	
	/// <summary>
	/// Pairs a database placeholder with its shared header and the space that owns it.
	/// </summary>
	public class DwgEntity : DwgAdapter
	{
		/// <summary>
		/// The placeholder is kept as-is for later calls back into the database.
		/// </summary>
		public readonly IDWGPlaceHolder entityID;
		private DwgEntityHeader entityHeader;
		private DwgSpace dwgSpace;

		public DwgEntity(DwgSpace dwgSpace, IDWGPlaceHolder entityID, DwgEntityHeader entityHeader)
		{
			this.entityID = entityID;
			this.dwgSpace = dwgSpace;
			this.entityHeader = entityHeader;
		}

		public virtual DwgSpace getParentSpace()
		{
			return this.dwgSpace;
		}

		public virtual DwgEntityHeader getEntityHeader()
		{
			return this.entityHeader;
		}

		/// <summary>
		/// Delegates to the header, so the header must not be null.
		/// </summary>
		public virtual int getType()
		{
			return this.entityHeader.type;
		}
	}
}
namespace com.renvonix.dwg
{
	
	/// <summary> 
	/// Contains an AutoCAD Entity's common attributes/flags
	/// </summary>
	public class DwgEntityHeader : DwgAdapter, IDWGConstants
	{
		/// <summary>
		/// The entity's runtime type code, passed through unchanged to DwgEntity.getType.
		/// </summary>
		public readonly int type;

		private const string BYLAYER = "BYLAYER";
		private const string BYBLOCK = "BYBLOCK";
		private const int AD_COLOR_BYBLOCK = 0;
		private const int AD_COLOR_BYLAYER = 256;
		private const int AD_LTP_BYLAYER = 32767;
		private const int AD_LTP_BYBLOCK = 32766;
		private const int AD_WEIGHT_STANDARD = -3;
		private const int AD_WEIGHT_BYBLOCK = -2;
		private const int AD_WEIGHT_BYLAYER = -1;
		private static DwgColorConverter colorConverter = DwgColorConverter.getInstance();

		private int color;
		private double lineScale;
		private bool extrusionValid;
		private VectorXYZ extrusionDirection;
		private DwgLineType lineType;
		private DwgLayer dwgLayer;
		private int lineWeight;

		/// <summary>
		/// The extrusion components are always stored, but getExtrusionDirection only returns them
		/// when isExtrusionValid is true.
		/// </summary>
		public DwgEntityHeader(int type, int color, double lineScale, int lineWeight, bool isExtrusionValid, double extrusionX, double extrusionY, double extrusionZ, DwgLineType lineType, DwgLayer layer)
		{
			this.type = type;
			this.color = color;
			this.lineScale = lineScale;
			this.lineWeight = lineWeight;
			this.extrusionValid = isExtrusionValid;
			this.extrusionDirection = new VectorXYZ(extrusionX, extrusionY, extrusionZ);
			this.lineType = lineType;
			this.dwgLayer = layer;
		}

		/// <summary>
		/// BYLAYER asks the layer, which must be non-null in that case; BYBLOCK returns a fixed
		/// constant without the converter; any other value is converted by its absolute value.
		/// </summary>
		public virtual int getColor()
		{
			//if color is ByLayer or ByBlock
			if (this.isColorByLayer())
			{
				return this.dwgLayer.getColor();
			}
			else if (this.color == AD_COLOR_BYBLOCK)
			{
				// Fixed value returned for BYBLOCK, never passed through the color converter.
				return -16777216;
			}
			else
			{
				//AutoCAD color does not deal well with negative numbers
				return DwgEntityHeader.colorConverter.getRenvonixColorInt(System.Math.Abs(color));
			}
		}

		public virtual DwgColorConverter getDwgColorConverter()
		{
			return DwgEntityHeader.colorConverter;
		}

		public virtual int getEntityHeaderColor()
		{
			return this.color;
		}

		/// <summary>
		/// An invalid extrusion falls back to the unit Z normal, so getOCSPlane then yields the XY
		/// plane.
		/// </summary>
		public virtual VectorXYZ getExtrusionDirection()
		{
			if (this.extrusionValid)
			{
				return this.extrusionDirection;
			}
			else
			{
				return VectorXYZ.UNIT_NORMAL_Z;
			}
		}

		public virtual DwgLayer getLayer()
		{
			return this.dwgLayer;
		}

		public virtual double getLayerHandle()
		{
			return this.dwgLayer.getHandle();
		}

		public virtual double getLineScale()
		{
			return this.lineScale;
		}

		public virtual System.String getLineTypeName()
		{
			return this.lineType.getName();
		}

		/// <summary>
		/// Apart from the standard value, every stored weight, including the negative BYLAYER and
		/// BYBLOCK markers, is scaled by 0.01 and made positive, e.g. 50 gives 0.5 and -1 gives
		/// 0.01; use the isLineWeight checks to tell those cases apart.
		/// </summary>
		public virtual double getLineWeight()
		{
			if (this.lineWeight == AD_WEIGHT_STANDARD)
				return 0.1;
			else
				return System.Math.Abs(this.lineWeight * 0.01);
			//AutoCAD values: 5/100 mm - 200/100 mm; 100ths of an mm 
		}

		public virtual PlaneXYZ getOCSPlane()
		{
			// Derives the object coordinate plane from the extrusion using the same arbitrary-axis
			// rule as viewport planes.
			return DwgDrawing.getAcadArbitraryAxisedPlane(this.getExtrusionDirection());
		}

		public virtual bool isByBlock()
		{
			// True only when color, linetype and weight are all BYBLOCK; a mix of BYBLOCK and
			// explicit values gives false, as with isByLayer.
			return this.isColorByBlock() && this.isLineTypeByBlock() && this.isLineWeightByBlock();
		}

		public virtual bool isByLayer()
		{
			return this.isColorByLayer() && this.isLineTypeByLayer() && this.isLineWeightByLayer();
		}

		public virtual bool isColorByBlock()
		{
			return color == AD_COLOR_BYBLOCK;
		}

		public virtual bool isColorByLayer()
		{
			return this.color == AD_COLOR_BYLAYER;
		}

		public virtual bool isLineTypeByBlock()
		{
			return System.String.Equals(this.lineType.getName(), BYBLOCK, System.StringComparison.OrdinalIgnoreCase);
		}

		public virtual bool isLineTypeByLayer()
		{
			return System.String.Equals(this.lineType.getName(), BYLAYER, System.StringComparison.OrdinalIgnoreCase);
		}

		public virtual bool isLineWeightByLayer()
		{
			return this.lineWeight == AD_WEIGHT_BYLAYER;
		}

		public virtual bool isLineWeightByBlock()
		{
			return this.lineWeight == AD_WEIGHT_BYBLOCK;
		}

		//This one is not used
		private bool isExtrusionValid()
		{
			return this.extrusionValid && this.extrusionDirection.getLength() > 0.000000001;
		}

		/// <summary>
		/// Holds only a linetype name; the BYLAYER and BYBLOCK checks compare against it ignoring
		/// case.
		/// </summary>
		public class DwgLineType
		{
			public DwgLineType(System.String name)
			{
				this.name = name;
			}

			public virtual System.String getName()
			{
				return this.name;
			}

			private System.String name;
			private System.String text;
		}

		/// <summary>
		/// A layer's stored settings; color and weight are raw database values converted on read.
		/// </summary>
		public class DwgLayer
		{
			public DwgLayer(System.String name, int color, int lineWeight, DwgLineType lineType, bool isVisible, bool isLocked, double handle)
			{
				this.name = name;
				this.color = color;
				this.handle = handle;
				this.lineWeight = lineWeight;
				this.lineType = lineType;
				this.visible = isVisible;
				this.locked = isLocked;
			}

			/// <returns> - the color of the layer, outside of renvonix's packaging
			/// </returns>
			public virtual int getColor()
			{
				// Only the low 24 bits are kept before conversion, so any higher bits in the
				// stored color do not affect the result.
				return DwgEntityHeader.colorConverter.getRenvonixColorInt(System.Math.Abs(color & 16777215));
			}

			public virtual double getHandle()
			{
				return this.handle;
			}

			/// <summary> returns a line type that can be inputted as a string
			/// </summary>
			public virtual DwgLineType getLineType()
			{
				return this.lineType;
			}

			/// <summary> returns a line width that can be inputted as a string
			/// </summary>
			public virtual double getLineWeight()
			{
				if (this.lineWeight == AD_WEIGHT_STANDARD)
				{
					return 0.1;
				}
				else
				{
					// As in the entity header, the absolute value is taken, so a stored weight of
					// 25 gives 0.25.
					return System.Math.Abs(this.lineWeight * 0.01);
				}
			}
			
			/// <summary> returns the name of the layer
			/// </summary>
			public virtual System.String getName()
			{
				// A layer named BYBLOCK in any case is reported under the continuous name instead.
				if (System.String.Equals(BYBLOCK, this.name, System.StringComparison.OrdinalIgnoreCase))
				{
					return EntityLayer.CONTINUOUS_STRING;
				}
				else
				{
					return this.name;
				}
			}

			/// <summary> returns true if the layer is visible
			/// </summary>
			public virtual bool isVisible()
			{
				return this.visible;
			}

			/// <summary>returns true if the layer is locked
			/// </summary>
			public virtual bool isLocked()
			{
				return this.locked;
			}

			/// <summary> checks to see if entity layers are the same
			/// </summary>
			public virtual bool hasSameProperties(EntityLayer entityLayer)
			{
				// Compares name, linetype, color, visibility and lock state; line weight and
				// handle take no part in the match.
				LinePattern lp = entityLayer.getLinePattern();

				System.String dwgLpT = this.getLineType().getName();
				// A continuous DWG linetype only needs the pattern to be continuous; any other
				// name must match the pattern ID exactly, case included.
				bool isContinuous = System.String.Equals(dwgLpT, EntityLayer.CONTINUOUS_STRING, System.StringComparison.OrdinalIgnoreCase) ? lp.getIsContinuous() : System.String.Equals(dwgLpT, lp.getID());
				
				// The layer's color is masked the same way as in getColor, and the other layer's
				// color is converted back to an AutoCAD index so both sides compare as indexes.
				int c1 = System.Math.Abs(this.color & 16777215);
				int c2 = DwgEntityHeader.colorConverter.getAutocadColorIndex(entityLayer.getColor());

				// The layer name comparison is case-sensitive, unlike the linetype name checks.
				return System.String.Equals(this.name, entityLayer.getName()) &&
					isContinuous &&
					c1 == c2 &&
					this.visible == entityLayer.getIsVisible() &&
					this.locked == entityLayer.getIsLocked();
			}

			private int lineWeight;
			private DwgLineType lineType;
			private int color;
			private double handle;
			private bool visible;
			private bool locked;
			private System.String name;
		}
	}
}
namespace com.renvonix.dwg
{
	
	/// <summary> 
	/// Contains methods and constants needed to handle an AutoCAD Error.
	/// DwgException is a subclass of LRuntimeException. The difference is that
	/// exceptions of this class are thought to be caused by an attempt to handle
	/// an AutoCAD Entity that is not supported.
	/// </summary>
	public class DwgException : com.renvonix.executive.locale.LRuntimeException
	{
		
		/// <summary>
		/// This constructor also writes the message to the console each time it is built; the
		/// two-argument resource form does not.
		/// </summary>
		public DwgException(System.String messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID)
		{
			System.Console.Out.WriteLine("DwgException - " + messageOrResourceID);
		}
		
		public DwgException(System.String resourceID, System.Object positionalArgument):base(resourceID, positionalArgument)
		{
		}
		
		public override System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
