/*
 * Shows a dialog page for a face-removal operation and keeps its controls in step with
 * RemoveFaceMediator. populate copies mediator state into the controls: the face list, the
 * operation name and three radio buttons for manual, pocket or fillet recognition. The event
 * handlers write user changes back to the mediator. The nested helper's updatePageHelper either
 * cancels the dialog, once the mediator is no longer active, or repopulates it. The insideChange
 * flag keeps the name box from being overwritten while its own edit is being pushed to the
 * mediator.
 */
namespace com.renvonix.design.app;

using com.renvonix.design.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using java.util;

[com.ms.vjsharp.cor.JavaFlags(32)]
public class RemoveFacePage : StandardPage
{
	[com.ms.vjsharp.cor.InnerAttribute]
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class RemoveFacePageHelper : PageHelper
	{
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private RemoveFacePage page;

		/// <summary>
		/// An inactive mediator closes the dialog through processCancel and returns before
		/// populate, so the controls are never refreshed from a finished operation.
		/// </summary>
		public override void updatePageHelper(object argument)
		{
			if (!page.mediator.isActive())
			{
				processCancel(getDialog());
				return;
			}
			page.populate();
			checkDialogOk();
		}
		
		public RemoveFacePageHelper(RemoveFacePage b, UserControl dialogControl, Mediator pageMediator)
			: base(dialogControl, pageMediator)
		{
			page = b;
		}
	}

	private RemoveFaceMediator mediator;

	private PageHelper helper;

	/// <summary>
	/// True only while onTextChangeForName is calling mediator.setName; setoperationNameEdit checks
	/// it and leaves the edit's text as typed.
	/// </summary>
	private bool insideChange;

	private DesignEditor owner;

	[com.ms.vjsharp.cor.JavaFlags(0)]
	public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

	private FlatLabel selectFacesLabel = new FlatLabel();

	private IconListBox selectFacesList = new IconListBox();

	private FlatEdit operationNameEdit = new FlatEdit();

	private FlatLabel operationLabel = new FlatLabel();

	private FlatRadioButton pocketRecognitionCheck = new FlatRadioButton();

	private FlatRadioButton filletsRecognitionCheck = new FlatRadioButton();

	private FlatRadioButton noFeatureInferCheck = new FlatRadioButton();
	
	public RemoveFacePage(DesignEditor owner)
	{
		// Order matters: initForm creates the controls, initMediator creates the mediator and
		// helper that initResources uses, and populate later depends on both.
		setLocalizationMode(2);
		this.owner = owner;
		initForm();
		setLayout(0);
		initMediator();
		initResources();
	}

	public override void showPage()
	{
		// populate runs after the page is shown, so the controls reflect the mediator's current
		// state each time.
		com.renvonix.ui.PageHelper.showPageInDialog(owner, this, helper, 67);
		populate();
	}

