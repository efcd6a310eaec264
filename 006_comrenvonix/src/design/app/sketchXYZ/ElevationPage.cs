/*
 * Shows a small tool window with a distance edit box that displays the sketch elevation and sets
 * it on the owner editor's SketchXYZListener. showPage fetches the listener and registers the page
 * as an observer on the viewer alerter, the user profile and the general options profile. It then
 * docks the window at the bottom-right corner of the owner's contents and loads the current
 * elevation. update swaps the cached listener when the geometry listener changes and rebuilds the
 * number formats when a profile value changes. Typed values reach setElevation on value change or
 * on each key release, and onClosing hides the window and removes the observers that showPage
 * added.
 */
using com.ms.vjsharp.cor;
using java.util;
using com.ms.wfc.core;
using com.ms.wfc.ui;

using com.renvonix.engineering.client;
using com.renvonix.ui;
using com.renvonix.utils;

namespace com.renvonix.design.app.sketchXYZ
{
	/// <summary>Elevation Page Class.
	/// </summary>
	[JavaFlags(32)]
	[JavaInterfaces("1;java/util/Observer;")]
	public class ElevationPage:com.renvonix.ui.ResourceForm, Observer
	{
		private StandardDialog dialog;
		private PageHelper helper;
		private DesignEditor owner;
		/// <summary>
		/// Cached listener; it is null when the active geometry listener is not a sketch listener,
		/// and updatePage only acts while it is set.
		/// </summary>
		private SketchXYZListener sketchXYZListener;
		[JavaFlags(0)]
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		/// <summary>
		/// Visible edit box that the user types the elevation into.
		/// </summary>
		private com.renvonix.engineering.ui.DistanceEdit elevationEdit = new com.renvonix.engineering.ui.DistanceEdit();
		/// <summary>
		/// Hidden edit used only to parse the visible edit's raw text on key-up with the same
		/// distance format.
		/// </summary>
		private com.renvonix.engineering.ui.DistanceEdit elevationKeyUpEdit = new com.renvonix.engineering.ui.DistanceEdit();
		private com.ms.wfc.ui.Button keyPressButton = new com.ms.wfc.ui.Button();
		public static readonly Font NORMAL_FONT;
		public static readonly Font BOLD_FONT;
		private static readonly Font ITALICS_FONT;
		
		/// <summary>
		/// Both edits share the owner's engineering context, so they read and format distances the
		/// same way.
		/// </summary>
		public ElevationPage(DesignEditor owner)
		{
			ElevationPage tempThis = this;
			dialog = null;
			this.owner = owner;
			EngineeringContext context = owner.getEngineeringContext();
			elevationEdit.setContext(context);
			elevationKeyUpEdit.setContext(context);
			tempThis.initForm();
			this.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor());
		}
		
		/// <summary>
		/// Drops the cached listener and returns focus to the owning editor after the form is
		/// disposed.
		/// </summary>
		public override void  dispose()
		{
			base.dispose();
			sketchXYZListener = null;
            owner.focus();
		}
		
		public virtual void  showPage()
		{
			ElevationPage tempThis = this;
			sketchXYZListener = owner.getSketchXYZListener();
			tempThis.reInitializeState();
			
			// These three registrations are undone in onClosing; a page left registered would keep
			// receiving updates.
			owner.getViewer().getAlerter().addObserver(this);
            com.renvonix.client.ClientContext.getSingleton().getUserProfile().addObserver(this);
			com.renvonix.utils.Profile p = (com.renvonix.utils.Profile) com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
            p.addObserver(this);
			setOwner(owner);
			if (owner != null)
			{
				com.ms.wfc.ui.Control contents = owner.getContents();
				com.ms.wfc.ui.Rectangle rect = contents.getClientRect();
				Point mySize = this.getSize();
				// Aligns the window's bottom-right with the contents' bottom-right, e.g. right
				// 800, bottom 600 and size 120×45 give (680, 555) in client coordinates, which are
				// then converted to screen coordinates.
				Point location = new Point(rect.getRight() - mySize.x, rect.getBottom() - mySize.y);
				location = contents.pointToScreen(location);
				setDesktopLocation(location);
			}
			this.show();
			// Passing null makes updateElevation read the value from the listener.
			updatePage(null);
		}
		
		public  virtual void  update(Observable alerter, System.Object argument)
		{
			ElevationPage tempThis = this;
			// Any geometry listener change re-evaluates the cache: a sketch listener replaces it
			// and any other kind clears it.
			if (argument is com.renvonix.ui.directX.GeometryListener)
			{
				if (argument is SketchXYZListener)
				{
					sketchXYZListener = (SketchXYZListener) argument;
				}
				else if (sketchXYZListener != null)
				{
					sketchXYZListener = null;
				}
				tempThis.reInitializeState();
			}
			else if (alerter is com.renvonix.utils.Profile && argument is com.renvonix.utils.NameValuePair)
			{
				tempThis.resetAllFormats();
			}
		}
		
		public virtual void  updatePage(java.lang.Double elevation)
		{
			ElevationPage tempThis = this;
			// Without a sketch listener there is no elevation to show, so the page is left as is.
			if (sketchXYZListener != null)
			{
				tempThis.updateElevation(elevation);
			}
		}
		
		/// <summary>
		/// Asks the owner each time instead of using the cached field, so handlers reach the
		/// owner's current listener even after update cleared the cache.
		/// </summary>
		private SketchXYZListener getSketchXYZListener()
		{
			return owner.getSketchXYZListener();
		}
		
		private void  onChangeElevation(System.Object source, Event e)
		{
			ElevationPage tempThis = this;
			double elevation = elevationEdit.getDoubleValue();
			
			if (tempThis.getSketchXYZListener() != null)
				tempThis.getSketchXYZListener().setElevation(elevation, false);
		}
		
