/*
 * Presents an overlay page for offsetting selected faces, where the user picks either an offset
 * value or a final radius, sees how many faces are selected, and can turn on snapping to an
 * increment. The constructor gives the edits the design context, builds the layout, then fetches
 * the shared offset mediator from the owner's context and wraps it in an equation decorator and a
 * page helper. populate copies mediator state into the controls, while the event handlers write
 * control changes back to the mediator and often call populate again to resync. The nested helper
 * handles apply, cancel and refresh for the overlay, and the nested decorator routes the offset
 * edit through the mediator's offset parameter.
 */
using System;
using com.renvonix;
using com.renvonix.ui;
using com.renvonix.engineering.ui;
using com.renvonix.design.client;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.renvonix.parametrics;
using java.lang;

namespace com.renvonix.design.app
{
	public class OffsetRadiusPage : StandardPage
	{
		
		/// <summary>
		/// Order matters here: InitMediator reads owner, so owner is set first, and InitResources
		/// reads the mediator's name, so it must follow InitMediator.
		/// </summary>
		public OffsetRadiusPage(DesignEditor owner)
		{
			
			this.setLocalizationMode(2);
			
			this.owner = owner; 
			DesignContext context = owner.getContext();
			
			offsetEdit.setContext(context);
			radiusEdit.setContext(context);
			incrementEdit.setContext(context);
			radiusEdit.setContext(context);
			InitForm();
			setLayout(0);
			InitMediator();
			InitResources();
			setHelpID("overlay_pushpull_radius");
		}
		/// <summary>
		/// The page is shown through the helper first, then populate fills the controls, so a
		/// reopened page reflects the mediator's current state.
		/// </summary>
		public override void showPage()
		{
			PageHelper.showPageAsOverlay(owner, this, helper, 772);
			populate();
		}
		/// <summary>
		/// The mediator's radius flag decides everything that is mode-specific: radius mode shows
		/// radiusEdit and selects combo index 1, while offset mode shows offsetEdit and selects
		/// index 0. incrementEdit is enabled only when snapping and snap-to-increment are both on.
		/// The final checkDialogOk lets the buttons follow the refreshed state.
		/// </summary>
		public virtual void populate()
		{
			if (mediator.isRadiusControl())
			{
				radiusEdit.setVisible(true);
				offsetEdit.setVisible(false);
				radiusEdit.setValue(mediator.getRadius());
			}
			else
			{
				radiusEdit.setVisible(false);
				offsetEdit.setVisible(true);
				// In offset mode the value comes through the decorator, whose getParameter returns
				// the mediator's offset parameter.
				offsetDecorator.resetValue();
			}
			SetMoveFacesList(mediator.getMoveFaces());
			if (mediator.isEnableSnap() && mediator.isSnapIncrement())
			{
				snapIncrementCheck.setChecked(true);
				incrementEdit.setEnabled(true);
			}
			else
			{
				snapIncrementCheck.setChecked(false);
				incrementEdit.setEnabled(false);
			}
			SetIncrement();
			if (!mediator.isRadiusControl())
			{
				distanceCombo.setSelectedIndex(0);
			}
			else
			{
				distanceCombo.setSelectedIndex(1);
			}
			SetShadedPreviewCheck(mediator.isShadedPreview());
			helper.checkDialogOk();
		}
		/// <summary>
		/// The list ends up holding exactly one row: a blank placeholder when there are no faces,
		/// otherwise a count line. For example, three faces give "  3 " plus the plural string, and
		/// one face gives "  1 " plus the singular string. beginUpdate and endUpdate bracket the
		/// changes.
		/// </summary>
		private void SetMoveFacesList(com.fenvovio.jgl.Sequence entitySequence)
		{
			selectFacesList.beginUpdate();
			selectFacesList.removeAll();
			selectFacesList.addItem("");	/* to get selected states of other items just right */
			if (entitySequence != null && !entitySequence.isEmpty())
			{
				// This second clear drops the placeholder, so only the count row remains.
				selectFacesList.removeAll();
				if (entitySequence.size() > 1)
					selectFacesList.addItem("  " + entitySequence.size() + " " + LString.getLocalizedString("PUSH_PULL_FACES_SELECTED"));
				else
					selectFacesList.addItem("  " + entitySequence.size() + " " + LString.getLocalizedString("PUSH_PULL_FACE_SELECTED"));
			}
			// The row is shown as selected only while face selection is the mediator's current
			// interest area.
			if (mediator.getCurrentInterestArea() == MoveFaceMediator.SELECT_MOVE_FACES)
			{
				selectFacesList.setSelectedIndex(0);
			}
			selectFacesList.endUpdate();
		}