	public virtual void populate()
	{
		setEntityList(mediator.getRemoveFaces());
		// XOR with true negates the flag, so the manual-selection radio is checked exactly when
		// recognition is off.
		setNoFeatureInferCheck(mediator.isEnableRecognition() ^ true);
		// Pocket and fillet radios require recognition to be enabled. Example: enabled=true,
		// pocket=true, fillets=false gives manual off, pocket on, fillet off.
		setPocketRecognitionCheck((mediator.isEnableRecognition() && mediator.isPocketRecognition()) ? true : false);
		setFilletsRecognitionCheck((mediator.isEnableRecognition() && mediator.isFilletsRecognition()) ? true : false);
		setoperationNameEdit(mediator.getName());
		helper.checkDialogOk();
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
	public override void onCreateHandle(Event e)
	{
		base.onCreateHandle(e);
		helper.checkDialogOk();
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
	public override void childGotFocus(Control child)
	{
		// Keeps the mediator's current interest area unless the face list gained focus, in which
		// case the area becomes UNSPECIFIED.
		InterestArea interestArea = mediator.getCurrentInterestArea();
		if (object.ReferenceEquals(child, selectFacesList))
		{
			interestArea = com.renvonix.utils.Mediator.UNSPECIFIED;
		}
        mediator.setCurrentInterestArea(interestArea);
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
	public override void onLeave(Event e)
	{
		base.onLeave(e);
		// Passing the page itself never matches selectFacesList, so leaving the page reapplies the
		// current interest area unchanged.
		childGotFocus(this);
	}

	private void initMediator()
	{
		mediator = owner.getContext().getRemoveFaceMediator();
		helper = new RemoveFacePageHelper(this, this, mediator);
	}

	private void initResources()
	{
		// A default name is assigned only when the mediator has none; an existing name is kept.
		if (mediator.getName() == null)
		{
            mediator.setName(mediator.getIndexedName(com.renvonix.executive.locale.LString.getLocalizedString("LopRemoveFace")));
		}
		selectFacesList.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
		selectFacesList.setCaptionLabel(selectFacesLabel);
		operationNameEdit.setCaptionLabel(operationLabel);
	}

	private void onTextChangeForName(object sender, Event e)
	{
		// Locking the mediator keeps the insideChange set/clear bracket around setName together
		// with other code that locks the same mediator.
		lock (mediator)
		{
			insideChange = true;
            mediator.setName(operationNameEdit.getText());
			insideChange = false;
		}
	}

	private void setEntityList(Sequence entitySequence)
	{
		// The list is rebuilt from scratch each time. A null sequence leaves it empty and skips
		// the OK check.
		selectFacesList.removeAll();
		if (entitySequence != null)
		{
			com.renvonix.utils.AdapterSelector selector = owner.getAdapterSelector();
			java.util.Enumeration e = entitySequence.elements();
			while (e.hasMoreElements())
			{
				object entity = e.nextElement();
				// Only FaceInstance entities whose getSurface() is null are listed, each wrapped
				// by forceAdapter; all other entities are skipped.
				if (entity is com.renvonix.design.client.FaceInstance)
				{
					if (((com.renvonix.design.client.FaceInstance)entity).getSurface() == null)
					{
						selectFacesList.addItem(selector.forceAdapter(entity));
					}
				}
			}
			helper.checkDialogOk();
		}
	}

	private void setNoFeatureInferCheck(bool @checked)
	{
		noFeatureInferCheck.setChecked(@checked);
	}

	private void setPocketRecognitionCheck(bool @checked)
	{
		pocketRecognitionCheck.setChecked(@checked);
	}

	private void setFilletsRecognitionCheck(bool @checked)
	{
		filletsRecognitionCheck.setChecked(@checked);
	}

	private void setoperationNameEdit(string name)
	{
		if (!insideChange)
		{
			operationNameEdit.setText(name);
		}
	}

	private void onClearAllItems(object sender, Event e)
	{
        mediator.removeAll();
	}

	private void onRemoveItems(object sender, Event e)
	{
        // The sources of the items left unselected are passed to mediator.selectAll, so the list's
        // remaining entries become the mediator's selection.
        mediator.selectAll(com.renvonix.utils.AdapterSelector.getAllSources(selectFacesList.getUnselectedItems()));
	}

	private void onPocketRecognition(object sender, Event e)
	{
		bool check = ((FlatRadioButton)sender).getChecked();
		// Each radio handler sets all three mediator flags, so pocket and fillet recognition are
		// never both on and the enable flag always matches the chosen mode.
		mediator.setIsEnableRecognition(true);
		mediator.setIsPocketRecognition(true);
		mediator.setIsFilletsRecognition(false);
	}

	private void onFilletsRecognition(object sender, Event e)
	{
		bool check = ((FlatRadioButton)sender).getChecked();
		mediator.setIsEnableRecognition(true);
		mediator.setIsFilletsRecognition(true);
		mediator.setIsPocketRecognition(false);
	}

	private void onNoFeatureInfer(object sender, Event e)
	{
		bool check = ((FlatRadioButton)sender).getChecked();
		// Manual selection turns recognition off and clears both recognition modes.
		mediator.setIsEnableRecognition(false);
		mediator.setIsFilletsRecognition(false);
		mediator.setIsPocketRecognition(false);
	}

	private void initForm()
	{
		setSize(new Point(265, 160));
		setText(com.renvonix.executive.locale.LString.getLocalizedString("Remove_Face"));
		selectFacesLabel.setControlID("selectFacesLabel");
		selectFacesLabel.setLocation(new Point(8, 2));
		selectFacesLabel.setSize(new Point(160, 16));
		selectFacesLabel.setTabIndex(0);
		selectFacesLabel.setTabStop(false);
		selectFacesLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_REMOVE_FACE_SELECT_FACES"));
		selectFacesList.setControlID("entityList");
		selectFacesList.setLocation(new Point(8, 18));
		selectFacesList.setSize(new Point(249, 50));
		selectFacesList.setTabIndex(1);
		selectFacesList.setText("");
		selectFacesList.setSelectionMode(3);
		selectFacesList.setUseTabStops(true);
		// Handlers are bound by method name as a string, so renaming onRemoveItems,
		// onClearAllItems or the other handlers silently breaks these bindings.
		selectFacesList.addOnRemoveItems(new EventHandler(this, "onRemoveItems"));
		selectFacesList.addOnClearAllItems(new EventHandler(this, "onClearAllItems"));
		operationNameEdit.setControlID("operationNameEdit");
		operationNameEdit.setLocation(new Point(50, 75));
		operationNameEdit.setSize(new Point(207, 20));
		operationNameEdit.setTabIndex(2);
		operationNameEdit.setText("");
		operationNameEdit.addOnTextChanged(new EventHandler(this, "onTextChangeForName"));
		operationLabel.setControlID("operationLabel");
		operationLabel.setLocation(new Point(8, 75));
		operationLabel.setSize(new Point(40, 20));
		operationLabel.setTabIndex(3);
		operationLabel.setTabStop(false);
		operationLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ChamferDDPage_344"));
		noFeatureInferCheck.setControlID("noRecognitionCheck");
		noFeatureInferCheck.setLocation(new Point(8, 100));
		noFeatureInferCheck.setSize(new Point(250, 20));
		noFeatureInferCheck.setTabIndex(4);
		noFeatureInferCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_REMOVE_FACE_MANUAL_SELECTION"));
		// The three radios are placed at y = 100, 120 and 140, 20 pixels apart, with tab indices 4
		// to 6 in that order.
		noFeatureInferCheck.addOnClick(new EventHandler(this, "onNoFeatureInfer"));
		pocketRecognitionCheck.setControlID("pocketRecognitionCheck");
		pocketRecognitionCheck.setLocation(new Point(8, 120));
		pocketRecognitionCheck.setSize(new Point(250, 20));
		pocketRecognitionCheck.setTabIndex(5);
		pocketRecognitionCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_REMOVE_FACE_POCKET_SELECTION"));
		pocketRecognitionCheck.addOnClick(new EventHandler(this, "onPocketRecognition"));
		filletsRecognitionCheck.setControlID("filletsRecognitionCheck");
		filletsRecognitionCheck.setLocation(new Point(8, 140));
		filletsRecognitionCheck.setSize(new Point(250, 20));
		filletsRecognitionCheck.setTabIndex(6);
		filletsRecognitionCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_REMOVE_FACE_FILLET_SELECTION"));
		filletsRecognitionCheck.addOnClick(new EventHandler(this, "onFilletsRecognition"));
		// Registers all seven created controls with the page; a control left out of this array
		// would not be part of the page.
		setNewControls(new Control[7]
		{
			operationLabel,
			operationNameEdit,
			pocketRecognitionCheck,
			filletsRecognitionCheck,
			noFeatureInferCheck,
			selectFacesLabel,
			selectFacesList
		});
	}
}
