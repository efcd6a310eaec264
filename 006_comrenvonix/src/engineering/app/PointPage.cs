/*
 * Lets the user type a point or a vector as Cartesian or polar coordinates, either absolute or
 * relative to the last point, and passes the result to the owner's current block listener. Every
 * edit, radio click, checkbox click or tab switch sends a preview; the dialog's OK button sends
 * the same computation again with preview off so the listener commits it. showPage subscribes the
 * page to several alerters, and update reacts to them by swapping the cached block listener,
 * refreshing the last-point text or re-reading number formats. The mode field picks point or
 * vector output, and setMode adjusts which controls are visible to match.
 */
using System;
using com.ms.wfc.app;
using com.ms.wfc.data;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.ms.vjsharp;
using Microsoft.Win32;
using com.renvonix.client;
using com.renvonix.engineering.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.engineering.ui;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using EventHandler = com.ms.wfc.core.EventHandler;
namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Form page hosted in a StandardDialog; as a java.util.Observer it receives the geometry,
	/// position, inference and profile notifications handled in update.
	/// </summary>
	public class PointPage : StandardPage, java.util.Observer
	{
		/// <summary>
		/// Values for the mode field; the process methods compare mode against the literals 0 and 1
		/// rather than these names.
		/// </summary>
		public const int MODE_POINT = 0;
		public const int MODE_VECTOR = 1;
		/// <summary>
		/// Null until showPage opens the dialog, and set back to null in onClosing, so getDialog
		/// returns null while the page is not shown.
		/// </summary>
		private StandardDialog dialog;
		private PageHelper helper;
		private EngineeringBrowser owner;
		/// <summary>
		/// Listener cached by showPage and swapped by update; the process methods instead fetch the
		/// owner's current listener through getBlockListener each time.
		/// </summary>
		private BlockListener blockListener;
		/// <summary>
		/// Output kind: 0 builds a PointUV, 1 builds a VectorUV; any other value sends nothing to
		/// the listener, though the last-point controls are still toggled.
		/// </summary>
		private int mode;
		public Container components;
		private FlatTabControl tabControl;
		private StandardTabPage cartesianTab;
		private StandardTabPage polarTab;
		private FlatLabel cartesianHintLabel;
		private FlatLabel polarHintLabel;
		private DistanceEdit distanceXEdit;
		private DistanceEdit distanceYEdit;
		private DistanceEdit radiusEdit;
		private AngleEdit angleEdit;
		private FlatLabel distanceXLabel;
		private FlatLabel distanceYLabel;
		private FlatLabel radiusLabel;
		private FlatLabel angleLabel;
		private FlatLabel cartesianLastPointLabel;
		private FlatLabel polarLastPointLabel;
		private FlatEdit cartesianLastPointValue;
		private FlatEdit polarLastPointValue;
		private FlatCheckBox normCheck;
		private FlatCheckBox reverseCheck;
		private FlatRadioButton cartesianAbsRadio;
		private FlatRadioButton cartesianRelRadio;
		private FlatRadioButton polarAbsRadio;
		private FlatRadioButton polarRelRadio;
		private FlatGroupBox cartesianModeGroupBox;
		private FlatGroupBox polarModeGroupBox;
		public static readonly Font NORMAL_FONT;
		/// <summary>
		/// Bold GUI font applied to both hint labels in initForm.
		/// </summary>
		public static readonly Font BOLD_FONT = new Font(Font.DEFAULT_GUI, FontWeight.BOLD, false, false, false);
		private static readonly Font ITALICS_FONT;
		
		/// <summary>
		/// Builds every control first, gives the measurement edits the owner's engineering context,
		/// then lays them out; the helper is created last so the form already exists when it is
		/// wrapped.
		/// </summary>
		public PointPage(EngineeringBrowser owner) : base()
		{
			this.dialog = null;
			this.mode = 0;
			this.components = new Container();
			this.tabControl = new FlatTabControl();
			this.cartesianTab = new StandardTabPage();
			this.polarTab = new StandardTabPage();
			this.cartesianHintLabel = new FlatLabel();
			this.polarHintLabel = new FlatLabel();
			this.distanceXEdit = new DistanceEdit();
			this.distanceYEdit = new DistanceEdit();
			this.radiusEdit = new DistanceEdit();
			this.angleEdit = new AngleEdit();
			this.distanceXLabel = new FlatLabel();
			this.distanceYLabel = new FlatLabel();
			this.radiusLabel = new FlatLabel();
			this.angleLabel = new FlatLabel();
			this.cartesianLastPointLabel = new FlatLabel();
			this.polarLastPointLabel = new FlatLabel();
			this.cartesianLastPointValue = new FlatEdit();
			this.polarLastPointValue = new FlatEdit();
			this.normCheck = new FlatCheckBox();
			this.reverseCheck = new FlatCheckBox();
			this.cartesianAbsRadio = new FlatRadioButton();
			this.cartesianRelRadio = new FlatRadioButton();
			this.polarAbsRadio = new FlatRadioButton();
			this.polarRelRadio = new FlatRadioButton();
			this.cartesianModeGroupBox = new FlatGroupBox();
			this.polarModeGroupBox = new FlatGroupBox();
            this.setLocalizationMode(2);
			this.owner = owner;
			// The context is handed to the distance and angle edits before initForm sets their
			// values, so their formatting uses it from the start.
			EngineeringContext context = owner.getEngineeringContext();
			this.distanceXEdit.setContext(context);
			this.distanceYEdit.setContext(context);
			this.radiusEdit.setContext(context);
			this.angleEdit.setContext(context);
			this.initForm();
			// Must follow initForm, because it links each edit to a caption label that initForm
			// has just configured.
			this.initUIScheme();
			this.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
			// The helper supplies the dialog's OK and Cancel behaviour; no mediator is passed.
			this.helper = new PointPageHelper(this, this, null);
            this.setLayout(0);
		}
		/// <summary>
		/// After the base disposal, keyboard focus goes back to the owning browser.
		/// </summary>
		public override void dispose()
		{
			base.dispose();
			((Control)this.owner).focus();
		}
		public virtual StandardDialog getDialog()
		{
			return this.dialog;
		}
		/// <summary>
		/// Loads u and v into the X and Y edits and immediately previews them using whichever
		/// Cartesian method (absolute or relative) is selected; the polar tab is not consulted.
		/// </summary>
		public virtual void setCartesianCoordinates(double u, double v)
		{
			this.distanceXEdit.setValue(u);
			this.distanceYEdit.setValue(v);
			if (this.cartesianAbsRadio.getChecked())
			{
				this.processAbsoluteCartesian(true);
			}
			else
			{
				this.processRelativeCartesian(true);
			}
		}
		/// <summary>
		/// A null hint clears both labels; the same text appears on both tabs so it stays visible
		/// whichever tab is selected.
		/// </summary>
		public virtual void setHint(String hint)
		{
			((Control)this.cartesianHintLabel).setText((hint != null)?hint:"");
			((Control)this.polarHintLabel).setText((hint != null)?hint:"");
		}
		/// <summary>
		/// Stores the mode and reshapes the page; values other than 0 and 1 are stored without
		/// changing any control.
		/// </summary>
		public virtual void setMode(int mode)
		{
			this.mode = mode;
			switch (mode)
			{
				// Point mode: hides the vector-only checkboxes, shows the last-point display and
				// makes the polar tab usable.
				case 0:
					((Control)this.normCheck).setVisible(false);
					((Control)this.reverseCheck).setVisible(false);
					this.showLastPointInfo(true);
					((Control)this.polarTab).setEnabled(true);
					break;
				// Vector mode: switches to the Cartesian tab, shows normalize and reverse, and
				// hides the last-point display.
				case 1:
					((com.ms.wfc.ui.TabControl)this.tabControl).setSelectedIndex(0);
					((Control)this.normCheck).setVisible(true);
					((Control)this.reverseCheck).setVisible(true);
					this.showLastPointInfo(false);
					break;
			}
		}
		/// <summary>
		/// Registers the page with the block listener's position and inference alerters, the
		/// viewer, the user profile and its general options, clears the inputs, then opens the page
		/// in a dialog.
		/// </summary>
		public override void showPage()
		{
			// Without a block listener nothing is subscribed here; update can subscribe later when
			// a BlockListener arrives.
			this.blockListener = this.owner.getBlockListener();
			if (this.blockListener != null)
			{
				this.blockListener.getPositionAlerter().addObserver(this);
				this.blockListener.getInferenceAlerter().addObserver(this);
			}
			// Resets formats and zeroes the four inputs so a reopened page never shows old values.
			this.reInitializeState();
			this.owner.getViewer().getAlerter().addObserver(this);
            ClientContext.getSingleton().getUserProfile().addObserver(this);
			Profile generalOptions = (Profile)ClientContext.getSingleton().getUserProfile().getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
            generalOptions.addObserver(this);
			// The dialog is created last, after all subscriptions and the reset, so the first
			// notification finds a ready page.
			this.dialog = PageHelper.showPageInDialog(null, this, this.helper, 76);
		}
		/// <summary>
		/// Dispatches on the notification argument: a geometry listener change, a new point, or a
		/// profile change.
		/// </summary>
		public virtual void update(java.util.Observable alerter, Object argument)
		{
			if (argument is GeometryListener)
			{
				// A BlockListener argument becomes the cached listener and gets this page as
				// observer of its position and inference alerters.
				if (argument is BlockListener)
				{
					this.blockListener = ((BlockListener)argument);
					this.blockListener.getPositionAlerter().addObserver(this);
					this.blockListener.getInferenceAlerter().addObserver(this);
				}
				else if (this.blockListener != null)
				{
					// Any other GeometryListener means no block listener is active, so the old one
					// stops notifying this page and the cache is cleared.
					this.blockListener.getPositionAlerter().deleteObserver(this);
					this.blockListener.getInferenceAlerter().deleteObserver(this);
					this.blockListener = null;
				}
				// Either way the inputs are zeroed and formats reloaded for the new listener.
				this.reInitializeState();
			}
			else if (argument is PointUV)
			{
				// A new PointUV changes what relative input is based on, so the displayed last
				// point is refreshed before the page is repainted.
				this.updateLastRelativeInfo();
				this.update();
			}
			else if (alerter is Profile && argument is NameValuePair)
			{
				// A profile setting changed, which may alter units, so edit formats and the
				// last-point text are rebuilt.
				this.resetAllFormats();
				this.updateLastRelativeInfo();
			}
		}
		public override void onCreateControl()
		{
			base.onCreateControl();
		}
		/// <summary>
		/// Escape is handled here so the dialog's usual Escape handling never runs; the block
		/// listener, if any, is told instead.
		/// </summary>
		public override bool processCmdKey(MSG msg, int keyData)
		{
			// Message 256 is the Win32 key-down message and key code 27 is Escape.
			if (msg.message == 256 && keyData == 27)
			{ // is ESCAPE
				if (this.getBlockListener() != null)
				{
					this.getBlockListener().onEscape();
				}
				// Returns true even with no block listener, so Escape is consumed in every case.
				return true;
			}
			return base.processCmdKey(msg, keyData);
		}
		/// <summary>
		/// Overridden with an empty body so a child gaining focus triggers no base behaviour.
		/// </summary>
		public override void childGotFocus(Control child)
		{ // do nothing
		}
		/// <summary>
		/// Always asks the owner, so it reflects the listener current at call time rather than the
		/// cached field.
		/// </summary>
		private BlockListener getBlockListener()
		{
			return this.owner.getBlockListener();
		}
		private void initUIScheme()
		{
			this.distanceXEdit.setCaptionLabel(this.distanceXLabel);
			this.distanceYEdit.setCaptionLabel(this.distanceYLabel);
			this.radiusEdit.setCaptionLabel(this.radiusLabel);
			this.angleEdit.setCaptionLabel(this.angleLabel);
			// The last-point display starts hidden, matching absolute input as the default method.
			this.showLastPointInfo(false);
		}
		/// <summary>
		/// Value-change handler for X (and Y via onChangeY); it previews only while the Cartesian
		/// tab, index 0, is selected.
		/// </summary>
		private void onChangeX(Object source, Event e)
		{
			switch (((com.ms.wfc.ui.TabControl)this.tabControl).getSelectedIndex())
			{
				case 0:
					if (this.cartesianAbsRadio.getChecked())
					{
						this.processAbsoluteCartesian(true);
					}
					else
					{
						this.processRelativeCartesian(true);
					}
					break;
			}
		}
		/// <summary>
		/// Y reuses the X handler because both values are read together in the process methods.
		/// </summary>
		private void onChangeY(Object source, Event e)
		{
			this.onChangeX(source, e);
		}
		/// <summary>
		/// Previews only while the polar tab, index 1, is selected, sharing the angle handler's
		/// logic.
		/// </summary>
		private void onChangeRadius(Object source, Event e)
		{
			switch (((com.ms.wfc.ui.TabControl)this.tabControl).getSelectedIndex())
			{
				case 1:
					this.onChangeAngle(source, e);
					break;
			}
		}
		/// <summary>
		/// Chooses absolute or relative polar preview from the polar radio buttons.
		/// </summary>
		private void onChangeAngle(Object source, Event e)
		{
			if (this.polarAbsRadio.getChecked())
			{
				this.processAbsolutePolar(true);
			}
			else
			{
				this.processRelativePolar(true);
			}
		}
		/// <summary>
		/// Shared by all four method radios; recomputes the preview for the selected tab and
		/// method.
		/// </summary>
		private void onClickMethodRadio(Object source, Event __E)
		{
			this.updateOnMethodChanged(true);
		}
		/// <summary>
		/// Normalize changes the vector sent, so the Cartesian preview is redone with the new flag.
		/// </summary>
		private void onClickNormalizeCheck(Object sender, Event __E)
		{
			if (this.cartesianAbsRadio.getChecked())
			{
				this.processAbsoluteCartesian(true);
			}
			else
			{
				this.processRelativeCartesian(true);
			}
		}
		/// <summary>
		/// Reverse flips the vector sent, so the Cartesian preview is redone with the new flag.
		/// </summary>
		private void onClickReverseCheck(Object sender, Event __E)
		{
			if (this.cartesianAbsRadio.getChecked())
			{
				this.processAbsoluteCartesian(true);
			}
			else
			{
				this.processRelativeCartesian(true);
			}
		}
		/// <summary>
		/// Runs when the form closes: hides it and unsubscribes from the viewer, the user profile,
		/// the general options and the listener's position alerter.
		/// </summary>
		private void onClosing(Object source, CancelEvent __E)
		{
			this.setVisible(false);
			this.owner.getViewer().getAlerter().deleteObserver(this);
            ClientContext.getSingleton().getUserProfile().deleteObserver(this);
			// The general options profile is fetched again here because showPage did not keep the
			// instance it subscribed to.
			Profile generalOptions = (Profile)ClientContext.getSingleton().getUserProfile().getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
            generalOptions.deleteObserver(this);
			if (this.getBlockListener() != null)
			{
				this.getBlockListener().getPositionAlerter().deleteObserver(this);
			}
			// Clearing the dialog makes getDialog return null after close.
			this.dialog = null;
		}
		/// <summary>
		/// Switching between Cartesian and polar recomputes the preview from the newly visible
		/// inputs.
		/// </summary>
		private void onSelectedTabIndexChanged(Object source, Event e)
		{
			this.updateOnMethodChanged(true);
		}
		/// <summary>
		/// Sends the X and Y values as an absolute point or vector; previewMode true shows a
		/// preview, false commits the selection.
		/// </summary>
		private void processAbsoluteCartesian(bool previewMode)
		{
			BlockListener bl = this.getBlockListener();
			if (bl != null)
			{
				double u = this.distanceXEdit.getDoubleValue();
				double v = this.distanceYEdit.getDoubleValue();
				if (this.mode == 0)
				{
					PointUV point = new PointUV(u, v);
					if (previewMode)
					{
						bl.previewSelectedPoint(point);
					}
					else
					{
						bl.setSelectedPoint(point);
					}
				}
				else if (this.mode == 1)
				{
					// Vector mode: normalize runs before reverse; for input (3, 4) with both
					// checked the result is about (-0.6, -0.8).
					VectorUV vecUV = new VectorUV(u, v);
					if (this.normCheck.getChecked())
					{
						vecUV = vecUV.normalize();
					}
					if (this.reverseCheck.getChecked())
					{
						vecUV = vecUV.reverse();
					}
					if (previewMode)
					{
						bl.previewSelectedVector(vecUV);
					}
					else
					{
						bl.setSelectedVector(vecUV);
					}
				}
				// Only previews ask the active plugin to redraw its preview lines; a commit leaves
				// that to the listener.
				if (previewMode)
				{
					bl.getActivePlugin().updatePreviewLines(true, true);
				}
			}
			// Absolute input needs no reference point, so the last-point display is hidden even
			// when no listener exists.
			this.showLastPointInfo(false);
		}
		/// <summary>
		/// Sends the X and Y values as an offset from the listener's last point; the last-point
		/// controls are shown afterwards.
		/// </summary>
		private void processRelativeCartesian(bool previewMode)
		{
			((Control)this.cartesianLastPointLabel).setVisible(true);
			BlockListener bl = this.getBlockListener();
			if (bl != null)
			{
				PointUV point = new PointUV(this.distanceXEdit.getDoubleValue(), 
					this.distanceYEdit.getDoubleValue());
				// Without a last point the offset is taken from the UV origin.
				PointUV lastPoint = bl.getLastPoint();
				if (lastPoint == null)
				{
					lastPoint = new PointUV(PointUV.ORIGIN_UV);
				}
				// The last point is added only outside vector mode: with last point (2, 3) and
				// input (1, -1), point mode yields (3, 2) while vector mode keeps (1, -1).
				double u = (this.mode != 1)?point.u + lastPoint.u:point.u;
				double v = (this.mode != 1)?point.v + lastPoint.v:point.v;
				if (this.mode == 0)
				{
					PointUV newPoint = new PointUV(u, v);
					if (previewMode)
					{
						bl.previewSelectedPoint(newPoint);
					}
					else
					{
						bl.setSelectedPoint(newPoint);
					}
				}
				else if (this.mode == 1)
				{
					// Vector adjustments match the absolute case: normalize first, then reverse.
					VectorUV vecUV = new VectorUV(u, v);
					if (this.normCheck.getChecked())
					{
						vecUV = vecUV.normalize();
					}
					if (this.reverseCheck.getChecked())
					{
						vecUV = vecUV.reverse();
					}
					if (previewMode)
					{
						bl.previewSelectedVector(vecUV);
					}
					else
					{
						bl.setSelectedVector(vecUV);
					}
				}
				// Refreshes the displayed last point so the user sees what the offset was measured
				// from.
				this.updateLastRelativeInfo();
				if (previewMode)
				{
					bl.getActivePlugin().updatePreviewLines(true, true);
				}
			}
			this.showLastPointInfo(true);
		}
		/// <summary>
		/// Converts radius and angle into an absolute point or vector and previews or commits it.
		/// </summary>
		private void processAbsolutePolar(bool previewMode)
		{
			BlockListener bl = this.getBlockListener();
			if (bl != null)
			{
				if (this.mode == 0)
				{ // point
					// Point mode measures the radial distance from the UV origin, not from the
					// last point.
					PointUV origin = new PointUV(PointUV.ORIGIN_UV);
					PointUV point = origin.getRadialPoint(this.angleEdit.getAngle(), 
						this.radiusEdit.getDoubleValue());
					if (previewMode)
					{
						bl.previewSelectedPoint(point);
					}
					else
					{
						bl.setSelectedPoint(point);
					}
				}
				else if (this.mode == 1)
				{
					// Vector mode builds the components as radius times cosine and sine; radius 2
					// at 90 degrees gives about (0, 2).
					double len = this.radiusEdit.getDoubleValue();
					AngleUV angle = this.angleEdit.getAngle();
					double radians = angle.getRadians();
					VectorUV vecUV = new VectorUV(len * System.Math.Cos(radians), len * System.Math.Sin(radians));
					if (previewMode)
					{
						bl.previewSelectedVector(vecUV);
					}
					else
					{
						bl.setSelectedVector(vecUV);
					}
				}
				if (previewMode)
				{
					bl.getActivePlugin().updatePreviewLines(true, true);
				}
			}
			this.showLastPointInfo(false);
		}
		/// <summary>
		/// Polar input relative to the last point; only point mode uses that point, since vector
		/// mode has no base.
		/// </summary>
		private void processRelativePolar(bool previewMode)
		{
			BlockListener bl = this.getBlockListener();
			if (bl != null)
			{
				if (this.mode == 0)
				{ // point
					// When the listener has no last point, the UV origin is used, matching the
					// relative Cartesian case.
					PointUV point = (bl.getLastPoint() == null)?new PointUV(PointUV.ORIGIN_UV):
						bl.getLastPoint();
					point = point.getRadialPoint(this.angleEdit.getAngle(), this.radiusEdit.getDoubleValue());
					if (previewMode)
					{
						bl.previewSelectedPoint(point);
					}
					else
					{
						bl.setSelectedPoint(point);
					}
				}
				else if (this.mode == 1)
				{
					// Vector mode computes the same vector as absolute polar, ignoring the last
					// point.
					double len = this.radiusEdit.getDoubleValue();
					AngleUV angle = this.angleEdit.getAngle();
					double radians = angle.getRadians();
					VectorUV vecUV = new VectorUV(len * System.Math.Cos(radians), len * System.Math.Sin(radians));
					if (previewMode)
					{
						bl.previewSelectedVector(vecUV);
					}
					else
					{
						bl.setSelectedVector(vecUV);
					}
				}
				this.updateLastRelativeInfo();
				if (previewMode)
				{
					bl.getActivePlugin().updatePreviewLines(true, true);
				}
			}
			// The last-point controls are shown after relative input even when no listener exists.
			this.showLastPointInfo(true);
		}
		/// <summary>
		/// Reloads formats and zeroes X, Y, radius and angle; called on showPage and whenever the
		/// geometry listener changes.
		/// </summary>
		private void reInitializeState()
		{
			this.resetAllFormats();
			this.distanceXEdit.setValue(0.0);
			this.distanceYEdit.setValue(0.0);
			this.radiusEdit.setValue(0.0);
			this.angleEdit.setValue(0.0);
		}
		/// <summary>
		/// Resets every edit's format, then lets the listener's context prepare the three distance
		/// formats; the angle edit only gets its default reset.
		/// </summary>
		private void resetAllFormats()
		{
			this.distanceXEdit.resetFormat();
			this.distanceYEdit.resetFormat();
			this.radiusEdit.resetFormat();
			this.angleEdit.resetFormat();
			// Without a block listener the distance edits keep their reset formats.
			BlockListener bl = this.getBlockListener();
			if (bl != null)
			{
                bl.getContext().prepareDistanceMeasurementFormat(
					this.distanceXEdit.getFormat());
                bl.getContext().prepareDistanceMeasurementFormat(
					this.distanceYEdit.getFormat());
                bl.getContext().prepareDistanceMeasurementFormat(
					this.radiusEdit.getFormat());
			}
		}
		/// <summary>
		/// Shows or hides the last-point label and value on both tabs together, so they stay
		/// consistent across tab switches.
		/// </summary>
		private void showLastPointInfo(bool showLastPoint)
		{
			((Control)this.cartesianLastPointLabel).setVisible(showLastPoint);
			((Control)this.cartesianLastPointValue).setVisible(showLastPoint);
			((Control)this.polarLastPointLabel).setVisible(showLastPoint);
			((Control)this.polarLastPointValue).setVisible(showLastPoint);
		}
		/// <summary>
		/// Formats the listener's last point as text for both tabs; nothing changes when there is
		/// no listener or no last point, so the previous text stays.
		/// </summary>
		private void updateLastRelativeInfo()
		{
			if (this.getBlockListener() != null)
			{
				// A new distance format from the owner's context is used here rather than the
				// edits' formats.
				MeasurementFormat mf = this.owner.getEngineeringContext().getDistanceFactory().newFormat();
				PointUV point = this.getBlockListener().getLastPoint();
				if (point != null)
				{
					// The user's default decides whether each coordinate is written with its unit.
					bool units = this.owner.getEngineeringContext().getUnitOptions().getDefaultShowDimensionUnits();
					Measurement measureU = new Measurement(point.u, mf);
					String coord = new java.lang.StringBuffer().append("(").append(measureU.getLineString(units).Trim()).ToString();
					Measurement measureV = new Measurement(point.v, mf);
					// Joins the coordinates with the user's locale list separator padded by
					// spaces; with u text 1.5, separator comma and v text 2 the result is "(1.5 ,
					// 2)".
					coord = new java.lang.StringBuffer().append(coord).append(" ").append(Locale.getUserDefaultLocale().getListSeparator()).append(" ").append(measureV.getLineString(units).Trim()).append(")").ToString();
					((Control)this.cartesianLastPointValue).setText(coord);
					((Control)this.polarLastPointValue).setText(coord);
				}
			}
		}
		/// <summary>
		/// Runs the process method matching the selected tab and the checked radio on it; with
		/// previewMode false it is the commit path used by OK.
		/// </summary>
		private void updateOnMethodChanged(bool previewMode)
		{
			switch (((com.ms.wfc.ui.TabControl)this.tabControl).getSelectedIndex())
			{
				case 0:
					// Explicit checks on both radios mean nothing is sent if neither is checked.
					if (this.cartesianAbsRadio.getChecked())
					{
						this.processAbsoluteCartesian(previewMode);
					}
					else if (this.cartesianRelRadio.getChecked())
					{
						this.processRelativeCartesian(previewMode);
					}
					break;
				case 1:
					if (this.polarAbsRadio.getChecked())
					{
						this.processAbsolutePolar(previewMode);
					}
					else if (this.polarRelRadio.getChecked())
					{
						this.processRelativePolar(previewMode);
					}
					break;
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Builds and nests the controls; handlers are attached here, so value changes made later
		/// by other methods can reach the preview logic.
		/// </summary>
		private void  initForm()
		{
			//
			// PointPage
			//			
			this.setText(LString.getLocalizedString("DLG_PointPage_10"));
			// Base size used when scaling the layout to the system font.
			this.setAutoScaleBaseSize(new Point(5, 13));
			this.setBorderStyle(FormBorderStyle.FIXED_DIALOG);
			this.setClientSize(new Point(200, 200));
			this.setShowInTaskbar(false);
			
			// Closing the form runs onClosing, which undoes the subscriptions made in showPage.
			this.addOnClosing(new CancelEventHandler(this.onClosing));
			//
			// tabControl
			//					
			this.tabControl.setControlID("tabControl");
			this.tabControl.setLocation(new Point(2, 2));
			this.tabControl.setSize(new Point(195, 170));
			this.tabControl.setTabIndex(0);
			this.tabControl.setText("");
			((com.ms.wfc.ui.TabControl)this.tabControl).setItemSize(new Point(100, 21));
			((com.ms.wfc.ui.TabControl)this.tabControl).setSelectedIndex(0);

			((com.ms.wfc.ui.TabControl)this.tabControl).addOnSelectedIndexChanged(new EventHandler(this.onSelectedTabIndexChanged));
			//
			// cartesianTab
			//				
			this.cartesianTab.setControlID("cartesianTab");
			this.cartesianTab.setLocation(new Point(0, 0));
			this.cartesianTab.setSize(new Point(185, 150));
			this.cartesianTab.setTabIndex(0);
			this.cartesianTab.setText(LString.getLocalizedString("DLG_PointPage_1"));
			//
			// polarTab
			//
			this.polarTab.setControlID("polarTab");
			this.polarTab.setLocation(new Point(0, 0));
			this.polarTab.setSize(new Point(185, 150));
            this.polarTab.setTabIndex(1);
			this.polarTab.setText(LString.getLocalizedString("DLG_PointPage_2"));
			//
			// cartesianHintLabel
			//					
			this.cartesianHintLabel.setControlID("cartesianHintLabel");
			this.cartesianHintLabel.setLocation(new Point(2, 4));
			this.cartesianHintLabel.setSize(new Point(180, 16));
			this.cartesianHintLabel.setTabStop(false);
			this.cartesianHintLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			this.cartesianHintLabel.setFont(PointPage.BOLD_FONT);
			//
			// polarHintLabel
			//					
			this.polarHintLabel.setControlID("polarHintLabel");
			this.polarHintLabel.setLocation(new Point(2, 4));
			this.polarHintLabel.setSize(new Point(180, 16));
			this.polarHintLabel.setTabStop(false);
			this.polarHintLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			this.polarHintLabel.setFont(PointPage.BOLD_FONT);
			//
			// cartesianModeGroupBox
			//				
			this.cartesianModeGroupBox.setControlID("cartesianModeGroupBox");
			this.cartesianModeGroupBox.setLocation(new Point(2, 22));
			this.cartesianModeGroupBox.setSize(new Point(180, 35));
			this.cartesianModeGroupBox.setTabIndex(2);
			this.cartesianModeGroupBox.setTabStop(false);
			//
			// polarModeGroupBox
			//				
			this.polarModeGroupBox.setControlID("polarModeGroupBox");
			this.polarModeGroupBox.setLocation(new Point(2, 22));
			this.polarModeGroupBox.setSize(new Point(180, 35));
			this.polarModeGroupBox.setTabIndex(2);
			this.polarModeGroupBox.setTabStop(false);
			//
			// cartesianAbsRadio
			//					
			this.cartesianAbsRadio.setControlID("cartesianAbsRadio");
			this.cartesianAbsRadio.setLocation(new Point(4, 9));
			this.cartesianAbsRadio.setSize(new Point(70, 16));
			this.cartesianAbsRadio.setTabIndex(0);
			this.cartesianAbsRadio.setText(LString.getLocalizedString("DLG_PointPage_3"));
			// Absolute is the default method on both tabs.
			this.cartesianAbsRadio.setChecked(true);

			((Control)this.cartesianAbsRadio).addOnClick(new EventHandler(this.onClickMethodRadio));
			//
			// cartesianRelRadio
			//					
			this.cartesianRelRadio.setControlID("cartesianRelRadio");
			this.cartesianRelRadio.setLocation(new Point(90, 9));
			this.cartesianRelRadio.setSize(new Point(70, 16));
			this.cartesianRelRadio.setTabIndex(1);
			this.cartesianRelRadio.setText(LString.getLocalizedString("DLG_PointPage_4"));
			this.cartesianRelRadio.setChecked(false);

			((Control)this.cartesianRelRadio).addOnClick(new EventHandler(this.onClickMethodRadio));
			//
			// polarAbsRadio
			//					
			this.polarAbsRadio.setControlID("polarAbsRadio");
			this.polarAbsRadio.setLocation(new Point(4, 9));
			this.polarAbsRadio.setSize(new Point(70, 16));
			this.polarAbsRadio.setTabIndex(0);
			this.polarAbsRadio.setText(LString.getLocalizedString("DLG_PointPage_3"));
			this.polarAbsRadio.setChecked(true);

			((Control)this.polarAbsRadio).addOnClick(new EventHandler(this.onClickMethodRadio));
			//
			// polarRelRadio
			//					
			this.polarRelRadio.setControlID("polarRelRadio");
			this.polarRelRadio.setLocation(new Point(90, 9));
			this.polarRelRadio.setSize(new Point(70, 16));
			this.polarRelRadio.setTabIndex(1);
			this.polarRelRadio.setText(LString.getLocalizedString("DLG_PointPage_4"));
			this.polarRelRadio.setChecked(false);

			((Control)this.polarRelRadio).addOnClick(new EventHandler(this.onClickMethodRadio));
			//
			// distanceXLabel
			//					
			this.distanceXLabel.setControlID("distanceXLabel");
			this.distanceXLabel.setLocation(new Point(2, 67));
			this.distanceXLabel.setSize(new Point(10, 16));
			this.distanceXLabel.setTabIndex(3);
			this.distanceXLabel.setTabStop(false);
			this.distanceXLabel.setText(LString.getLocalizedString("DLG_PointPage_5"));
			this.distanceXLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			//
			// distanceXEdit
			//				
			this.distanceXEdit.setControlID("distanceXEdit");
			this.distanceXEdit.setCursor(Cursor.DEFAULT);
			this.distanceXEdit.setLocation(new Point(18, 65));
			this.distanceXEdit.setSize(new Point(75, 20));
			this.distanceXEdit.setTabIndex(4);
			this.distanceXEdit.setText("");
			((MeasurementEdit)this.distanceXEdit).setSpinnerWidth(16);
			this.distanceXEdit.setValue(0.0);

			((MeasurementEdit)this.distanceXEdit).addOnValueChanged(new EventHandler(this.onChangeX));
			//
			// distanceYLabel
			//					
			this.distanceYLabel.setControlID("distanceYLabel");
			this.distanceYLabel.setLocation(new Point(2, 94));
			this.distanceYLabel.setSize(new Point(10, 16));
			this.distanceYLabel.setTabIndex(5);
			this.distanceYLabel.setTabStop(false);
			this.distanceYLabel.setText(LString.getLocalizedString("DLG_PointPage_6"));
			this.distanceYLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			//
			// distanceYEdit
			//				
			this.distanceYEdit.setControlID("distanceYEdit");
			this.distanceYEdit.setCursor(Cursor.DEFAULT);
			this.distanceYEdit.setLocation(new Point(18, 92));
			this.distanceYEdit.setSize(new Point(75, 20));
			this.distanceYEdit.setTabIndex(6);
			this.distanceYEdit.setText("");
			((MeasurementEdit)this.distanceYEdit).setSpinnerWidth(16);
			this.distanceYEdit.setValue(0.0);

			((MeasurementEdit)this.distanceYEdit).addOnValueChanged(new EventHandler(this.onChangeY));
			//
			// normCheck
			//					
			this.normCheck.setControlID("normCheck");
			this.normCheck.setLocation(new Point(98, 67));
			this.normCheck.setSize(new Point(75, 16));
			this.normCheck.setTabIndex(7);
			this.normCheck.setChecked(false);
			this.normCheck.setThreeState(false);
			this.normCheck.setText(LString.getLocalizedString("RENVONIX_NORMALIZE"));
			this.normCheck.setCheckState(CheckState.UNCHECKED);

			((Control)this.normCheck).addOnClick(new EventHandler(this.onClickNormalizeCheck));
			//
			// reverseCheck
			//					
			this.reverseCheck.setControlID("reverseCheck");
			this.reverseCheck.setLocation(new Point(98, 94));
			this.reverseCheck.setSize(new Point(75, 16));
			this.reverseCheck.setTabIndex(7);
			this.reverseCheck.setChecked(false);
			this.reverseCheck.setThreeState(false);
			this.reverseCheck.setText(LString.getLocalizedString("RENVONIX_REVERSE"));
			this.reverseCheck.setCheckState(CheckState.UNCHECKED);

			((Control)this.reverseCheck).addOnClick(new EventHandler(this.onClickReverseCheck));
			//
			// radiusLabel
			//					
			this.radiusLabel.setControlID("radiusLabel");
			this.radiusLabel.setLocation(new Point(2, 67));
			this.radiusLabel.setSize(new Point(40, 16));
			this.radiusLabel.setTabIndex(3);
			this.radiusLabel.setTabStop(false);
			this.radiusLabel.setText(LString.getLocalizedString("DLG_PointPage_8"));
			this.radiusLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			//
			// radiusEdit
			//				
			this.radiusEdit.setControlID("radiusEdit");
			this.radiusEdit.setCursor(Cursor.DEFAULT);
			this.radiusEdit.setLocation(new Point(46, 65));
			this.radiusEdit.setSize(new Point(75, 20));
			this.radiusEdit.setTabIndex(4);
			this.radiusEdit.setText("");
			((MeasurementEdit)this.radiusEdit).setSpinnerWidth(16);
			this.radiusEdit.setValue(0.0);

			((MeasurementEdit)this.radiusEdit).addOnValueChanged(new EventHandler(this.onChangeRadius));
			//
			// angleLabel
			//					
			this.angleLabel.setControlID("angleLabel");
			this.angleLabel.setLocation(new Point(2, 94));
			this.angleLabel.setSize(new Point(40, 16));
			this.angleLabel.setTabIndex(5);
			this.angleLabel.setTabStop(false);
			this.angleLabel.setText(LString.getLocalizedString("DLG_PointPage_9"));
			this.angleLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			//
			// angleEdit
			//				
			this.angleEdit.setControlID("angleEdit");
			this.angleEdit.setCursor(Cursor.DEFAULT);
			this.angleEdit.setLocation(new Point(46, 92));
			this.angleEdit.setSize(new Point(75, 20));
			this.angleEdit.setTabIndex(6);
			this.angleEdit.setText("");
			((MeasurementEdit)this.angleEdit).setSpinnerWidth(16);
			this.angleEdit.setValue(0.0);
			
			((MeasurementEdit)this.angleEdit).addOnValueChanged(new EventHandler(this.onChangeAngle));
			//
			// cartesianLastPointLabel
			//					
			this.cartesianLastPointLabel.setControlID("cartesianLastPointLabel");
			this.cartesianLastPointLabel.setLocation(new Point(2, 120));
			this.cartesianLastPointLabel.setSize(new Point(70, 16));
			this.cartesianLastPointLabel.setTabIndex(7);
			this.cartesianLastPointLabel.setTabStop(false);
			this.cartesianLastPointLabel.setText(LString.getLocalizedString("DLG_PointPage_7"));
			this.cartesianLastPointLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			//
			// cartesianLastPointValue
			//					
			this.cartesianLastPointValue.setControlID("cartesianLastPointValue");
			this.cartesianLastPointValue.setLocation(new Point(74, 120));
			this.cartesianLastPointValue.setSize(new Point(120, 16));
			this.cartesianLastPointValue.setTabIndex(8);
			// The last-point values start with a localized placeholder until
			// updateLastRelativeInfo has a point to show.
			this.cartesianLastPointValue.setText(LString.getLocalizedString("RENVONIX_00"));
			this.cartesianLastPointValue.setReadOnly(true);
			this.cartesianLastPointValue.setBorderStyle(BorderStyle.NONE);
			this.cartesianLastPointValue.setBackColor(Color.CONTROL);
			//
			// polarLastPointLabel
			//					
			this.polarLastPointLabel.setControlID("polarLastPointLabel");
			this.polarLastPointLabel.setLocation(new Point(2, 120));
			this.polarLastPointLabel.setSize(new Point(70, 16));
			this.polarLastPointLabel.setTabIndex(7);
			this.polarLastPointLabel.setTabStop(false);
			this.polarLastPointLabel.setText(LString.getLocalizedString("DLG_PointPage_7"));
			this.polarLastPointLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			//
			// polarLastPointValue
			//					
			this.polarLastPointValue.setControlID("polarLastPointValue");
			this.polarLastPointValue.setLocation(new Point(74, 120));
			this.polarLastPointValue.setSize(new Point(120, 16));
			this.polarLastPointValue.setTabIndex(8);
			this.polarLastPointValue.setText(LString.getLocalizedString("RENVONIX_00"));
			this.polarLastPointValue.setBorderStyle(BorderStyle.NONE);
			this.polarLastPointValue.setReadOnly(true);
			this.polarLastPointValue.setBackColor(Color.CONTROL);

			// The form holds only the tab control; the tabs, their inputs and the radio groups are
			// nested inside it below.
			Control[] __ctrls = {
									this.tabControl};
			 this.setNewControls(__ctrls);

			// Tab order in this array matches the indices 0 (Cartesian) and 1 (polar) tested by
			// the handlers.
			Control[] __ctrls1 = {
									 cartesianTab,
									 polarTab};
			 this.tabControl.setNewControls(__ctrls1);

			// The Cartesian tab carries the normalize and reverse checkboxes, so vector options
			// exist only there.
			Control[] __ctrls2 = {
									 cartesianHintLabel,
									 cartesianModeGroupBox,
									 distanceXLabel,
									 distanceYLabel,
									 distanceXEdit,
									 distanceYEdit,
									 normCheck,
									 reverseCheck,
									 cartesianLastPointLabel,
									 cartesianLastPointValue};
			 this.cartesianTab.setNewControls(__ctrls2);

			Control[] __ctrls3 = {
									 polarHintLabel,
									 polarModeGroupBox,
									 radiusLabel,
									 angleLabel,
									 radiusEdit,
									 angleEdit,
									 polarLastPointLabel,
									 polarLastPointValue};
			 this.polarTab.setNewControls(__ctrls3);

			// Each pair of radios sits in its own group box, so absolute and relative are
			// exclusive within one tab only.
			Control[] __ctrls4 = {
									 cartesianAbsRadio,
									 cartesianRelRadio};
			 this.cartesianModeGroupBox.setNewControls(__ctrls4);

			Control[] __ctrls5 = {
									 polarAbsRadio,
									 polarRelRadio};
			 this.polarModeGroupBox.setNewControls(__ctrls5);
		}
		#endregion Windows Form Designer generated code
		/// <summary>
		/// Dialog helper that maps the dialog's OK and Cancel to this page.
		/// </summary>
		public class PointPageHelper : PageHelper
		{
			private PointPage page;
			public PointPageHelper(PointPage page, UserControl control, Mediator mediator) : base(control, mediator)
			{
				this.page = page;
			}
			/// <summary>
			/// Left empty: notifications are handled by the page's own update method.
			/// </summary>
			public override void updatePageHelper(Object argument)
			{
			}
			/// <summary>
			/// OK can be pressed at any time, whatever the inputs hold.
			/// </summary>
			public override bool canEnableOk(StandardDialog dialog)
			{
				return true;
			}
			/// <summary>
			/// Commits the current inputs through the same path as the preview, with previewMode
			/// false, and lets the dialog proceed.
			/// </summary>
			public override bool processOk(StandardDialog dialog)
			{
				this.page.updateOnMethodChanged(false);
				return true;
			}
			/// <summary>
			/// Cancel sends nothing to the listener; it only closes the page.
			/// </summary>
			public override void processCancel(StandardDialog dialog)
			{
				this.page.close();
			}
		}
	}
}