		private void SetShadedPreviewCheck(bool isChecked)
		{
		}
		/// <summary>
		/// The type check also fails when mediator is null, and then the edit is left untouched.
		/// </summary>
		private void SetIncrement()
		{
			if (mediator is OffsetFaceMediator)
			{
				double increment = mediator.getDepthIncrement();
				incrementEdit.setValue(increment);
			}
		}
		/// <summary>
		/// The OK state is re-checked once the native handle exists.
		/// </summary>
		public override void onCreateHandle(com.ms.wfc.core.Event @event)
		{
			base.onCreateHandle(@event);
			helper.checkDialogOk();
		}
		/// <summary>
		/// Focus on the faces list switches the interest area to face selection. Any other child
		/// keeps the current area, which is still written back.
		/// </summary>
		public override void childGotFocus(Control child)
		{
			InterestArea area = mediator.getCurrentInterestArea();
			if (child == selectFacesList)
				area = MoveFaceMediator.SELECT_MOVE_FACES;
			mediator.setCurrentInterestArea(area);
		}
		public override void onLeave(com.ms.wfc.core.Event @event)
		{
			base.onLeave(@event);
			// The page itself is never the faces list, so leaving the page re-sets the current
			// interest area unchanged.
			childGotFocus(this);
		}
		/// <summary>
		/// Gives the shared mediator its starting state: face selection as the interest area,
		/// shaded preview on, and overlay-control mode. The helper receives this page both as the
		/// page and as its control.
		/// </summary>
		private void InitMediator()
		{
			mediator = owner.getContext().getOffsetFaceMediator();
			mediator.setCurrentInterestArea(MoveFaceMediator.SELECT_MOVE_FACES);
			mediator.setIsShadedPreview(true);
			mediator.setIsOverlayControl(true);
			offsetDecorator = new OffsetEquationDecorator(this, owner, offsetEdit);
			offsetDecorator.setControlID("offsetDecorator");
			helper = new OffsetPageHelper(this, this, mediator);
		}
		/// <summary>
		/// A name is generated only when the mediator has none, so an existing name is kept.
		/// </summary>
		private void InitResources()
		{
			if (mediator.getName() == null)
			{
				mediator.setName(mediator.getIndexedName(LString.getLocalizedString("LopOffsetFace")));
			}
			selectFacesList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
		}
		/// <summary>
		/// insideChange stays true while the mediator takes the new name, so SetOperationNameEdit
		/// does not write text back into the edit being typed in.
		/// </summary>
		private void OnTextChangeForName(object sender, com.ms.wfc.core.Event @event)
		{
			lock(mediator)
			{
				insideChange = true;
				mediator.setName(operationNameEdit.getText());
				insideChange = false;
			}
		}
		private void onTextChangeForIncrement(object sender, com.ms.wfc.core.Event @event)
		{
			if (mediator is OffsetFaceMediator)
			{
				mediator.setDepthIncrement(incrementEdit.getDoubleValue());
			}
		}
		/// <summary>
		/// Combo index 0 means offset and index 1 means final radius. The flag is changed only when
		/// it disagrees with the index, and populate then swaps the visible edit.
		/// </summary>
		private void OnDistanceTypeChanged(object sender, com.ms.wfc.core.Event @event)
		{
			int type = distanceCombo.getSelectedIndex();
			
			if (type == 0 && mediator.isRadiusControl())
			{
				mediator.setIsRadiusControl(false);
			}
			else if (type == 1 && !mediator.isRadiusControl())
			{
				mediator.setIsRadiusControl(true);
			}
			populate();

		}
		private void onTextChangeForRadius(object sender, com.ms.wfc.core.Event @event)
		{
			if (mediator is OffsetFaceMediator)
			{
				mediator.setRadius(radiusEdit.getDoubleValue());
			}
		}

