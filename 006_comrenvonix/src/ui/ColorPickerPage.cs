/*
 * Builds a dialog page where the user picks face color, edge color, opacity and reflectivity for
 * an object, and shows them live on a small 3-D preview of a cube and a toroid. The page keeps two
 * value sets: an override set that the controls edit, and a default set that is shown read-only
 * when the part radio button is selected. Radio clicks, color dialogs, trackbar moves and
 * percentage edits all write into the override fields and then call updatePreview, which recolors
 * the preview frames. Those frames exist only after the canvas handle is created, so every update
 * before then is skipped. The owning dialog reads the results back through the getters once OK is
 * pressed.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.renvonix.ui
{

	using Container = com.ms.wfc.core.Container;
	using Event = com.ms.wfc.core.Event;
	using EventHandler = com.ms.wfc.core.EventHandler;
	using Color = com.ms.wfc.ui.Color;
	using ColorDialog = com.ms.wfc.ui.ColorDialog;
	using Control = com.ms.wfc.ui.Control;
	using DialogResult = com.ms.wfc.ui.DialogResult;
	using Icon = com.ms.wfc.ui.Icon;
	using Point = com.ms.wfc.ui.Point;
	using TickStyle = com.ms.wfc.ui.TickStyle;
	using LString = com.renvonix.executive.locale.LString;
	using ClientContext = com.renvonix.client.ClientContext;
	using EngineeringContext = com.renvonix.engineering.client.EngineeringContext;
	using ExtentCubeXYZ = com.renvonix.geometry.ExtentCubeXYZ;
	using ExtentXYZ = com.renvonix.geometry.ExtentXYZ;
	using GeometryCanvas = com.renvonix.ui.directX.GeometryCanvas;
	using FrameAdapter = com.renvonix.ui.directX.FrameAdapter;
	using Profile = com.renvonix.utils.Profile;
	using ColorScheme = com.renvonix.utils.ColorScheme;
	using IMeshProducer = com.renvonix.utils.IMeshProducer;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
	using Integer = java.lang.Integer;
	using Array = com.fenvovio.jgl.Array;
	using Sequence = com.fenvovio.jgl.Sequence;

	/// <summary>
	/// Page whose form layout and visible controls depend on the layout code passed to the
	/// constructor. Its synchronized methods lock on the page, so the getters never read a value
	/// partway through a handler's change.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
	public class ColorPickerPage : StandardPage, IDialogObserver
	{
		/// <summary>
		/// Sets field starting values before any other constructor work, so processOK starts as
		/// true.
		/// </summary>
		private void InitBlock()
		{
			engineeringContext = null;
			processOK = true;
		}
		/// <summary>
		/// Corners of the preview cube: x and y run from -1 to 1 and z runs from 0 back to -2,
		/// giving a 2×2×2 box whose front face lies at z = 0.
		/// </summary>
		private const double CUBE_LEFT = -1.0;
		private const double CUBE_RIGHT = 1.0;
		private const double CUBE_TOP = 1.0;
		private const double CUBE_BOTTOM = -1.0;
		private const double CUBE_FRONT = 0.0;
		private const double CUBE_BACK = -2.0;
		/// <summary>
		/// These bounds are used both for the constructor's clamping and for the trackbar ranges,
		/// so typed, dragged and passed-in values all share one range.
		/// </summary>
		public const int MAX_OPACITY = 100;
		public const int MIN_OPACITY = 1;
		public const int MAX_REFLECTIVITY = 100;
		public const int MIN_REFLECTIVITY = 0;
		/// <summary>
		/// Selects which value set is edited and previewed; populateControls copies it into the
		/// radio buttons.
		/// </summary>
		[JavaFlags(0)]
		public bool useColorOverride;
		/// <summary>
		/// Override values are edited by the controls; either edge color stays null when none was
		/// passed, and null edges are drawn in the face color.
		/// </summary>
		private Color overrideFaceColor;
		private Color overrideEdgeColor;
		private int overrideOpacity;
		private int overrideReflectivity;
		/// <summary>
		/// Default values are assigned only in the constructor and are shown whenever the part
		/// radio button is selected.
		/// </summary>
		private Color defaultFaceColor;
		private Color defaultEdgeColor;
		private int defaultOpacity;
		private int defaultReflectivity;
		/// <summary>
		/// Holds one of the LAYOUT_ codes; initForm reads it to choose texts, offsets and which
		/// controls are visible.
		/// </summary>
		private int layoutIndicator;
		public const int LAYOUT_PART_WITH_SET_DEFAULT = 0;
		public const int LAYOUT_PART_WITHOUT_SET_DEFAULT = 1;
		public const int LAYOUT_FEATURE = 2;
		public const int LAYOUT_MEMBER = 3;
		/// <summary>
		/// When this is null, the make-default button does nothing.
		/// </summary>
		private EngineeringContext engineeringContext;
		private bool inChange;
		/// <summary>
		/// Returned by canEnableOk; InitBlock and onValueChanged set it to true.
		/// </summary>
		private bool processOK;
		/// <summary>
		/// Preview scene nodes created in onCreateCanvas. They stay null until the canvas handle
		/// exists, and updatePreview and dispose test for that.
		/// </summary>
		private FrameAdapter rootPreviewFrame;
		private FrameAdapter facePreviewFrame;
		private FrameAdapter edgePreviewFrame;
		private ColorScheme colorScheme;
		private Container components = new Container();
		private FlatCheckBox featureColorCheckBox = new FlatCheckBox();
		private FlatRadioButton usePartRadioButton = new FlatRadioButton();
		private FlatRadioButton useOverrideRadioButton = new FlatRadioButton();
		private FlatGroupBox previewGroupBox = new FlatGroupBox();
		private GeometryCanvas preview;
		private FlatButton colorButton = new FlatButton();
		private FlatButton edgeColorButton = new FlatButton();
		private FlatLabel opacityLabel = new FlatLabel();
		private FlatEdit opacityEdit = new FlatEdit();
		private FlatTrackBar opacityTrackbar = new FlatTrackBar();
		private FlatLabel reflectLabel = new FlatLabel();
		private FlatTrackBar reflectTrackbar = new FlatTrackBar();
		private FlatEdit reflectEdit = new FlatEdit();
		private FlatButton makeDefaultButton = new FlatButton();
		/// <summary>
		/// One dialog instance is shared by both color buttons and is exposed through
		/// getColorDialog.
		/// </summary>
		private ColorDialog colorDialog = new ColorDialog();

		/// <summary>
		/// The order matters here: the canvas and layoutIndicator must be set before initForm,
		/// which configures the canvas and switches on the layout. The values are stored before
		/// populateControls copies them into the controls.
		/// </summary>
		public ColorPickerPage(ColorScheme colorScheme, int targetLayout, EngineeringContext targetEngineeringContext, bool targetUseOverrideColor, bool targetDisplayFeatureColors, Color targetOverrideFaceColor, Color targetOverrideEdgeColor, int targetOverrideOpacity, int targetOverrideReflectivity, Color targetDefaultFaceColor, Color targetDefaultEdgeColor, int targetDefaultOpacity, int targetDefaultReflectivity) : base()
		{
			InitBlock();
			this.setLocalizationMode(2);

			// Must exist before initForm, which positions the canvas and hooks its create-handle
			// event.
			preview = new GeometryCanvas(true, true);

			engineeringContext = targetEngineeringContext;
			layoutIndicator = targetLayout;
			initForm();

			setHelpID("Color_Properties");

			this.colorScheme = colorScheme;
			preview.setSchemeColors(colorScheme);

			useColorOverride = targetUseOverrideColor;

			overrideFaceColor = targetOverrideFaceColor;
			// A null edge color is not stored, so the field keeps null and the face color is used
			// for edges.
			if (targetOverrideEdgeColor != null)
			{
				overrideEdgeColor = targetOverrideEdgeColor;
			}
			// Clamps into range: an opacity of 0 gives Math.Min(0,100) = 0, then Math.Max(1,0) =
			// 1; 250 gives 100. Reflectivity clamps the same way into 0..100.
			overrideOpacity = Math.Max(MIN_OPACITY, Math.Min(targetOverrideOpacity, MAX_OPACITY));
			overrideReflectivity = Math.Max(MIN_REFLECTIVITY, Math.Min(targetOverrideReflectivity, MAX_REFLECTIVITY));

			defaultFaceColor = targetDefaultFaceColor;
			if (targetDefaultEdgeColor != null)
			{
				defaultEdgeColor = targetDefaultEdgeColor;
			}
			defaultOpacity = Math.Max(MIN_OPACITY, Math.Min(targetDefaultOpacity, MAX_OPACITY));
			defaultReflectivity = Math.Max(MIN_REFLECTIVITY, Math.Min(targetDefaultReflectivity, MAX_REFLECTIVITY));

			// Set after initForm, because initForm unchecks this box.
			featureColorCheckBox.setChecked(targetDisplayFeatureColors);
			populateControls();
			// At construction the frames do not exist yet, so this call returns at once;
			// onCreateCanvas repeats it later.
			updatePreview();

			this.setLayout(layoutIndicator);
		}

		/// <summary>
		/// Called when the owning dialog is determining whether or not to enable "OK"
		/// </summary>
		/// <param name="dialog">The dialog containing this page</param>
		/// <returns>true if "OK" is enabled, false otherwise</returns>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			// Returns the processOK flag.
			return processOK;
		} //canEnableOk
		/// <summary>
		/// Called by the owning dialog when the "OK" button is pressed
		/// </summary>
		/// <param name="dialog">The dialog containing this page</param>
		/// <returns>true if the dialog should be closed, false if the dialog should remain open</returns>
		public virtual bool processOk(StandardDialog dialog)
		{
			// Accepts at once; the owner reads the chosen values through the getters.
			return true;
		} //processOk
		/// <summary>
		/// Called by the owning dialog when the cancel button is pressed
		/// </summary>
		/// <param name="dialog">The dialog containing this page</param>
		public virtual void processCancel(StandardDialog dialog)
		{
		} //processCancel

		/// <summary>
		/// Synchronized like the handlers that assign these fields, so a read waits for a
		/// color-dialog or trackbar handler to finish.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual Color getOverrideFaceColor()
		{
			return overrideFaceColor;
		} //getOverrideFaceColor
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual Color getOverrideEdgeColor()
		{
			return overrideEdgeColor;
		} //getOverrideEdgeColor
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual ColorDialog getColorDialog()
		{
			return colorDialog;
		} //getColorDialog
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual int getOverrideOpacity()
		{
			return overrideOpacity;
		} //getOverrideOpacity
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual int getOverrideReflectivity()
		{
			return overrideReflectivity;
		} //getOverrideReflectivity

		/// <summary>
		/// Get whether or not the part should use its override color (i.e., the 'Use Part Color' radio button is pressed)
		/// </summary>
		/// <returns>true if the part should have its color overriden, false if the part should use its native color</returns>
		public virtual bool getUseOverrideColor()
		{
			// Reads the radio button, not useColorOverride. In the part layouts the buttons are
			// hidden but still carry the constructor's choice through populateControls.
			return useOverrideRadioButton.getChecked();
		} //getUseOverrideColor

		/// <summary>
		/// Get whether or not the part should display color features (i.e., the checkbox 'Show Color Features' has been checked)
		/// </summary>
		/// <returns>true if the part should display color features, false if the part should NOT display color features</returns>
		public virtual bool getShowFeatureColors()
		{
			return featureColorCheckBox.getChecked();
		} //getShowFeatureColors

		/// <summary>
		/// Shows in bold the button or label belonging to the control that has focus
		/// </summary>
		[JavaFlags(4)]
		public override void childGotFocus(Control child)
		{
			base.childGotFocus(child);

			// Every focus change resets all three captions, so only the caption tied to the newly
			// focused control stays bold.
			colorButton.setFont((child == colorButton) ? BOLD_FONT : NORMAL_FONT);
			reflectLabel.setFont((child == reflectEdit || child == reflectTrackbar) ? BOLD_FONT : NORMAL_FONT);
			opacityLabel.setFont((child == opacityEdit || child == opacityTrackbar) ? BOLD_FONT : NORMAL_FONT);
		} //childGotFocus

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void onColorClicked(object source, Event e)
		{
			// Acts only while override is selected; the button is disabled otherwise.
			if (useOverrideRadioButton.getChecked())
			{
				colorDialog.setColor(overrideFaceColor);
				// Custom colors are loaded before the dialog opens and saved only when the user
				// confirms with OK.
				ColorDialogHelper.setCustomColors(colorDialog);
				if (colorDialog.showDialog() == DialogResult.OK)
				{
					ColorDialogHelper.saveCustomColors(colorDialog);
					overrideFaceColor = colorDialog.getColor();
				}
				// Runs even when the dialog is cancelled, which just redraws the unchanged color.
				updatePreview();
			}
		} //onColorClicked
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void onEdgeColorClicked(object source, Event e)
		{
			if (useOverrideRadioButton.getChecked())
			{
				// When no edge color is set, the dialog opens on the face color, matching what the
				// preview shows for edges.
				colorDialog.setColor((overrideEdgeColor != null) ? overrideEdgeColor : overrideFaceColor);
				ColorDialogHelper.setCustomColors(colorDialog);
				if (colorDialog.showDialog() == DialogResult.OK)
				{
					ColorDialogHelper.saveCustomColors(colorDialog);
					overrideEdgeColor = colorDialog.getColor();
				}
				updatePreview();
			}
		} //onEdgeColorClicked
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void onSetDefaultClicked(object source, Event e)
		{
			// Without an engineering context there is no profile key, so nothing is written and no
			// message appears.
			if (engineeringContext != null)
			{
				Profile userProfile = ClientContext.getSingleton().getUserProfile();
				// All three values go under "<profile key>\" followed by a fixed name, e.g.
				// "...\Face Color".
				String profileKeyBase = engineeringContext.getUserProfileKey() + "\\";
				int opacity = overrideOpacity;
				// Opacity is folded into both packed colors and is not written as a separate key;
				// reflectivity is written as its own value.
				int defaultColor = ColorScheme.convertWFCColorToABGRInt(overrideFaceColor, opacity);
				int defaultEdgeColor = ColorScheme.convertWFCColorToABGRInt(overrideEdgeColor, opacity);
				int reflectivity = overrideReflectivity;

				userProfile.setValue(profileKeyBase + "Face Color", defaultColor);
				userProfile.setValue(profileKeyBase + "Edge Color", defaultEdgeColor);
				userProfile.setValue(profileKeyBase + "Face Reflectivity", reflectivity);
				FlatMessageBox.show(LString.getLocalizedString("RENVONIX_COLOR_PICKER_DEFAULTS_SET"), LString.getLocalizedString("RENVONIX_COLOR_PICKER_COLOR_PROPERTIES_DEFAULT"), FlatMessageBox.OK);
			}
		} //onSetDefaultClicked

		private void onCreateCanvas(Object source, Event e)
		{
			// Runs when the canvas handle is created, the first point at which the preview scene
			// can be built.
			preview.setSceneBackground(colorScheme.getColor(0), colorScheme.getColor(35));
			FrameAdapter cachedSet = preview.getCachedSet();
			rootPreviewFrame = cachedSet.newChild();
			// The root frame carries a translation, the isometric view and a scale of 0.5 for both
			// child frames, so the cube and toroid are not transformed one by one.
			rootPreviewFrame.setTransform(com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[] {
				com.renvonix.geometry.TransformXYZ.newTranslation(0.5, 0.0, 1.0), 
				com.renvonix.geometry.TransformXYZ.ISOMETRIC_TRANSFORM, 
				com.renvonix.geometry.TransformXYZ.newScale(0.5)
			}));
			facePreviewFrame = rootPreviewFrame.newChild();
			facePreviewFrame.setColorOverride(true);
			// The face frame holds both solid meshes and takes its color from setColor, because
			// color override is on.
			ExtentXYZ extent = new ExtentXYZ(new com.renvonix.geometry.PointXYZ(CUBE_LEFT, CUBE_TOP, CUBE_FRONT), new com.renvonix.geometry.PointXYZ(CUBE_RIGHT, CUBE_BOTTOM, CUBE_BACK));
			facePreviewFrame.newSolidMesh(new ExtentCubeXYZ(extent));
			facePreviewFrame.newSolidMesh(new com.renvonix.geometry.ToroidXYZ());
			// A single polyline of 17 points traces all 12 cube edges. Four segments are retraced
			// (e.g. left-bottom-front back to left-bottom-back) so the line never has to lift.
			Sequence previewEdges = new Array();
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_LEFT, CUBE_TOP, CUBE_FRONT));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_RIGHT, CUBE_TOP, CUBE_FRONT));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_RIGHT, CUBE_BOTTOM, CUBE_FRONT));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_LEFT, CUBE_BOTTOM, CUBE_FRONT));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_LEFT, CUBE_TOP, CUBE_FRONT));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_LEFT, CUBE_TOP, CUBE_BACK));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_LEFT, CUBE_BOTTOM, CUBE_BACK));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_LEFT, CUBE_BOTTOM, CUBE_FRONT));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_LEFT, CUBE_BOTTOM, CUBE_BACK));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_RIGHT, CUBE_BOTTOM, CUBE_BACK));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_RIGHT, CUBE_TOP, CUBE_BACK));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_LEFT, CUBE_TOP, CUBE_BACK));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_RIGHT, CUBE_TOP, CUBE_BACK));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_RIGHT, CUBE_TOP, CUBE_FRONT));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_RIGHT, CUBE_TOP, CUBE_BACK));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_RIGHT, CUBE_BOTTOM, CUBE_BACK));
			previewEdges.add(new com.renvonix.geometry.PointXYZ(CUBE_RIGHT, CUBE_BOTTOM, CUBE_FRONT));
			edgePreviewFrame = rootPreviewFrame.newChild();
			edgePreviewFrame.setColorOverride(true);
			edgePreviewFrame.newWireMesh(new com.renvonix.geometry.PolyLineXYZ(previewEdges));
			// The edges sit in their own frame so that updatePreview can color them apart from the
			// faces.
			edgePreviewFrame.setPenWidth(3);

			// The frames now exist, so this first real update applies the current colors.
			updatePreview();
		} //onCreateCanvas

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void onValueChanged(Object sender, Event e)
		{
			if (useOverrideRadioButton.getChecked())
			{
				// Only the sender's value is copied. When setTrackbarFromText calls this with a
				// trackbar, the edit is rewritten as "n%", e.g. 40 becomes "40%".
				if (sender == opacityTrackbar)
				{
					overrideOpacity = opacityTrackbar.getValue();
					opacityEdit.setText(Integer.toString(overrideOpacity) + "%");
				}
				if (sender == reflectTrackbar)
				{
					overrideReflectivity = reflectTrackbar.getValue();
					reflectEdit.setText(Integer.toString(overrideReflectivity) + "%");
				}
			}
			else
			{
				// With the part set selected, the edits are reset to the defaults, so nothing
				// typed there survives.
				opacityEdit.setText(Integer.toString(defaultOpacity) + "%");
				reflectEdit.setText(Integer.toString(defaultReflectivity) + "%");
			}
			updatePreview();
			// Any value change re-enables OK.
			processOK = true;
		} //onValueChanged

		/// <summary>
		/// A percentage typed into an edit moves its trackbar, clamped to the trackbar's range;
		/// the trackbar's handler then takes the value and writes it back as "n%". Text that is no
		/// number is put back as the value held.
		/// </summary>
		private void onOpacityTextChanged(Object sender, Event e)
		{
			setTrackbarFromText(opacityTrackbar, opacityEdit);
		} //onOpacityTextChanged

		private void onReflectTextChanged(Object sender, Event e)
		{
			setTrackbarFromText(reflectTrackbar, reflectEdit);
		} //onReflectTextChanged

		private void setTrackbarFromText(FlatTrackBar trackbar, FlatEdit edit)
		{
			try
			{
				// Strips "%" and spaces before parsing, so "40%", " 40 " and "40" all give 40.
				int value = Integer.parseInt(edit.getText().Replace("%", "").Trim());
				// Clamps to the trackbar's own range: "150" gives 100 for opacity, "-5" gives 0
				// for reflectivity, and "0" gives 1 for opacity.
				trackbar.setValue(Math.Max(trackbar.getMinimum(), Math.Min(value, trackbar.getMaximum())));
			}
			catch (java.lang.NumberFormatException)
			{
			}
			// Runs even after a parse failure; the trackbar is then unchanged, so the edit is
			// rewritten from the held value, e.g. "abc" goes back to "40%".
			onValueChanged(trackbar, null);
		} //setTrackbarFromText

		private void onRadioButtonClick(Object sender, Event e)
		{
			if (sender == useOverrideRadioButton)
			{
				// Each radio button shares this handler, so any sender other than the override
				// button means the part set.
				useColorOverride = true;
			}
			else
			{
				useColorOverride = false;
			}
			// populateControls swaps controls and texts over to the chosen set before the preview
			// is redrawn.
			populateControls();
			updatePreview();
		} //onRadioButtonClick

		private void populateControls()
		{
			// The two buttons are set as a pair, so exactly one is checked.
			useOverrideRadioButton.setChecked(useColorOverride);
			usePartRadioButton.setChecked(!useColorOverride);

			// All value controls are enabled only in override mode, so the default set cannot be
			// edited.
			bool enable = useColorOverride;

			colorButton.setEnabled(enable);
			edgeColorButton.setEnabled(enable);
			opacityEdit.setEnabled(enable);
			reflectEdit.setEnabled(enable);
			makeDefaultButton.setEnabled(enable);
			opacityTrackbar.setEnabled(enable);
			reflectTrackbar.setEnabled(enable);

			if (enable)
			{
				opacityLabel.setForeColor(Color.BLACK);
				reflectLabel.setForeColor(Color.BLACK);
			}
			else
			{
				opacityLabel.setForeColor(Color.LIGHTGRAY);
				reflectLabel.setForeColor(Color.LIGHTGRAY);
			}

			// The override button was just set from useColorOverride, so this test matches it. The
			// edits and trackbars then show whichever set is active.
			if (useOverrideRadioButton.getChecked())
			{
				opacityEdit.setText(Integer.toString(overrideOpacity) + "%");
				reflectEdit.setText(Integer.toString(overrideReflectivity) + "%");
				opacityTrackbar.setValue(overrideOpacity);
				reflectTrackbar.setValue(overrideReflectivity);
			}
			else
			{
				opacityEdit.setText(Integer.toString(defaultOpacity) + "%");
				reflectEdit.setText(Integer.toString(defaultReflectivity) + "%");
				opacityTrackbar.setValue(defaultOpacity);
				reflectTrackbar.setValue(defaultReflectivity);
			}
		} //populateControls

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void updatePreview()
		{
			if (facePreviewFrame == null)
			{
				// exit out early, because updatePreview() will get called
				// before the control has been Initialized by WFC
				return;
			}
			// The same radio test as populateControls picks the set, so the controls and preview
			// always show the same values.
			bool useOverrideColor = useOverrideRadioButton.getChecked();
			Color faceColor = useOverrideColor ? overrideFaceColor : defaultFaceColor;
			Color edgeColor = useOverrideColor ? overrideEdgeColor : defaultEdgeColor;
			int opacity = useOverrideColor ? overrideOpacity : defaultOpacity;
			int reflectivity = useOverrideColor ? overrideReflectivity : defaultReflectivity;

			// Opacity is packed with the face color, then the channel order is converted for the
			// canvas.
			facePreviewFrame.setColor(ColorScheme.convertRGBColorIntToBGRColorInt(ColorScheme.convertWFCColorToABGRInt(faceColor, opacity)));
			facePreviewFrame.setReflectivity(reflectivity);
			// Edges get only a color, with no reflectivity, and fall back to the face color when
			// the edge color is null.
			edgePreviewFrame.setColor(ColorScheme.convertRGBColorIntToBGRColorInt(ColorScheme.convertWFCColorToABGRInt((edgeColor != null) ? edgeColor : faceColor, opacity)));
			// Forces a repaint, since changing frame colors alone does not redraw the canvas.
			preview.invalidate();
		} //updatePreview

		public override void dispose()
		{
			// The frames are null if the canvas handle was never created. Child frames drop their
			// meshes and are removed before the root frame that holds them.
			if (edgePreviewFrame != null)
			{
				edgePreviewFrame.releaseAllMeshes();
				edgePreviewFrame.remove();
			}
			if (facePreviewFrame != null)
			{
				facePreviewFrame.releaseAllMeshes();
				facePreviewFrame.remove();
			}
			if (rootPreviewFrame != null)
			{
				rootPreviewFrame.remove();
			}
			// The page's own resources are released after the preview scene is gone.
			base.dispose();
			this.components.dispose();
		} //dispose

		private void initForm()
		{
			String title = "";
			String featureColorText = "";
			String usePartText = "";
			String useOverrideText = "";
			int radioTop = 0;
			int previewTop = 0;
			int extraHeight = 0;

			// Picks texts and vertical offsets. radioTop places the radio pair, previewTop shifts
			// the preview and every control below it, and extraHeight makes room for the
			// make-default button.
			switch (layoutIndicator)
			{
				case LAYOUT_PART_WITH_SET_DEFAULT:
					title = LString.getLocalizedString("COLOR_PICKER");
					featureColorText = LString.getLocalizedString("RENVONIX_COLOR_PICKER_SHOW_COLOR_FEATURES");
					// extraHeight 30 fits the make-default button, which only this layout shows.
					// With previewTop 20 it sits at y = 335, and the client height is 317 + 20 +
					// 30 = 367.
					radioTop = 20;
					previewTop = 20;
					extraHeight = 30;
					break;
				case LAYOUT_PART_WITHOUT_SET_DEFAULT:
					title = LString.getLocalizedString("COLOR_PICKER");
					featureColorText = LString.getLocalizedString("RENVONIX_COLOR_PICKER_SHOW_COLOR_FEATURES");
					radioTop = 20;
					previewTop = 20;
					extraHeight = 0;
					break;
				case LAYOUT_FEATURE:
					title = LString.getLocalizedString("RENVONIX_COLOR_PICKER_FEATURE_COLOR_PROPERTIES");
					usePartText = LString.getLocalizedString("RENVONIX_COLOR_PICKER_USE_PART_COLOR");
					useOverrideText = LString.getLocalizedString("RENVONIX_COLOR_PICKER_USE_FEATURE_COLOR");
					radioTop = 0;
					previewTop = 34;
					extraHeight = 0;
					break;
				// Serves LAYOUT_MEMBER and any other code. The visibility tests below compare
				// against exact codes, so an unknown code gets these texts but hides the check box
				// and radio buttons.
				default:
					title = LString.getLocalizedString("COLOR_PICKER");
					usePartText = LString.getLocalizedString("RENVONIX_COLOR_PICKER_USE_ORIGINAL_PART_COLOR");
					useOverrideText = LString.getLocalizedString("RENVONIX_COLOR_PICKER_USE_ASSEMBLY_COLOR");
					featureColorText = LString.getLocalizedString("RENVONIX_COLOR_PICKER_SHOW_FEATURE_COLORS");
					radioTop = 25;
					previewTop = 60;
					extraHeight = 0;
					break;
			}

			this.setText(title);
			this.setIcon(null);
			this.setAutoScaleBaseSize(new Point(5, 13));
			// Client height grows with previewTop, e.g. the feature layout gives 317 + 34 = 351.
			this.setClientSize(new Point(210, 317 + previewTop + extraHeight));
			this.setMaximizeBox(false);
			this.setMinimizeBox(false);

			colorDialog.setAllowFullOpen(true);
			colorDialog.setFullOpen(true);
			colorDialog.setSolidColorOnly(false);

			featureColorCheckBox.setControlID("featureColorCheckBox");
			featureColorCheckBox.setLocation(new Point(16, 0));
			featureColorCheckBox.setSize(new Point(190, 18));
			featureColorCheckBox.setTabIndex(8);
			featureColorCheckBox.setText(featureColorText);
			featureColorCheckBox.setChecked(false);
			featureColorCheckBox.setThreeState(false);
			// The check box shows in both part layouts and the member layout; in the feature
			// layout its text stays empty and it is hidden.
			featureColorCheckBox.setVisible(layoutIndicator == LAYOUT_PART_WITH_SET_DEFAULT || layoutIndicator == LAYOUT_PART_WITHOUT_SET_DEFAULT || layoutIndicator == LAYOUT_MEMBER);

			usePartRadioButton.setControlID("usePartRadioButton");
			usePartRadioButton.setLocation(new Point(16, radioTop));
			usePartRadioButton.setSize(new Point(190, 16));
			usePartRadioButton.setTabIndex(0);
			usePartRadioButton.setText(usePartText);
			usePartRadioButton.addOnClick(new EventHandler(this, "onRadioButtonClick"));
			// The radio buttons show only where the user chooses between two sets; in the part
			// layouts they stay hidden with empty texts.
			usePartRadioButton.setVisible(layoutIndicator == LAYOUT_MEMBER || layoutIndicator == LAYOUT_FEATURE);

			useOverrideRadioButton.setControlID("useOverrideRadioButton");
			useOverrideRadioButton.setLocation(new Point(16, 16 + radioTop));
			useOverrideRadioButton.setSize(new Point(190, 16));
			useOverrideRadioButton.setTabIndex(0);
			useOverrideRadioButton.setText(useOverrideText);
			useOverrideRadioButton.addOnClick(new EventHandler(this, "onRadioButtonClick"));
			useOverrideRadioButton.setVisible(layoutIndicator == LAYOUT_MEMBER || layoutIndicator == LAYOUT_FEATURE);

			previewGroupBox.setControlID("previewGroupBox");
			// The group box is 172 high, so the color buttons at 181 + previewTop sit just below
			// it.
			previewGroupBox.setSize(168, 172);
			previewGroupBox.setLocation(20, previewTop);

			preview.setControlID("preview");
			preview.setLocation(new Point(4, 8));
			preview.setSize(new Point(160, 160));
			preview.setTabStop(false);
			preview.setTabIndex(7);
			// The preview scene is built in onCreateCanvas when this handle is created, not here.
			preview.addOnCreateHandle(new EventHandler(this, "onCreateCanvas"));

			colorButton.setControlID("colorButton");
			// Every control below the preview is offset by previewTop, so one layout value moves
			// the whole lower half.
			colorButton.setLocation(new Point(8, 181 + previewTop));
			colorButton.setSize(new Point(90, 25));
			colorButton.setTabIndex(0);
			colorButton.setText(LString.getLocalizedString("DLG_ColorSchemePage_1454"));
			colorButton.addOnClick(new EventHandler(this, "onColorClicked"));

			edgeColorButton.setControlID("edgeColorButton");
			edgeColorButton.setLocation(new Point(108, 181 + previewTop));
			edgeColorButton.setSize(new Point(90, 25));
			edgeColorButton.setTabIndex(1);
			edgeColorButton.setText(LString.getLocalizedString("DLG_ColorSchemePage_1460"));
			edgeColorButton.addOnClick(new EventHandler(this, "onEdgeColorClicked"));

			opacityLabel.setControlID("opacityLabel");
			opacityLabel.setLocation(8, 212 + previewTop);
			opacityLabel.setSize(new Point(150, 16));
			opacityLabel.setTabIndex(1);
			opacityLabel.setTabStop(false);
			opacityLabel.setText(LString.getLocalizedString("DLG_COLOR_PICKER_OPACITY"));

			opacityEdit.setControlID("opacityEdit");
			opacityEdit.setLocation(163, 228 + previewTop);
			opacityEdit.setSize(new Point(35, 22));
			opacityEdit.setTabIndex(3);
			// Typed text is applied only when focus leaves the edit, not on each keystroke.
			opacityEdit.addOnLeave(new EventHandler(this, "onOpacityTextChanged"));

			opacityTrackbar.setControlID("opacityTrackbar");
			opacityTrackbar.setAutoSize(false);
			// The trackbar range equals the constructor's clamp range, so stored values always fit
			// the trackbar.
			opacityTrackbar.setMaximum(MAX_OPACITY);
			opacityTrackbar.setMinimum(MIN_OPACITY);
			opacityTrackbar.setLocation(8, 228 + previewTop);
			opacityTrackbar.setLargeChange(10);
			opacityTrackbar.setTabIndex(2);
			opacityTrackbar.setTickFrequency(20);
			opacityTrackbar.setTickStyle(TickStyle.NONE);
			opacityTrackbar.addOnValueChanged(new EventHandler(this, "onValueChanged"));
			opacityTrackbar.setSize(152, 15);

			reflectLabel.setControlID("reflectLabel");
			reflectLabel.setLocation(8, 260 + previewTop);
			reflectLabel.setSize(new Point(150, 16));
			reflectLabel.setText(LString.getLocalizedString("DLG_COLOR_PICKER_REFLECTIVITY"));
			reflectLabel.bringToFront();
			reflectLabel.setTabStop(false);
			reflectLabel.setTabIndex(4);

			reflectEdit.setControlID("reflectEdit");
			reflectEdit.setLocation(163, 276 + previewTop);
			reflectEdit.setSize(new Point(35, 35));
			reflectEdit.setTabIndex(5);
			reflectEdit.addOnLeave(new EventHandler(this, "onReflectTextChanged"));

			reflectTrackbar.setControlID("reflectTrackbar");
			reflectTrackbar.setAutoSize(false);
			reflectTrackbar.setMaximum(MAX_REFLECTIVITY);
			reflectTrackbar.setMinimum(MIN_REFLECTIVITY);
			reflectTrackbar.setLocation(8, 276 + previewTop);
			reflectTrackbar.setLargeChange(10);
			reflectTrackbar.setTabIndex(4);
			reflectTrackbar.setTickFrequency(20);
			reflectTrackbar.setTickStyle(TickStyle.NONE);
			reflectTrackbar.addOnValueChanged(new EventHandler(this, "onValueChanged"));
			reflectTrackbar.setSize(152, 15);

			makeDefaultButton.setControlID("makeDefaultButton");
			makeDefaultButton.setLocation(new Point(30, 315 + previewTop));
			makeDefaultButton.setSize(new Point(120, 25));
			makeDefaultButton.setTabIndex(6);
			makeDefaultButton.setText(LString.getLocalizedString("RENVONIX_COLOR_PICKER_MAKE_DEFAULT"));
			makeDefaultButton.addOnClick(new EventHandler(this, "onSetDefaultClicked"));
			// Only LAYOUT_PART_WITH_SET_DEFAULT shows this button, which is why only that layout
			// adds extraHeight.
			makeDefaultButton.setVisible(layoutIndicator == LAYOUT_PART_WITH_SET_DEFAULT);

			// The canvas is left out here on purpose, because it is placed inside the group box
			// below.
			this.setNewControls(new Control[] {
				featureColorCheckBox, 
				usePartRadioButton, 
				useOverrideRadioButton, 
				previewGroupBox, 
				colorButton, 
				edgeColorButton, 
				opacityLabel, 
				opacityEdit, 
				reflectLabel, 
				reflectEdit, 
				makeDefaultButton, 
				opacityTrackbar, 
				reflectTrackbar
			});
			// Inside the group box the canvas sits at (4, 8), so its 160×160 area fits within the
			// 168×172 box.
			previewGroupBox.setNewControls(new Control[] {
				preview
			});
		} //initForm
	} //class ColorPickerPage
} //namespace com.renvonix.ui
