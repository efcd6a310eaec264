/*
 * Builds the dialog page for defining a custom symbol: it lists the selected primitives and tagged
 * field definitions and lets the user type an anchor point. The static show method gets the
 * NamedBlockMediator from the BlockListener, clears its anchor-set flag, builds the page and shows
 * it in a dialog through the page's helper. Traffic goes both ways. Focus changes and anchor edits
 * are pushed into the mediator, and NamedBlockPageHelper.updatePageHelper pulls mediator changes
 * back into the list or the anchor edits. The helper also decides whether OK may proceed when no
 * anchor has been set.
 */
using System;
using System.ComponentModel;
using com.fenvovio.jgl;
using com.renvonix.constraint;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.com;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.io;
using com.ms.wfc.ui;
using com.ms.wfc.util;


namespace com.renvonix.engineering.app {
	
	
	public class NamedBlockPage : com.renvonix.ui.StandardPage {
		
		/// <summary>
		/// Set only while onValueChangeForAnchorEdit pushes the edits' value into the mediator.
		/// setAnchorEdit skips its writes while this is true, so a callback that comes back into
		/// setAnchorEdit during that push cannot overwrite the edits.
		/// </summary>
		private bool insideChange = false;
		
		/// <summary>
		/// Assigned in initMediator, not in the constructor body, so members that read this field
		/// work only after initMediator has run.
		/// </summary>
		private NamedBlockMediator mediator;
		
		/// <summary>
		/// Created in initMediator as a NamedBlockPageHelper; show passes it to the dialog, and it
		/// handles mediator updates and OK processing.
		/// </summary>
		private com.renvonix.ui.PageHelper helper;
		
		/// <summary>
		/// Used to turn each listed primitive or field definition into the item shown in
		/// primitiveList.
		/// </summary>
		private BlockListener listener;
		
		private bool isSaveButtonClicked = false;
		
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		
		private com.renvonix.ui.FlatLabel includeLabel = new com.renvonix.ui.FlatLabel();
		
		private com.renvonix.ui.FlatListBox primitiveList = new com.renvonix.ui.FlatListBox();
		
		private com.renvonix.ui.FlatGroupBox anchorGroup = new com.renvonix.ui.FlatGroupBox();

		private com.renvonix.engineering.ui.DistanceEdit anchorXEdit = new com.renvonix.engineering.ui.DistanceEdit();
		
		private com.renvonix.engineering.ui.DistanceEdit anchorYEdit = new com.renvonix.engineering.ui.DistanceEdit();
		
		private com.renvonix.ui.FlatLabel anchorXLabel = new com.renvonix.ui.FlatLabel();
		
		private com.renvonix.ui.FlatLabel anchorYLabel = new com.renvonix.ui.FlatLabel();
		
		/// <summary>
		/// The order matters. The anchor edits get the mediator's context before initForm lays them
		/// out. initMediator must run before setOwner and before the final helper call, because
		/// both use the mediator field and the helper that initMediator assigns.
		/// </summary>
		private NamedBlockPage(com.renvonix.ui.StandardBrowser owner, BlockListener listener, NamedBlockMediator mediator) : 
				base() {
			this.setLocalizationMode(2);
			this.listener = listener;
			this.anchorXEdit.setContext(mediator.getContext());
			this.anchorYEdit.setContext(mediator.getContext());
			this.initForm();
			this.initUIScheme();
			this.initResources();
			this.setHelpID("CREATE_CUSTOM_SYMBOL");
			this.initMediator(mediator);
			this.setOwner(owner);
			this.helper.updateMediatorObserver(mediator, null);
		}
		