		private void onClearAllItems(object sender, com.ms.wfc.core.Event @event)
		{
			mediator.removeAll();
		}
		/// <summary>
		/// The items the user left unselected in the list are converted through
		/// AdapterSelector.getAllSources and handed to mediator.selectAll.
		/// </summary>
		private void onRemoveItems(object sender, com.ms.wfc.core.Event @event)
		{
			mediator.selectAll(AdapterSelector.getAllSources(selectFacesList.getUnselectedItems()));
		}

		private void SetOperationNameEdit(System.String name)
		{
			if (!insideChange)
				operationNameEdit.setText(name);
		}
		
		/// <summary>
		/// One checkbox drives both shaded preview and auto-commit together, the same pairing that
		/// processAutoApply uses.
		/// </summary>
		private void OnShadedPreview(object sender, com.ms.wfc.core.Event @event)
		{
			bool isChecked = ((FlatCheckBox)sender).getChecked();
			mediator.setIsShadedPreview(isChecked);
			mediator.setIsAutoCommit(isChecked);
		}
		/// <summary>
		/// A single check turns snapping and snap-to-increment on or off together, and always turns
		/// geometry snapping off. populate then enables or disables incrementEdit to match.
		/// </summary>
		private void onSnapIncrement(object sender, com.ms.wfc.core.Event @event)
		{
			bool isChecked = ((FlatCheckBox)sender).getChecked();
			mediator.setIsEnableSnap(isChecked);
			mediator.setIsSnapIncrement(isChecked);
			mediator.setIsSnapGeometry(false);
			populate();
		}
		/// <summary>
		/// Coordinates are in pixels on a 480 by 70 page. Group boxes at y -6 and y 30 form two
		/// rows. offsetEdit and radiusEdit share the point (160, 12) because populate shows only
		/// one of them at a time.
		/// </summary>
		private void InitForm()
		{
			this.setSize(new Point(480, 70));
			this.setText(LString.getLocalizedString("Offset_Face"));
			this.setIcon(LImageList.getLocalizedImageList("OVERLAY_ICONS").getIcon(LInteger.getLocalizedInteger("COMMAND_PUSH_PULL_RADIUS_ICON_24")));

			selectFacesGroupBox.setControlID("selectFacesGroupBox");
			selectFacesGroupBox.setLocation(new Point(0, -6));
			selectFacesGroupBox.setSize(new Point(170, 38));
			selectFacesGroupBox.setTabIndex(14);
			selectFacesGroupBox.setTabStop(false);
			
			selectFacesLabel.setControlID("selectFacesLabel");
			selectFacesLabel.setLocation(new Point(5, 14));
			selectFacesLabel.setSize(new Point(65, 20));
			selectFacesLabel.setTabIndex(0);
			selectFacesLabel.setTabStop(false);
			selectFacesLabel.setText(LString.getLocalizedString("PUSH_PULL_SELECTION"));
			selectFacesLabel.setTextAlign(17);
			
			selectFacesList.setControlID("selectFacesList");
			selectFacesList.setLocation(new Point(70, 13));
			selectFacesList.setSize(new Point(90, 24));
			selectFacesList.setTabIndex(1);
			selectFacesList.setText("");
			selectFacesList.setSelectionMode(3);
			selectFacesList.setUseTabStops(true);
			selectFacesList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
			selectFacesList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
			
			distanceGroupBox.setControlID("distanceGroupBox");
			distanceGroupBox.setLocation(new Point(190, -6));
			distanceGroupBox.setSize(new Point(290, 38));
			distanceGroupBox.setTabIndex(15);
			distanceGroupBox.setTabStop(false);

			distanceCombo.setControlID("distanceCombo");
			distanceCombo.setLocation(new Point(5, 12));
			distanceCombo.setSize(new Point(120, 20));
			distanceCombo.setTabIndex(3);
			distanceCombo.setText("");
			distanceCombo.setStyle(2);
			// The item order fixes what each index means (0 is offset, 1 is final radius), which
			// populate and OnDistanceTypeChanged rely on.
			distanceCombo.setItems(new System.Object[]
			{
			LString.getLocalizedString("PUSH_PULL_RADIUS_OFFSET"),
			LString.getLocalizedString("PUSH_PULL_FINAL_RADIUS")
                      
			});

			distanceCombo.setSelectedIndex(0);
			distanceCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "OnDistanceTypeChanged"));

