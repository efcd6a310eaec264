/*
 * Drives a dialog page where the user picks a stored design model, previews and orients it,
 * chooses which projected views to create, and sets scale and detailing options before standard
 * views are added to the drawing sheet. The constructor builds the controls and fills the model
 * combo. Picking a model loads or reuses a design session cached in openedSession, points the
 * preview's design context at it, and rebuilds the configuration and exploded-view combos. Arrow
 * buttons compose quarter turns onto a shared orientation transform, view toggles edit a set of
 * view names, and checkbox handlers keep the options consistent through the internalChange guard.
 * On OK, processOk gathers all of this into a Standard3ViewPlugin, while a nested observer refits
 * the preview as loading notes arrive.
 */
using com.renvonix.repository;
using java.lang;
using com.renvonix.design.client;
using com.renvonix.design;
using com.renvonix.design.app;
using com.renvonix.design.SM;
using com.renvonix.utils;
using com.renvonix.ui;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.ms.wfc.core;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.design.ui;
using com.renvonix.drawing.client;
using com.renvonix.net.collaboration;
using com.renvonix.app;
using com.renvonix.ui.directX;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;
using JCursor = com.ms.wfc.ui.Cursor;
using com.renvonix.executive.locale;

namespace com.renvonix.drawing.app
{
    [JavaInterfaces("2;com/renvonix/ui/IDialogObserver;com/renvonix/design/app/IDesignSceneOwner;")]
	public partial class StandardViewCreationPage : StandardPage, IDialogObserver, IDesignSceneOwner
	{
		/// <summary>
		/// The 3D preview surface. The constructor builds it before initForm because initForm wraps
		/// it in borderedCanvas, and dispose removes it from the page and nulls the field.
		/// </summary>
		private com.renvonix.ui.directX.GeometryCanvas canvas;

        /// <summary>
        /// Left edges of the view-selection grid columns, 55 pixels apart. COL1 also sets the x
        /// position of the first checkbox column in both option groups.
        /// </summary>
        private const int COL1 = 10;
        private const int COL2 = 65;        
        private const int COL3 = 120;        
        private const int COL4 = 175;        
        
        /// <summary>
        /// Top edges of the three grid rows, 60 pixels apart. ROW1 holds the buttons that toggle
        /// TOP_LEFT, TOP and TOP_RIGHT, ROW2 the LEFT, FRONT, RIGHT and BACK buttons, and ROW3 the
        /// bottom three.
        /// </summary>
        private const int ROW1 = 25;
        private const int ROW2 = 85;
        private const int ROW3 = 145;

        /// <summary>
        /// Shared by all six arrow buttons; each button picks its own image from it by a localized
        /// index.
        /// </summary>
        private static readonly ImageList arrowImageList = LImageList.getLocalizedImageList("DRAWING_VIEWER_ICONS");		

        /// <summary>
        /// Starts true. loadDesign clears it, ContextObserver sets it again, and processOk passes
        /// the current value to Standard3ViewPlugin.
        /// </summary>
        private bool isLoadingComplete = true;
        private java.util.Observer contextObserver;
        private DrawingBrowser browser;

        /// <summary>
        /// The model version that the preview and the session lookups refer to. updateCanvas sets
        /// it from the model combo, and getSubDesignSession uses it as the key into openedSession.
        /// </summary>
        private RepositoryVersionReference currentVersion;
        /// <summary>
        /// Holds the orientation transform of the primary view. The arrow buttons multiply onto it,
        /// model changes and newly browsed models reset it to identity, and processOk hands it to
        /// Standard3ViewPlugin.
        /// </summary>
        private CustomOrientationMediator customOrientationMediator;
		private GeneralOptionsMediator generalOptionsMediator = new GeneralOptionsMediator();
        private DesignContext designContext = new DesignContext();
        /// <summary>
        /// Renders designContext into canvas; dispose terminates it after the context has closed.
        /// </summary>
        private DesignSceneViewerForDrawingDialog designSceneViewer;
                
        private FlatComboBox explodedViewsCombo = new FlatComboBox();
        private FlatComboBox configurationsCombo = new FlatComboBox();
        private FlatLabel explodedViewsLabel = new FlatLabel();
        private FlatLabel configurationsLabel = new FlatLabel();
        /// <summary>
        /// Set by showViewCreationPage; the handlers re-run the OK check through it.
        /// </summary>
        private StandardDialog dialog;
        /// <summary>
        /// Non-null only between showOrientationDialog(true) and showOrientationDialog(false).
        /// </summary>
        private CustomOrientationPage orientationPage;
        private com.renvonix.repository.ui.InsertDesignPage insertDesignPage;
        private FlatButton browseButton = new FlatButton();
        private FlatComboBox modelCombo = new FlatComboBox();        
        /// <summary>
        /// Kept after showFileBrowseDialog returns so that showPageModal can read the browser's
        /// result.
        /// </summary>
        private OpenDialogHelper openDialog;

        private FlatGroupBox modelGroup = new FlatGroupBox();
        private FlatGroupBox primaryViewGroup = new FlatGroupBox();
        private FlatButton primaryViewButton = new FlatButton();
        private ImageButton leftButton = new ImageButton();
        private ImageButton rightButton = new ImageButton();
        private ImageButton upButton = new ImageButton();
        private ImageButton downButton = new ImageButton();
        private ImageButton leftRotateButton = new ImageButton();
        private ImageButton rightRotateButton = new ImageButton();
        private FlatGroupBox viewSelectionGroup = new FlatGroupBox();
        private ToggleButton viewTLButton;
        private ToggleButton viewZXButton;
        private ToggleButton viewTRButton;
        private ToggleButton viewZYButton;
        private ToggleButton viewXYButton;
        private ToggleButton viewYZButton;
        private ToggleButton viewYXButton;
        private ToggleButton viewBLButton;
        private ToggleButton viewXZButton;
        private ToggleButton viewBRButton;

        /// <summary>
        /// Names of the views to create, such as FRONT or TOP_LEFT. switchState toggles membership,
        /// canEnableOk refuses an empty set, and processOk hands the sequence to
        /// Standard3ViewPlugin. Its starting contents must match the toggle buttons' pressed
        /// states, and setDefaultSelectedViews and initForm both derive those from
        /// useThirdAngleProjection.
        /// </summary>
        private Sequence selectedViews = new com.fenvovio.jgl.Array();

        private FlatLabel frontViewLabel = new FlatLabel();
        private FlatLabel topViewLabel = new FlatLabel();
        private FlatLabel rightViewLabel = new FlatLabel();
        
        private FlatButton moreOptionsButton = new FlatButton();
        private FlatGroupBox viewCreationOptionsGroup = new FlatGroupBox();

        /// <summary>
        /// Cache of design sessions keyed by RepositoryVersionReference. initModels seeds it from
        /// the drawing session and getSubDesignSession adds sessions it loads. showPageModal checks
        /// its size to learn whether any model is ready.
        /// </summary>
        private HashMap openedSession = new HashMap();
        /// <summary>
        /// Guard set around programmatic setChecked calls so that the check-state handlers return
        /// at once. For example, when a detail box is unticked, the handler unticks Select all
        /// under this guard, so onSelectAllStateChanged does not clear every other box.
        /// </summary>
        private bool internalChange = false;
        
        private FlatCheckBox hiddenLinesCheckBox = new FlatCheckBox();        
        private FlatCheckBox tangentEdgesCheckBox = new FlatCheckBox();
        private FlatCheckBox designDimensionCheck = new FlatCheckBox();       
        private FlatCheckBox centerMarksCheckBox = new FlatCheckBox(); 
        private FlatCheckBox centerLinesCheckBox = new FlatCheckBox(); 
        private FlatCheckBox bendCentersCheckBox = new FlatCheckBox();
        private FlatCheckBox holeCalloutsCheckBox = new FlatCheckBox();        
        private FlatCheckBox externalThreadCalloutsCheckBox = new FlatCheckBox();        
        private FlatCheckBox cosmeticThreadsCheckBox = new FlatCheckBox();        
        private FlatCheckBox explodedViewAuxDataCheckBox = new FlatCheckBox();        
        private FlatCheckBox selectAll = new FlatCheckBox();
        private FlatGroupBox viewDetailingOptionsGroup = new FlatGroupBox();                   
        /// <summary>
        /// The drawing's detailing defaults; the initial box states and the projection-dependent
        /// layout are both read from it.
        /// </summary>
        private DetailingOptions detailingOptions;
        private FlatCheckBox generateDraftViewsCheckBox = new FlatCheckBox();
        private FlatCheckBox useSheetScaleCheck = new FlatCheckBox();
        private FlatCheckBox projectFlatPattern = new FlatCheckBox();
        
        /// <summary>
        /// Set only while the flat pattern is projected. It holds the flat body's extents joined
        /// with the design's and is used to zoom the preview; otherwise it is null.
        /// </summary>
        private ExtentXYZ flattenedBodyExtents = null; 
        /// <summary>
        /// The flat body's own extents, without the design added. processOk passes it to
        /// Standard3ViewPlugin, and it is null whenever no flat pattern is shown.
        /// </summary>
        private ExtentXYZ flatBodyDesignExtents = null;
          
        private FlatLabel scaleLabel = new FlatLabel();
        private FlatLabel colonLabel = new FlatLabel();
        
        private FlatEdit numeratorEdit = new FlatEdit();
        private FlatEdit denominatorEdit = new FlatEdit();
        private FlatLabel missingConfigurationLabel = new FlatLabel();

        /// <summary>
        /// When true, canEnableOk refuses OK and the primary view button ends disabled.
        /// </summary>
        private bool foundMissingConfiguration = false;

        /// <summary>
        /// Captured from the root design on each model change. processCancel restores it on the
        /// root session, and processOk passes it to Standard3ViewPlugin together with
        /// designSession.
        /// </summary>
        private IDesignConfiguration activeConfiguration = null;
        private IDesignSession designSession = null;

        /// <summary>
        /// The decorator around canvas; it, not the canvas, sits in primaryViewGroup.
        /// changeControlsStatus hides it in favour of missingConfigurationLabel.
        /// </summary>
        private BorderDecorator borderedCanvas = null;

        /// <summary>
        /// Whether the page is grown to show both option groups; onMoreOptions flips it on each
        /// click.
        /// </summary>
        private bool showMoreOptions = false;

        /// <summary>
        /// Read once per page from the application's advanced render state. It gates the
        /// draft-views checkbox and, through it, whether processOk asks for FHL metadata.
        /// </summary>
        private bool fhlAvailable = ApplicationContext.getAdvancedRenderState() == 1;

        /// <summary>
        /// Set by ContextObserver from one note type and cleared after it refits the preview, so
        /// each batch of such notes gives at most one refit.
        /// </summary>
        private bool partLoaded = false;
        /// <summary>
        /// True only while updateCanvas rebuilds the exploded-view and configuration combos;
        /// setZoomToFitCanvas does nothing while it is set.
        /// </summary>
        private bool sceneViewerUpdated = false;