		private void  onElevationKeyUp(System.Object sender, com.ms.wfc.ui.KeyEvent event_Renamed)
		{
			ElevationPage tempThis = this;
			SketchXYZListener xYZl = tempThis.getSketchXYZListener();
			// Escape toggles the page through the listener's showElevationPage instead of closing
			// the form directly.
			if (event_Renamed.getKeyCode() == com.ms.wfc.ui.Keys.ESCAPE)
			{
				if (xYZl != null)
					xYZl.showElevationPage(!xYZl.isShowingElevationPage());
			}
			else
			{
				// Every other key release copies the raw text into the hidden edit and commits it,
				// so the elevation follows typing without waiting for the visible edit to commit
				// its value.
				System.String elevation = elevationEdit.getText();
				elevationKeyUpEdit.setValue(elevation);
				elevationKeyUpEdit.commitCurrentValue();
				double elev = elevationKeyUpEdit.getDoubleValue();
				if (xYZl != null)
					xYZl.setElevation(elev, false);
			}
		}
		
		private void  onClosing(System.Object source, com.ms.wfc.core.CancelEvent event_Renamed)
		{
			ElevationPage tempThis = this;
			// The form is hidden before observers are removed; the comment below gives the reason.
			setVisible(false);
			// there are other ElevationPage gateways
			// and they have references to us as an observers
			// should they stay active and get update events
			// there will be a null pointer exception
			// we call deleteObserver to make sure that they don't
			owner.getViewer().getAlerter().deleteObserver(this);
            com.renvonix.client.ClientContext.getSingleton().getUserProfile().deleteObserver(this);
			com.renvonix.utils.Profile p = (com.renvonix.utils.Profile) com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
            p.deleteObserver(this);
			if (tempThis.getSketchXYZListener() != null)
			{
				tempThis.getSketchXYZListener().getPositionAlerter().deleteObserver(this);
			}
			dialog = null;
		}
		
		private void  reInitializeState()
		{
			ElevationPage tempThis = this;
			tempThis.resetAllFormats();
		}
		
		/// <summary>
		/// Formats are reset first and then prepared from the listener's context; with no listener
		/// they stay at their reset defaults.
		/// </summary>
		private void  resetAllFormats()
		{
			ElevationPage tempThis = this;
			elevationEdit.resetFormat();
			elevationKeyUpEdit.resetFormat();
			SketchXYZListener xyzListener = tempThis.getSketchXYZListener();
			if (xyzListener != null)
			{
				xyzListener.getContext().prepareDistanceMeasurementFormat(elevationEdit.getFormat());
				xyzListener.getContext().prepareDistanceMeasurementFormat(elevationKeyUpEdit.getFormat());
			}
		}
		
		private void  updateElevation(java.lang.Double elevation)
		{
			// setValue is called only when the shown value differs, so an unchanged elevation
			// leaves the edit alone; this branch requires sketchXYZListener to be non-null, which
			// updatePage ensures.
			if (elevation == null)
			{
				if (elevationEdit.getDoubleValue() != sketchXYZListener.getElevation())
				{
					elevationEdit.setValue(sketchXYZListener.getElevation());
				}
			}
			else if (elevationEdit.getDoubleValue() != elevation.doubleValue())
			{
				elevationEdit.setValue(elevation.doubleValue());
			}
		}
		
		private void  initForm()
		{
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ELEVATIONPAGE_ELEVATION"));
			setAutoScaleBaseSize(new Point(5, 13));
			setBorderStyle(FormBorderStyle.FIXED_TOOLWINDOW);
			setStartPosition(FormStartPosition.MANUAL);
			// The 100×20 client area matches elevationEdit's size, so the edit fills the window.
			this.setClientSize(new Point(100, 20));
			setShowInTaskbar(false);
			// Handlers are bound by method name, so renaming onClosing, onChangeElevation or
			// onElevationKeyUp breaks the binding.
			addOnClosing(new CancelEventHandler(this, "onClosing"));
			setAcceptButton(keyPressButton);
			setCancelButton(keyPressButton);
			elevationEdit.setControlID("elevationEdit");
			elevationEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
			elevationEdit.setLocation(new Point(0, 0));
			elevationEdit.setSize(new Point(100, 20));
			elevationEdit.setTabIndex(1);
			elevationEdit.setSpinnerWidth(16);
			elevationEdit.setValue(0.0);
			elevationEdit.addOnValueChanged(new EventHandler(this, "onChangeElevation"));
			elevationEdit.addOnKeyUp(new KeyEventHandler(this, "onElevationKeyUp"));
			elevationKeyUpEdit.setControlID("elevationKeyUpEdit");
			elevationKeyUpEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
			// The hidden edit sits outside the 100×20 client area, is invisible and is no tab
			// stop, so the user never reaches it.
			elevationKeyUpEdit.setLocation(new Point(200, 200));
			elevationKeyUpEdit.setSize(new Point(200, 21));
			elevationKeyUpEdit.setTabIndex(1);
			elevationKeyUpEdit.setTabStop(false);
			elevationKeyUpEdit.setSpinnerWidth(16);
			elevationKeyUpEdit.setVisible(false);
			keyPressButton.setSize(new Point(75, 23));
			keyPressButton.setLocation(new Point(10, 10));
			keyPressButton.setVisible(false);
			ElevationPage tempThis = this;
			com.ms.wfc.ui.Control[] newControls = new com.ms.wfc.ui.Control[3];
			newControls[0] = elevationEdit;
			newControls[1] = elevationKeyUpEdit;
			newControls[2] = keyPressButton;
			tempThis.setNewControls(newControls);
		}
	}
}