			offsetLabel.setControlID("offsetLabel");
			offsetLabel.setLocation(new Point(130, 14));
			offsetLabel.setSize(new Point(30, 20));
			offsetLabel.setTabIndex(4);
			offsetLabel.setText(LString.getLocalizedString("PUTH_PULL_TO"));
			offsetLabel.setTextAlign(18);

			offsetEdit.setControlID("depthEdit");
			offsetEdit.setLocation(new Point(160, 12));
			offsetEdit.setSize(new Point(116, 20));
			offsetEdit.setTabIndex(5);
			offsetEdit.setText("");
			
			radiusEdit.setControlID("radiusEdit");
			radiusEdit.setLocation(new Point(160, 12));
			radiusEdit.setSize(new Point(120, 20));
			radiusEdit.setTabIndex(6);	
			radiusEdit.setAcceptEquations(false);
			radiusEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForRadius"));			

			snapGroupBox.setControlID("snapGroupBox");
			snapGroupBox.setLocation(new Point(0, 30));
			snapGroupBox.setSize(new Point(220, 38));
			snapGroupBox.setTabIndex(16);
			snapGroupBox.setTabStop(false);

			snapIncrementCheck.setControlID("snapIncrementCheck");
			snapIncrementCheck.setLocation(new Point(5, 12));
			snapIncrementCheck.setSize(new Point(105, 20));
			snapIncrementCheck.setTabIndex(7);
			snapIncrementCheck.setText(LString.getLocalizedString("PUSH_PULL_SNAP_EVERY"));
			snapIncrementCheck.setChecked(false);
			snapIncrementCheck.setThreeState(false);
			snapIncrementCheck.setCheckState(0);
			snapIncrementCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSnapIncrement"));
			
			
			incrementEdit.setControlID("increment");
			incrementEdit.setLocation(new Point(110, 12));
			incrementEdit.setSize(new Point(100, 20));
			incrementEdit.setTabIndex(8);
			incrementEdit.setAcceptEquations(false);
			incrementEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForIncrement"));
			this.setNewControls(new Control[] {
				selectFacesGroupBox,
			  distanceGroupBox, 
			  snapGroupBox});

			selectFacesGroupBox.setNewControls(new Control[] {selectFacesLabel, selectFacesList});