        /// <summary>
        /// Order matters here. The canvas and scene viewer come first because initForm wraps the
        /// canvas. detailingOptions must be read before setDefaultSelectedViews and initForm, since
        /// both branch on its projection setting. initModels runs after initForm so that the model
        /// combo and its handlers exist. The context observer is registered last, and dispose
        /// removes it again.
        /// </summary>
        public StandardViewCreationPage(DrawingBrowser browser, RepositoryVersionReference designVersion)
        {
            canvas = new GeometryCanvas(true, 30);
            designSceneViewer = new DesignSceneViewerForDrawingDialog(designContext, canvas);
            this.setLocalizationMode(2);
            this.browser = browser;

            detailingOptions = browser.getContext().getDetailingOptions();
            customOrientationMediator = this.getContext().getCustomOrientationMediator();

            setDefaultSelectedViews();
            initForm();

            initModels(designVersion);

            setHelpID("DLG_STANDARD_VIEW_TITLE");
            this.setLayout(0);            
            contextObserver = new ContextObserver(this);

            browser.getContext().addObserver(contextObserver);
            browser.setViewCreationPageActive(true);
           
        }
        
		/// <summary>
		/// Tears down in roughly the reverse order of the constructor. The browser is told the page
		/// is inactive and the observer is detached before the drawing session's loading thread
		/// stops. The design context closes before its scene viewer terminates, the canvas is taken
		/// off the page before base.dispose, and general options are committed last.
		/// </summary>
		public override void  dispose()
		{
			browser.setViewCreationPageActive(false);
			if (contextObserver != null)
			{
                browser.getContext().deleteObserver(contextObserver);
			}
			browser.getContext().getSession().stopLoadingThread();
			if (designContext != null)
			{
                designContext.close();
				if (this.designSceneViewer != null)
				{
                    this.designSceneViewer.terminate();
				}
			}
            if (this.canvas != null)
            {
                this.remove(this.canvas);
                this.canvas = null;
            }
			designSceneViewer = null;

			base.dispose();
			generalOptionsMediator.commit();
		}
		
		/// <summary>
		/// Part of IDesignSceneOwner; returns the page's own design context, which is separate from
		/// the drawing browser's context.
		/// </summary>
		public virtual DesignContext getContext()
		{
			return this.designContext;
		}
		
		public virtual DesignSceneViewer getActiveSceneViewer()
		{
			return this.designSceneViewer;
		}
		
		/// <summary>
		/// True only while a page built by showOrientationDialog exists and is visible.
		/// </summary>
		public virtual bool isOrientationDialogShowing()
		{
			return this.orientationPage != null && this.orientationPage.getVisible() == true;
		}
		
		public virtual bool isRotationDialogShowing()
		{
			return false;
		}
        
		/// <summary>
		/// Copies a saved viewpoint onto the preview: perspective mode on the viewer, then
		/// transform and viewport extents on the canvas, then an invalidate so the viewer redraws.
		/// </summary>
		public virtual void  setViewPoint(com.renvonix.collaboration.ViewPoint @event, bool force)
		{
            designSceneViewer.setPerspective(@event.isPerspective);
            this.canvas.setSceneTransform(@event.transform);
            this.canvas.setViewportExtents(@event.extents);
			this.designSceneViewer.invalidate();
		}
		
		/// <summary>
		/// Showing always builds a fresh CustomOrientationPage. Hiding closes it, disposes it and
		/// forgets it, and does nothing when no page exists.
		/// </summary>
		public virtual void  showOrientationDialog(bool show)
		{
			if (show == true)
			{
				orientationPage = new CustomOrientationPage(this, false);
				orientationPage.showPage();
			}
			else
			{
				if (this.orientationPage != null)
				{
					this.orientationPage.close();
					this.orientationPage.dispose();
					this.orientationPage = null;
				}
			}
		}
		
		public virtual void  showRotationDialog(bool show)
		{
		}
		
