/*
 * Builds the dialog page where the user picks which standard projected views to create from a
 * front drawing view, and which detailing annotations those views should get. The constructor
 * works in a fixed order: it computes the standard view transforms relative to the front view's
 * plane, matches them against the front view's existing aligned dependents, and then builds the
 * form. That order matters because the form marks and locks the buttons of views that already
 * exist. Each click on a view button toggles a name in selectedViews and asks the dialog to
 * re-evaluate OK. After showPageModal returns, the caller reads the selection and the checkbox
 * getters.
 */
using com.renvonix.ui;
using com.renvonix.design;
using com.renvonix.engineering;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using System;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.drawing.app
{
	public class StandardDependentViewCreationPage : StandardPage, IDialogObserver
	{
		#region Member variables

		// common images
		private static readonly ImageList arrowImageList = com.renvonix.executive.locale.LImageList.getLocalizedImageList("DRAWING_VIEWER_ICONS");

		// Grid positions
		private const int COL1 = 10;
		/// <summary>
		/// Columns and rows are 55 pixels apart, so the view buttons sit on a regular 4x3 grid
		/// inside viewSelectionGroup.
		/// </summary>
		private const int COL2 = 65;
		private const int COL3 = 120;
		private const int COL4 = 175;

		private const int ROW1 = 25;
		private const int ROW2 = 85;
		private const int ROW3 = 145;

		/// <summary>
		/// Cleared in dispose; showPageModal and the constructor both read it, so it must be set
		/// before either runs.
		/// </summary>
		private DrawingBrowser browser;
		/// <summary>
		/// Created in showPageModal and used by onViewButtonClicked to re-run the OK check, so
		/// button clicks assume the page is being shown through that method.
		/// </summary>
		private StandardDialog dialog;

		/// <summary>
		/// Names of the views the user has toggled on, such as "TOP" or "TOP_LEFT"; switchState
		/// keeps each name at most once.
		/// </summary>
		private Sequence selectedViews;
		/// <summary>
		/// Standard view names that already exist as aligned dependents of frontView; filled once
		/// by setExistingViews before initForm reads it.
		/// </summary>
		private Sequence existingViews;

		/// <summary>
		/// Re-entrancy guard shared by the two checkbox handlers, so that checkbox changes one
		/// handler makes do not trigger the other handler's logic.
		/// </summary>
		private bool internalChange = false;

		private DetailingOptions detailingOptions;

		/// <summary>
		/// The view every standard view is projected from; its plane defines all the transforms and
		/// its kind decides which options are enabled.
		/// </summary>
		private IDrawingView frontView;
		/// <summary>
		/// Starts false because the detailing group sits below the initial client area;
		/// onMoreOptions flips it.
		/// </summary>
		private bool showMoreOptions = false;
		/// <summary>
		/// Maps a cleaned TransformXYZ to a standard view name ("TOP", "BOTTOM", "LEFT", "RIGHT" or
		/// "BACK") so that an existing dependent's transform can be turned back into a name.
		/// </summary>
		private HashMap stdViewTransformsMap = new HashMap();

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
		private FlatLabel frontViewLabel = new FlatLabel();
		private FlatLabel topViewLabel = new FlatLabel();
		private FlatLabel rightViewLabel = new FlatLabel();
		private FlatButton moreOptionsButton = new FlatButton();
		private FlatGroupBox viewDetailingOptionsGroup = new FlatGroupBox();
		private FlatCheckBox selectAll = new FlatCheckBox();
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
		
		#endregion


		
		#region Component Designer generated code
		
		public StandardDependentViewCreationPage(DrawingBrowser browser, IDrawingView frontView)
		{
			// The collections must exist before setExistingViews adds to existingViews and before
			// any click reaches switchState.
			selectedViews = new com.fenvovio.jgl.Array();
			existingViews = new com.fenvovio.jgl.Array();
			this.setLocalizationMode(2);
			
			this.browser = browser;
			detailingOptions = browser.getContext().getDetailingOptions();
			this.frontView = frontView;
			
			// Must run before setExistingViews, which looks dependents up in the map this fills.
			initStandardViewTransforms();
			// Must run before initForm, which picks button images and enabled states from
			// existingViews.
			setExistingViews();
			
			initForm();

			this.setHelpID("DLG_DEPENDENT_VIEWS_TITLE");
			this.setLayout(0);
		}



		#endregion Component Designer generated code

		#region Public methods
		
		/// <summary>
		/// All the checkbox getters return the live control state, so they reflect the user's
		/// choices only while the page's controls still exist.
		/// </summary>
		public virtual bool getCreateDesignDimensions()
		{
			return designDimensionCheck.getChecked();
		}

		public virtual bool getShowHiddenLines()
		{
			return hiddenLinesCheckBox.getChecked();
		}

		public virtual bool getShowTangentEdges()
		{
			return tangentEdgesCheckBox.getChecked();
		}
		
		public virtual bool getCreateCenterMarks()
		{
			return centerMarksCheckBox.getChecked();
		}
		
		public virtual bool getCreateCenterLines()
		{
			return centerLinesCheckBox.getChecked();
		}
		
		public virtual bool getCreateBendCenters()
		{
			return bendCentersCheckBox.getChecked();
		}
		
		public virtual bool getCreateHoleCallouts()
		{
			return holeCalloutsCheckBox.getChecked();
		}
		
		public virtual bool getCreateExternalThreadCallouts()
		{
			return externalThreadCalloutsCheckBox.getChecked();
		}
		
		public virtual bool getCreateCosmeticThreads()
		{
			return cosmeticThreadsCheckBox.getChecked();
		}
		
		public virtual bool getCreateExplodedViewAuxData()
		{
			return explodedViewAuxDataCheckBox.getChecked();
		}
		
		/// <summary>
		/// Returns the same Sequence the buttons mutate, not a copy.
		/// </summary>
		public virtual Sequence getSelectedViews()
		{
			return selectedViews;
		}
		
		public override void dispose()
		{
			browser = null;
			
			base.dispose();
		}
		
		public virtual int showPageModal(StandardBrowser owner)
		{
			// Stores the dialog in a field so that onViewButtonClicked can call checkOk on it
			// while the page is shown.
			dialog = new StandardDialog(browser, this);
			return dialog.showDialog(browser, null);
		}
		
		/// <summary>
		/// Dialog callback: OK is enabled only while at least one view is selected. Buttons for
		/// views that already exist are disabled, so existing views never count.
		/// </summary>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return selectedViews.isEmpty() == false;
		}
		
		/// <summary>
		/// Accepts unconditionally; the caller reads the selection and options afterwards through
		/// the getters.
		/// </summary>
		public virtual bool processOk(StandardDialog dialog)
		{
			return true;
		}
		
		public virtual void processCancel(StandardDialog dialog)
		{
		}
		
		/// <summary>
		/// Enabled states are set here, after the controls exist, so onSelectAllStateChanged can
		/// later test getEnabled to skip options that do not apply to this front view.
		/// </summary>
		public override void onCreateControl()
		{
			base.onCreateControl();

			// Bend centers apply only to a flat view of a sheet metal part, design dimensions only
			// when the design is an IDesignPart, and exploded-view data only when an exploded view
			// is present.
			bendCentersCheckBox.setEnabled(frontView.isFlatViewOfSheetMetalPart());
			designDimensionCheck.setEnabled(frontView.getDesign() is IDesignPart);
			
			explodedViewAuxDataCheckBox.setEnabled(frontView.getAssemblyExplodedView() != null);
			
			// These setChecked calls fire onDetailingCheckStateChanged, which can only uncheck
			// selectAll. Hidden lines and tangent edges are not seeded from detailingOptions; they
			// keep the defaults set in initForm.
			designDimensionCheck.setChecked(detailingOptions.autoProjectDesignDimensions);
			centerMarksCheckBox.setChecked(detailingOptions.autoCreateCenterMarks);
			centerLinesCheckBox.setChecked(detailingOptions.autoCreateCenterLines);
			bendCentersCheckBox.setChecked(detailingOptions.autoCreateBendCenters);
			holeCalloutsCheckBox.setChecked(detailingOptions.autoCreateHoleCallouts);
			externalThreadCalloutsCheckBox.setChecked(detailingOptions.autoCreateExternalThreadCallouts);
			cosmeticThreadsCheckBox.setChecked(detailingOptions.autoCreateCosmeticThreads);
		}
		
		#endregion Public methods

		#region Private methods
		
		/// <summary>
		/// Rotates the front view about the line from the plane origin to the plane's unit-v point,
		/// using the QUADRANT_III angle, to turn the view around to the back side. It does not
		/// depend on the projection convention.
		/// </summary>
		private com.renvonix.geometry.TransformXYZ getRearViewTransform()
		{
			com.renvonix.geometry.PlaneXYZ projectionPlane = frontView.getPlane();

			com.renvonix.geometry.PointXYZ pt1 = projectionPlane.origin;
			com.renvonix.geometry.PointXYZ pt2 = projectionPlane.mapUVtoXYZ(com.renvonix.geometry.VectorUV.UNIT_NORMAL_V.asPoint());

			com.renvonix.geometry.AxisXYZ rotationAxis = new com.renvonix.geometry.AxisXYZ(pt1, pt2);
			com.renvonix.geometry.TransformXYZ t = com.renvonix.geometry.TransformXYZ.newRotationAboutAxis(com.renvonix.geometry.AngleUV.QUADRANT_III, rotationAxis);

			return t;
		}
		
		/// <summary>
		/// Maps the UV projection line's endpoints onto the front plane to get an XYZ axis, then
		/// rotates about that axis. The angle constant is QUADRANT_IV under third-angle projection
		/// and QUADRANT_II otherwise, so the same line gives a different rotation under each
		/// convention.
		/// </summary>
		private com.renvonix.geometry.TransformXYZ getViewTransform(com.renvonix.geometry.LineUV projectionLine)
		{
			com.renvonix.geometry.PlaneXYZ projectionPlane = frontView.getPlane();

			com.renvonix.geometry.PointXYZ pt1 = projectionPlane.mapUVtoXYZ(projectionLine.getStart());
			com.renvonix.geometry.PointXYZ pt2 = projectionPlane.mapUVtoXYZ(projectionLine.getEnd());

			// rotate about the projection axis, to get an orthographic projection from the given eyepoint
			com.renvonix.geometry.AxisXYZ rotationAxis = new com.renvonix.geometry.AxisXYZ(pt1, pt2);
			com.renvonix.geometry.TransformXYZ t = detailingOptions.useThirdAngleProjection ?
															com.renvonix.geometry.TransformXYZ.newRotationAboutAxis(com.renvonix.geometry.AngleUV.QUADRANT_IV, rotationAxis) :
															com.renvonix.geometry.TransformXYZ.newRotationAboutAxis(com.renvonix.geometry.AngleUV.QUADRANT_II, rotationAxis);

			return t;
		}
		
		/// <summary>
		/// Every key passes through cleanMatrix, exactly as the lookup in setExistingViews does, so
		/// a stored transform and an existing view's transform are normalised in the same way
		/// before being compared. The corner names used by the diagonal buttons get no entry.
		/// </summary>
		private void initStandardViewTransforms()
		{
			// Top (down view from +v eyepoint)
			com.renvonix.geometry.LineUV projectionLine = new com.renvonix.geometry.LineUV(com.renvonix.geometry.PointUV.ORIGIN_UV, com.renvonix.geometry.VectorUV.UNIT_NORMAL_U);
			stdViewTransformsMap.add(com.renvonix.geometry.TransformXYZ.cleanMatrix(getViewTransform(projectionLine)), "TOP");

			// Bottom (up view from -v eyepoint)
			projectionLine = new com.renvonix.geometry.LineUV(com.renvonix.geometry.PointUV.ORIGIN_UV, com.renvonix.geometry.VectorUV.UNIT_NORMAL_U.reverse());
			stdViewTransformsMap.add(com.renvonix.geometry.TransformXYZ.cleanMatrix(getViewTransform(projectionLine)), "BOTTOM");

			// Left (from -u eyepoint)
			projectionLine = new com.renvonix.geometry.LineUV(com.renvonix.geometry.PointUV.ORIGIN_UV, com.renvonix.geometry.VectorUV.UNIT_NORMAL_V);
			stdViewTransformsMap.add(com.renvonix.geometry.TransformXYZ.cleanMatrix(getViewTransform(projectionLine)), "LEFT");

			// Right (from +u eyepoint)
			projectionLine = new com.renvonix.geometry.LineUV(com.renvonix.geometry.PointUV.ORIGIN_UV, com.renvonix.geometry.VectorUV.UNIT_NORMAL_V.reverse());
			stdViewTransformsMap.add(com.renvonix.geometry.TransformXYZ.cleanMatrix(getViewTransform(projectionLine)), "RIGHT");

			// Back (from -n eyepoint), insert as-is
			stdViewTransformsMap.add(com.renvonix.geometry.TransformXYZ.cleanMatrix(getRearViewTransform()), "BACK");
		}

		/// <summary>
		/// Grows or shrinks the client area by the detailing group's height plus a scaled 8-pixel
		/// gap. For example, a 138-pixel group at a scaling factor of 1.0 gives 138 + 8 = 146. The
		/// same amount is subtracted on collapse, so the original size comes back as long as the
		/// group height and scaling have not changed between clicks.
		/// </summary>
		private void onMoreOptions(Object source, Event @event)
		{
			float deltaY = (float)com.renvonix.ui.GraphicsHelper.getLogicalScalingY();
			int increaseSize = viewDetailingOptionsGroup.getHeight() + java.lang.Math.round(deltaY*8);
			int width = this.getWidth();
			int height = this.getHeight();

			// XOR with true flips the flag.
			showMoreOptions ^= true;


			// The detailing group is placed at y = 270, the initial client height, so expanding is
			// what brings it into view.
			if (showMoreOptions)
			{
				height += increaseSize;
				moreOptionsButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_FEWER_OPTIONS"));
				this.setClientSize(new Point(width, height));
			}
			else
			{
				height -= increaseSize;
				moreOptionsButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_MORE_OPTIONS"));
				this.setClientSize(new Point(width, height));
			}
		}

		/// <summary>
		/// When the user clears any individual option, selectAll is cleared too, so it never claims
		/// that everything is on. Checking a box does not re-check selectAll.
		/// </summary>
		private void onDetailingCheckStateChanged(Object source, Event @event)
		{
			// Returns early when onSelectAllStateChanged is the one setting this box, and guards
			// against the selectAll.setChecked below re-entering through onSelectAllStateChanged,
			// which would otherwise clear every option.
			if(internalChange)  return;

			internalChange = true;
			bool currState = ((FlatCheckBox)source).getChecked();
			if(!currState)  selectAll.setChecked(false);
			internalChange = false;
		}

		/// <summary>
		/// Pushes selectAll's new state onto every option box, while internalChange keeps each
		/// resulting change event from running onDetailingCheckStateChanged.
		/// </summary>
		private void onSelectAllStateChanged(Object source, Event @event)
		{
			if(internalChange)  return;

			internalChange = true;
			bool currState = selectAll.getChecked();

			hiddenLinesCheckBox.setChecked(currState);
			tangentEdgesCheckBox.setChecked(currState);
			// Options disabled in onCreateControl are only ever cleared here. For example, for a
			// part that is not sheet metal, bendCenters stays false even when selectAll is
			// checked.
			designDimensionCheck.setChecked(designDimensionCheck.getEnabled() && currState);
			centerMarksCheckBox.setChecked(currState);
			centerLinesCheckBox.setChecked(currState);
			bendCentersCheckBox.setChecked(bendCentersCheckBox.getEnabled() && currState);
			holeCalloutsCheckBox.setChecked(currState);
			externalThreadCalloutsCheckBox.setChecked(currState);
			cosmeticThreadsCheckBox.setChecked(currState);
			explodedViewAuxDataCheckBox.setChecked(explodedViewAuxDataCheckBox.getEnabled() && currState);

			internalChange = false;
		}

		/// <summary>
		/// Each active button maps to one fixed view name, whatever the projection convention; only
		/// the images differ between conventions. The front view button has no handler, and a
		/// source matching no branch leaves the selection unchanged.
		/// </summary>
		private void onViewButtonClicked(Object source, Event @event)
		{
			if (source == viewTLButton)
				switchState("TOP_LEFT");
			else if (source == viewZXButton)
				switchState("TOP");
			else if (source == viewTRButton)
				switchState("TOP_RIGHT");
			else if (source == viewZYButton)
				switchState("LEFT");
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
			
			// Runs after every click, so OK follows canEnableOk as views are toggled on and off.
			dialog.checkOk();
		}
		
		/// <summary>
		/// Finds which standard views already exist by turning each aligned dependent's transform
		/// back into a name through stdViewTransformsMap. Dependents that are not aligned views, or
		/// whose transform matches no entry, are skipped.
		/// </summary>
		private void setExistingViews()
		{
			Sequence dependents = frontView.getDependentInhabitants();
			for(ForwardIterator iter=dependents.start(); !iter.atEnd(); )
			{
				// nextElement both returns the element and advances the iterator, which is why the
				// for header has no increment step.
				IDrawingView currDepView = (IDrawingView) iter.nextElement();
				if(currDepView is IAlignedView)
				{
					com.renvonix.geometry.TransformXYZ viewXform = ((IAlignedView) currDepView).getTransform();
					String stdViewName = (String) stdViewTransformsMap.get(com.renvonix.geometry.TransformXYZ.cleanMatrix(viewXform));
					if(stdViewName != null)  existingViews.add(stdViewName);
				}
			}
		}

		/// <summary>
		/// Toggles membership of the name: a second click on the same button removes the view
		/// again.
		/// </summary>
		private void switchState(String viewName)
		{
			if(selectedViews.contains(viewName))
				selectedViews.remove(viewName);
			else
				selectedViews.add(viewName);
		}

		/// <summary>
		/// Lays out both group boxes. The images and label positions depend on two things: whether
		/// each view already exists, and whether detailingOptions uses third-angle projection.
		/// </summary>
		private void initForm()
		{
			// A local false, passed to the Font constructors and compared against the existence
			// flags when buttons are enabled.
			bool FALSE = false;
			
			bool topDependExists = existingViews.contains( "TOP" );
			bool bottomDependExists = existingViews.contains( "BOTTOM" );
			bool leftDependExists = existingViews.contains( "LEFT" );
			bool rightDependExists = existingViews.contains( "RIGHT" );
			bool backDependExists = existingViews.contains( "BACK" );
			
			// An existing view gets the "_CHECK" image variant. Between third-angle and the other
			// convention the top and bottom images swap, and so do the left and right ones, so
			// each button shows where that view lands under the chosen convention.
			Image topButtonImage = null;
			if(topDependExists == false)
				topButtonImage = detailingOptions.useThirdAngleProjection ? com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_ZX") :  com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_XZ"); 
			else
				topButtonImage = detailingOptions.useThirdAngleProjection ? com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_ZX_CHECK") :  com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_XZ_CHECK");

			Image rightButtonImage = null;
			if(rightDependExists == false)
				rightButtonImage = detailingOptions.useThirdAngleProjection ? com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_YZ") :  com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_ZY");
			else
				rightButtonImage = detailingOptions.useThirdAngleProjection ? com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_YZ_CHECK") :  com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_ZY_CHECK");

			Image bottomButtonImage = null;
			if(bottomDependExists == false)
				bottomButtonImage = detailingOptions.useThirdAngleProjection ? com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_XZ") :  com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_ZX");
			else
				bottomButtonImage = detailingOptions.useThirdAngleProjection ? com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_XZ_CHECK") :  com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_ZX_CHECK");		

			Image leftButtonImage = null;
			if(leftDependExists == false)
				leftButtonImage = detailingOptions.useThirdAngleProjection ? com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_ZY") :  com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_YZ");
			else
				leftButtonImage = detailingOptions.useThirdAngleProjection ? com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_ZY_CHECK") :  com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_YZ_CHECK");

			// The back view image does not depend on the projection convention.
			Image backButtonImage = null;
			if(backDependExists == false)
				backButtonImage = com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_YX");
			else
				backButtonImage = com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_YX_CHECK");

			// The initial height of 270 ends just above viewDetailingOptionsGroup, so the options
			// start hidden until onMoreOptions expands the page.
			this.setClientSize(new Point(320, 270));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DEPENDENT_VIEWS_TITLE"));
			
			viewSelectionGroup.setControlID("viewSelectionGroup");
			viewSelectionGroup.setLocation(new Point(50, 8));
			viewSelectionGroup.setSize(new Point(220, 205));
			viewSelectionGroup.setTabIndex(0);
			viewSelectionGroup.setTabStop(false);
			viewSelectionGroup.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_STANDARD_VIEW_VIEW_SELECTION"));
			
			frontViewLabel.setControlID("frontViewLabel");
			frontViewLabel.setLocation(new Point(70, 125));
			frontViewLabel.setSize(new Point(40, 30));
			frontViewLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_STANDARD_VIEW_LABEL_TEXT_XY"));
			frontViewLabel.setFont(new Font(Font.DEFAULT_GUI, FontWeight.NORMAL, FALSE, FALSE, FALSE));
			frontViewLabel.setTabStop(false);
			
			topViewLabel.setControlID("topViewLabel");
			// The top label follows the top view: in third-angle projection it sits between ROW1
			// and ROW2 (y = 65), and otherwise below ROW3 (y = 183).
			topViewLabel.setLocation(detailingOptions.useThirdAngleProjection ? new Point(73, 65) : new Point(73, 183));
			topViewLabel.setSize(new Point(40, 24));
			topViewLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_STANDARD_VIEW_LABEL_TEXT_ZX"));
			topViewLabel.setFont(new Font(Font.DEFAULT_GUI, FontWeight.NORMAL, FALSE, FALSE, FALSE));
			topViewLabel.setTabStop(false);
			
			rightViewLabel.setControlID("rightViewLabel");
			rightViewLabel.setLocation(detailingOptions.useThirdAngleProjection? new Point(128-5, 125) : new Point(128, 125));
			rightViewLabel.setSize(new Point(40, 30));
			rightViewLabel.setText(detailingOptions.useThirdAngleProjection ? com.renvonix.executive.locale.LString.getLocalizedString("DLG_STANDARD_VIEW_LABEL_TEXT_YZ") : com.renvonix.executive.locale.LString.getLocalizedString("DLG_STANDARD_VIEW_LABEL_TEXT_ZY"));
			rightViewLabel.setFont(new Font(Font.DEFAULT_GUI, FontWeight.NORMAL, FALSE, FALSE, FALSE));
			rightViewLabel.setTabStop(false);
			
			// The corner buttons keep their names and positions, but under the other convention
			// they show the diagonally opposite image, so for example viewTLButton shows
			// "VIEW_BR".
			viewTLButton = new ToggleButton( detailingOptions.useThirdAngleProjection ? com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_TL") : com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_BR"), false);
			viewTLButton.setControlID("viewTLButton");
			viewTLButton.setLocation(new Point(COL1, ROW1));
			viewTLButton.setTabStop(false);
			viewTLButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
			
			// The second argument receives whether the view already exists. Such buttons are also
			// disabled below, so an existing view can never be toggled into selectedViews.
			viewZXButton = new ToggleButton(topButtonImage, topDependExists);
			viewZXButton.setControlID("viewZXButton");
			viewZXButton.setLocation(new Point(COL2, ROW1));
			viewZXButton.setTabStop(false);
			viewZXButton.setEnabled(topDependExists == FALSE); // READ ONLY
			viewZXButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
						
			viewTRButton = new ToggleButton(detailingOptions.useThirdAngleProjection ? com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_TR") : com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_BL"), false);
			viewTRButton.setControlID("viewTRButton");
			viewTRButton.setLocation(new Point(COL3, ROW1));
			viewTRButton.setTabStop(false);
			viewTRButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
			
			viewZYButton = new ToggleButton(leftButtonImage, leftDependExists);
			viewZYButton.setControlID("viewZYButton");
			viewZYButton.setLocation(new Point(COL1, ROW2));
			viewZYButton.setTabStop(false);
			viewZYButton.setEnabled(leftDependExists == FALSE); // Read-only
			viewZYButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
			
			// The front view button is always shown with its checked image and disabled, because
			// it represents the view every other view is projected from.
			viewXYButton = new ToggleButton(com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_XY_CHECK"), true);
			viewXYButton.setControlID("viewXYButton");
			viewXYButton.setLocation(new Point(COL2, ROW2));
			viewXYButton.setTabStop(false);
			viewXYButton.setEnabled(false); // Read-only

			// The decorator, not the raw button, is what gets added to viewSelectionGroup; its
			// position comes from getNewLocation rather than the grid.
			BorderDecorator borderedXYButton = new BorderDecorator(viewXYButton);
			borderedXYButton.setLocation(borderedXYButton.getNewLocation());
			borderedXYButton.setControlID("borderedViewXYButton");
			
			viewYZButton = new ToggleButton(rightButtonImage, rightDependExists);
			viewYZButton.setControlID("viewYZButton");
			viewYZButton.setLocation(new Point(COL3, ROW2));
			viewYZButton.setTabStop(false);
			viewYZButton.setEnabled(rightDependExists == FALSE); // Read-only
			viewYZButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
			
			viewYXButton = new ToggleButton(backButtonImage, backDependExists);
			viewYXButton.setControlID("viewYXButton");
			viewYXButton.setLocation(new Point(COL4, ROW2));
			viewYXButton.setTabStop(false);
			viewYXButton.setEnabled(backDependExists == FALSE); // Read-only
			viewYXButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
			
			viewBLButton = new ToggleButton(detailingOptions.useThirdAngleProjection ? com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_BL") : com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_TR"), false);
			viewBLButton.setControlID("viewBLButton");
			viewBLButton.setLocation(new Point(COL1, ROW3));
			viewBLButton.setTabStop(false);
			viewBLButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
			
			viewXZButton = new ToggleButton(bottomButtonImage, bottomDependExists);
			viewXZButton.setControlID("viewXZButton");
			viewXZButton.setLocation(new Point(COL2, ROW3));
			viewXZButton.setTabStop(false);
			viewXZButton.setEnabled(bottomDependExists == FALSE);
			viewXZButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
			
			viewBRButton = new ToggleButton(detailingOptions.useThirdAngleProjection ? com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_BR") : com.renvonix.executive.locale.LImage.getLocalizedImage("VIEW_TL"), false);
			viewBRButton.setControlID("viewBRButton");
			viewBRButton.setLocation(new Point(COL3, ROW3));
			viewBRButton.setTabStop(false);
			viewBRButton.addOnClick(new EventHandler(this, "onViewButtonClicked"));
			
			moreOptionsButton.setControlID("moreOptionsButton");
			moreOptionsButton.setLocation(new Point(71, 225));
			moreOptionsButton.setSize(new Point(178, 35));
			moreOptionsButton.setTabIndex(1);
			// Unlike the labels, this button uses an explicit 18-point font size.
			moreOptionsButton.setFont(new Font(Font.DEFAULT_GUI, 18.0f, 7, FontWeight.NORMAL, false, false, false));
			moreOptionsButton.addOnClick(new EventHandler(this, "onMoreOptions"));
			moreOptionsButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_MORE_OPTIONS"));
			
			viewDetailingOptionsGroup.setControlID("viewDetailingOptionsGroup");
			// Placed at y = 270, exactly the initial client height, so it stays out of sight until
			// onMoreOptions grows the page.
			viewDetailingOptionsGroup.setLocation(new Point(8, 270));
			viewDetailingOptionsGroup.setSize(new Point(310, 138));
			viewDetailingOptionsGroup.setTabIndex(2);
			viewDetailingOptionsGroup.setTabStop(false);
			viewDetailingOptionsGroup.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_VIEW_DETAILING_OPTIONS"));
			
			selectAll.setControlID("selectAll");
			selectAll.setLocation(new Point(COL1, 16));
			selectAll.setSize(new Point(140, 18));
			selectAll.setTabIndex(1);
			selectAll.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_VIEW_SELECT_ALL_OPTIONS"));
			selectAll.addOnCheckStateChanged(new EventHandler(this, "onSelectAllStateChanged"));
			
			designDimensionCheck.setControlID("designDimensionCheck");
			designDimensionCheck.setLocation(new Point(COL1, 34));
			designDimensionCheck.setSize(new Point(130, 18));
			designDimensionCheck.setTabIndex(2);
			designDimensionCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_DESIGN_DIMENSIONS"));
			designDimensionCheck.setThreeState(false);
			designDimensionCheck.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			hiddenLinesCheckBox.setControlID("hiddenLinesCheckBox");
			hiddenLinesCheckBox.setLocation(new Point(COL1, 52));
			hiddenLinesCheckBox.setSize(new Point(130, 18));
			hiddenLinesCheckBox.setTabIndex(3);
			hiddenLinesCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_HIDDEN_LINES"));
			hiddenLinesCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			tangentEdgesCheckBox.setControlID("tangentEdgesCheckBox");
			tangentEdgesCheckBox.setLocation(new Point(COL1, 70));
			tangentEdgesCheckBox.setSize(new Point(130, 18));
			tangentEdgesCheckBox.setTabIndex(4);
			tangentEdgesCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("TANGENT_EDGES"));
			// Tangent edges start checked and hidden lines start unchecked; onCreateControl leaves
			// both as they are.
			tangentEdgesCheckBox.setChecked(true);
			tangentEdgesCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			centerMarksCheckBox.setControlID("centerMarksCheckBox");
			centerMarksCheckBox.setLocation(new Point(COL1, 88));
			centerMarksCheckBox.setSize(new Point(130, 18));
			centerMarksCheckBox.setTabIndex(5);
			centerMarksCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_CENTERMARKS"));
			centerMarksCheckBox.setThreeState(false);
			centerMarksCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			centerLinesCheckBox.setControlID("centerLinesCheckBox");
			centerLinesCheckBox.setLocation(new Point(COL1, 106));
			centerLinesCheckBox.setSize(new Point(130, 18));
			centerLinesCheckBox.setTabIndex(6);
			centerLinesCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_CENTERLINES"));
			centerLinesCheckBox.setThreeState(false);
			centerLinesCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			bendCentersCheckBox.setControlID("bendCentersCheckBox");
			bendCentersCheckBox.setLocation(new Point(145, 34));
			bendCentersCheckBox.setSize(new Point(130, 18));
			bendCentersCheckBox.setTabIndex(7);
			bendCentersCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_BENDCENTERS"));
			bendCentersCheckBox.setThreeState(false);
			bendCentersCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			cosmeticThreadsCheckBox.setControlID("cosmeticThreadsCheckBox");
			cosmeticThreadsCheckBox.setLocation(new Point(145, 52));
			cosmeticThreadsCheckBox.setSize(new Point(130, 18));
			cosmeticThreadsCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_COSMETIC_THREADS"));
			cosmeticThreadsCheckBox.setTabIndex(8);
			cosmeticThreadsCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			holeCalloutsCheckBox.setControlID("holeCalloutsCheckBox");
			holeCalloutsCheckBox.setLocation(new Point(145, 70));
			holeCalloutsCheckBox.setSize(new Point(130, 18));
			holeCalloutsCheckBox.setTabIndex(9);
			holeCalloutsCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_HOLE_CALLOUTS"));
			holeCalloutsCheckBox.setChecked(false);
			holeCalloutsCheckBox.setThreeState(false);
			holeCalloutsCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			externalThreadCalloutsCheckBox.setControlID("externalThreadCalloutsCheckBox");
			externalThreadCalloutsCheckBox.setLocation(new Point(145, 88));
			externalThreadCalloutsCheckBox.setSize(new Point(160, 18));
			externalThreadCalloutsCheckBox.setTabIndex(10);
			externalThreadCalloutsCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_EXTERNAL_THREAD_CALLOUTS"));
			externalThreadCalloutsCheckBox.setChecked(false);
			externalThreadCalloutsCheckBox.setThreeState(false);
			externalThreadCalloutsCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			
			explodedViewAuxDataCheckBox.setControlID("explodedViewAuxDataCheckBox");
			explodedViewAuxDataCheckBox.setLocation(new Point(145, 106));
			explodedViewAuxDataCheckBox.setSize(new Point(130, 18));
			explodedViewAuxDataCheckBox.setTabIndex(11);
			explodedViewAuxDataCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("PART_TRAILS"));
			explodedViewAuxDataCheckBox.setChecked(false);
			// Starts disabled; onCreateControl enables it only when the front view has an exploded
			// view.
			explodedViewAuxDataCheckBox.setEnabled(false);
			explodedViewAuxDataCheckBox.addOnCheckStateChanged(new EventHandler(this, "onDetailingCheckStateChanged"));
			// Only the controls listed in these three arrays are placed on the page, so any new
			// control must be added to the matching array to appear.
			this.setNewControls(new Control[] {viewSelectionGroup, moreOptionsButton, viewDetailingOptionsGroup});
			viewSelectionGroup.setNewControls(new Control[] {viewTLButton, viewZXButton, viewTRButton, viewZYButton, borderedXYButton, viewYZButton, viewYXButton, viewBLButton, viewXZButton, viewBRButton, frontViewLabel, rightViewLabel, topViewLabel});
			viewDetailingOptionsGroup.setNewControls(new Control[] {selectAll, hiddenLinesCheckBox, tangentEdgesCheckBox, designDimensionCheck, centerMarksCheckBox, centerLinesCheckBox, bendCentersCheckBox, holeCalloutsCheckBox, externalThreadCalloutsCheckBox, cosmeticThreadsCheckBox, explodedViewAuxDataCheckBox});
		}

		#endregion Private methods

	}
}