			distanceGroupBox.setNewControls(new Control[] {
				distanceCombo,
				offsetLabel,
				offsetEdit,
				radiusEdit});
			snapGroupBox.setNewControls(new Control[] {snapIncrementCheck, incrementEdit});
		}
		#region Private Class OffsetEquationDecorator
		/// <summary>
		/// Both the read and the write go through the page's mediator, so the offset edit always
		/// reflects and updates the mediator's offset parameter.
		/// </summary>
		public class OffsetEquationDecorator : EquationDecorator
		{
			private OffsetRadiusPage page;

			public override IParameter getParameter()
			{
				IParameter @object = page.mediator.getOffset();
				return @object;
			}
			
			public override void setParameterValue(System.Object value)
			{
				page.mediator.setOffset(value);
			}
			
			public OffsetEquationDecorator(OffsetRadiusPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit measurementEdit) : base (editor, measurementEdit)
			{
				this.page = page;
			}
		}
		#endregion //Private Class OffsetEquationDecorator
		#region Private Class OffsetPageHelper
		public class OffsetPageHelper:PageHelper
		{
			private OffsetRadiusPage page;
			
			/// <summary>
			/// When the mediator is no longer active, the overlay is cancelled without staying
			/// open. Otherwise the page is refreshed and the Apply state re-checked.
			/// </summary>
			public override void updatePageHelper(System.Object argument)
			{
				if (!page.mediator.isActive())
				{
					processCancelNotStay();
					return ;
				}
				page.populate();
				page.helper.checkDialogApply();
			}
			public override bool canEnableApply(StandardOverlay dialog)
			{
				// Apply is allowed when there is no mediator or when the mediator reports it can
				// commit.
				return getMediator() == null || getMediator().canCommit();
			}
			/// <summary>
			/// A wait cursor is shown while the preview operation is applied, and the finally block
			/// restores the previous cursor even if applying throws. The method always returns
			/// true.
			/// </summary>
			public override bool processApply(StandardOverlay dialog)
			{
				com.ms.wfc.ui.Cursor cursor = dialog.getCursor();
				try
				{
					dialog.setCursor(com.ms.wfc.ui.Cursor.WAIT);
					page.mediator.applyPreviewOperation();
				}
				finally
				{
					dialog.setCursor(cursor);
				}
				return true;
			}
			/// <summary>
			/// Cancelling while staying open resets the preview operation, which leaves the page in
			/// place.
			/// </summary>
			public override void processCancelStay(StandardOverlay dialog)
			{
				page.mediator.resetPreviewOperation();
			}
			/// <summary>
			/// Before a cancel, the preview is applied through processApply, with the same
			/// wait-cursor handling.
			/// </summary>
			public override void preProcessCancel(StandardOverlay dialog)
			{
				processApply(dialog);
			}
			/// <summary>
			/// Refresh moves focus to the faces list, and childGotFocus maps that to the
			/// face-selection interest area.
			/// </summary>
			public override void processRefresh(StandardOverlay overlay)
			{
				page.setActiveControl(page.selectFacesList);
			}
			
			public override void processAutoApply(bool isChecked)
			{
				page.mediator.setIsShadedPreview(isChecked);
				page.mediator.setIsAutoCommit(isChecked);
			}
			public OffsetPageHelper(OffsetRadiusPage page, UserControl control, Mediator mediator) : base (control, mediator)
			{
				this.page = page;
			}
		}
		#endregion //Private Class OffsetPageHelper
		#region Private Vars
        /// <summary>
        /// The single mediator instance that every handler and both nested classes read and write.
        /// It is set in InitMediator and must exist before populate or showPage runs.
        /// </summary>
        private OffsetFaceMediator mediator;
		private PageHelper helper;
        /// <summary>
        /// This flag is true only inside OnTextChangeForName and stops SetOperationNameEdit from
        /// echoing the name back.
        /// </summary>
        private bool insideChange;
        private DesignEditor owner;
        private EquationDecorator offsetDecorator;
		private FlatGroupBox selectFacesGroupBox = new FlatGroupBox();
		private FlatGroupBox distanceGroupBox = new FlatGroupBox();
		private FlatGroupBox snapGroupBox = new FlatGroupBox();
        private IconListBox selectFacesList = new IconListBox();
        private FlatLabel operationLabel = new FlatLabel();
        private FlatEdit operationNameEdit = new FlatEdit();
        private DistanceEdit offsetEdit = new DistanceEdit();
        private DistanceEdit radiusEdit = new DistanceEdit();
		private FlatComboBox distanceCombo = new FlatComboBox();
        private FlatLabel selectFacesLabel = new FlatLabel();
        private FlatLabel offsetLabel = new FlatLabel();
        private FlatLabel radiusLabel = new FlatLabel();
        private FlatLabel incrementLabel = new FlatLabel();
        private DistanceEdit incrementEdit = new DistanceEdit();
        private FlatCheckBox snapIncrementCheck = new FlatCheckBox();
		#endregion //Private Vars
	}
}