		/// <summary>
		/// Clears the mediator's anchor-set flag before the page exists, so processOk warns unless
		/// an anchor is set during this dialog session.
		/// </summary>
		public static void  show(com.renvonix.ui.StandardBrowser owner, 
				BlockListener listener, com.renvonix.engineering.client.BlockDefinitionContext context) {
			NamedBlockMediator mediator = listener.getNamedBlockMediator();
			mediator.clearHasAnchorPointBeenSet();
			var page = new NamedBlockPage(owner, listener, mediator);
			com.renvonix.ui.PageHelper.showPageInDialog(owner, page, page.helper);
		}
		
		/// <summary>
		/// Maps focus to the mediator's interest area. Either anchor edit selects SET_ANCHOR_POINT,
		/// the primitive list selects SELECT_PRIMITIVE, and any other child leaves the area
		/// unchanged.
		/// </summary>
		public override void  childGotFocus(com.ms.wfc.ui.Control child) {
			base.childGotFocus(child);
			if (child == this.anchorXEdit || child == this.anchorYEdit) {
				this.mediator.setCurrentInterestArea(NamedBlockMediator.SET_ANCHOR_POINT);
			}
			else if (child == this.primitiveList) {
				this.mediator.setCurrentInterestArea(
						BlockDefinitionMediator.SELECT_PRIMITIVE);
			}
		}
		
		/// <summary>
		/// Checks the OK state once the window handle exists, so the button state matches the
		/// mediator from the start.
		/// </summary>
		public override void  onCreateHandle(com.ms.wfc.core.Event e) {
			base.onCreateHandle(e);
			this.helper.checkDialogOk();
		}
		
		/// <summary>
		/// Focusing the list first sets the interest area to SELECT_PRIMITIVE. The list and edits
		/// are then filled from the mediator, and the helper is updated with the context's
		/// primitive selection. If that selection is a Selection, the list is filled again through
		/// updatePageHelper.
		/// </summary>
		private void  initMediator(NamedBlockMediator mediator) {
			this.mediator = mediator;
			this.helper = new NamedBlockPageHelper(this, this, mediator, mediator);
			this.childGotFocus(this.primitiveList);
			this.setPrimitiveList();
			this.setAnchorEdit(mediator.getAnchor());
			this.helper.updatePageHelper(mediator.getContext().getPrimitiveSelection());
		}
		
		private void  initResources() {
		}
		
		private void  initUIScheme() {
			this.primitiveList.setCaptionLabel(this.includeLabel);
			this.anchorXEdit.setCaptionLabel(this.anchorXLabel);
			this.anchorYEdit.setCaptionLabel(this.anchorYLabel);
		}
		
		/// <summary>
		/// Shared handler for both anchor edits: it builds the anchor from the current X and Y
		/// values and locks on the mediator while it updates it.
		/// </summary>
		private void  onValueChangeForAnchorEdit(object sender, com.ms.wfc.core.Event
				 e) {
			lock (this.mediator) {
				this.insideChange = true;
				com.renvonix.geometry.PointUV p = new com.renvonix.geometry.PointUV(
						this.anchorXEdit.getDoubleValue(), 
						this.anchorYEdit.getDoubleValue());
				// Writes only a changed point. For example, edits of 2 and 3 against an anchor of
				// (2, 3) leave the mediator untouched.
				if (!p.Equals(this.mediator.getAnchor())) {
					this.mediator.setAnchor(p);
				}
				this.insideChange = false;
			}
		}
		
		/// <summary>
		/// Copies the anchor's u into the X edit and its v into the Y edit, unless the edits
		/// themselves are the source of the change.
		/// </summary>
		private void  setAnchorEdit(com.renvonix.geometry.PointUV anchor) {
			if (!this.insideChange) {
				this.anchorXEdit.setValue(anchor.u);
				this.anchorYEdit.setValue(anchor.v);
			}
		}
		
		private void  setOwner(com.renvonix.ui.StandardBrowser owner) {
			this.mediator.setOwner(owner);
		}
		
