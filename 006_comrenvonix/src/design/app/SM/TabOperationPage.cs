/*
 * Dialog page for editing a sheet-metal tab operation through the shared tab mediator. The
 * constructor lays out the controls, links their captions, fetches the mediator and builds a
 * TabPageHelper, then fills the sketch list. showPage sets the localized texts and gives the
 * operation a default name if it has none. It then copies the mediator's state into the controls
 * and opens the page in a dialog. Control events write straight back to the mediator, and the
 * helper either refreshes or cancels the page on later updates.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.app;
using com.ms.wfc.data;
using com.ms.wfc.util;
using com.fenvovio.jgl;
using com.ms.com;

using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.engineering;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.executive.locale;
using com.renvonix.design.ui;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;


namespace com.renvonix.design.app.SM
{
	public class TabOperationPage : StandardPage
	{
		private  TabMediator mediator;
		private  PageHelper helper;
		private  DesignEditor owner;

		private  IconListBox sketchList = new IconListBox();
		private  FlatLabel sketchLabel = new FlatLabel();
		private  FlatCheckBox reverseCheck = new FlatCheckBox();
		private  FlatLabel nameLabel = new FlatLabel();
		private  FlatEdit nameEdit = new FlatEdit();

		/// <summary>
		/// Copies the sketch, reverse flag and name from the mediator into the controls; called by
		/// showPage and by the helper on every update.
		/// </summary>
		private void populate(){
			setSketchList(mediator.getSketch());
			this.setReverseCheck(mediator.isReversed());
			this.nameEdit.setText(mediator.getName());
		}

		/**
		 *  Init The Resources
		 *
		 */
		private void initResources(){
			sketchList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			sketchLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("EXTRUDE_ITEMS"));
			this.reverseCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ExtrudeSketchPage_512"));
			this.nameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_MateDesignsPage_644"));
			string name = mediator.getName();
			// A null or empty name is replaced by the mediator's indexed name built from the
			// localized "Tab" string.
			if(name == null || name.Equals( "")){
				mediator.setName( mediator.getIndexedName( com.renvonix.executive.locale.LString.getLocalizedString( "Tab")));
			}
		}

		/**
		 *  Load The Scheme To Do With The UI
		 *
		 */
		private void initUIScheme(){
			sketchList.setCaptionLabel(sketchLabel);
			nameEdit.setCaptionLabel(nameLabel); 
		}

		public TabOperationPage( DesignEditor owner)
		{
			this.setLocalizationMode(2);
			this.owner = owner;
			this.initForm();
			this.initUIScheme();
			// Must run before setSketchList and updatePageHelper below, because both use the
			// mediator and the helper.
			this.initMediator();
			this.setHelpID("Tab");
			
			setSketchList(mediator.getSketch()); 
			// Even with a null argument, this populates the page, or cancels the dialog if the
			// mediator is not active.
			helper.updatePageHelper(null);

			this.setLayout(0);
		}

		public override void  showPage(){
			this.initResources();
			this.populate();
			PageHelper.showPageInDialog( owner, this, helper);
		}


		void  initMediator(){
			this.mediator = owner.getContext().getTabMediator();
			this.helper = new TabPageHelper( this, this, this.mediator);
		}

		/// <summary>
		/// Lists at most the one given sketch, shown through the adapter that the owner's selector
		/// forces for it.
		/// </summary>
		void  setSketchList( IDesignSketch sketch){
			sketchList.removeAll();

			if(sketch != null){
				IAdapter sketchAdapter = owner.getAdapterSelector().forceAdapter(sketch);
				sketchList.addItem(sketchAdapter) ;
			}

			// Reverse is offered only when no existing operation is being edited. When a sketch is
			// present, it is also withheld if the sketch's plane producer is a topology object
			// while the root session equals the engineering session.
			bool enableReverse = mediator.getCurrentOperation() == null && ( sketch == null || !(sketch.getPlaneProducer() is com.renvonix.topology.ITopologyObject && mediator.getContext().getRootSession() == mediator.getContext().getEngineeringSession()));
			this.reverseCheck.setEnabled( enableReverse);

			// Re-evaluates whether the dialog's OK button may be enabled after the list changes.
			helper.checkDialogOk();
		}

		private void  setReverseCheck( bool _checked){
			this.reverseCheck.setChecked(_checked);
		}

		void  onClickForReverse( object  sender, Event  _event){
			bool reversed;
			reversed = ((FlatCheckBox)sender).getChecked();
			mediator.setReversed(reversed);

		}

		void  onClearAllItems( object  sender, Event  _event){
			mediator.removeAll();
		}

		void  onRemoveItems(object sender, Event _event){
			// Removal is answered by selecting, in the mediator, the sources of the items left
			// unselected, so the picked items drop out.
			mediator.selectAll(AdapterSelector.getAllSources(sketchList.getUnselectedItems()));
		}

		void  onTextChangeForName( object  sender, Event  _event){
			// Name edits are written while holding the mediator's lock.
			lock(mediator){
				mediator.setName(nameEdit.getText());
			}
		}


		private void  initForm(){
			this.setSize(new com.ms.wfc.ui.Point(229, 90));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Tab"));

			sketchLabel.setControlID("sketchLabel");
			this.sketchLabel.setLocation(new com.ms.wfc.ui.Point(8, 11));
			this.sketchLabel.setSize(new com.ms.wfc.ui.Point(64, 23));
			this.sketchLabel.setTabIndex(0);
			this.sketchLabel.setTabStop(false);
			this.sketchLabel.setTextAlign(ContentAlignment.MIDDLE_CENTER);
			sketchList.setControlID("sketchList");
			this.sketchList.setLocation(new com.ms.wfc.ui.Point(69, 8));
			this.sketchList.setSize(new com.ms.wfc.ui.Point(152, 20));
			this.sketchList.setTabIndex(1);
			this.sketchList.setIntegralHeight(false);
			this.sketchList.setBorderStyle(BorderStyle.FIXED_SINGLE);
			this.sketchList.setDrawMode(DrawMode.OWNER_DRAW_FIXED);
			this.sketchList.setSelectionMode(SelectionMode.MULTI_EXTENDED);
			this.sketchList.setUseTabStops(true);
			this.sketchList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this.onRemoveItems));
			this.sketchList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this.onClearAllItems));
			reverseCheck.setControlID("reverseCheck");
			this.reverseCheck.setLocation(new com.ms.wfc.ui.Point(69, 36));
			this.reverseCheck.setSize(new com.ms.wfc.ui.Point(80, 21));
			this.reverseCheck.setTabIndex(2);
			this.reverseCheck.setChecked(false);
			this.reverseCheck.setThreeState(false);
			this.reverseCheck.setCheckState(CheckState.UNCHECKED);
			this.reverseCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onClickForReverse));
			nameLabel.setControlID("nameLabel");
			this.nameLabel.setLocation(new com.ms.wfc.ui.Point(8, 68));
			this.nameLabel.setSize(new com.ms.wfc.ui.Point(56, 23));
			this.nameLabel.setTabIndex(3);
			nameEdit.setControlID("nameEdit");
			this.nameEdit.setLocation(new com.ms.wfc.ui.Point(69, 65));
			this.nameEdit.setSize(new com.ms.wfc.ui.Point(152, 20));
			this.nameEdit.setTabIndex(4);
			this.nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this.onTextChangeForName));
			this.setNewControls(new Control[] {
												  nameEdit,
												  nameLabel,
												  this.reverseCheck,
												  this.sketchList,
												  this.sketchLabel});
		}

		/// <summary>
		/// Keeps the page in step with the mediator. If the mediator is no longer active, the
		/// dialog is cancelled; otherwise the controls are repopulated and OK is rechecked.
		/// </summary>
		public class TabPageHelper : PageHelper
		{
			private  TabOperationPage page;

			public TabPageHelper( TabOperationPage page, UserControl control, Mediator mediator)
				: base( control, mediator)
			{
				this.page = page;
			}

			public override void updatePageHelper( object argument){
				if(!page.mediator.isActive()){
					this.processCancel( getDialog());
				}else{
					page.populate();
					checkDialogOk();
				}
			}
		}
	}
}
