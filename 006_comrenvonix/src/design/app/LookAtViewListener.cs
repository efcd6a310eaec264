/*
 * Runs an "orient view to a plane" command through a LookAtViewMediator taken from a context. The
 * listener activates that mediator. Its observer returns control to the default listener once the
 * mediator reports itself inactive. The page lists the mediator's planar and up-vector entities in
 * two icon list boxes and uses control focus to choose which one the next pick fills. On OK it
 * applies the inverted transform of the mediator's view plane to the active viewer, optionally
 * zooming to fit.
 */
namespace com.renvonix.design.app
{
	using System;

	using com.renvonix.executive;
	using com.renvonix.executive.locale;
	using com.renvonix.ui;
	using com.renvonix;
	using com.renvonix.geometry;
	using com.renvonix.utils;
	using com.ms.wfc.core;
	using com.ms.wfc.io;
	using com.ms.wfc.ui;
	using com.ms.win32;

	using com.renvonix.design.ui;
	using com.renvonix.design.client;


	/// <summary>
	/// Summary description for LookAtViewListener.
	/// </summary>
	public sealed class LookAtViewListener : DesignListener
	{
		private LookAtViewMediator mediator;
		private MediatorObserver helper;

		/// <summary>
		/// Takes the mediator from the viewer's context and passes it to the private constructor.
		/// </summary>
		public LookAtViewListener(DesignSceneViewer viewer) : this(viewer, viewer.getContext().getLookAtViewMediator())
		{
		}


		private LookAtViewListener(DesignSceneViewer viewer, LookAtViewMediator mediator) : base(viewer, "ACTION_LookAtViewListener")
		{
			// Assigned before activate(), because onActivate dereferences this field.
			this.mediator = mediator;
			activate();
		}


		public class MediatorObserver : com.renvonix.utils.MediatorObserver
		{
			private LookAtViewListener outermost;

			/// <summary>
			/// Runs on each mediator notification, but acts only when the mediator has gone
			/// inactive: it then hands control back to the default listener.
			/// </summary>
			public override void updateMediatorObserver(Mediator source, Object argument)
			{
				if (!outermost.mediator.isActive())
				{
					outermost.activateDefault();
				}
			}

			public MediatorObserver(LookAtViewListener outermost, Mediator dummy0) : base(dummy0)
			{
				this.outermost = outermost;
			}

		}


		public override void onActivate()
		{
			base.onActivate();

			// A new observer is built on every activation, and onDeactivate removes exactly this
			// instance from the mediator.
			helper = new MediatorObserver(this, mediator);
			mediator.activate();
		}

		public override void onDeactivate()
		{
			// The observer is removed before cancel(), so the mediator's inactive state after
			// cancelling cannot lead back into activateDefault from this listener.
			mediator.deleteObserver(helper);
			mediator.cancel();
			base.onDeactivate();
		}
	}




	/// <summary>
	/// Summary description for LookAtViewPage.
	/// </summary>
	public class LookAtViewPage : StandardPage
	{
		private LookAtViewMediator mediator;
		private PageHelper helper;
		private DesignEditor owner;
		private bool zoomToFit = false;

		public LookAtViewPage(DesignEditor owner)
		{
			setLocalizationMode(2);
			this.owner = owner;

			// Order matters: initMediator creates helper and uses labelPlanarEntity, and showPage
			// and onCreateHandle both rely on helper being set.
			initForm();
 			initMediator();			
			initResources();
			setHelpID("Orient_To_Plane");

			setLayout(0);
		}

		public override void showPage()
		{
			PageHelper.showPageInDialog(owner, this, helper, 67);
			// Once the dialog is shown, the planar box is filled. If a planar entity already
			// exists, focus moves to the up-vector box, and childGotFocus then switches the
			// interest area to the up vector.
			setPlanarEntity();

			if (mediator.getPlanarEntity() != null)
			{
				upVectorEdit.focus();
			}
		}

		// update the Mediator's Interest Label to match the 
		// last edit box/List Box the user has focused
		public override void childGotFocus(Control child) 
		{
			base.childGotFocus(child);

			// Any other child, including the planar box and the zoom checkbox, sets the interest
			// area back to the planar entity.
			if (child == upVectorEdit)
			{
				mediator.setCurrentInterestArea (LookAtViewMediator.SELECT_U_VECTOR_ENTITY);
			}
			else
			{
				mediator.setCurrentInterestArea (LookAtViewMediator.SELECT_PLANAR_ENTITY);
			}
		}

