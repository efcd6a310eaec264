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

		private ExtentUV sceneExtents;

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
