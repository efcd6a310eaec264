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
		private GeometryContext context;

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

		private bool hasShownDisplayError;

		private bool allowOffScreenRender;

		private bool active;

		private bool printOverrideColor;

		private com.ms.wfc.ui.Point viewportSize;

		private com.ms.wfc.ui.Image indicatorImage;

		private com.ms.wfc.ui.Font currentFont;

		private int suspendMeshRefining;

		private com.ms.wfc.ui.PaintEventHandler onOverrideRenderHandler;

		private com.ms.wfc.ui.PaintEventHandler onOverride3DRenderHandler;

		private com.ms.wfc.ui.PaintEventHandler onPostRenderHandler;

		private com.ms.wfc.ui.PaintEventHandler onPost3DRenderHandler;

		private com.ms.wfc.core.EventHandler extentsProviderHandler;
	}
}
