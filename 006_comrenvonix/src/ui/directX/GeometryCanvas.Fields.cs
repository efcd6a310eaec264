using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.ui.directX
{
	/// <summary>
	/// The state of a geometry canvas that its other files use: the DirectX context and viewport
	/// it draws through, its adapter selectors and overlay sets, and its print and view settings.
	/// The constructor in GeometryCanvas.cs gives each its starting value.
	/// </summary>
	public sealed partial class GeometryCanvas
	{
		/// <summary>
		/// Height in pixels of a status text row (rows are Y_UNIT high, columns 8 wide); the same
		/// 16 serves as the bottom-alignment flag of drawOffscreenText.
		/// </summary>
		private const int Y_UNIT = 16;

		private GeometryContext context;

		/// <summary>The canvas whose selectors and overlay sets this one shares; null for none.</summary>
		private GeometryCanvas sibling;

		private GeometryListener listener;

		private PopupMenu popupMenu;

		private bool fullScreen;

		private bool showCursorText;

		private bool showIndicator;

		private bool useFlatShading;

		/// <summary>The viewport's shade mode, as setViewportMode gives it to DirectX.</summary>
		private int shadeMode;

		private int topBackgroundColor;

		private int bottomBackgroundColor;

		/// <summary>The device context of the foreground graphics while they are held; 0 otherwise.</summary>
		private int foregroundDC;

		private com.ms.wfc.ui.Cursor noTextCursor;

		private bool isCreatingCursor;

		private com.ms.wfc.ui.PaintEvent paintEvent;

		private bool printingPreview;

		private bool print3DImage;

		private bool print3DUsingSoftware;

		private com.ms.wfc.ui.Point print3DViewportSize;

		private FontDescription lastFontDescription;

		private com.ms.wfc.core.EventHandler viewChangedHandler;

		private com.ms.wfc.core.EventHandler resolutionChangedHandler;

		/// <summary>The controller extension classes every canvas tries to start (addController).</summary>
		private static Array controllerClasses = new Array();

		/// <summary>The last DirectX error shown, so the same one is not shown twice.</summary>
		private static DirectXException lastHandledException;

		private DXUTILSLib.IDXContext dxContext;

		/// <summary>The DirectX viewport of this canvas; 0 until the window is created.</summary>
		private int viewport;

		private int offscreenDC;

		private bool showTriad;

		private bool forceSoftwareRasterizer;

		private bool usingSoftware;

		private int AMBIENT_COLOR;

		private Alerter alerter;

		private SList discardedDirectXHandles;

		private AdapterSelector visualSelector;

		private AdapterSelector textOverlaySelector;

		private AdapterSelector figureOverlaySelector;

		private AdapterSelector imageOverlaySelector;

		private HashMap resourceMap;

		private bool antiAliasFonts;

		private Array initializedControllers;

		private HashSet textOverlays;

		private HashSet figureOverlays;

		private HashSet imageOverlays;

		private HashSet volatileOverlays;

		private HashSet onscreenOverlays;

		private com.ms.wfc.ui.Color backgroundImageColor;

		private com.ms.wfc.app.Timer idleEmulator;

		private com.ms.wfc.core.EventHandler idleHandler;

		private bool ownerDraw;

		private int segmentsPerCircle;

		private bool inheritContextSegmentsPerCircle;

		private double printScale;

		private bool printing;

		private int activeLightGroup;

		private TransformXYZ lastSceneTransform;

		private ExtentUV screenExtents;

		private double cameraSetback;

		private double scaleFactor;

		private com.ms.wfc.ui.Point pixelsPerInch;

		private PointUV logicalToPhysicalDisplayScaleFactor;

		private double mmPerPixel;

		private bool wantRemedial;

		private bool wantVolatileSet;

		private bool renderOffscreenLines;

		private HashMap statusTextMap;

		private HashMap overlayImageMap;

		private int PRINTING_SEGMENT_FACTOR;

		private long[] times;

		private HashSet deferedDeleteHandles;

		private HashSet deferedDisconnectAllChildrenHandles;

		private HashSet deferedDisconnectAllVisualsHandles;

		private HashSet deferedDisconnectParentHandles;

		private HashSet deferedDisconnectVisualHandlePairs;

		private LocalizableControlAggregate aggregate;

		private FrameAdapter root;

		private int rootFrame;

		private FrameAdapter scene;

		private FrameAdapter backgroundSet;

		private FrameAdapter cachedSet;

		private FrameAdapter volatileSet;

		private FrameAdapter overlaySet;

		private com.ms.wfc.ui.Graphics offscreenGraphics;

		private com.ms.wfc.ui.Graphics foregroundGraphics;

		private int offscreenLevel;

		private int foregroundLevel;

		private bool forceUpdate;

		private ExtentUV printExtents;

		private ExtentUV zoomExtents;

		private ExtentXYZ sceneExtents;

		private ExtentUV frontClippingPlane;

		private bool constrainToScene;

		private Array lightGroups;

		private bool usePerspective;

		private bool remedialEnabled;

		private bool isShowingErrorDialog;

		private bool hasShownLowColorError;

		private static bool hasShownDisplayError;

		private bool allowOffScreenRender;

		private bool active;

		private static bool printOverrideColor;

		private com.ms.wfc.ui.Point viewportSize;

		private com.ms.wfc.ui.Image indicatorImage;

		private com.ms.wfc.ui.Font currentFont;

		private int suspendMeshRefining;

		private com.ms.wfc.ui.PaintEventHandler onOverrideRenderHandler;

		private com.ms.wfc.ui.PaintEventHandler onOverride3DRenderHandler;

		private com.ms.wfc.ui.PaintEventHandler onPostRenderHandler;

		private com.ms.wfc.ui.PaintEventHandler onPost3DRenderHandler;

		private com.ms.wfc.core.EventHandler extentsProviderHandler;

		/// <summary>Model units (millimetres) in an inch.</summary>
		private const double MODEL_UNITS_PER_INCH = 25.4;

		/// <summary>The model distance that one point of printed text spans at print scale 1.</summary>
		private const double SCALE_UNIT_DISTANCE = 1.0;

		/// <summary>Distance of the camera from the front plane, in model units (10 m).</summary>
		private const double DEFAULT_CAMERA_SETBACK = 10000.0;

		/// <summary>Smallest and largest width or height of the viewing window a zoom may give, in model units.</summary>
		private const double ZOOM_MIN_LIMIT = 1.0E-3;
		private const double ZOOM_MAX_LIMIT = 1.0E7;

		/// <summary>The background of 3D prints: white.</summary>
		private const int PRINT3D_BACKGROUND_COLOR = -1;

		/// <summary>The RGB bits of an ARGB colour.</summary>
		private const int RGB_MASK = 0xFFFFFF;

		/// <summary>The segments per circle of a canvas made without a count (the viewer's default).</summary>
		private static int defaultSegmentsPerCircle = 15;

		/// <summary>The identifier of the status line that setStatusText(string) writes.</summary>
		private const string DEFAULT_STATUS_TEXT_ID = "default";

		/// <summary>The colour of the default status line (the colour scheme's hint colour).</summary>
		private int hintColor = -1;

		/// <summary>Whether a viewport is to be made in checkViewport.</summary>
		private bool createViewport;

		/// <summary>Whether render times are taken and shown (the MeterRendering setting).</summary>
		private bool meter;

		private string cursorHintText;

		/// <summary>
		/// The built-in light groups (see initializeLightGroups): 1 a head light, 2 a key and a fill
		/// light, 3 a key, a fill and a back light. Colours are ARGB; directions are in camera space.
		/// </summary>
		private const int GROUP1_AMBIENT_COLOR = -14671840;
		private const int GROUP1_LIGHT1_DIFFUSE_COLOR = -3355444;
		private const int GROUP1_LIGHT1_SPECULAR_COLOR = -1;
		private static readonly VectorXYZ GROUP1_LIGHT1_DIRECTION = new VectorXYZ(0, 0, -1);
		private const int GROUP2_AMBIENT_COLOR = -12566464;
		private const int GROUP2_LIGHT1_DIFFUSE_COLOR = -5592406;
		private const int GROUP2_LIGHT1_SPECULAR_COLOR = -1;
		private static readonly VectorXYZ GROUP2_LIGHT1_DIRECTION = new VectorXYZ(-1, -1, -1);
		private const int GROUP2_LIGHT2_DIFFUSE_COLOR = -10461088;
		private const int GROUP2_LIGHT2_SPECULAR_COLOR = -16777216;
		private static readonly VectorXYZ GROUP2_LIGHT2_DIRECTION = new VectorXYZ(1, 1, -1);
		private const int GROUP3_LIGHT1_DIFFUSE_COLOR = -5592406;
		private const int GROUP3_LIGHT1_SPECULAR_COLOR = -1;
		private static readonly VectorXYZ GROUP3_LIGHT1_DIRECTION = new VectorXYZ(-1, -1, -1);
		private const int GROUP3_LIGHT2_DIFFUSE_COLOR = -10461088;
		private const int GROUP3_LIGHT2_SPECULAR_COLOR = -16777216;
		private static readonly VectorXYZ GROUP3_LIGHT2_DIRECTION = new VectorXYZ(1, 1, -1);
		private const int GROUP3_LIGHT3_DIFFUSE_COLOR = -12566464;
		private const int GROUP3_LIGHT3_SPECULAR_COLOR = -16777216;
		private static readonly VectorXYZ GROUP3_LIGHT3_DIRECTION = new VectorXYZ(0, -1, 1);

		private void setupMetering()
		{
			meter = "true".Equals(Configurator.getSingleton().getProperty("MeterRendering"));
		}

		/// <summary>
		/// Light groups given in the settings LightGroup1, LightGroup2 ...: each holds lights
		/// separated by ';', each light as LightDescription.newLightDescriptionFromString reads it.
		/// Null when none is given.
		/// </summary>
		private Array getCustomLightGroups()
		{
			Array groups = null;
			string value;
			for (int i = 1; (value = Configurator.getSingleton().getProperty("LightGroup" + i)) != null; i++)
			{
				Array group = new Array();
				java.util.StringTokenizer lights = new java.util.StringTokenizer(value, ";");
				while (lights.hasMoreTokens())
				{
					group.pushBack(LightDescription.newLightDescriptionFromString(lights.nextToken()));
				}
				if (groups == null)
				{
					groups = new Array();
				}
				groups.pushBack(group);
			}
			return groups;
		}

		/// <summary>Starts an instance of each controller class on this canvas's window; those that start are kept.</summary>
		private void initializeControllers()
		{
			for (int i = 0; i < controllerClasses.size(); i++)
			{
				try
				{
					IControllerExtension controller = (IControllerExtension)((java.lang.Class)controllerClasses.at(i)).newInstance();
					if (controller.initializeController(getHandle(), getText()))
					{
						initializedControllers.add(controller);
					}
				}
				catch (System.Exception e)
				{
					ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
			}
		}

		private void closeControllers()
		{
			for (int i = 0; i < initializedControllers.size(); i++)
			{
				((IControllerExtension)initializedControllers.at(i)).close(getHandle());
			}
			initializedControllers.clear();
		}

		/// <summary>Renders the scene into the bitmap, at the bitmap's size.</summary>
		public com.ms.wfc.ui.Bitmap getSnapshot(com.ms.wfc.ui.Bitmap bitmap, bool useWhiteBackground)
		{
			com.ms.wfc.ui.Graphics graphics = bitmap.getGraphics();
			print3D(graphics, bitmap.getSize().x, bitmap.getSize().y, useWhiteBackground);
			graphics.dispose();
			return bitmap;
		}

		/// <summary>
		/// Sets the cursor (null: the cursor the canvas had before any text) and keeps the hint text, which
		/// propertyChanged sets again when the cursor changes.
		/// </summary>
		public void setCursorText(com.ms.wfc.ui.Cursor cursor, string cursorHintText)
		{
			this.cursorHintText = cursorHintText;
			if (cursor != null || noTextCursor == null)
			{
				noTextCursor = cursor != null ? cursor : getCursor();
			}
			bool wasCreating = isCreatingCursor;
			isCreatingCursor = true;
			setCursor(noTextCursor);
			isCreatingCursor = wasCreating;
		}

		/// <summary>The factor annotation images are drawn larger by, then shown scaled down on their meshes, so they stay sharp when zoomed.</summary>
		public static readonly double IMAGE_MAGNIFICATION_FACTOR = 2.0;

		/// <summary>Whether the system is Windows 95/98/Me (os.name "Windows 9x"), whose GDI lacks what the annotation images use.</summary>
		public static readonly bool isWin9x = java.lang.System.getProperty("os.name", "").StartsWith("Windows 9");

		/// <summary>
		/// Placement and colour of a status line: setStatusText's column (STATUS_BOTTOM_LEFT, the left
		/// edge) and row (STATUS_MODE_TEXT_ONLY, the second row from the bottom, above the default
		/// status line), and the colour scheme index of its text (the hint colour).
		/// </summary>
		public const int STATUS_BOTTOM_LEFT = 0, STATUS_MODE_TEXT_ONLY = -2, STATUS_COLOR = ColorScheme.HINT_COLOR_INDEX;

		/// <summary>
		/// A pen for the line pattern: none (null) for no pattern or a continuous one, else a dashed
		/// pen of the colour (RGB) and width; the pens here know no dash lengths of their own.
		/// </summary>
		public com.ms.wfc.ui.Pen getPatternPen(com.renvonix.geometry.ILinePattern pattern, double scale, int rgb, int width)
		{
			if (pattern == null || pattern.getIsContinuous())
			{
				return null;
			}
			return getPen(getColor(rgb), com.ms.wfc.ui.PenStyle.DASH, width);
		}

		/// <summary>Draws the lines through the screen points into the offscreen image with a pen of the colour, style and width.</summary>
		public void drawOffscreenLines(com.ms.wfc.ui.Point[] points, int color, int penStyle, int penWidth, bool screenPoints)
		{
			drawOffscreenLines(points, getPen(getColor(color), penStyle, penWidth));
		}

		/// <summary>Draws the lines through the screen points into the offscreen image in the line pattern (see getPatternPen).</summary>
		public void drawOffscreenPolyLine(com.ms.wfc.ui.Point[] points, com.renvonix.geometry.ILinePattern pattern, int color, double lineStyleScale, int penWidth, bool screenPoints)
		{
			com.ms.wfc.ui.Pen pen = getPatternPen(pattern, lineStyleScale, color, penWidth);
			drawOffscreenLines(points, pen != null ? pen : getPen(getColor(color), com.ms.wfc.ui.PenStyle.SOLID, penWidth));
		}

		private void drawOffscreenLines(com.ms.wfc.ui.Point[] points, com.ms.wfc.ui.Pen pen)
		{
			lock (this)
			{
				if (!allowOffScreenRender)
					return;
				try
				{
					startOffscreenRendering();
					offscreenGraphics.setPen(pen);
					offscreenGraphics.drawLines(points);
				}
				catch (System.Exception ex)
				{
					ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
				}
				finally
				{
					stopOffscreenRendering();
				}
			}
		}

		public static com.ms.wfc.ui.Color getColor(int color)
		{
			return getColor(ColorScheme.convertColorIntToWFCColor(color));
		}
	
		private partial class PatternPen
		{
			internal GeometryCanvas outerCanvas;
		}

		/// <summary>A pen's colour value, style and width, the key of the canvas's pen cache.</summary>
		private partial class PenDefinition
		{
			internal GeometryCanvas outerCanvas;
			internal int color;
			internal int style;
			internal int width;
		}

		/// <summary>A line of status text: column and row offsets, width in columns, colours and text.</summary>
		private partial class StatusText
		{
			internal int xOffset;
			internal int width;
			internal int yOffset;
			internal int foregroundColor;
			internal int backgroundColor;
			internal string text;
			internal bool isVisible;
		}

		private partial class OverlayImage
		{
			internal com.ms.wfc.ui.Image image;
			internal com.ms.wfc.ui.Point location;
			internal bool isVisible;
		}

		public partial class FrameAdapterSponsor
		{
			internal GeometryCanvas outerCanvas;
		}

		public partial class LightDescription
		{
			internal int lightType;
			internal int diffuseColor;
			internal int specularColor;
			internal VectorXYZ direction;
			internal PointXYZ position;
			internal float range;
			internal float constantAttenuation;
			internal float linearAttenuation;
			internal float quadraticAttenuation;
			internal AngleUV theta;
			internal AngleUV phi;
			internal float fallOff;
			internal bool locateRelativeToCamera;
		}
}
}