		/// <summary>
		/// Rebuilds the list from scratch: it removes all items, then adds the selected primitives
		/// followed by the tagged field definitions, each adapted by the listener.
		/// </summary>
		private void  setPrimitiveList() {
			com.fenvovio.jgl.Sequence sequence = this.mediator.getSelectedPrimitives();
			com.fenvovio.jgl.Sequence sequence2 = this.mediator.getSelectedTaggedFieldDefinitions();
			this.primitiveList.removeAll();
			for (ForwardIterator i = sequence.start(); !i.atEnd(); i.advance()) {
				this.primitiveList.addItem(this.listener.adaptObject(i.get()));
			}
			for (ForwardIterator i = sequence2.start(); !i.atEnd(); i.advance()) {
				this.primitiveList.addItem(this.listener.adaptObject(i.get()));
			}
		}
		
		/// <summary>
		/// Sizes and places the controls and wires both anchor edits to the same value-change
		/// handler. The anchor labels and edits are positioned inside anchorGroup, which sits at
		/// (8, 107) on the page.
		/// </summary>
		private void  initForm() {
			this.setSize(new com.ms.wfc.ui.Point(240, 203));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString(
					"DLG_CREATE_CUSTOM_SYMBOL"));
			this.includeLabel.setControlID("includeLabel");
			this.includeLabel.setLocation(new com.ms.wfc.ui.Point(8, 2));
			this.includeLabel.setSize(new com.ms.wfc.ui.Point(200, 16));
			this.includeLabel.setTabIndex(0);
			this.includeLabel.setTabStop(false);
			this.includeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString(
					"DLG_NamedBlockPage_1092"));
			this.includeLabel.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.LEFT);
			this.primitiveList.setControlID("primitiveList");
			this.primitiveList.setLocation(new com.ms.wfc.ui.Point(8, 20));
			this.primitiveList.setSize(new com.ms.wfc.ui.Point(225, 85));
			this.primitiveList.setTabIndex(1);
			this.primitiveList.setText("");
			this.primitiveList.setUseTabStops(true);
			this.anchorGroup.setControlID("anchorGroup");
			this.anchorGroup.setLocation(new com.ms.wfc.ui.Point(8, 107));
			this.anchorGroup.setSize(new com.ms.wfc.ui.Point(225, 85));
			this.anchorGroup.setTabIndex(2);
			this.anchorGroup.setTabStop(false);
			this.anchorGroup.setText(com.renvonix.executive.locale.LString.getLocalizedString(
					"DLG_NamedBlockPage_1093"));
			this.anchorXLabel.setControlID("anchorXLabel");
			this.anchorXLabel.setLocation(new com.ms.wfc.ui.Point(8, 22));
			this.anchorXLabel.setSize(new com.ms.wfc.ui.Point(80, 16));
			this.anchorXLabel.setTabIndex(0);
			this.anchorXLabel.setTabStop(false);
			this.anchorXLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString(
					"X_VALUE_LABEL"));
			this.anchorXLabel.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.LEFT);
			this.anchorXEdit.setControlID("anchorXEdit");
			this.anchorXEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
			this.anchorXEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
			this.anchorXEdit.setLocation(new com.ms.wfc.ui.Point(96, 22));
			this.anchorXEdit.setSize(new com.ms.wfc.ui.Point(120, 20));
			this.anchorXEdit.setTabIndex(1);
			this.anchorXEdit.setText("");
			this.anchorXEdit.setSpinnerWidth(16);
			this.anchorXEdit.setAcceptEquations(false);
			this.anchorXEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(
					this, "onValueChangeForAnchorEdit"));
			this.anchorYLabel.setControlID("anchorYLabel");
			this.anchorYLabel.setLocation(new com.ms.wfc.ui.Point(8, 54));
			this.anchorYLabel.setSize(new com.ms.wfc.ui.Point(80, 16));
			this.anchorYLabel.setTabIndex(2);
			this.anchorYLabel.setTabStop(false);
			this.anchorYLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString(
					"Y_VALUE_LABEL"));
			this.anchorYLabel.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.LEFT);
			this.anchorYEdit.setControlID("anchorYEdit");
			this.anchorYEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
			this.anchorYEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
			this.anchorYEdit.setLocation(new com.ms.wfc.ui.Point(96, 54));
			this.anchorYEdit.setSize(new com.ms.wfc.ui.Point(120, 20));
			this.anchorYEdit.setTabIndex(3);
			this.anchorYEdit.setText("");
			this.anchorYEdit.setSpinnerWidth(16);
			this.anchorYEdit.setAcceptEquations(false);
			this.anchorYEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(
					this, "onValueChangeForAnchorEdit"));
			// Only the group, the include label and the list are added to the page directly; the
			// anchor labels and edits are added to the group below.
			this.setNewControls(new com.ms.wfc.ui.Control[] {
						this.anchorGroup,
						this.includeLabel,
						this.primitiveList});
			this.anchorGroup.setNewControls(new com.ms.wfc.ui.Control[] {
								this.anchorYLabel,
								this.anchorXLabel,
								this.anchorYEdit,
								this.anchorXEdit});
		}
		
		/// <summary>
		/// Links the dialog to the mediator. It keeps a typed reference to the page and to the
		/// NamedBlockMediator alongside the generic ones given to the base class.
		/// </summary>
		public class NamedBlockPageHelper : com.renvonix.ui.PageHelper {
			[
			EditorBrowsable(EditorBrowsableState.Never)]
			private NamedBlockPage page;

			public readonly NamedBlockMediator mediator;
			
			/// <summary>
			/// If the mediator is no longer active, the dialog is closed. Otherwise a Selection
			/// argument refreshes the list when the area is SELECT_PRIMITIVE, while
			/// SET_ANCHOR_POINT refreshes the anchor edits whatever the argument. The OK state is
			/// then checked again.
			/// </summary>
			public override void  updatePageHelper(object argument) {
				if (!this.mediator.isActive()) {
					this.getDialog().close();
				}
				else {
					if (argument is com.renvonix.utils.Selection && this.mediator.getCurrentInterestArea()
							 == BlockDefinitionMediator.SELECT_PRIMITIVE) {
						this.page.setPrimitiveList();
					}
					else if (this.mediator.getCurrentInterestArea() == NamedBlockMediator.SET_ANCHOR_POINT) {
						this.page.setAnchorEdit(this.mediator.getAnchor());
					}
					this.checkDialogOk();
				}
			}
			
			/// <summary>
			/// OK goes straight to base processing once an anchor has been set. Otherwise a Yes/No
			/// warning is shown; Yes continues with base processing and No returns false without
			/// it.
			/// </summary>
			public override bool processOk(com.renvonix.ui.StandardDialog dialog) {
				if (this.mediator.hasAnchorPointBeenSet()) {
					return base.processOk(dialog);
				}
				else {
					return (com.renvonix.ui.FlatMessageBox.show(dialog, com.renvonix.executive.locale.LString.getLocalizedString(
									"WARNING_FOR_CREATE_CUSTOM_SYMBOL"), com.renvonix.executive.locale.LString.getLocalizedString(
									"WARNING"), com.ms.wfc.ui.MessageBox.YESNO)) == 
							com.ms.wfc.ui.DialogResult.YES? base.processOk(
							dialog) : false;
				}
			}
			
			/// <summary>
			/// Passes the page as the user control and the mediator as the generic mediator to the
			/// base class, and keeps both in typed form for this class.
			/// </summary>
			public NamedBlockPageHelper(NamedBlockPage outerInstance, 
					com.ms.wfc.ui.UserControl dummy, com.renvonix.utils.Mediator dummy1, NamedBlockMediator namedBlockMediator)
					 : base(dummy, dummy1) {
				this.page = outerInstance;
				this.mediator = namedBlockMediator;
			}
		}
	}
}
