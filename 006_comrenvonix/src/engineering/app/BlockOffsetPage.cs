/*
 * Builds and runs the block offset dialog page: a list of selected primitives, a distance field, a
 * flip check box and a gap-type combo, each tied to a BlockOffsetMediator. The static show entry
 * builds the page, shows it in a dialog and fills it from the mediator's primitive selection. User
 * edits flow from the event handlers into the mediator. Mediator changes flow back through the
 * nested OffsetPageHelper, which refreshes controls, re-checks validity and the OK state, or
 * cancels the dialog once the mediator is no longer active.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.ComponentModel.Design;



using com.ms.vjsharp.lang;

namespace com.renvonix.engineering.app
{
	public class BlockOffsetPage : com.renvonix.ui.StandardPage
	{
		/// <summary>
		/// Creates every control; the constructor must call this first, since all later setup uses
		/// these fields.
		/// </summary>
		private void  InitBlock()
		{
			components = new com.ms.wfc.core.Container();
			distanceLabel = new com.renvonix.ui.FlatLabel();
			label5 = new com.renvonix.ui.FlatLabel();
			distanceEdit = new com.renvonix.engineering.ui.DistanceEdit();
			primitiveList = new com.renvonix.ui.IconListBox();
			flipCheck = new com.renvonix.ui.FlatCheckBox();
			gapTypeLabel = new com.renvonix.ui.FlatLabel();
			gapTypeCombo = new com.renvonix.ui.FlatComboBox();
		}

		/// <summary>
		/// Shared with the page helper; the distance handler also locks on it.
		/// </summary>
		private com.renvonix.engineering.client.BlockOffsetMediator mediator;

		private com.renvonix.ui.PageHelper helper;

		private BlockListener listener;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.ms.wfc.core.Container components;

		private com.renvonix.ui.FlatLabel distanceLabel;

		private com.renvonix.ui.FlatLabel label5;

		private com.renvonix.engineering.ui.DistanceEdit distanceEdit;

		private com.renvonix.ui.IconListBox primitiveList;

		private com.renvonix.ui.FlatCheckBox flipCheck;

		private com.renvonix.ui.FlatLabel gapTypeLabel;

		private com.renvonix.ui.FlatComboBox gapTypeCombo;

        /// <summary>
        /// The helper field is created inside the constructor, so it is ready to be passed to the
        /// dialog and then to receive the initial primitive selection.
        /// </summary>
        public static  void show(com.renvonix.ui.StandardBrowser owner, BlockListener listener, com.renvonix.engineering.client.BlockDefinitionContext context)
		{
			com.renvonix.engineering.client.BlockOffsetMediator offsetMediator=context.getBlockOffsetMediator();
			BlockOffsetPage page=new BlockOffsetPage(listener, offsetMediator);
			com.renvonix.ui.PageHelper.showPageInDialog(owner, page, page.helper, 67);
			// If the primitive selection is a Selection, the helper fills the primitive list from
			// the mediator's filtered primitives; otherwise it reloads distance and flip.
			page.helper.updatePageHelper(offsetMediator.getContext().getPrimitiveSelection());
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onCreateHandle(com.ms.wfc.core.Event @event)
		{
			// Checks the OK state only once the base has created the window handle.
			base.onCreateHandle(@event);
			helper.checkDialogOk();
		}
		
		/// <summary>
		/// Order matters: InitBlock creates the controls and initForm lays them out. initMediator
		/// needs the distance edit's format and builds the helper, and the mediator's values are
		/// loaded only after that. setValidValues follows setDistanceEdit so validity reflects the
		/// loaded distance.
		/// </summary>
		private BlockOffsetPage(BlockListener listener, com.renvonix.engineering.client.BlockOffsetMediator mediator) : base()
		{
			InitBlock();
            this.setLocalizationMode(2);
			this.listener = listener;
			distanceEdit.setContext(mediator.getContext());
			initForm();
			// Runs after initForm, so its three localized strings replace the gap-type items
			// initForm put in the combo.
			initResources();
			initUIScheme();
			initMediator(mediator);
			setDistanceEdit(mediator.getDistance());
			setValidValues();
			setFlipCheck(mediator.getIsFlip());
			setGapType(mediator.getGapType());
            this.setLayout(0);
		}
		
		private void  initMediator(com.renvonix.engineering.client.BlockOffsetMediator mediator)
		{
			this.mediator = mediator;
            listener.getContext().prepareDistanceMeasurementFormat(distanceEdit.getFormat());
			// The page is passed as both owner and control, and the mediator both as the observed
			// mediator and as the typed offset mediator.
			helper=new BlockOffsetPage.OffsetPageHelper(this, this, mediator, mediator);
		}
		
		private void  initResources()
		{
			com.renvonix.ui.FlatComboBox combo=gapTypeCombo;
			object[] items=new object[3];
			items[0] = com.renvonix.executive.locale.LString.getLocalizedString("DLG_ExtrudeSketchPage_519");
			items[1] = com.renvonix.executive.locale.LString.getLocalizedString("DLG_ExtrudeSketchPage_520");
			items[2] = com.renvonix.executive.locale.LString.getLocalizedString("DLG_ExtrudeSketchPage_521");
			combo.setItems(items);
		}
		
		private void  initUIScheme()
		{
			primitiveList.setCaptionLabel(label5);
			distanceEdit.setCaptionLabel(distanceLabel);
			gapTypeCombo.setCaptionLabel(gapTypeLabel);
		}
		
		private void  onClearAllItems(object sender, com.ms.wfc.core.Event @event)
		{
            mediator.clearSelectedItems();
			listener.clearPreview();
		}
		
		private void  onClickForFlip(object sender, com.ms.wfc.core.Event @event)
		{
			mediator.setFlip(flipCheck.getChecked());
		}
		
		private void  onDistanceSpinnerChanged(object source, com.ms.wfc.core.Event @event)
		{
		}
		
		private void  onRemoveItems(object sender, com.ms.wfc.core.Event @event)
		{
            // Hands the mediator the sources of the entries left unselected, i.e. those the user
            // keeps, so the mediator is given only the entries that stay.
            mediator.selectAll(com.renvonix.utils.AdapterSelector.getAllSources(primitiveList.getUnselectedItems()));
		}
		
		private void  onTextChangeForDistance(object sender, com.ms.wfc.core.Event @event)
		{
			double distance;
			// Locks on the mediator so reading the field and writing the distance happen as one
			// step with respect to other code holding the same lock.
			object lockObject=mediator;
			System.Threading.Monitor.Enter(lockObject);
			try
			{
				distance = distanceEdit.getDoubleValue();
				// Only the magnitude is stored: typing -5 sets a distance of 5.
				mediator.setDistance(java.lang.Math.abs(distance));
			}
			finally
			{
				System.Threading.Monitor.Exit(lockObject);
			}
		}
		
		private void  setDistanceEdit(double newDistance)
		{
			try
			{
				// Shows the magnitude, matching what onTextChangeForDistance stores; a format
				// error is reported to the problem reporter rather than thrown to the caller.
				distanceEdit.setValue(java.lang.Math.abs(newDistance));
			}
			catch (com.renvonix.ui.InvalidFormatException e)
			{
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e);
			}
		}
		
		private void  setGapType(int typeIndex)
		{
			// The mediator's gap type is used directly as the combo's item position.
			gapTypeCombo.setSelectedIndex(typeIndex);
		}
		
		private void  setFlipCheck(bool isChecked)
		{
			flipCheck.setChecked(isChecked);
		}
		
		private void  setValidValues()
		{
			// Tells the mediator whether the distance field currently holds a valid value.
			mediator.setValidValues(distanceEdit.valueIsValid());
		}
		
		private void  setPrimitiveList(com.fenvovio.jgl.Sequence primitives)
		{
			// Rebuilds the list from scratch: clears it, then adds each primitive, adapted by the
			// listener, in sequence order; an empty sequence leaves the list empty.
			primitiveList.removeAll();
			com.fenvovio.jgl.ForwardIterator iterator= primitives.start();
			while (!iterator.atEnd())
			{
				primitiveList.addItem(listener.adaptObject(iterator.get()));
				iterator.advance();
			}
		}
		
		private void  onGapTypeChanged(object sender, com.ms.wfc.core.Event @event)
		{
			int index=gapTypeCombo.getSelectedIndex();
			// The selected position goes to the mediator as the gap type, the inverse of
			// setGapType.
			mediator.setGapType(index);
		}
		
		private void  initForm()
		{
			// Fixed pixel layout; tab indices run 0 to 6 from the primitive list down to the
			// gap-type combo.
			this.setSize(new com.ms.wfc.ui.Point(265, 137));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Offset"));

			distanceLabel.setControlID("distanceLabel");
            distanceLabel.setLocation(new com.ms.wfc.ui.Point(8, 73));
            distanceLabel.setSize(new com.ms.wfc.ui.Point(56, 16));
            distanceLabel.setTabIndex(2);
            distanceLabel.setTabStop(false);
            distanceLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ChamferADPage_336"));
			distanceLabel.setTextAlign(17);
			label5.setControlID("label5");
            label5.setLocation(new com.ms.wfc.ui.Point(8, 2));
            label5.setSize(new com.ms.wfc.ui.Point(136, 16));
            label5.setTabIndex(1);
            label5.setTabStop(false);
            label5.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BlockOffsetPage_977"));
			label5.setTextAlign(17);
            distanceEdit.setControlID("distanceEdit");
            distanceEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
            distanceEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
            distanceEdit.setLocation(new com.ms.wfc.ui.Point(72, 73));
            distanceEdit.setSize(new com.ms.wfc.ui.Point(117, 20));
            distanceEdit.setTabIndex(3);
            distanceEdit.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_FeatureLinearPatternPage_536"));
			distanceEdit.setSpinnerWidth(16);
			// Starts at zero; the constructor later loads the mediator's distance.
			distanceEdit.setValue(0d);
			distanceEdit.setShowEquationForError(true);
			// Each value change writes the distance back to the mediator.
			distanceEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForDistance"));
			primitiveList.setControlID("primitiveList");
            primitiveList.setLocation(new com.ms.wfc.ui.Point(8, 18));
            primitiveList.setSize(new com.ms.wfc.ui.Point(249, 50));
            primitiveList.setTabIndex(0);
            primitiveList.setText("");
			primitiveList.setSelectionMode(3);
			primitiveList.setUseTabStops(true);
			// Removal and clearing are routed to the mediator instead of editing the list here.
			primitiveList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
			primitiveList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
			flipCheck.setControlID("flipCheck");
            flipCheck.setLocation(new com.ms.wfc.ui.Point(72, 96));
            flipCheck.setSize(new com.ms.wfc.ui.Point(100, 18));
            flipCheck.setTabIndex(4);
            flipCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BlockOffsetPage_978"));
			flipCheck.setCheckState(0);
			flipCheck.setChecked(false);
			flipCheck.setThreeState(false);
            flipCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickForFlip"));
			gapTypeLabel.setControlID("gapTypeLabel");
            gapTypeLabel.setLocation(new com.ms.wfc.ui.Point(8, 116));
            gapTypeLabel.setSize(new com.ms.wfc.ui.Point(59, 21));
            gapTypeLabel.setTabIndex(5);
            gapTypeLabel.setTabStop(false);
            gapTypeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_GAP_TYPE"));
			gapTypeLabel.setTextAlign(17);
			gapTypeCombo.setControlID("gapTypeCombo");
            gapTypeCombo.setLocation(new com.ms.wfc.ui.Point(72, 116));
            gapTypeCombo.setSize(new com.ms.wfc.ui.Point(117, 21));
            gapTypeCombo.setTabIndex(6);
            gapTypeCombo.setText("");
			gapTypeCombo.setMaxDropDownItems(4);
			gapTypeCombo.setStyle(2);
			com.renvonix.ui.FlatComboBox combo=gapTypeCombo;
			object[] items=new object[3];
			items[0] = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ONE");
			items[1] = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_TWO");
			items[2] = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_THREE");
			combo.setItems(items);
			gapTypeCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onGapTypeChanged"));
			// All seven controls are handed to the page together.
			com.ms.wfc.ui.Control[] controls=new com.ms.wfc.ui.Control[7];
			controls[0] = flipCheck;
			controls[1] = distanceLabel;
			controls[2] = label5;
			controls[3] = distanceEdit;
			controls[4] = gapTypeLabel;
			controls[5] = gapTypeCombo;
			controls[6] = primitiveList;
			this.setNewControls(controls);
		}
		
		/// <summary>
		/// Observes the mediator on the page's behalf and keeps the page in step with it.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
		public class OffsetPageHelper : com.renvonix.ui.PageHelper
		{
			public override void  updatePageHelper(object argument)
			{
				// An inactive mediator closes the dialog as cancelled; validity and the OK state
				// are still checked afterwards.
				if (!offsetMediator.isActive())
				{
                    this.processCancel(getDialog());
				}
				else if (argument is com.renvonix.utils.Selection)
				{
					page.setPrimitiveList(offsetMediator.getFilteredSelectedPrimitives());
				}
				else
				{
					// Any other argument reloads distance and flip but not the gap type.
					page.setDistanceEdit(offsetMediator.getDistance());
					page.setFlipCheck(offsetMediator.getIsFlip());
				}
				page.setValidValues();
				checkDialogOk();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private BlockOffsetPage page;
			
			/// <summary>
			/// Typed offset mediator the helper reads; the page passes the same object as the
			/// observed mediator.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.client.BlockOffsetMediator offsetMediator;

			public OffsetPageHelper(BlockOffsetPage owner, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator observedMediator, com.renvonix.engineering.client.BlockOffsetMediator mediator) : base(control, observedMediator)
			{
				page = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
				this.offsetMediator = mediator;
			}
		}
	}
}
