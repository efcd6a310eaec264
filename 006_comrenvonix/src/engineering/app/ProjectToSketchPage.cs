/*
 * Dialog page that shows a list of entities and two options, all read from a mediator taken from
 * the listener's context, and writes user changes back to that mediator. show places the page in a
 * dialog and then passes the current selection to the helper. The helper, PageHelper2, refreshes
 * the page whenever it is updated: it cancels the dialog if the mediator is inactive, and
 * otherwise reloads the list and options and rechecks the OK state. Control events only call
 * mediator setters; the page never changes the mediator's data itself.
 */
using System;

using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.ms.wfc.io;

using com.renvonix.ui;
using com.renvonix.client;
using com.renvonix.utils;
using com.renvonix.drawing;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;

using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
	public class ProjectToSketchPage : com.renvonix.ui.StandardPage
	{
		private PageHelper helper;
		private IEngineeringWorkspaceEditor owner;
		private BlockListener listener;
		private ProjectToSketchMediator mediator;

	  #region VJ++ CodeMarkers

	  public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
	  private com.renvonix.ui.FlatLabel selectLabel = new com.renvonix.ui.FlatLabel();
	  private com.renvonix.ui.IconListBox entitiesList = new com.renvonix.ui.IconListBox();
	  private com.renvonix.ui.FlatGroupBox optionsGroup = new com.renvonix.ui.FlatGroupBox();
	  private com.renvonix.ui.FlatRadioButton figureRadio = new com.renvonix.ui.FlatRadioButton();
	  private com.renvonix.ui.FlatRadioButton referenceRadio = new com.renvonix.ui.FlatRadioButton();
	  private com.renvonix.ui.FlatCheckBox associationCheck = new com.renvonix.ui.FlatCheckBox();
      #endregion

		/// <summary>
		/// owner and listener must be assigned before initMediator, which reads
		/// listener.getContext(); the helper is created there, so it exists only after this
		/// constructor finishes.
		/// </summary>
		private ProjectToSketchPage(IEngineeringWorkspaceEditor owner, BlockListener listener) : base()
		{
			setLocalizationMode(2);
			this.listener = listener;
			this.owner = owner;
			initForm();
			initResources();
			setHelpID("PROJECT_TO_SKETCH");
			initMediator();
			setLayout(0);
		}

		/// <summary>
		/// The dialog is shown first and only then refreshed. The list is rebuilt only if the
		/// selection passed in is a Sequence, and even then it is filled from
		/// mediator.getEntities(), not from that selection.
		/// </summary>
		public static void show(IEngineeringWorkspaceEditor owner, BlockListener listener, BlockDefinitionContext context)
		{
			ProjectToSketchPage page = new ProjectToSketchPage(owner, listener);
			PageHelper.showPageInDialog((StandardBrowser)owner, page, page.helper, 67);
			
			EngineeringContext engineeringContext = listener.getContext();
			page.helper.updatePageHelper(engineeringContext.getCurrentSelectedElements());
		}

		public override void onCreateHandle(Event e)
		{
			base.onCreateHandle(e);
			// The OK state can only be applied to the dialog once the handle exists, so it is
			// checked again here.
			helper.checkDialogOk();
		}

		public override void onDispose(Event e)
		{
			base.onDispose(e);
			// Drops the page's references after disposal; any handler that reached mediator after
			// this point would find it null.
			owner = null;
			listener = null;
			mediator = null;
		}

		private void initMediator()
		{
			mediator = listener.getContext().getProjectToSketchMediator();
			
			// The page is passed twice: once as the typed caller whose private members the helper
			// uses, and once as the UserControl the base helper manages.
			helper = new PageHelper2(this, this, mediator);
		}

		private void initResources()
		{
			setText(LString.getLocalizedString("PROJECT_TO_SKETCH"));
			entitiesList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			selectLabel.setText(LString.getLocalizedString("DLG_ProjectToSketchPage_1"));
			figureRadio.setText(LString.getLocalizedString("DLG_ProjectToSketchPage_2"));
			referenceRadio.setText(LString.getLocalizedString("DLG_ProjectToSketchPage_3"));
			associationCheck.setText(LString.getLocalizedString("DLG_ProjectToSketchPage_4"));
			optionsGroup.setText(LString.getLocalizedString("DLG_ProjectToSketchPage_5"));
		}

		private void onClearAllItems(object sender, Event e)
		{
			mediator.clearSelectedItems();
		}

		private void onClickFigureRadio(object sender, Event e)
		{
			mediator.setDisplayFigure(true);
		}

		private void onClickReferenceRadio(object sender, Event e)
		{
			mediator.setDisplayFigure(false);
		}

		private void onClickAssociationCheck(object sender, Event e)
		{
			// The cast relies on this handler being attached only to associationCheck, as in
			// initForm.
			mediator.setRememberAssociation(((FlatCheckBox)sender).getChecked());
		}

		private void onRemoveItems(object sender, Event e)
		{
			// Removal is done by reselecting what is left: the sources of the items that are still
			// unselected go to mediator.selectAll. With A, B and C listed and B selected, the
			// mediator receives the sources of A and C.
			mediator.selectAll(AdapterSelector.getAllSources(entitiesList.getUnselectedItems()));
		}

		/// <summary>
		/// Clears and refills the list in sequence order. An object gets the selector's adapter
		/// when one exists, or else listener.adaptObject's result, so no object is skipped; an
		/// empty sequence leaves the list empty.
		/// </summary>
		private void setEntitiesList(Sequence entities)
		{
			AdapterSelector selector = owner.getAdapterSelector();
			entitiesList.removeAll();
			ForwardIterator it = entities.start();
			
			while(!it.atEnd())
			{
				object o = it.get();
				IAdapter adapter = selector.getAdapter(o);
				if(adapter != null)
				{
					entitiesList.addItem(adapter);
				}
				else entitiesList.addItem(listener.adaptObject(o));
				it.advance();
			}
		}
		
		/// <summary>
		/// The two radios are set as complements, so exactly one is checked; the checkbox is
		/// enabled only when the mediator allows remembering the association.
		/// </summary>
		private void setOptions()
		{
			figureRadio.setChecked(mediator.getDisplayFigure());
			referenceRadio.setChecked(!mediator.getDisplayFigure());
			associationCheck.setChecked(mediator.getRememberAssociation());
			associationCheck.setEnabled(mediator.canRememberAssociation());
		}

		/// <summary>
		/// Controls are stacked vertically: the label spans y 0–23, the list starts at 23 with
		/// height 56, and so the options group starts at 23 + 56 = 79.
		/// </summary>
		private void initForm()
		{
			//
			// ProjectToSketchPage
			//
			setSize(new Point(318, 140));

			//
			// selectLabel
			//
			selectLabel.setControlID("selectLabel");
			selectLabel.setLocation(new Point(4, 0));
			selectLabel.setSize(new Point(312, 23));
			selectLabel.setTabIndex(0);
			selectLabel.setTabStop(false);
			selectLabel.setTextAlign(17);

			//
			// entitiesList
			//
			entitiesList.setControlID("entitiesList");
			entitiesList.setLocation(new Point(4, 23));
			entitiesList.setSize(new Point(312, 56));
			entitiesList.setTabIndex(1);
			entitiesList.setText("");
			// Extended multi-selection lets several rows be selected and removed in a single
			// action.
			entitiesList.setSelectionMode(SelectionMode.MULTIEXTENDED);
			entitiesList.setUseTabStops(true);
			entitiesList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
			entitiesList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
			entitiesList.setCaptionLabel(selectLabel);
	
			//
			// optionsGroup
			//
			optionsGroup.setControlID("optionsGroup");
			optionsGroup.setLocation(new Point(4, 79));
			optionsGroup.setSize(new Point(312, 60));
			optionsGroup.setTabIndex(2);
			optionsGroup.setTabStop(false);

			//
			// figureRadio
			//
			figureRadio.setControlID("figureRadio");
			// The radios and checkbox use coordinates relative to optionsGroup, because they are
			// added to that group's controls at the end of this method.
			figureRadio.setLocation(new Point(4, 12));
			figureRadio.setSize(new Point(143, 18));
			figureRadio.setTabIndex(0);
			figureRadio.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickFigureRadio"));

			//
			// referenceRadio
			//
			referenceRadio.setControlID("referenceRadio");
			referenceRadio.setLocation(new Point(148, 12));
			referenceRadio.setSize(new Point(160, 18));
			referenceRadio.setTabIndex(1);
			referenceRadio.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickReferenceRadio"));
			

			//
			// associationCheck
			//
			associationCheck.setControlID("associationCheck");
			associationCheck.setLocation(new Point(4, 35));
			associationCheck.setSize(new Point(260, 23));
			associationCheck.setTabIndex(2);
			// Starts unchecked; setOptions later replaces this with the mediator's value.
			associationCheck.setChecked(false);
			associationCheck.setThreeState(false);
			associationCheck.setCheckState(CheckState.UNCHECKED);
			associationCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickAssociationCheck"));
			

			//
			// add controls
			//
			setNewControls(new Control[] {optionsGroup, selectLabel, entitiesList});
			optionsGroup.setNewControls(new Control[] {associationCheck, referenceRadio, figureRadio});
		}
	/// <summary>
	/// Nested helper that can reach the page's private mediator, setEntitiesList and setOptions;
	/// each update either closes the dialog or makes the page match the mediator again.
	/// </summary>
	public class PageHelper2 : PageHelper
	{
		
		public override void updatePageHelper(object argument)
		{
			// An inactive mediator cancels the dialog, and nothing on the page is refreshed.
			if(!caller.mediator.isActive())
			{
				processCancel(getDialog());
				return;
			}
			if(argument is Sequence) caller.setEntitiesList(caller.mediator.getEntities());
			caller.setOptions();
			checkDialogOk();
		}

		public PageHelper2(ProjectToSketchPage caller, UserControl page, Mediator mediator)
			: base(page, mediator)
		{
			this.caller = caller;
			if (caller == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass(caller);
			}
		}
		private ProjectToSketchPage caller;
	}
	}
}
