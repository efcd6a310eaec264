/*
 * Dialog page that shows and edits the selection held by a geometry specification mediator
 * supplied by the subclass. The constructor builds the controls, loads the localized texts and
 * then obtains the mediator and wraps it in a page helper. The helper's updatePageHelper either
 * cancels the dialog when the mediator is inactive or repopulates the entity list, offset box and
 * method labels from the mediator. List removals and offset edits are written back to the
 * mediator, and OK commits the geometry.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;


namespace com.renvonix.engineering.app
{
    /// <summary>
    /// Sketch specification page
    /// </summary>
    public abstract class SketchGeometrySpecificationPage : StandardPage
    {
        /// <summary>
        /// Created in initMediator; it drives dialog cancel, OK checking and refresh.
        /// </summary>
        private PageHelper helper;
        private BlockListener listener;
        /// <summary>
        /// Subclass-provided mediator; every control reads from it or writes to it.
        /// </summary>
        private SketchGeometrySpecificationMediator mediator;

        public com.ms.wfc.core.Container components;
        private FlatLabel entitiesLabel;
        private IconListBox entitiesList;
        private FlatLabel offsetLabel;
        private DistanceEdit offsetEdit;
        private FlatLabel methodLabel;
        private FlatLabel methodValueLabel;


        public SketchGeometrySpecificationPage(BlockListener listener)
        {
            components = new com.ms.wfc.core.Container();
            entitiesLabel = new FlatLabel();
            entitiesList = new IconListBox();
            offsetLabel = new FlatLabel();
            offsetEdit = new DistanceEdit();
            methodLabel = new FlatLabel();
            methodValueLabel = new FlatLabel();
            // The order below matters: initResources calls the abstract getHelpString and
            // initMediator calls the abstract getGeometryMediator while the base constructor is
            // still running, so overrides must not rely on subclass fields. initMediator also
            // needs the listener stored first, since subclass mediators are reached through
            // getListener().
            setLocalizationMode(2);

            this.listener = listener;
            // The distance editor takes its context from the listener, so it must be set before
            // any value is loaded into it.
            offsetEdit.setContext(listener.getContext());
            initForm();
            initResources();
            initMediator();
            setLayout(0);
        }

        public virtual BlockListener getListener()
        {
            return listener;
        }

        public virtual PageHelper getPageHelper()
        {
            return helper;
        }

        public override void onCreateHandle(com.ms.wfc.core.Event e)
        {
            base.onCreateHandle(e);
            // The dialog OK state is checked again here, once the page has a window handle.
            helper.checkDialogOk();
        }

        public override void  onDispose(com.ms.wfc.core.Event e)
		{
			base.onDispose(e);
		}
		
		private void  onChangeOffset(System.Object sender, com.ms.wfc.core.Event e)
		{
			// Each change of the distance box is pushed straight into the mediator as a double.
			lock (mediator)
			{
				mediator.setOffset(offsetEdit.getDoubleValue());
			}
		}
		
		private void  onClearAllItems(System.Object sender, com.ms.wfc.core.Event e)
		{
			mediator.clearSelectedItems();
		}
		
		private void  onRemoveItems(System.Object sender, com.ms.wfc.core.Event e)
		{
			// The remaining items are the ones the user left unselected, so this makes their
			// source objects the mediator's whole selection, which drops the removed entries.
			mediator.selectAll(AdapterSelector.getAllSources(entitiesList.getUnselectedItems()));
		}

		/// <summary>Build and show the actual dialog</summary>
		private void  populateDialog()
		{
			// The list is rebuilt from scratch on every refresh, with each mediator item adapted
			// by the listener for display.
			entitiesList.removeAll();
			
			Sequence selectedItems = mediator.getSelectedItems();
			for (ForwardIterator i = selectedItems.start(); !i.atEnd(); i.advance())
			{
				entitiesList.addItem(listener.adaptObject(i.get()));
			}
			
			GeometryInfoHolder geometryInfoHolder = mediator.getGeometryInfoHolder();
			offsetLabel.setVisible(geometryInfoHolder.isDistanceVisible());
			offsetEdit.setVisible(geometryInfoHolder.isDistanceVisible());
			methodValueLabel.setText(com.renvonix.design.app.GeometryMethodNamesFactory.getSingleton().getMethodName(geometryInfoHolder));
			// A NullGeometryInfoHolder means no construction method is known yet, so both method
			// labels are hidden rather than showing an empty name.
			methodLabel.setVisible((geometryInfoHolder is NullGeometryInfoHolder) == false);
			methodValueLabel.setVisible((geometryInfoHolder is NullGeometryInfoHolder) == false);
			
			// The offset is loaded last, after the distance controls' visibility has been set from
			// the same info holder.
			setOffsetValue();
		}
		
		private void  setOffsetValue()
		{
			try
			{
				offsetEdit.setValue(mediator.getOffset());
			}
			catch (InvalidFormatException e)
			{
                ApplicationContext.getSingleton().getProblemReporter().report(e);
			}
		}
		
		private void  initMediator()
		{
			mediator = getGeometryMediator();
			helper = new PageHelperAnonymousInnerClassHelper(this, this, mediator);
			// The first refresh uses the context's current selection as its argument; if the
			// mediator is not active at that point, the dialog is cancelled immediately.
			helper.updatePageHelper(listener.getContext().getCurrentSelectedElements());
		}

        public abstract SketchGeometrySpecificationMediator getGeometryMediator();

        public abstract string getHelpString();
		
		private void  initResources()
		{
			// The help key doubles as the localization key for the page title and as the help ID.
			setText(LString.getLocalizedString(getHelpString()));
			entitiesLabel.setText(LString.getLocalizedString("DLG_SketchGeometrySpecificationPage_1"));
			entitiesLabel.setFont(BOLD_FONT);
			methodLabel.setText(LString.getLocalizedString("DLG_SketchGeometrySpecificationPage_2"));
			methodLabel.setFont(BOLD_FONT);
			methodValueLabel.setText("");
			offsetLabel.setText(LString.getLocalizedString("DLG_SketchGeometrySpecificationPage_3"));
			setHelpID(getHelpString());
		}
		
		private void  initForm()
		{
			// Fixed layout on a 300 by 130 page: selection label and list at the top, distance row
			// at y 83, method row at y 105.
			this.setSize(new com.ms.wfc.ui.Point(300, 130));
			entitiesLabel.setControlID("entitiesLabel");
			entitiesLabel.setLocation(new com.ms.wfc.ui.Point(8, 2));
			entitiesLabel.setSize(new com.ms.wfc.ui.Point(100, 23));
			entitiesLabel.setTabIndex(0);
			entitiesLabel.setTabStop(false);
			entitiesLabel.setTextAlign(17);
			entitiesList.setControlID("entitiesList");
			entitiesList.setLocation(new com.ms.wfc.ui.Point(4, 25));
			entitiesList.setSize(new com.ms.wfc.ui.Point(292, 56));
			entitiesList.setTabIndex(1);
			entitiesList.setText("");
			entitiesList.setSelectionMode(3);
			entitiesList.setUseTabStops(true);
			// Remove and clear-all actions in the list are routed to the mediator rather than
			// edited locally.
			entitiesList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
			entitiesList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
			this.offsetLabel.setControlID("offsetLabel");
			this.offsetLabel.setLocation(new com.ms.wfc.ui.Point(4, 83));
			this.offsetLabel.setSize(new com.ms.wfc.ui.Point(70, 23));
			this.offsetLabel.setTabIndex(0);
			this.offsetLabel.setTabStop(false);
			this.offsetLabel.setTextAlign(17);
			this.offsetEdit.setControlID("offsetEdit");
			this.offsetEdit.setLocation(new com.ms.wfc.ui.Point(80, 83));
			this.offsetEdit.setSize(new com.ms.wfc.ui.Point(80, 20));
			this.offsetEdit.setTabIndex(1);
			this.offsetEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
			this.offsetEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
			this.offsetEdit.setSpinnerWidth(16);
			this.offsetEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onChangeOffset"));
			methodLabel.setControlID("methodLabel");
			methodLabel.setLocation(new com.ms.wfc.ui.Point(4, 105));
			methodLabel.setSize(new com.ms.wfc.ui.Point(124, 23));
			methodLabel.setTabIndex(0);
			methodLabel.setTabStop(false);
			methodLabel.setTextAlign(17);
			methodValueLabel.setControlID("methodValueLabel");
			methodValueLabel.setLocation(new com.ms.wfc.ui.Point(130, 105));
			methodValueLabel.setSize(new com.ms.wfc.ui.Point(170, 23));
			methodValueLabel.setTabIndex(0);
			methodValueLabel.setTabStop(false);
			methodValueLabel.setTextAlign(17);
			setNewControls(new com.ms.wfc.ui.Control[] { entitiesLabel, entitiesList, offsetLabel, offsetEdit, methodLabel, methodValueLabel });
		}
		
		public class PageHelperAnonymousInnerClassHelper : PageHelper
		{
			public PageHelperAnonymousInnerClassHelper(SketchGeometrySpecificationPage ntc, com.ms.wfc.ui.UserControl dummy, Mediator dummy2) : base(dummy, dummy2)
			{
				InitBlock(ntc);
			}
			private void  InitBlock(SketchGeometrySpecificationPage enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private SketchGeometrySpecificationPage enclosingInstance;
			public SketchGeometrySpecificationPage Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			
			/// <summary>
			/// Called whenever the page must resync; an inactive mediator closes the dialog instead
			/// of showing stale data.
			/// </summary>
			public override void  updatePageHelper(object argument)
			{
				if (!Enclosing_Instance.mediator.isActive())
				{
					processCancel(getDialog());
					return ;
				}
				
				Enclosing_Instance.populateDialog();
				checkDialogOk();
			}
			
			/// <summary>
			/// Commits the mediator's geometry; when the result's producer has no sketch, the
			/// geometry is registered with the context as sketchless. OK is accepted even when the
			/// commit returns null.
			/// </summary>
			public override bool processOk(StandardDialog dialog)
			{
				IDesignAssociatedGeometry geo = Enclosing_Instance.mediator.commitGeometry();
				if (geo != null)
				{
					ISketchGeometryProducer geometryProducer = (ISketchGeometryProducer) geo.getGeometryProducer();
					if (geometryProducer.getSketch() == null)
					{
						((com.renvonix.design.client.SketchContext)Enclosing_Instance.listener.getContext()).addSketchlessGeometry(geo);
					}
				}
				return true;
			}
		}
	}
}