		public override void onCreateHandle(Event e)
		{
			base.onCreateHandle(e);
			// Re-evaluates the OK state once the window handle exists, so the dialog opens
			// reflecting the mediator's current selections.
			helper.checkDialogOk();
		}



		/// <summary>
		/// Update Interest Labels and UI
		/// </summary>
		private void initMediator()
		{
			mediator = owner.getContext().getLookAtViewMediator();

			// Picks go to the planar entity first until the user focuses the up-vector box.
			mediator.setCurrentInterestArea (LookAtViewMediator.SELECT_PLANAR_ENTITY);


            labelPlanarEntity.setFont(BOLD_FONT);

			// The page is passed both as the outer page and as the UserControl the PageHelper base
			// works with.
			helper = new LookAtViewPageHelper(this, this, mediator);
		}


		private void initResources()
		{
			planarEntityEdit.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			upVectorEdit.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

			planarEntityEdit.setCaptionLabel(labelPlanarEntity);
			upVectorEdit.setCaptionLabel(labelUpVector);
		}

		private void onZoomToFit(Object source, com.ms.wfc.core.Event e)
		{
			// Cached on every click because processOk reads the field rather than the checkbox.
			zoomToFit = zoomToFitCheckBox.getChecked();
		}


		/// <summary>
		/// Rebuilds the box from the mediator, so it holds at most one adapter. With no up-vector
		/// entity the box is left empty and checkDialogOk is skipped here.
		/// </summary>
		private void setUpVectorEntity()
		{
			upVectorEdit.setEnabled(true);
			upVectorEdit.removeAll();

			Object upVectorEntity =  mediator.getuVectorEntity();

			if (upVectorEntity != null)
			{
				com.renvonix.utils.IAdapter ada = owner.getAdapterSelector().getAdapter(upVectorEntity);

				upVectorEdit.addItem(ada);

				helper.checkDialogOk();
			}
		}

		private void setPlanarEntity()
		{
			planarEntityEdit.setEnabled(true);
			planarEntityEdit.removeAll();

			Object planarEntity = mediator.getPlanarEntity();

			if (planarEntity != null)
			{
				com.renvonix.utils.IAdapter ada = owner.getAdapterSelector().getAdapter(planarEntity);

				planarEntityEdit.addItem(ada);

				helper.checkDialogOk();
			}
		}

		/// <summary>
		/// Wired to both the remove-items and clear-all events of the planar box. It clears the
		/// mediator's entity; the box is repopulated by setupEntries.
		/// </summary>
		private void onRemovePlanarEntity(Object sender, com.ms.wfc.core.Event e)
		{
			mediator.resetPlanarEntity();
			helper.checkDialogOk();
		}

		private void onRemoveUpVectorEntity(Object sender, com.ms.wfc.core.Event e)
		{
			mediator.resetuVectorEntity();
			helper.checkDialogOk();
		}

		/// <summary>
		/// Called from LookAtViewPageHelper.updatePageHelper to resync both boxes with the
		/// mediator.
		/// </summary>
		private void setupEntries()
		{
			setPlanarEntity();
			setUpVectorEntity();
			helper.checkDialogOk();
		}	
	