		/// <summary>
		/// OK stays off until at least one view is selected, a model is listed, no configuration is
		/// reported missing, and the configurations combo yields an ID. For example, a design with
		/// no configurations leaves the combo empty, getSelectedConfigID returns null, and OK stays
		/// disabled.
		/// </summary>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			if (selectedViews.isEmpty() == true || hasModelToDisplay() == false || foundMissingConfiguration == true ||
                this.getSelectedConfigID() == null)
				return false;
			return true;
		}
		
		/// <summary>
		/// Undoes the preview's side effects. It redraws the sheet, re-applies the configuration
		/// captured at the last model change on the root session, closes any orientation page and
		/// stops the drawing session's loader. Failures are printed and reported, never rethrown.
		/// </summary>
		public virtual void  processCancel(StandardDialog dialog)
		{
			try
			{
				this.browser.getActiveSheetViewer().getCanvas().render();

                if (designContext != null)
                    designContext.getRootSession().setActiveConfigurationForDesign(activeConfiguration, true, true);

                if (orientationPage != null)
                    showOrientationDialog(false);
                
                browser.getContext().getSession().stopLoadingThread();
            }
			catch (System.Exception e)
			{
                java.lang.System.@out.println("Exception in StandardViewCreationPage.processCancel () - " + e.Message);
                ApplicationContext.report(e);                
            }
		}
		
		/// <summary>
		/// Returns true once the views have been handed to Standard3ViewPlugin. It returns false
		/// when the user cancels the FHL notice or when any step in the try block throws.
		/// </summary>
		public virtual bool processOk(StandardDialog dialog)
		{
            DrawingContext drawingContext = browser.getContext();
            try
            {
                if (orientationPage != null)
                    showOrientationDialog(false);

                bool generateDraftViews = generateDraftViewsCheckBox.getChecked();
                // FHL metadata needs both the draft-views checkbox and fhlAvailable. Orientation
                // is suppressed whenever metadata is not generated.
                bool generateFHLMetadata = (generateDraftViews && fhlAvailable) ? true : false;
                bool suppressOrientation = !generateFHLMetadata;

		        bool generateCenterMarks = centerMarksCheckBox.getChecked();
		        bool generateCenterLines = centerLinesCheckBox.getChecked();
		        bool generateBendCenters = bendCentersCheckBox.getChecked();
		        bool generateHoleCallouts = holeCalloutsCheckBox.getChecked();
		        bool generateCosmeticThreads = cosmeticThreadsCheckBox.getChecked();
		        bool includeExplodeViewAuxData = explodedViewAuxDataCheckBox.getChecked();
		        bool projectDesignDimensions = designDimensionCheck.getChecked();
		        bool projectHiddenLines = hiddenLinesCheckBox.getChecked();
		        bool projectTangentEdges = tangentEdgesCheckBox.getChecked();
		        bool generateExternalThreadCallouts = externalThreadCalloutsCheckBox.getChecked();	   

                // For FHL, the root design comes from the cached session for currentVersion, or
                // getSubDesignSession loads it. An assembly whose configurations carry
                // inter-design relations gets orientation suppressed and a notice. Cancel on that
                // notice returns false before anything is created; OK goes on.
                if (generateFHLMetadata)
                {
                    object session = openedSession.get(currentVersion);

                    IDesignSession rootSession = session == null ? getSubDesignSession() : (IDesignSession)session;
                    IDesign rootDesign = rootSession.getWorkspace().getOwnedDesign();

                    bool bVariants = false;
                    if (rootDesign is IDesignAssembly)
                    {
                        IDesignAssembly assembly = (IDesignAssembly)rootDesign;                      
                        bVariants = assembly.hasMultipleConfigsWithInterDesignRelations();
                        if (bVariants == true)
                        {
						    suppressOrientation = true;
                            int result = MessageBox.show(LString.getLocalizedString("PROJECT_FHL_NOT_SUPPORTED"), this.getText(), MessageBox.OKCANCEL | MessageBox.ICONINFORMATION);
                            if (result == DialogResult.CANCEL)
                                return false;
                        }
                    }

                }
  
                // The Default entry of the exploded-view combo holds null, so null here means no
                // exploded view. An empty combo, as for parts, also leaves it null.
                IAssemblyExplodedView explodedView = null;			

                if (explodedViewsCombo.getSelectedItem() != null)
				    explodedView = (IAssemblyExplodedView) ((ComboBoxHelper)explodedViewsCombo.getSelectedItem()).getValue();

                // The drawing context takes the chosen version and exploded view before the views
                // are built, and the sheet is redrawn.
                drawingContext.setViewDesignVersion(currentVersion, explodedView);
                browser.getActiveSheetViewer().getCanvas().render();
		 
                // The scale comes from the two edit boxes as text, for example 1 and 4 for 1:4.
                // Text that does not parse throws, and the catch turns that into false.
                double number = Double.valueOf(numeratorEdit.getText()).doubleValue();
                double number2 = Double.valueOf(denominatorEdit.getText()).doubleValue();

                // The background loader is stopped before the plugin is built.
                browser.getContext().getSession().stopLoadingThread();
                
                // Configuration and session come from the fields captured in
                // onModelComboSelectionChanged, the orientation from the mediator, and
                // flatBodyDesignExtents from the flat-pattern handler. initContext then starts the
                // generation.
                Standard3ViewPlugin viewGenerator = new Standard3ViewPlugin(selectedViews,
                                                        activeConfiguration,
                                                        designSession, customOrientationMediator.getSelectedTransform(),
                                                        projectFlatPattern.getChecked(),
                                                        browser.getBusyBodyContextObject(),
                                                        number, number2, projectDesignDimensions,
                                                        generateCenterMarks, generateCenterLines,
                                                        generateBendCenters, generateHoleCallouts,
                                                        generateExternalThreadCallouts,
                                                        generateCosmeticThreads, includeExplodeViewAuxData,
                                                        projectHiddenLines, projectTangentEdges,
                                                        suppressOrientation, isLoadingComplete,
                                                        flatBodyDesignExtents, browser);

                viewGenerator.initContext();
            }
            catch (System.Exception e)
            {
                java.lang.System.@out.println("Exception in StandardViewCreationPage.processOK () - " + e.Message);
                ApplicationContext.report(e);   
                return false;
            }
            return true;
        }
		
		/// <summary>
		/// With a listed model and at least one cached session, the dialog opens at once. Otherwise
		/// the repository browser opens first. If it returns OK with a session now loaded, the
		/// dialog opens; if it returns OK with none loaded, this method runs again. Any other
		/// result disposes the page. Focus then returns to the sheet canvas.
		/// </summary>
		public virtual void  showPageModal()
		{
			if (hasModelToDisplay() && this.openedSession.size() > 0)
				showViewCreationPage();
			else
			{
				showFileBrowseDialog();
				if (openDialog.getDialogResult().Equals(System.Windows.Forms.DialogResult.OK))
				{
					if (this.openedSession.size() > 0)
						showViewCreationPage();
					else
						showPageModal();
				}
				else
					dispose();
			}
			browser.getActiveSheetViewer().getCanvas().focus();
		}
		
        /// <summary>
        /// Runs when the control is created, after the constructor, and seeds the option boxes.
        /// Draft views follow the workspace FHL flag but are enabled only when fhlAvailable. The
        /// detailing boxes follow detailingOptions, bend centers are enabled only with the flat
        /// pattern ticked, and trails stay disabled until an exploded view is picked.
        /// </summary>
        public override void onCreateControl()
        {
            base.onCreateControl();
            IDrawingSession session = browser.getContext().getSession();
            IDrawingWorkspace ws = session.getWorkspace();
            bool fhlEnabled = ws.getEnableFHL();
            generateDraftViewsCheckBox.setChecked(fhlEnabled);
            generateDraftViewsCheckBox.setEnabled(fhlAvailable);
            bendCentersCheckBox.setEnabled(projectFlatPattern.getChecked());
            designDimensionCheck.setChecked(detailingOptions.autoProjectDesignDimensions);
            centerMarksCheckBox.setChecked(detailingOptions.autoCreateCenterMarks);
            centerLinesCheckBox.setChecked(detailingOptions.autoCreateCenterLines);
            bendCentersCheckBox.setChecked(detailingOptions.autoCreateBendCenters);
            holeCalloutsCheckBox.setChecked(detailingOptions.autoCreateHoleCallouts);
            externalThreadCalloutsCheckBox.setChecked(detailingOptions.autoCreateExternalThreadCallouts);
            cosmeticThreadsCheckBox.setChecked(detailingOptions.autoCreateCosmeticThreads);
            explodedViewAuxDataCheckBox.setEnabled(false);
        }
        
		/// <summary>
		/// Grows or shrinks the page by both option groups' heights plus a scaled 8-pixel gap for
		/// each. At a logical scaling of 1 with initForm's sizes, deltaH is 40 + 8 + 115 + 8 = 171,
		/// so the 365-pixel page becomes 536, which reaches the detailing group's bottom edge at
		/// 420 + 115 = 535. bFlag is always true, so the XOR just flips showMoreOptions.
		/// </summary>
		private void  onMoreOptions(object source, Event @event)
		{
            bool bFlag = true;			
            float myScreenRatio = (float)GraphicsHelper.getLogicalScalingY();
			int deltaH = ((viewCreationOptionsGroup.getHeight() + Math.round(myScreenRatio * 8)) + (viewDetailingOptionsGroup.getHeight() + Math.round(myScreenRatio * 8)));
			int width = this.getWidth();
			int height = this.getHeight();
			showMoreOptions ^= bFlag;
			if (showMoreOptions == true)
			{
				height += deltaH;				
				moreOptionsButton.setText(LString.getLocalizedString("RENVONIX_FEWER_OPTIONS"));
                this.setClientSize(new Point(width, height));
			}
			else
			{
				height -= deltaH;				
				moreOptionsButton.setText(LString.getLocalizedString("RENVONIX_MORE_OPTIONS"));
                this.setClientSize(new Point(width, height));
			}

		}
		
		/// <summary>
		/// Design dimensions are offered only when the root design is not an assembly. The box is
		/// ticked when it is enabled and either the detailing default or Select all asks for it.
		/// For an assembly, the box ends disabled and unticked.
		/// </summary>
		private void  activateDesignDimensionCheck()
		{
            IDesign design = designContext.getRootDesign().getDesign();
            bool enabled = design is IDesignAssembly?false:true;
			this.designDimensionCheck.setEnabled(enabled);
			this.designDimensionCheck.setChecked(enabled && (detailingOptions.autoProjectDesignDimensions || selectAll.getChecked())?true:false);
		}
		
		/// <summary>
		/// Adds an entry only when removeOlderModelVersion allows it. With version 3 of a design
		/// listed, adding version 5 replaces it, while adding version 2 or 3 adds nothing.
		/// selectFlag decides whether the new entry is selected.
		/// </summary>
		private void  addNewModel(RepositoryVersionReference designVersion, bool selectFlag)
		{
			bool toAdd = removeOlderModelVersion(designVersion);
			if (toAdd == true)
			{
                ComboBoxHelper item = new ComboBoxHelper(designVersion.toDisplayString(), designVersion);
				modelCombo.addItem(item);
				if (selectFlag == true)
					modelCombo.setSelectedItem(item);
			}
		}
		
		/// <summary>
		/// Returns null when the combo is empty or nothing is selected; otherwise returns the ID of
		/// the selected configuration instance. canEnableOk relies on the null to keep OK off.
		/// </summary>
		private Integer getSelectedConfigID()
		{
			Integer offsetDensity = null;
			if (configurationsCombo.getItemCount() > 0)
			{
				ComboBoxHelper helper = (ComboBoxHelper) configurationsCombo.getSelectedItem();
				if (helper != null)
				{
					DesignConfigurationInstance instance = (DesignConfigurationInstance) helper.getValue();
					offsetDensity = instance.getID();
				}
			}
			return offsetDensity;
		}
		
		/// <summary>
		/// The variant with no version to fall back to: a failed load leaves currentVersion at the
		/// version that failed.
		/// </summary>
		private IDesignSession getSubDesignSession()
		{
            return getSubDesignSession(null);
		}

        /// <summary>
        /// Loads or reuses the design session for currentVersion under a busy indicator. A cached
        /// session is returned directly. Otherwise the drawing session's obsolete-version set is
        /// saved and the shell preloads the version; on success the sub-session is cached, with
        /// parts fully loaded. On failure, currentVersion and the saved set are restored when
        /// previousCurrentVersion is given, and null is returned. The finally block stops the busy
        /// indicator on every path, including that early return.
        /// </summary>
        private IDesignSession getSubDesignSession(RepositoryVersionReference previousCurrentVersion)
		{
            IDrawingSession drawingSession = browser.getContext().getSession();
            IDesignSession currentSession = null;
            IBusyBodyContextObject busyBodyContext = drawingSession.getBusyBodyContext();
            HashSet oldObsolutePartSetList = null;
			try
			{
				// The busy indicator starts before the cache lookup, so a cached hit also passes
				// through consume and stop.
				BusyBodyManager.start(busyBodyContext, 1L);
                if (openedSession.get(currentVersion) != null)
					currentSession = (IDesignSession) openedSession.get(currentVersion);
				else
				{
                    oldObsolutePartSetList = drawingSession.getObsoleteVersionSet();
                    ClientShell clientShell = (ClientShell)browser.getCommandShell();
					bool bRetVal = clientShell.preloadRepositorySubSession(currentVersion, drawingSession, false, false);
                    if (bRetVal == true)
					{
                        currentSession = (IDesignSession)drawingSession.getSubSessionForVersion(currentVersion);
                        // Parts get their full workspace loaded here; other designs are cached as
                        // preloaded.
                        if (currentSession.getWorkspace().getOwnedDesign() is IDesignPart)
                            currentSession.loadFullWorkspace();
						
                        if (currentSession != null)
						    openedSession.add(currentVersion, currentSession);
					}
					else
					{
                        if (previousCurrentVersion != null)
						{
                            currentVersion = previousCurrentVersion;
                            drawingSession.setObsoleteVersionSet(oldObsolutePartSetList);
						}
						return null;
					}
				}
                BusyBodyManager.consume(busyBodyContext);
			}
			finally
			{
				BusyBodyManager.stop(busyBodyContext);
			}
			return currentSession;
		}
		
        /// <summary>
        /// Fills the model combo from three sources in order. First comes the version passed in,
        /// which is selected. Next come versions the drawing already holds as design sub-sessions,
        /// which are also cached in openedSession. Last come versions open in the shell's design
        /// browsers. Temporary references are skipped throughout, and addNewModel keeps only the
        /// newest version of each design. beginUpdate and endUpdate bracket the whole fill.
        /// </summary>
        private void initModels(RepositoryVersionReference designVersion)
		{
			modelCombo.beginUpdate();
			bool addInfo = false;
			if (designVersion != null && designVersion.isTemporaryReference() == false)
			{
				this.addNewModel(designVersion, true);
				addInfo = true;
			}

            IDrawingSession drawingSession = browser.getContext().getSession();
            java.util.Enumeration elements = drawingSession.getAllVersions().elements();

			while (elements.hasMoreElements())
			{
                RepositoryVersionReference version = (RepositoryVersionReference)elements.nextElement();
                IEngineeringSession subSession = drawingSession.getSubSessionForVersion(version);
                if (subSession is IDesignSession && subSession.getsessionType() == 1 && version.isTemporaryReference() == false)
				{
                    openedSession.put(version, subSession);
                    this.addNewModel(version, false);
				}
			}
			
			ClientShell clientShell = (ClientShell) browser.getCommandShell();
            Sequence vResult = clientShell == null ? null : clientShell.getWorkspaceBrowsers();
			if (vResult != null)
			{
				ForwardIterator iterator = vResult.start();

                while (iterator.hasMoreElements())
				{
                    object workspaceBrowser = iterator.nextElement();
                    if (workspaceBrowser is DesignBrowser)
                    {
                        DesignContext context = ((DesignBrowser)workspaceBrowser).getContext();
                        RepositoryVersionReference ver = context.getCurrentVersion();
                        // Versions from design browsers are listed but not cached;
                        // getSubDesignSession fetches their sessions later.
                        if (ver.isTemporaryReference() == false && context.getRootSession().getsessionType() == 1)
                            this.addNewModel(ver, false);
                    }
				}
			}
			
			// Without a passed-in version, the first listed model whose session loads becomes
			// selected. Each attempt sets currentVersion first because getSubDesignSession keys on
			// it. If none loads, nothing is selected and currentVersion stays at the last entry
			// tried.
			if (addInfo == false && this.hasModelToDisplay())
			{
                object[] items = modelCombo.getItems();
                for (int i = 0; i < items.Length; i++)
                {
                    ComboBoxHelper helper = (ComboBoxHelper)items[i];
                    this.setCurrentVersion((RepositoryVersionReference)helper.getValue());
                    if (this.getSubDesignSession() != null)
                    {
                        modelCombo.setSelectedItem(helper);
                        break;
                    }
                }
			}
			modelCombo.endUpdate();
		}
		
		/// <summary>
		/// A listed model is enough here; the check does not require its session to have loaded.
		/// </summary>
		private bool hasModelToDisplay()
		{
			return (modelCombo.getItemCount() > 0?true:false);
		}

        /// <summary>
        /// True only for a part root design that reports it can be flattened as sheet metal.
        /// </summary>
        private bool isDesignFlattenableSheetMetalPart()
        {
            IDesign design1 = designContext.getRootDesign().getDesign();
            return design1 is IDesignPart && ((IDesignPart)design1).isFlattenableSheetMetalPart();
        }

		/// <summary>
		/// Reloads the current version's design for the drawing with the given configuration, or
		/// with the design's active one when configID is null. isLoadingComplete is cleared first
		/// and stays false until ContextObserver sees the matching note. Background loading is
		/// switched on only around the load call, and the loader is unlocked afterwards. Nothing
		/// happens when the drawing holds no sub-session for currentVersion.
		/// </summary>
		private void  loadDesign(Integer configID)
		{
            IDrawingSession session = browser.getContext().getSession();
            IDesignSession designSession = (IDesignSession)session.getSubSessionForVersion(currentVersion);

            if (designSession != null)
			{
                isLoadingComplete = false;
                IDesign design = designSession.getWorkspace().getOwnedDesign();
				if (configID == null)
					configID = design.getActiveConfiguration().getId();

                session.loadDesignsInNewThread(true);
                session.loadDesignForDrawings(currentVersion, configID);
                session.loadDesignsInNewThread(false);
                session.unlockDesignLoader();

			}
		}
		
		private void  onBrowseButtonClicked(object source, Event @event)
		{
			showFileBrowseDialog();
		}
		
		/// <summary>
		/// Applies the picked exploded view to the preview session; the Default entry carries null.
		/// The trails box is offered only for a real exploded view and is ticked when Select all is
		/// on or the view shows its trails globally.
		/// </summary>
		private void  onExplodedViewsComboSelectionChanged(object source, Event @event)
		{
            ComboBoxHelper cH = (ComboBoxHelper)explodedViewsCombo.getSelectedItem();
			var av = (IAssemblyExplodedView) cH.getValue();
            designContext.getCurrentSession().editAssemblyExplodedView(av, false);
			
			explodedViewAuxDataCheckBox.setEnabled(av == null ? false : true);
			explodedViewAuxDataCheckBox.setChecked(av == null?false:selectAll.getChecked() == true || av.getGlobalTrailVisibility()?true:false);
            updateCanvas(false);
		}

        /// <summary>
        /// The chosen configuration is read when the views are made (getSelectedConfigID); the preview and OK follow it.
        /// </summary>
        private void onConfigurationsComboSelectionChanged(object source, Event @event)
        {
            updateCanvas(false);
            if (dialog != null)
                dialog.checkOk();
        }

        /// <summary>
        /// Switches the primary-view area between the preview and the missing-configuration
        /// message. The view, scale and design-dimension controls are enabled only when the
        /// configuration is present, and OK is re-checked when the dialog is open.
        /// </summary>
        private void changeControlsStatus(bool foundMissingConfiguration)
        {
            borderedCanvas.setVisible(!foundMissingConfiguration);
            missingConfigurationLabel.setVisible(foundMissingConfiguration);
            viewSelectionGroup.setEnabled(!foundMissingConfiguration);
            primaryViewGroup.setEnabled(!foundMissingConfiguration);
            designDimensionCheck.setEnabled(!foundMissingConfiguration);
            numeratorEdit.setEnabled(!foundMissingConfiguration);
            denominatorEdit.setEnabled(!foundMissingConfiguration);
            scaleLabel.setEnabled(!foundMissingConfiguration);
            useSheetScaleCheck.setEnabled(!foundMissingConfiguration);
            missingConfigurationLabel.setEnabled(foundMissingConfiguration);
            if (dialog != null)
                dialog.checkOk();
        }

        /// <summary>
        /// Each arrow composes a quarter turn onto the current orientation. Down and up are +90 and
        /// -90 degrees about X, right and left +90 and -90 about Y, and left-rotate and
        /// right-rotate +90 and -90 about Z. Opposite buttons cancel, so down followed by up
        /// returns the transform to where it started.
        /// </summary>
        private void  onDownButtonClicked(object source, Event @event)
		{
			setTransform(TransformXYZ.newRotationAboutX(AngleUV.HALF_PI));
		}
		
		private void  onLeftButtonClicked(object source, Event @event)
		{
			setTransform(TransformXYZ.newRotationAboutY(AngleUV.HALF_PI.reverse()));
		}
		
		private void  onLeftRotateButtonClicked(object source, Event @event)
		{
			setTransform(TransformXYZ.newRotationAboutZ(AngleUV.HALF_PI));
		}
		
		/// <summary>
		/// Resets the page for a newly picked model: identity orientation, flat pattern off and
		/// flat extents cleared, then updateCanvas(true) loads the session and rebuilds both
		/// combos. Only after that are activeConfiguration and designSession captured, because they
		/// are read from the context that updateCanvas has just set. The wait cursor is restored in
		/// finally.
		/// </summary>
		private void  onModelComboSelectionChanged(object source, Event @event)
		{
            bool bFlag = true;
            JCursor currentCursor = this.getCursor();
            this.setCursor(JCursor.WAIT);
			try
			{
				customOrientationMediator.setSelectedTransform(TransformXYZ.IDENTITY_TRANSFORM);
				// internalChange keeps onProjectFlatPatternStateChanged from reacting to this
				// reset.
				internalChange = true;
				projectFlatPattern.setChecked(false);
				internalChange = false;

                flattenedBodyExtents = null;
                flatBodyDesignExtents = null;

                updateCanvas(true);
                
				if (hasModelToDisplay() == true)
				{
                    if (designContext != null)
                        activeConfiguration = designContext.getRootDesign().getDesign().getActiveConfiguration();
                    designSession = designContext.getRootSession();

					primaryViewButton.setEnabled(true);			
                    projectFlatPattern.setEnabled(false);
					bendCentersCheckBox.setEnabled(false);

					explodedViewAuxDataCheckBox.setEnabled(false);

					internalChange = true;
					explodedViewAuxDataCheckBox.setChecked(false);
					bendCentersCheckBox.setChecked(false);
					internalChange = false;

					// For a flattenable sheet-metal part already in a flatten state, the box is
					// shown ticked but left disabled. Otherwise the box becomes available for the
					// user to tick.
					if (isDesignFlattenableSheetMetalPart() == true)
					{
                        IDesign design = designContext.getRootDesign().getDesign();
                        IDesignState currentState = ((IDesignPart)design).getCurrentState();
                        if (currentState != null && currentState.getOperation() is IFlattenOperation)
						{
							internalChange = true;
							projectFlatPattern.setChecked(true);
							internalChange = false;
						}
						else
							projectFlatPattern.setEnabled(true);
					}
					
					activateDesignDimensionCheck();
				}
				else
					primaryViewButton.setEnabled(false);
			}
			finally
			{
				this.setCursor(currentCursor);
			}
			primaryViewButton.setEnabled(foundMissingConfiguration == true?false:bFlag);
		}
             
		private void  onPrimaryButtonClicked(object source, Event @event)
		{
			showOrientationDialog(true);
		}
		
		/// <summary>
		/// Swaps the part's preview mesh for its flat sheet-metal body, or back. The cast to
		/// PartInstance expects a part; onModelComboSelectionChanged enables this box only inside
		/// its flattenable sheet-metal branch.
		/// </summary>
		private void  onProjectFlatPatternStateChanged(object source, Event @event)
		{
			if (internalChange == true)
                return;

            JCursor currentCursor = this.getCursor();
            this.setCursor(JCursor.WAIT);
            
			PartInstance instance = (PartInstance) getContext().getCurrentDesign();

			bool Flag = projectFlatPattern.getChecked();
			if (Flag == true)
			{
				try
				{
                    // When the box is ticked, the flat copy's mesh overrides the part's and the
                    // scale is computed from the flat body alone. The zoom uses the flat body's
                    // extents joined with the design's so that both fit. The copy is released with
                    // clearSMFlattenBody once its mesh and extents are taken, and design
                    // dimensions are unticked and disabled. A null copy changes nothing here.
                    ISolidBody solidBody = instance.getPart().getSMBodyFlattenCopy();
					if (solidBody != null)
					{
						designSceneViewer.overridePartMesh(instance, solidBody.createMesh());
						flattenedBodyExtents = solidBody.getExtents();
                        flatBodyDesignExtents = flattenedBodyExtents;

                        ExtentXYZ designExtents = instance.getDesign().getExtents();
                        flattenedBodyExtents = flattenedBodyExtents.add(designExtents);

						
						updateScale(solidBody);
						designSceneViewer.zoomToExtents(flattenedBodyExtents);
						instance.getPart().clearSMFlattenBody(solidBody);
						designDimensionCheck.setChecked(false);
						designDimensionCheck.setEnabled(false);
					}
				}
				catch (System.Exception e)
				{
					// A failed flatten is logged and shown. The flat option is then unticked and
					// disabled for this model, and design dimensions are re-evaluated.
					ApplicationContext.logException(e);
					FlatMessageBox.show(e.Message, LString.getLocalizedString("DLG_FLAT_PATTERN_ERROR_TITLE"), MessageBox.ICONERROR);
					projectFlatPattern.setChecked(false);
					projectFlatPattern.setEnabled(false);
					activateDesignDimensionCheck();
				}
			}
			else
			{
				// Unticking removes the override, rescales from the design, refits the view and
				// clears both flat extents.
				designSceneViewer.overridePartMesh(instance, null);
				updateScale(null);
				setZoomToFitCanvas();
                flattenedBodyExtents = null;
                flatBodyDesignExtents = null;

				activateDesignDimensionCheck();
			}
			
			// Bend centers follow the flat pattern: they are available only while it is on, and
			// ticked when the default or Select all asks for them.
			bendCentersCheckBox.setEnabled(Flag);
			bendCentersCheckBox.setChecked(Flag == true && (detailingOptions.autoCreateBendCenters == true || selectAll.getChecked()) == true?true:false);
            
            designSceneViewer.updateContextViewer(null);
            this.setCursor(currentCursor);
		}
		
		private void  onRightButtonClicked(object source, Event @event)
		{
			setTransform(TransformXYZ.newRotationAboutY(AngleUV.HALF_PI));
		}
		
		private void  onRightRotateButtonClicked(object source, Event @event)
		{
			setTransform(TransformXYZ.newRotationAboutZ(AngleUV.HALF_PI.reverse()));
		}
		
		private void  onUpButtonClicked(object source, Event @event)
		{
			setTransform(TransformXYZ.newRotationAboutX(AngleUV.HALF_PI.reverse()));
		}
		
		/// <summary>
		/// Unticking any single detailing box unticks Select all. The guard makes that setChecked
		/// skip onSelectAllStateChanged, so the other boxes keep their state. Ticking a box never
		/// ticks Select all, even when every box ends up ticked.
		/// </summary>
		private void  onDetailingCheckStateChanged(object source, Event @event)
		{
			if (internalChange == true)
                return;

            internalChange = true;
			if (((FlatCheckBox) source).getChecked() == false)
				selectAll.setChecked(false);
			internalChange = false;
		}
		
		/// <summary>
		/// Sets every detailing box to Select all's state, except that design dimensions, bend
		/// centers and trails are ticked only when enabled. internalChange stops each change from
		/// bouncing through onDetailingCheckStateChanged back to Select all.
		/// </summary>
		private void  onSelectAllStateChanged(object source, Event @event)
		{
			if (internalChange == true)
                return;

            internalChange = true;

			bool Flag = selectAll.getChecked();
			hiddenLinesCheckBox.setChecked(Flag);
			tangentEdgesCheckBox.setChecked(Flag);
			
			designDimensionCheck.setChecked(designDimensionCheck.getEnabled() == true && Flag == true?true:false);
			centerMarksCheckBox.setChecked(Flag);
			centerLinesCheckBox.setChecked(Flag);
			bendCentersCheckBox.setChecked(bendCentersCheckBox.getEnabled() == true && Flag == true?true:false);
			holeCalloutsCheckBox.setChecked(Flag);
			externalThreadCalloutsCheckBox.setChecked(Flag);
			cosmeticThreadsCheckBox.setChecked(Flag);
			explodedViewAuxDataCheckBox.setChecked(explodedViewAuxDataCheckBox.getEnabled() == true && Flag == true?true:false);
			
			internalChange = false;
        }
        
		/// <summary>
		/// With sheet scale on, the ratio edits are locked and updateScale copies the sheet's own
		/// scale. With it off, the ratio is recomputed from the model size.
		/// </summary>
		private void  onUseSheetScaleCheckChanged(object source, Event @event)
		{
			bool Flag = true;
			
			numeratorEdit.setEnabled(useSheetScaleCheck.getChecked() == Flag?false:true);
			denominatorEdit.setEnabled(useSheetScaleCheck.getChecked() == Flag?false:true);
			updateScale(null);
		}
		
		/// <summary>
		/// Maps each toggle button to a fixed view name and toggles that name in selectedViews. The
		/// mapping does not depend on the projection mode, which only swaps the button images. OK
		/// is re-evaluated afterwards because an empty selection disables it.
		/// </summary>
		private void  onViewButtonClicked(object source, Event @event)
		{
			if (source == viewTLButton)
				switchState("TOP_LEFT");
            else if (source == viewZXButton)
				switchState("TOP");
			else if (source == viewTRButton)
				switchState("TOP_RIGHT");
			else if (source == viewZYButton)
				switchState("LEFT");
			else if (source == viewXYButton)
				switchState("FRONT");
			else if (source == viewYZButton)
				switchState("RIGHT");
            else if (source == viewYXButton)
                switchState("BACK");
            else if (source == viewBLButton)
                switchState("BOTTOM_LEFT");
			else if (source == viewXZButton)
				switchState("BOTTOM");
			else if (source == viewBRButton)
				switchState("BOTTOM_RIGHT");
			dialog.checkOk();
		}
		
		/// <summary>
		/// Looks for a listed entry of the same design, compared by repository identifiers. If none
		/// is found, it returns true. A found entry with a lower version number is removed and true
		/// is returned; an equal or higher one returns false. It returns at the first match, so at
		/// most one entry is ever removed.
		/// </summary>
		private bool removeOlderModelVersion(RepositoryVersionReference modelRvr)
		{
            object[] items = modelCombo.getItems();
			for (int i = 0; i < items.Length; i++)
			{
                ComboBoxHelper helper = (ComboBoxHelper)items[i];
                RepositoryVersionReference rvr = (RepositoryVersionReference)helper.getValue();
				if (rvr.isEquivalentRepoIdentifiers(modelRvr) == true)
				{
					int oldModelVersionNumber = rvr.getVersionNumber();
					int newModelVersionNumber = modelRvr.getVersionNumber();
					if (newModelVersionNumber > oldModelVersionNumber)
					{
						modelCombo.removeItem(helper);
						return true;
					}
					return false;
				}
			}
			return true;
		}
		
		private void  setCurrentVersion(RepositoryVersionReference version)
		{
            currentVersion = version;
        }

        /// <summary>
        /// Starts with three views: FRONT, RIGHT, and TOP under third-angle projection or BOTTOM
        /// otherwise. These match the buttons that initForm creates pressed. switchState depends on
        /// this match because it toggles by membership, not by button state.
        /// </summary>
        private void setDefaultSelectedViews()
		{
            string defaultView = detailingOptions.useThirdAngleProjection ? "TOP" : "BOTTOM";
            selectedViews.add(defaultView);
            selectedViews.add("FRONT");
            selectedViews.add("RIGHT");
		}
		
		/// <summary>
		/// Post-multiplies the rotation onto the mediator's transform, then refits. With a flat
		/// pattern shown, the fit is followed by a zoom to flattenedBodyExtents, so both the flat
		/// body and the design stay in frame.
		/// </summary>
		private void  setTransform(TransformXYZ rotationAboutXY)
		{
			TransformXYZ customOrientation = customOrientationMediator.getSelectedTransform();
			customOrientationMediator.setSelectedTransform(customOrientation.multiply(rotationAboutXY));
			setZoomToFitCanvas();

			bool Flag = projectFlatPattern.getChecked();
            if (Flag == true)
            {
                 if (flattenedBodyExtents != null)                    
                    designSceneViewer.zoomToExtents(flattenedBodyExtents);
                
            }
		}

		/// <summary>
		/// Refits only when no combo rebuild is running, a model is listed and the canvas has a
		/// window handle. The mediator's transform becomes the scene transform, the context viewer
		/// refreshes, and the view zooms to fit.
		/// </summary>
		private void  setZoomToFitCanvas()
		{

            if (sceneViewerUpdated == false && hasModelToDisplay() == true && designSceneViewer.getActiveCanvas().getHandleCreated())
            {
                designSceneViewer.getActiveCanvas().setSceneTransform(customOrientationMediator.getSelectedTransform());
                designSceneViewer.updateContextViewer(null);
            
                designSceneViewer.zoomToFit();
            }
		}
		
		/// <summary>
		/// Opens a single-selection repository browser; DesignListEntryVersionPredicate.execute
		/// runs for the chosen version, loading it and listing it. showPageModal reads openDialog
		/// afterwards for the result.
		/// </summary>
		private void  showFileBrowseDialog()
		{
            openDialog = new OpenDialogHelper(browser, new DesignListEntryVersionPredicate(this));
			openDialog.setMultiSelect(false);
            openDialog.setFilter(LString.getLocalizedString("DLG_OpenDesign_Drawing"));
			openDialog.showDialog();
		}
		
		/// <summary>
		/// Shows the page inside a modal StandardDialog and disposes the dialog once it closes.
		/// </summary>
		private void  showViewCreationPage()
		{
			dialog = new StandardDialog(this.browser, this);
			dialog.showDialog();
			dialog.dispose();
		}
		
		/// <summary>
		/// Toggles one name. With TOP, FRONT and RIGHT selected, clicking FRONT leaves TOP and
		/// RIGHT, and clicking it again adds FRONT back.
		/// </summary>
		private void  switchState(string viewName)
		{
			if (selectedViews.contains(viewName) == true)
				selectedViews.remove(viewName);
			else
				selectedViews.add(viewName);
		}
		
		/// <summary>
		/// Points the preview at the selected model. currentVersion follows the combo, the root
		/// session comes from openedSession or is loaded, and the view refits. Rebuilding the
		/// combos sets sceneViewerUpdated so that setZoomToFitCanvas stays idle meanwhile. Finally
		/// the scale ratio is refreshed.
		/// </summary>
		private void  updateCanvas(bool updateConfigurationCombo)
		{
			if (hasModelToDisplay() == true)
			{
				ComboBoxHelper comboBoxHelper = (ComboBoxHelper) modelCombo.getSelectedItem();
                RepositoryVersionReference rvr = (RepositoryVersionReference)comboBoxHelper.getValue();
                setCurrentVersion(rvr);
                object subSession = openedSession.get(currentVersion);
				if (subSession != null)
                    designContext.setRootSession((IDesignSession)subSession, true);
				else
					designContext.setRootSession(this.getSubDesignSession(), true);

                setZoomToFitCanvas();
                				
				if (updateConfigurationCombo)
				{
                    sceneViewerUpdated = true;
                    updateExplodedViewsComboBox();
					updateConfigurationsComboBox();
                    sceneViewerUpdated = false;
				}
				
				// A design whose lower and upper extent corners coincide has a size of 0, which
				// updateScale would divide by. Forcing sheet scale sends updateScale to its branch
				// that copies the sheet ratio instead.
				if (designContext.getCurrentDesign().getDesign().getExtents().lower.distance(designContext.getCurrentDesign().getDesign().getExtents().upper) <= 0)
					useSheetScaleCheck.setChecked(true);
				updateScale(null);

			}
		}
		
		/// <summary>
		/// Refills the combo from the root design's configurations and disables it when there are
		/// none. The entry whose name equals the active configuration's name is selected. The loop
		/// runs to the end, so with duplicate names the last match wins.
		/// </summary>
		private void  updateConfigurationsComboBox()
		{
            ComboBoxHelper comboBoxHelper = null;
            string configurationName = null;

            IDesign design = designContext.getRootDesign().getDesign();
            IDesignConfiguration activeConfig = designContext.getRootDesign().getDesign().getActiveConfiguration();
			Sequence allConfigurations = designContext.getRootDesign().getConfigurations();
			int noOfConfigurations = allConfigurations.size();
			
            configurationsCombo.removeAll();
            configurationsCombo.setEnabled(false);
			if (noOfConfigurations > 0)
			{
				DesignConfigurationInstance configuration = null;
				configurationsCombo.setEnabled(true);
				ForwardIterator iterator = allConfigurations.start();

				while (iterator.atEnd() == false)
				{
                    configuration = (DesignConfigurationInstance)iterator.nextElement();

                    if (configuration != null)
                        comboBoxHelper = new ComboBoxHelper(configuration.getText(), configuration);
                    if (comboBoxHelper != null)
                        configurationsCombo.addItem(comboBoxHelper);
				}
				
				for (int i = 0; i < configurationsCombo.getItemCount(); i++)
				{
					comboBoxHelper = (ComboBoxHelper) configurationsCombo.getItem(i);
                    configurationName = comboBoxHelper.getName();
					if (activeConfig != null && configurationName.Equals(activeConfig.getName()))
                        configurationsCombo.setSelectedIndex(i);
				}
			}
		}
		
		/// <summary>
		/// An assembly with exploded views gets a Default entry holding null, followed by one entry
		/// per view, with Default selected. Parts, and assemblies without exploded views, leave the
		/// combo empty and disabled. Nothing changes when no model is listed.
		/// </summary>
		private void  updateExplodedViewsComboBox()
		{
			if (hasModelToDisplay() == true)
			{
                IDesign rootDesign = designContext.getRootDesign().getDesign();
                explodedViewsCombo.removeAll();

                if (rootDesign is IDesignAssembly)
				{
                    IDesignAssembly assembly = (IDesignAssembly)rootDesign;

                    Sequence allAssemblyExplodedViews = assembly.getAssemblyExplodedViews();
                    if (allAssemblyExplodedViews.size() > 0)
					{
                        explodedViewsCombo.setEnabled(true);
                        // The null value is what the exploded-view handler, updateScale and
                        // processOk read as no exploded view.
                        ComboBoxHelper def = new ComboBoxHelper(LString.getLocalizedString("RENVONIX_DEFAULT"), null);
                        explodedViewsCombo.addItem(def);
						ForwardIterator iterator = allAssemblyExplodedViews.start();

						while (iterator.atEnd() == false)
						{
							var view = (IAssemblyExplodedView) iterator.nextElement();
                            ComboBoxHelper item = new ComboBoxHelper(view.getName(), view);
                            explodedViewsCombo.addItem(item);
						}

                        explodedViewsCombo.setSelectedItem(def);
						
					}
					else
					{
                        explodedViewsCombo.setEnabled(false);
					}
				}
				else
				{
                    explodedViewsCombo.setEnabled(false);
				}
			}
		}

        /// <summary>
        /// Proposes a whole-number ratio so that the model's diagonal, in the design's default
        /// units converted by DelimiterSet, fits a quarter of the sheet's diagonal. A scaleM above
        /// 1 fills the numerator; below 1, the denominator gets the rounded-up reciprocal. Example,
        /// with a conversion factor of 1: a sheet diagonal of 400 gives 100, a model diagonal of 20
        /// gives 5:1, and one of 400 gives 0.25, shown as 1:4. With sheet scale on, no model, or an
        /// empty sheet extent, the sheet's own ratio is copied instead.
        /// </summary>
        private void updateScale(ISolidBody solidBody)
		{
            ExtentUV sheetM = browser.getActiveSheetViewer().getActiveSheet().getExtents(true, false);
            if (useSheetScaleCheck.getChecked() == false && hasModelToDisplay() == true && !sheetM.isEmpty())
			{
                ExtentXYZ extents = null;

                IDesign design = designContext.getRootDesign().getDesign();
                int defaultUnits = design.getOwner().getDefaultUnits();
				if (solidBody != null)
				{
					extents = solidBody.getExtents();
				}
				else
				{
                    // Without a flat body, the selected exploded view's extents are used when one
                    // is picked. The Default entry, or an empty combo, falls back to the design's
                    // plain extents.
                    ComboBoxHelper cH = (ComboBoxHelper) explodedViewsCombo.getSelectedItem();
                    var av = cH == null ? null : (IAssemblyExplodedView) cH.getValue();
                    extents = av == null ? design.getExtents() : design.getExtentsAll(av);
				}
				
				double sizeInModelUnits = extents.lower.distance(extents.upper);
                sizeInModelUnits *= DelimiterSet.getUnitConversionFactor(defaultUnits);
                double sizeInSheetUnits = sheetM.lower.distance(sheetM.upper)/4;

				double scaleM = sizeInSheetUnits / sizeInModelUnits;
                numeratorEdit.setText(scaleM > 1 ?Integer.toString(com.ms.vjsharp.util.Utilities.doubleToInt(scaleM)):"1");
                denominatorEdit.setText(scaleM < 1?Integer.toString(com.ms.vjsharp.util.Utilities.doubleToInt(Math.ceil(1/scaleM))):"1");
			}
			else
			{
                numeratorEdit.setText(Double.toString(browser.getActiveSheetViewer().getActiveSheet().getScaleNumerator()));
                denominatorEdit.setText(Double.toString(browser.getActiveSheetViewer().getActiveSheet().getScaleDenominator()));
            }
		}

        /// <summary>
        /// Builds the control tree at fixed pixel positions, each relative to its group. Handlers
        /// are bound by method name through EventHandler(this, name), so renaming a handler breaks
        /// its binding without a compile error. The option groups sit at y 369 and 420, below the
        /// initial client height of 365, and appear only after onMoreOptions grows the page.
        /// </summary>
        private void initForm()
		{
            this.setClientSize(new Point(480, 365));		
			this.setText(LString.getLocalizedString("DLG_STANDARD_VIEW_TITLE"));
            
            modelGroup.setControlID("modelGroup");
			modelGroup.setLocation(new Point(8, 8));
            modelGroup.setSize(new Point(466, 100));			
			modelGroup.setTabIndex(0);			
			modelGroup.setTabStop(false);
			modelGroup.setText(LString.getLocalizedString("DLG_STANDARD_VIEW_MODEL"));

			modelCombo.setControlID("modelCombo");
			modelCombo.setLocation(new Point(8, 20));
			modelCombo.setSize(new Point(374, 24));
			modelCombo.setTabIndex(0);			
			modelCombo.setStyle(ComboBoxStyle.DROPDOWNLIST);            
            modelCombo.setSorted(false);
			modelCombo.setEnabled(true);			

			modelCombo.addOnSelectedIndexChanged(new EventHandler(this, "onModelComboSelectionChanged"));

            configurationsLabel.setControlID("configurationsLabel");
			configurationsLabel.setText(LString.getLocalizedString("DLG_STANDARD_VIEW_LABEL_CONFIGURATIONS"));
			configurationsLabel.setLocation(new Point(8, 55));
			configurationsLabel.setSize(100, 15);
            configurationsLabel.setTabStop(false);

            configurationsCombo.setControlID("configurationsCombo");
            configurationsCombo.setLocation(new Point(8, 70));
            configurationsCombo.setSize(new Point(200, 24));
            configurationsCombo.setTabIndex(2);
            configurationsCombo.setStyle(ComboBoxStyle.DROPDOWNLIST);            
            configurationsCombo.setSorted(false);
            configurationsCombo.setEnabled(false);	

            configurationsCombo.addOnSelectedIndexChanged(new EventHandler(this, "onConfigurationsComboSelectionChanged"));
            
            explodedViewsLabel.setControlID("explodedViewsLabel");
            explodedViewsLabel.setText(LString.getLocalizedString("EXPLODED_VIEWS"));
            explodedViewsLabel.setLocation(new Point(230, 55));
            explodedViewsLabel.setSize(100, 15);
            explodedViewsLabel.setTabStop(false);
           
            explodedViewsCombo.setControlID("explodedViewsCombo");
            explodedViewsCombo.setLocation(new Point(230, 70));
            explodedViewsCombo.setSize(new Point(200, 24));
            explodedViewsCombo.setTabIndex(3);
            explodedViewsCombo.setStyle(ComboBoxStyle.DROPDOWNLIST);            
            explodedViewsCombo.setSorted(false);
            explodedViewsCombo.setEnabled(false);	

            explodedViewsCombo.addOnSelectedIndexChanged(new EventHandler(this, "onExplodedViewsComboSelectionChanged"));
            		
			browseButton.setControlID("browseButton");
			browseButton.setLocation(new Point(388, 20));
			browseButton.setSize(new Point(70, 21));
			browseButton.setTabIndex(1);			
			browseButton.setText(LString.getLocalizedString("DLG_STANDARD_VIEW_BUTTON_TEXT_REPOSITORY"));			
			browseButton.setDialogResult(DialogResult.CANCEL);

			browseButton.addOnClick(new EventHandler(this, "onBrowseButtonClicked"));
			
			primaryViewGroup.setControlID("primaryViewGroup");
			primaryViewGroup.setLocation(new Point(8, 116));
            primaryViewGroup.setSize(new Point(238, 205));
			primaryViewGroup.setTabIndex(1);			
			primaryViewGroup.setTabStop(false);
			primaryViewGroup.setText(LString.getLocalizedString("DLG_STANDARD_VIEW_PRIMARY_VIEW_ORIENTATION"));

            // The canvas is never added to a group directly; borderedCanvas is, placed where the
            // decorator computes.
            canvas.setLocation(new Point(12, 20));
            canvas.setSize(new Point(170, 143));
            canvas.setTabIndex(0);
            canvas.setTabStop(false);
            borderedCanvas = new BorderDecorator(canvas);
            borderedCanvas.setLocation(borderedCanvas.getNewLocation());

            // Occupies the same area as the preview; changeControlsStatus shows one or the other.
            missingConfigurationLabel.setControlID("missingConfigurationLabel");
            missingConfigurationLabel.setText(LString.getLocalizedString("DLG_MISSING_CONFIG_MSG"));
            missingConfigurationLabel.setLocation(new Point(55, 60));
            missingConfigurationLabel.setSize(new Point(100, 60));
            missingConfigurationLabel.setFont(new Font("Arial", 12f));
            missingConfigurationLabel.setTabIndex(0);
            missingConfigurationLabel.setTabStop(false);
            
            primaryViewButton.setControlID("primaryViewButton");
			primaryViewButton.setLocation(new Point(12, 170));
			primaryViewButton.setSize(new Point(170, 25));
			primaryViewButton.setTabIndex(1);			
			primaryViewButton.setText(LString.getLocalizedString("DLG_STANDARD_VIEW_BUTTON_TEXT_WORKSPACE_ORIENTATION"));

			primaryViewButton.addOnClick(new EventHandler(this, "onPrimaryButtonClicked"));
			
			leftButton.setControlID("leftButton");
			leftButton.setLocation(new Point(190, 28));
			leftButton.setSize(new Point(18, 32));
			leftButton.setTabIndex(2);
			leftButton.setImageAlign(ContentAlignment.MIDDLERIGHT);
			leftButton.setImageList(arrowImageList);
			leftButton.setImageIndex(LInteger.getLocalizedInteger("DRAWING_LEFT_ARROW"));			
			leftButton.setDialogResult(DialogResult.CANCEL);

			leftButton.addOnClick(new EventHandler(this, "onLeftButtonClicked"));
			
			rightButton.setControlID("rightButton");
			rightButton.setLocation(new Point(209, 28));
			rightButton.setSize(new Point(18, 32));
			rightButton.setTabIndex(3);
			rightButton.setImageAlign(ContentAlignment.MIDDLERIGHT);
			rightButton.setImageList(arrowImageList);
			rightButton.setImageIndex(LInteger.getLocalizedInteger("DRAWING_RIGHT_ARROW"));			
			rightButton.setDialogResult(DialogResult.CANCEL);

			rightButton.addOnClick(new EventHandler(this, "onRightButtonClicked"));
			
			upButton.setControlID("upButton");
			upButton.setLocation(new Point(190, 73));
			upButton.setSize(new Point(37, 18));
			upButton.setTabIndex(4);
			upButton.setImageAlign(ContentAlignment.MIDDLERIGHT);
			upButton.setImageList(arrowImageList);
			upButton.setImageIndex(LInteger.getLocalizedInteger("DRAWING_UP_ARROW"));			
			
			upButton.addOnClick(new EventHandler(this, "onUpButtonClicked"));
			
            downButton.setControlID("downButton");
			downButton.setLocation(new Point(190, 92));
			downButton.setSize(new Point(37, 18));
			downButton.setTabIndex(5);
			downButton.setImageAlign(ContentAlignment.MIDDLERIGHT);
			downButton.setImageList(arrowImageList);
			downButton.setImageIndex(LInteger.getLocalizedInteger("DRAWING_DOWN_ARROW"));
									
			downButton.addOnClick(new EventHandler(this, "onDownButtonClicked"));
			
			leftRotateButton.setControlID("leftRotateButton");
			leftRotateButton.setLocation(new Point(190, 122));
			leftRotateButton.setSize(new Point(18, 32));
			leftRotateButton.setTabIndex(6);
			leftRotateButton.setImageAlign(ContentAlignment.MIDDLERIGHT);
			leftRotateButton.setImageList(arrowImageList);
			leftRotateButton.setImageIndex(LInteger.getLocalizedInteger("DRAWING_LEFT_ROTATE_ARROW"));			
			
			leftRotateButton.addOnClick(new EventHandler(this, "onLeftRotateButtonClicked"));
			
			rightRotateButton.setControlID("rightRotateButton");
			rightRotateButton.setLocation(new Point(209, 122));
			rightRotateButton.setSize(new Point(18, 32));
			rightRotateButton.setTabIndex(7);
			rightRotateButton.setImageAlign(ContentAlignment.MIDDLERIGHT);
			rightRotateButton.setImageList(arrowImageList);
			rightRotateButton.setImageIndex(LInteger.getLocalizedInteger("DRAWING_RIGHT_ROTATE_ARROW"));			
			
			rightRotateButton.addOnClick(new EventHandler(this, "onRightRotateButtonClicked"));
			
			viewSelectionGroup.setControlID("viewSelectionGroup");
			viewSelectionGroup.setLocation(new Point(256, 116));
			viewSelectionGroup.setSize(new Point(220, 205));
			viewSelectionGroup.setTabIndex(2);			
			viewSelectionGroup.setTabStop(false);
			viewSelectionGroup.setText(LString.getLocalizedString("DLG_STANDARD_VIEW_VIEW_SELECTION"));

			frontViewLabel.setControlID("frontViewLabel");
			frontViewLabel.setLocation(new Point(70, 125));
			frontViewLabel.setSize(new Point(40, 30));			
			frontViewLabel.setText(LString.getLocalizedString("DLG_STANDARD_VIEW_LABEL_TEXT_XY"));
			frontViewLabel.setFont(new Font(Font.DEFAULT_GUI, FontWeight.NORMAL, false, false, false));		    
            frontViewLabel.setTabIndex(9);
		    frontViewLabel.setTabStop(false);
            
			topViewLabel.setControlID("topViewLabel");
			// Label positions and the right-view text follow the projection mode so the labels sit
			// by the default pressed buttons. The top label sits between rows 1 and 2 under
			// third-angle projection and below row 3 otherwise.
			topViewLabel.setLocation(detailingOptions.useThirdAngleProjection?new Point(73, 65):new Point(73, 183));
			topViewLabel.setSize(new Point(40, 24));
		    topViewLabel.setText(LString.getLocalizedString("DLG_STANDARD_VIEW_LABEL_TEXT_ZX"));
			topViewLabel.setFont(new Font(Font.DEFAULT_GUI, FontWeight.NORMAL, false, false, false));
		    topViewLabel.setTabIndex(4);
		    topViewLabel.setTabStop(false);
            
			rightViewLabel.setControlID("rightViewLabel");
			rightViewLabel.setLocation(detailingOptions.useThirdAngleProjection?new Point(123, 125):new Point(128, 125));
			rightViewLabel.setSize(new Point(40, 30));
			rightViewLabel.setText(detailingOptions.useThirdAngleProjection?LString.getLocalizedString("DLG_STANDARD_VIEW_LABEL_TEXT_YZ"):LString.getLocalizedString("DLG_STANDARD_VIEW_LABEL_TEXT_ZY"));
			rightViewLabel.setFont(new Font(Font.DEFAULT_GUI, FontWeight.NORMAL, false, false, false));
			rightViewLabel.setTabIndex(11);
			rightViewLabel.setTabStop(false);
            
			// Outside third-angle projection, each corner button shows the opposite corner's
			// image, and the top/bottom and left/right images swap. The pressed states at creation
			// match setDefaultSelectedViews.
			viewTLButton = new ToggleButton(detailingOptions.useThirdAngleProjection?LImage.getLocalizedImage("VIEW_TL"):LImage.getLocalizedImage("VIEW_BR"), false);
			viewTLButton.setControlID("viewTLButton");
			viewTLButton.setLocation(new Point(COL1, ROW1));
			viewTLButton.setTabIndex(0);            
            viewTLButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
			
            viewZXButton = new ToggleButton(detailingOptions.useThirdAngleProjection?LImage.getLocalizedImage("VIEW_ZX"):LImage.getLocalizedImage("VIEW_XZ"), detailingOptions.useThirdAngleProjection);
			viewZXButton.setControlID("viewZXButton");
			viewZXButton.setLocation(new Point(COL2, ROW1));
            viewZXButton.setTabIndex(1);            
            viewZXButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
			
			viewTRButton = new ToggleButton(detailingOptions.useThirdAngleProjection?LImage.getLocalizedImage("VIEW_TR"):LImage.getLocalizedImage("VIEW_BL"), false);
			viewTRButton.setControlID("viewTRButton");
			viewTRButton.setLocation(new Point(COL3, ROW1));
            viewTRButton.setTabIndex(2);            
            viewTRButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
			
            viewZYButton = new ToggleButton(detailingOptions.useThirdAngleProjection?LImage.getLocalizedImage("VIEW_ZY"):LImage.getLocalizedImage("VIEW_YZ"), false);
			viewZYButton.setControlID("viewZYButton");
			viewZYButton.setLocation(new Point(COL1, ROW2));
            viewZYButton.setTabIndex(3);            
            viewZYButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
						
            viewXYButton = new ToggleButton(LImage.getLocalizedImage("VIEW_XY"), true);
			viewXYButton.setControlID("viewXYButton");
			viewXYButton.setLocation(new Point(COL2, ROW2));
            viewXYButton.setTabIndex(5);            
            viewXYButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
            // The front button is wrapped in a border, and viewSelectionGroup holds the decorator
            // rather than the button.
            BorderDecorator borderedViewXYButton = new BorderDecorator(viewXYButton);
            borderedViewXYButton.setLocation(borderedViewXYButton.getNewLocation());
            borderedViewXYButton.setControlID("borderedViewXYButton");
			
            viewYZButton = new ToggleButton(detailingOptions.useThirdAngleProjection?LImage.getLocalizedImage("VIEW_YZ"):LImage.getLocalizedImage("VIEW_ZY"), true);
			viewYZButton.setControlID("viewYZButton");
			viewYZButton.setLocation(new Point(COL3, ROW2));
            viewYZButton.setTabIndex(6);            
            viewYZButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));

            viewYXButton = new ToggleButton(LImage.getLocalizedImage("VIEW_YX"), false);
			viewYXButton.setControlID("viewYXButton");
			viewYXButton.setLocation(new Point(COL4, ROW2));
            viewYXButton.setTabIndex(7);            
            viewYXButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));

            viewBLButton = new ToggleButton(detailingOptions.useThirdAngleProjection?LImage.getLocalizedImage("VIEW_BL"):LImage.getLocalizedImage("VIEW_TR"), false);
			viewBLButton.setControlID("viewBLButton");
			viewBLButton.setLocation(new Point(COL1, ROW3));
            viewBLButton.setTabIndex(8);            
            viewBLButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
			
            viewXZButton = new ToggleButton(detailingOptions.useThirdAngleProjection?LImage.getLocalizedImage("VIEW_XZ"):LImage.getLocalizedImage("VIEW_ZX"), detailingOptions.useThirdAngleProjection == true?false:true);
			viewXZButton.setControlID("viewXZButton");
			viewXZButton.setLocation(new Point(COL2, ROW3));
            viewXZButton.setTabIndex(10);            
            viewXZButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
						
			viewBRButton = new ToggleButton(detailingOptions.useThirdAngleProjection?LImage.getLocalizedImage("VIEW_BR"):LImage.getLocalizedImage("VIEW_TL"), false);
			viewBRButton.setControlID("viewBRButton");
			viewBRButton.setLocation(new Point(COL3, ROW3));
            viewBRButton.setTabIndex(12);            
            viewBRButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
						
			scaleLabel.setControlID("scaleLabel");
			scaleLabel.setLocation(new Point(31, 339));
			scaleLabel.setSize(new Point(40, 22));			
			scaleLabel.setText(LString.getLocalizedString("RENVONIX_SCALE"));			
			scaleLabel.setTabIndex(5);
			scaleLabel.setTabStop(false);
            
            numeratorEdit.setControlID("numeratorEdit");
			numeratorEdit.setLocation(new Point(87, 337));
			numeratorEdit.setSize(new Point(60, 22));
			// Both ratio edits start at 1:1 until updateScale fills them.
			numeratorEdit.setText("1");

			numeratorEdit.setTabIndex(6);
            
			colonLabel.setControlID("colonLabel");
            colonLabel.setLocation(new Point(147, 339));
			colonLabel.setSize(new Point(10, 22));			
			colonLabel.setText(LString.getLocalizedString("SCALE_SEPERATOR_1"));			
			colonLabel.setTextAlign(HorizontalAlignment.CENTER);
			colonLabel.setTabIndex(7);
			colonLabel.setTabStop(false);
            
            denominatorEdit.setControlID("denominatorEdit");
			denominatorEdit.setLocation(new Point(157, 337));
			denominatorEdit.setSize(new Point(60, 22));
			denominatorEdit.setText("1");

			denominatorEdit.setTabIndex(7);
            
			moreOptionsButton.setControlID("moreOptionsButton");
			moreOptionsButton.setLocation(new Point(278, 328));
			moreOptionsButton.setSize(new Point(178, 35));
			moreOptionsButton.setTabIndex(8);
			moreOptionsButton.setFont(new Font(Font.DEFAULT_GUI, 18f, 7, FontWeight.NORMAL, false, false, false));

			moreOptionsButton.addOnClick(new EventHandler(this, "onMoreOptions"));			

			moreOptionsButton.setText(LString.getLocalizedString("RENVONIX_MORE_OPTIONS"));

			viewCreationOptionsGroup.setControlID("viewCreationOptionsGroup");
			viewCreationOptionsGroup.setLocation(new Point(8, 369));
			viewCreationOptionsGroup.setSize(new Point(466, 40));
			viewCreationOptionsGroup.setTabIndex(9);			
			viewCreationOptionsGroup.setTabStop(false);
            viewCreationOptionsGroup.setText(LString.getLocalizedString("RENVONIX_VIEW_CREATION_OPTIONS"));

			generateDraftViewsCheckBox.setControlID("generateDraftViewsCheckBox");
			generateDraftViewsCheckBox.setLocation(new Point(COL1, 16));
            generateDraftViewsCheckBox.setSize(new Point(140, 18));
			generateDraftViewsCheckBox.setTabIndex(0);			
			generateDraftViewsCheckBox.setText(LString.getLocalizedString("RENVONIX_DRAFT_VIEWS"));
			generateDraftViewsCheckBox.setThreeState(false);			

            useSheetScaleCheck.setControlID("useSheetScaleCheck");
			useSheetScaleCheck.setLocation(new Point(155, 16));
            useSheetScaleCheck.setSize(new Point(140, 18));
			useSheetScaleCheck.setText(LString.getLocalizedString("RENVONIX_USE_SHEET_SCALE"));

            useSheetScaleCheck.addOnCheckedChanged(new EventHandler(this, "onUseSheetScaleCheckChanged"));
            useSheetScaleCheck.setTabIndex(1);
            
            projectFlatPattern.setControlID("projectFlatPattern");
			projectFlatPattern.setLocation(new Point(300, 16));
			projectFlatPattern.setSize(new Point(155, 18));
			projectFlatPattern.setTabIndex(2);			
			projectFlatPattern.setText(LString.getLocalizedString("DLG_STANDARD_PROJECT_FLAT_PATTERN"));
			projectFlatPattern.setChecked(false);			
			projectFlatPattern.setThreeState(false);

            projectFlatPattern.addOnCheckStateChanged(new EventHandler(this, "onProjectFlatPatternStateChanged"));			
			
			viewDetailingOptionsGroup.setControlID("viewDetailingOptionsGroup");
			viewDetailingOptionsGroup.setLocation(new Point(8, 420));
			viewDetailingOptionsGroup.setSize(new Point(466, 115));
			viewDetailingOptionsGroup.setTabIndex(10);			
			viewDetailingOptionsGroup.setTabStop(false);
            viewDetailingOptionsGroup.setText(LString.getLocalizedString("RENVONIX_VIEW_DETAILING_OPTIONS"));
			
			selectAll.setControlID("selectAll");
			selectAll.setLocation(new Point(COL1, 16));
			selectAll.setSize(new Point(140, 18));
			selectAll.setTabIndex(1);			
			selectAll.setText(LString.getLocalizedString("RENVONIX_VIEW_SELECT_ALL_OPTIONS"));

            selectAll.addOnCheckStateChanged(new EventHandler(this, "onSelectAllStateChanged"));
			
			designDimensionCheck.setControlID("designDimensionCheck");
			designDimensionCheck.setLocation(new Point(COL1, 34));
			designDimensionCheck.setSize(new Point(140, 18));
			designDimensionCheck.setTabIndex(2);			
			designDimensionCheck.setText(LString.getLocalizedString("AUTO_CREATE_DESIGN_DIMENSIONS"));			
            designDimensionCheck.setThreeState(false);

            designDimensionCheck.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			hiddenLinesCheckBox.setControlID("hiddenLinesCheckBox");
			hiddenLinesCheckBox.setLocation(new Point(COL1, 52));
			hiddenLinesCheckBox.setSize(new Point(140, 18));
			hiddenLinesCheckBox.setTabIndex(3);
			hiddenLinesCheckBox.setText(LString.getLocalizedString("AUTO_CREATE_HIDDEN_LINES"));
			
			hiddenLinesCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			tangentEdgesCheckBox.setControlID("tangentEdgesCheckBox");
			tangentEdgesCheckBox.setLocation(new Point(COL1, 70));
			tangentEdgesCheckBox.setSize(new Point(140, 18));
			tangentEdgesCheckBox.setTabIndex(4);			
			tangentEdgesCheckBox.setText(LString.getLocalizedString("TANGENT_EDGES"));			
			tangentEdgesCheckBox.setChecked(true);			

            tangentEdgesCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			centerMarksCheckBox.setControlID("centerMarksCheckBox");
			centerMarksCheckBox.setLocation(new Point(155, 34));
			centerMarksCheckBox.setSize(new Point(140, 18));
			centerMarksCheckBox.setTabIndex(5);			
			centerMarksCheckBox.setText(LString.getLocalizedString("AUTO_CREATE_CENTERMARKS"));			
			centerMarksCheckBox.setThreeState(false);

			centerMarksCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			centerLinesCheckBox.setControlID("centerLinesCheckBox");
			centerLinesCheckBox.setLocation(new Point(155, 52));
			centerLinesCheckBox.setSize(new Point(140, 18));
			centerLinesCheckBox.setTabIndex(6);			
			centerLinesCheckBox.setText(LString.getLocalizedString("AUTO_CREATE_CENTERLINES"));			
			centerLinesCheckBox.setThreeState(false);

			centerLinesCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
            
			bendCentersCheckBox.setControlID("bendCentersCheckBox");
			bendCentersCheckBox.setLocation(new Point(155, 70));
			bendCentersCheckBox.setSize(new Point(140, 18));
			bendCentersCheckBox.setTabIndex(7);			
			bendCentersCheckBox.setText(LString.getLocalizedString("AUTO_CREATE_BENDCENTERS"));			
			bendCentersCheckBox.setThreeState(false);

			bendCentersCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
            
			cosmeticThreadsCheckBox.setControlID("cosmeticThreadsCheckBox");
			cosmeticThreadsCheckBox.setLocation(new Point(300, 34));
			cosmeticThreadsCheckBox.setSize(new Point(140, 18));
			cosmeticThreadsCheckBox.setText(LString.getLocalizedString("AUTO_CREATE_COSMETIC_THREADS"));
			cosmeticThreadsCheckBox.setTabIndex(8);

			cosmeticThreadsCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			holeCalloutsCheckBox.setControlID("holeCalloutsCheckBox");
			holeCalloutsCheckBox.setLocation(new Point(300, 52));
			holeCalloutsCheckBox.setSize(new Point(140, 18));
			holeCalloutsCheckBox.setTabIndex(9);			
			holeCalloutsCheckBox.setText(LString.getLocalizedString("AUTO_CREATE_HOLE_CALLOUTS"));			
			holeCalloutsCheckBox.setChecked(false);			
			holeCalloutsCheckBox.setThreeState(false);			
            holeCalloutsCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			externalThreadCalloutsCheckBox.setControlID("externalThreadCalloutsCheckBox");
			externalThreadCalloutsCheckBox.setLocation(new Point(300, 70));
			externalThreadCalloutsCheckBox.setSize(new Point(160, 18));
			externalThreadCalloutsCheckBox.setTabIndex(10);			
			externalThreadCalloutsCheckBox.setText(LString.getLocalizedString("AUTO_CREATE_EXTERNAL_THREAD_CALLOUTS"));			
			externalThreadCalloutsCheckBox.setChecked(false);			
			externalThreadCalloutsCheckBox.setThreeState(false);			

            externalThreadCalloutsCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			explodedViewAuxDataCheckBox.setControlID("explodedViewAuxDataCheckBox");
			explodedViewAuxDataCheckBox.setLocation(new Point(300, 88));
			explodedViewAuxDataCheckBox.setSize(new Point(140, 18));
			explodedViewAuxDataCheckBox.setTabIndex(11);			
			explodedViewAuxDataCheckBox.setText(LString.getLocalizedString("PART_TRAILS"));			
			explodedViewAuxDataCheckBox.setChecked(false);			
            explodedViewAuxDataCheckBox.setEnabled(false);

            explodedViewAuxDataCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			// Top-level controls go on the page and the rest into their groups. A control created
			// above but left out of these lists is never shown.
			this.setNewControls(new Control[] {modelGroup, primaryViewGroup, viewSelectionGroup, scaleLabel, numeratorEdit, colonLabel, denominatorEdit, moreOptionsButton, viewCreationOptionsGroup, viewDetailingOptionsGroup});
			modelGroup.setNewControls(new Control[] {modelCombo, browseButton, configurationsLabel, explodedViewsLabel, configurationsCombo, explodedViewsCombo});
			primaryViewGroup.setNewControls(new Control[] {borderedCanvas, missingConfigurationLabel, primaryViewButton, leftButton, rightButton, upButton, downButton, leftRotateButton, rightRotateButton});
            viewSelectionGroup.setNewControls(new Control[] {viewTLButton, viewZXButton, viewTRButton, viewZYButton, borderedViewXYButton, viewYZButton, viewYXButton, viewBLButton, viewXZButton, viewBRButton, frontViewLabel, rightViewLabel, topViewLabel});
			viewCreationOptionsGroup.setNewControls(new Control[] {generateDraftViewsCheckBox, useSheetScaleCheck,projectFlatPattern});
			viewDetailingOptionsGroup.setNewControls(new Control[] {selectAll, hiddenLinesCheckBox, tangentEdgesCheckBox, designDimensionCheck, centerMarksCheckBox, centerLinesCheckBox, bendCentersCheckBox, holeCalloutsCheckBox, externalThreadCalloutsCheckBox, cosmeticThreadsCheckBox, explodedViewAuxDataCheckBox});	
		}

        /// <summary>
        /// Watches the drawing browser's context. A note of type 6 sets isLoadingComplete and one
        /// of type 10 sets partLoaded. Once a session is cached and both flags are set, the preview
        /// refits and partLoaded is cleared, so the next refit needs another type-10 note.
        /// isLoadingComplete stays set.
        /// </summary>
        public class ContextObserver : java.util.Observer
        {
            private StandardViewCreationPage enclosingInstance;

            public ContextObserver(StandardViewCreationPage enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }

            public virtual void update(java.util.Observable sender, object argument)
            {
                if (argument is ObservationSummary)
                {
                    ObservationSummary summary = (ObservationSummary)argument;
                    ForwardIterator iterator = summary.getAllNotes().start();
                    while (iterator.atEnd() == false)
                    {
                        ObservationNote note = (ObservationNote)iterator.nextElement();
                        object notedObject = note.getObject();
                        if (note.type == 6)
                            enclosingInstance.isLoadingComplete = true;

                        if (note.type == 10)
                            enclosingInstance.partLoaded = true;
                    }
                }
                if (enclosingInstance.openedSession.size() > 0 && enclosingInstance.isLoadingComplete == true && enclosingInstance.partLoaded == true)
                {
                    enclosingInstance.setZoomToFitCanvas();
                    enclosingInstance.partLoaded = false;
                }
            }
        }
        
		/// <summary>
		/// The repository browser's per-version callback; beginExecution and endExecution have
		/// empty bodies.
		/// </summary>
		public class DesignListEntryVersionPredicate : IVersionThumbnailPredicate
		{
			public DesignListEntryVersionPredicate(StandardViewCreationPage enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
		    
			private void  InitBlock(StandardViewCreationPage enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
            
			public virtual void  beginExecution()
			{
			}
            
			public virtual void  endExecution()
			{
			}
            
			/// <summary>
			/// Loads the picked version under a busy indicator. currentVersion is switched to the
			/// new version first because getSubDesignSession keys on that field, and the old value
			/// is passed along so a failed load restores it. A loaded version is added and selected
			/// in the model combo, and the orientation is reset to identity either way. It returns
			/// true whether or not the load worked.
			/// </summary>
			public virtual bool execute(RepositoryVersionReference rvr)
			{
				IBusyBodyContextObject busyBodyContextObject = enclosingInstance.browser.getBusyBodyContextObject();
				// The busy indicator gets a three-entry progress array and is consumed once before
				// the load and once after it.
				int[] totalProgress =  {10, 45, 45};
				BusyBodyManager.start(busyBodyContextObject, totalProgress);
                BusyBodyManager.setProgressText(busyBodyContextObject, LString.getLocalizedString("RENVONIX_ACCESSING_REPOSITORY"));
				BusyBodyManager.consume(busyBodyContextObject);

                RepositoryVersionReference previousCurrentVersion = enclosingInstance.currentVersion;
				enclosingInstance.currentVersion = rvr;
				
				IDesignSession session = enclosingInstance.getSubDesignSession(previousCurrentVersion);
				BusyBodyManager.consume(busyBodyContextObject);				
				if (session != null)
				{

					enclosingInstance.addNewModel(rvr, true);
				}
				enclosingInstance.customOrientationMediator.setSelectedTransform(TransformXYZ.IDENTITY_TRANSFORM);
				
				BusyBodyManager.stop(busyBodyContextObject);
				return true;
			}
            
			private StandardViewCreationPage enclosingInstance;
        }

    }
}