		private void initForm()
		{
			this.setSize(new Point(265, 107));
			this.setText(LString.getLocalizedString("Orient_To_Plane"));

			// labelPlanarEntity
			labelPlanarEntity.setControlID("labelPlanarEntity");
			labelPlanarEntity.setLocation(new Point(8, 2));
			labelPlanarEntity.setSize(new Point(212, 20));
			labelPlanarEntity.setTabIndex(0);
			labelPlanarEntity.setTabStop(false);
			labelPlanarEntity.setText(LString.getLocalizedString("DLG_LOOK_AT_VIEW_SELECT_REFERENCE_GEOM"));

			// planarEntityEdit
			planarEntityEdit.setControlID("planarEntityEdit");
			planarEntityEdit.setLocation(new Point(8, 22));
			planarEntityEdit.setSize(new Point(212, 19));
			planarEntityEdit.setTabIndex(1);
			planarEntityEdit.setText("");
			planarEntityEdit.setSelectionMode(3);
			planarEntityEdit.setUseTabStops(true);
			planarEntityEdit.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this.onRemovePlanarEntity));
			planarEntityEdit.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this.onRemovePlanarEntity));

			// labelUpVector
			labelUpVector.setControlID("labelUpVector");
			labelUpVector.setLocation(new Point(8, 47));
			labelUpVector.setSize(new Point(212, 20));
			labelUpVector.setTabIndex(2);
			labelUpVector.setTabStop(false);
			labelUpVector.setText(LString.getLocalizedString("DLG_LOOK_AT_VIEW_UP_DIRECTION"));

			// upVectorEdit
			upVectorEdit.setControlID("upVectorEdit");
			upVectorEdit.setLocation(new Point(8, 67));
			upVectorEdit.setSize(new Point(212, 19));
			upVectorEdit.setTabIndex(3);
			upVectorEdit.setText("");
			upVectorEdit.setSelectionMode(3);
			upVectorEdit.setUseTabStops(true);
			upVectorEdit.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this.onRemoveUpVectorEntity));
			upVectorEdit.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this.onRemoveUpVectorEntity));

			// zoomToFitCheckBox
			zoomToFitCheckBox.setControlID("zoomToFitCheckBox");
			zoomToFitCheckBox.setLocation(new Point(8, 89));
			zoomToFitCheckBox.setSize(new Point(100, 18));
			zoomToFitCheckBox.setTabIndex(5);
			zoomToFitCheckBox.setText(LString.getLocalizedString("DLG_LOOK_AT_VIEW_ZOOM_TO_FIT"));
			zoomToFitCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this.onZoomToFit));

			// Add the new controls to the Controls collection.
			setNewControls(new Control[] {labelPlanarEntity,
				planarEntityEdit,
				labelUpVector,
				upVectorEdit,
				zoomToFitCheckBox
			});
		}

		public class LookAtViewPageHelper : PageHelper
		{
			private LookAtViewPage outermost;

			/// <summary>
			/// If the mediator is no longer active, the dialog is cancelled. Otherwise both boxes
			/// are refreshed, and the OK state is checked again when the mediator can commit.
			/// </summary>
			public override void updatePageHelper(Object argument)
			{
				if (!outermost.mediator.isActive())
				{
					processCancel(getDialog());
				}
				else
				{
					outermost.setupEntries();

					if (outermost.mediator.canCommit())
					{
						checkDialogOk();
					}
				}
			}

			/// <summary>
			/// Returns true even when no view plane is available, in which case the view is left
			/// unchanged. The plane's transform is inverted and applied as the view rotation,
			/// panned to the mediator's view center. The change is bracketed by
			/// start/stopChangingView and followed by invalidate to repaint.
			/// </summary>
			public override bool processOk(StandardDialog dialog)
			{
				PlaneXYZ plane = outermost.mediator.getViewPlane();

				if (plane != null)
				{
					DesignSceneViewer viewer = outermost.owner.getActiveSceneViewer();
					viewer.startChangingView();
					PointXYZ center = outermost.mediator.getViewCenter();
					viewer.setViewRotationAndPan(plane.asTransform().invert(), center, outermost.zoomToFit);
					viewer.stopChangingView();
					viewer.invalidate();
				}

				return true;
			}

			public override void processCancel(StandardDialog dialog)
			{
				base.processCancel(dialog);
			}

			public LookAtViewPageHelper(LookAtViewPage outermost, UserControl dummy0, Mediator dummy1) : base(dummy0, dummy1)
			{
				this.outermost = outermost;
			}
		}

		/// <summary>
		/// Created at field initialization so the constructor's initForm can configure them.
		/// </summary>
		FlatLabel labelPlanarEntity = new FlatLabel();
		IconListBox planarEntityEdit = new IconListBox();
		FlatLabel labelUpVector = new FlatLabel();
		IconListBox upVectorEdit = new IconListBox();
		FlatCheckBox zoomToFitCheckBox = new FlatCheckBox();
	}
}
