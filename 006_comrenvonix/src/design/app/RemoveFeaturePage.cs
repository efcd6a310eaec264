/*
 * Builds the remove-face overlay page: one group box holding a face-selection list, a recognition
 * check box and a recognition-type combo, all kept in step with a RemoveFaceMediator taken from
 * the editor's context. The nested RemoveFaceHelper takes mediator updates and closes the page
 * when the mediator goes inactive; otherwise it calls populate to redraw the controls from
 * mediator state. Control handlers write the user's choices back to the mediator. The constructor
 * must create the controls before initForm lays them out, and must create the mediator and helper
 * before populate or showPage can run.
 */
using com.renvonix.design.client;
using com.renvonix.utils;
using com.renvonix.ui;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
	using System.Threading;

	using System.Runtime.CompilerServices;
	using OperationMediator = com.renvonix.design.client.OperationMediator;
	using RemoveFaceMediator = com.renvonix.design.client.RemoveFaceMediator;
	using Cursor = com.ms.wfc.ui.Cursor;
	using FlatCheckBox = com.renvonix.ui.FlatCheckBox;
	using FlatComboBox = com.renvonix.ui.FlatComboBox;
	using FlatEdit = com.renvonix.ui.FlatEdit;
	using FlatGroupBox = com.renvonix.ui.FlatGroupBox;
	using FlatLabel = com.renvonix.ui.FlatLabel;
	using IconListBox = com.renvonix.ui.IconListBox;
	using LImageList = com.renvonix.executive.locale.LImageList;
	using LInteger = com.renvonix.executive.locale.LInteger;
	using LString = com.renvonix.executive.locale.LString;
	using AdapterSelector = com.renvonix.utils.AdapterSelector;
	using DesignMediator = com.renvonix.design.client.DesignMediator;
	using DesignStateMediator = com.renvonix.design.client.DesignStateMediator;
	using Mediator = com.renvonix.utils.Mediator;
	using ResourceControl = com.renvonix.ui.ResourceControl;
	using StandardOverlay = com.renvonix.ui.StandardOverlay;
	using StandardPage = com.renvonix.ui.StandardPage;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using Control = com.ms.wfc.ui.Control;

	[JavaFlags(32)]
	public class RemoveFeaturePage : StandardPage
	{
		/// <summary>
		/// Page helper that links the overlay's apply, cancel and refresh actions to the page's
		/// mediator, reaching the page through the outer reference passed to its constructor.
		/// </summary>
		public class RemoveFaceHelper : PageHelper
		{
			private RemoveFeaturePage page;

			public override void updatePageHelper(object argument)
			{
				// The helper may hand over a different mediator instance than the one the page
				// holds, so the page field is rebound before anything reads it.
				if (page.mediator != getMediator())
				{
					page.mediator = (RemoveFaceMediator) getMediator();
				}
				// An inactive mediator means the operation has ended elsewhere, so the overlay is
				// cancelled instead of refreshed.
				if (!page.mediator.isActive())
				{
					processCancelNotStay();
				}
				else
				{
					page.populate();
					// Apply enablement is checked again after populate, because populate can
					// change what the mediator reports from canCommit.
					page.helper.checkDialogApply();
				}
			}

			public override bool canEnableApply(com.renvonix.ui.StandardOverlay dialog)
			{
				// With no mediator attached, Apply stays enabled; otherwise the mediator's
				// canCommit decides.
				return getMediator() == null || getMediator().canCommit();
			}

			public override bool processApply(com.renvonix.ui.StandardOverlay dialog)
			{
				// The current cursor is saved so the finally block can restore it even if applying
				// the preview operation throws.
				Cursor cursor = dialog.getCursor();
				try
				{
					dialog.setCursor(Cursor.WAIT);
					page.mediator.applyPreviewOperation();
				}
				finally
				{
					dialog.setCursor(cursor);
				}
				return true;
			}

			public override void processCancelStay(com.renvonix.ui.StandardOverlay dialog)
			{
				// Cancel-and-stay discards the preview operation and leaves the page open.
				page.mediator.resetPreviewOperation();
			}

			public override void preProcessCancel(com.renvonix.ui.StandardOverlay dialog)
			{
				// Before cancel processing goes on, the pending preview operation is applied
				// through the same path as Apply, including the wait cursor.
				processApply(dialog);
			}

			public override void processRefresh(StandardOverlay overlay)
			{
				page.setActiveControl(page.selectFacesList);		
			}

			public RemoveFaceHelper(RemoveFeaturePage outerPage, UserControl control, Mediator pageMediator) : base(control, pageMediator)
			{
				page = outerPage;
			}
		}

		private RemoveFaceMediator mediator;

		private PageHelper helper;

		/// <summary>
		/// Set while a typed name is being pushed to the mediator, so setoperationNameEdit does not
		/// write the text back into the edit box during that call.
		/// </summary>
		private bool insideChange;

		private DesignEditor owner;

		private FlatGroupBox selectFacesGroupBox;

		private FlatLabel selectFacesLabel;

		private IconListBox selectFacesList;

		private FlatEdit operationNameEdit;

		private FlatLabel operationLabel;

		private FlatCheckBox snapToCheck;

		private FlatCheckBox uesRecognitionCheck;

		private FlatComboBox recognitionCombo;

		public RemoveFeaturePage(DesignEditor owner)
		{
			selectFacesGroupBox = new FlatGroupBox();
			selectFacesLabel = new FlatLabel();
			selectFacesList = new IconListBox();
			operationNameEdit = new FlatEdit();
			operationLabel = new FlatLabel();
			snapToCheck = new FlatCheckBox();
			uesRecognitionCheck = new FlatCheckBox();
			recognitionCombo = new FlatComboBox();
			// Localization mode is set before initForm, because initForm loads every label, icon
			// and list item through the localized string and image lookups.
			setLocalizationMode(2);
			this.owner = owner;
			initForm();
			setLayout(0);
			// initMediator must run before initResources, which reads and may set the mediator's
			// name.
			initMediator();
			initResources();
			setHelpID("overlay_remove");
		}

		public override void showPage()
		{
			// The page is shown first and then filled, so its controls reflect the mediator state
			// at the moment it opens.
			PageHelper.showPageAsOverlay(owner, this, helper, 772);
			populate();
		}

		public virtual void populate()
		{
			// The face list shows only a count of the selected faces; the faces themselves stay in
			// the mediator.
			setEntityList(mediator.getRemoveFaces());
			uesRecognitionCheck.setChecked(mediator.isEnableRecognition());
			recognitionCombo.setEnabled(mediator.isEnableRecognition());
			// Pocket takes precedence: if both flags are set, combo index 0 is chosen; if neither
			// is set, the combo keeps its current index.
			if (mediator.isPocketRecognition())
			{
				recognitionCombo.setSelectedIndex(0);
			}
			else if (mediator.isFilletsRecognition())
			{
				recognitionCombo.setSelectedIndex(1);
			}
			setoperationNameEdit(mediator.getName());
			helper.checkDialogOk();
		}

		[JavaFlags(4)]
		public override void onCreateHandle(Event @event)
		{
			base.onCreateHandle(@event);
			helper.checkDialogOk();
		}

		[JavaFlags(4)]
		public override void childGotFocus(Control child)
		{
			// Focus on the face list clears the interest area to UNSPECIFIED; focus on any other
			// child writes the current area back unchanged.
			InterestArea currentInterestArea = mediator.getCurrentInterestArea();
			if (child == selectFacesList)
			{
				currentInterestArea = Mediator.UNSPECIFIED;
			}
			mediator.setCurrentInterestArea(currentInterestArea);
		}

		[JavaFlags(4)]
		public override void onLeave(Event @event)
		{
			base.onLeave(@event);
			// Passing the page itself is never equal to the face list, so leaving the page keeps
			// the current interest area.
			childGotFocus(this);
		}

		private void initMediator()
		{
			mediator = owner.getContext().getRemoveFaceMediator();
			// Pocket recognition is the default, which matches combo index 0 chosen in initForm.
			mediator.setIsPocketRecognition(true);
			mediator.setIsFilletsRecognition(false);
			helper = new RemoveFaceHelper(this, this, mediator);
		}

		private void initResources()
		{
			// A new operation gets an indexed default name built from the localized base string,
			// but an existing name is kept.
			if (mediator.getName() == null)
			{
				mediator.setName(mediator.getIndexedName(LString.getLocalizedString("LopRemoveFace")));
			}
			selectFacesList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
		}

		private void onTextChangeForName(object sender, Event @event)
		{
			object obj = mediator;
			// The mediator object serves as the lock, so the name update and the insideChange flag
			// are changed under one monitor.
			Monitor.Enter(obj);
			try
			{
				insideChange = true;
				mediator.setName(operationNameEdit.getText());
				insideChange = false;
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		private void setEntityList(Sequence entitySequence)
		{
			selectFacesList.beginUpdate();
			selectFacesList.removeAll();
			// An empty placeholder row is added first, so the list always has a row 0 for
			// setSelectedIndex, even when no faces are chosen.
			selectFacesList.addItem("");
			if (entitySequence != null && !entitySequence.isEmpty())
			{
				selectFacesList.removeAll();
				// Plural and singular use different localized strings: three faces give "  3 "
				// plus the plural text, one face gives "  1 " plus the singular text.
				if (entitySequence.size() > 1)
				{
					selectFacesList.addItem("  " + entitySequence.size() + " " + LString.getLocalizedString("PUSH_PULL_FACES_SELECTED"));
				}
				else
				{
					selectFacesList.addItem("  " + entitySequence.size() + " " + LString.getLocalizedString("PUSH_PULL_FACE_SELECTED"));
				}
			}
			selectFacesList.setSelectedIndex(0);
			selectFacesList.endUpdate();
		}

		private void setoperationNameEdit(string name)
		{
			// Skipped while insideChange is set, so if setName leads back into populate, the text
			// the user is typing is not overwritten.
			if (!insideChange)
			{
				operationNameEdit.setText(name);
			}
		}

		private void onClearAllItems(object sender, Event @event)
		{
			mediator.removeAll();
		}

		private void onRemoveItems(object sender, Event @event)
		{
			// The mediator's selection is replaced by the sources behind the items not selected in
			// the list, so the selected items drop out.
			mediator.selectAll(AdapterSelector.getAllSources(selectFacesList.getUnselectedItems()));
		}

		private void onUseRecognition(object sender, Event @event)
		{
			// The mediator flag follows the check box, and populate then enables or disables the
			// combo to match.
			bool @checked = ((FlatCheckBox)sender).getChecked();
			if (@checked)
			{
				mediator.setIsEnableRecognition(true);
			}
			else
			{
				mediator.setIsEnableRecognition(false);
			}
			populate();
		}

		private void OnRecognitionChanged(object source, Event e)
		{
			int selectedIndex = recognitionCombo.getSelectedIndex();
			// Only indices 0 and 1 change the flags; any other index, such as no selection, leaves
			// both as they were.
			if (selectedIndex == 0)
			{
				mediator.setIsPocketRecognition(true);
				mediator.setIsFilletsRecognition(false);
			}
			else if (selectedIndex == 1)
			{
				mediator.setIsPocketRecognition(false);
				mediator.setIsFilletsRecognition(true);
			}
		}

		private void initForm()
		{
			setSize(new Point(480, 34));
			setText(LString.getLocalizedString("Remove_Face"));
			setIcon(LImageList.getLocalizedImageList("OVERLAY_ICONS").getIcon(LInteger.getLocalizedInteger("COMMAND_PUSH_PULL_REMOVE_FACE_ICON_24")));
			selectFacesGroupBox.setControlID("selectFacesGroupBox");
			// The group box starts at y = -6 and is 38 high, so it overlaps the page's 34-pixel
			// height and its top edge sits above the page.
			selectFacesGroupBox.setLocation(new Point(0, -6));
			selectFacesGroupBox.setSize(new Point(480, 38));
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
			selectFacesList.setForeColor(Color.BLUE);
			selectFacesList.setSelectionMode(3);
			selectFacesList.setUseTabStops(true);
			selectFacesList.addOnClearAllItems(new EventHandler(this, "onClearAllItems"));
			selectFacesList.addOnRemoveItems(new EventHandler(this, "onClearAllItems"));
			uesRecognitionCheck.setControlID("useRecognitionCheck");
			uesRecognitionCheck.setLocation(new Point(180, 12));
			uesRecognitionCheck.setSize(new Point(160, 20));
			uesRecognitionCheck.setTabIndex(2);
			uesRecognitionCheck.setText(LString.getLocalizedString("PUSH_PULL_USE_INFERENCE"));
			uesRecognitionCheck.setChecked(false);
			uesRecognitionCheck.setThreeState(false);
			uesRecognitionCheck.setCheckState(0);
			uesRecognitionCheck.addOnClick(new EventHandler(this, "onUseRecognition"));
			recognitionCombo.setControlID("recognitionCombo");
			recognitionCombo.setLocation(new Point(345, 12));
			recognitionCombo.setSize(new Point(125, 20));
			recognitionCombo.setTabIndex(5);
			recognitionCombo.setText("");
			recognitionCombo.setStyle(2);
			// Item order matters: index 0 is pocket and index 1 is fillet, which populate and
			// OnRecognitionChanged both rely on.
			object[] recognitionItems = new object[2];
			recognitionItems[0] = LString.getLocalizedString("PUSH_PULL_INFERENCE_POCKET");
			recognitionItems[1] = LString.getLocalizedString("PUSH_PULL_INFERENCE_FILLET");
			recognitionCombo.setItems(recognitionItems);
			recognitionCombo.setSelectedIndex(0);
			recognitionCombo.addOnSelectedIndexChanged(new EventHandler(this, "OnRecognitionChanged"));
			// The page has one direct child, the group box, and the four working controls are
			// nested inside it in tab order.
			Control[] pageControls = new Control[1];
			pageControls[0] = selectFacesGroupBox;
			setNewControls(pageControls);
			Control[] groupControls = new Control[4];
			groupControls[0] = selectFacesLabel;
			groupControls[1] = selectFacesList;
			groupControls[2] = uesRecognitionCheck;
			groupControls[3] = recognitionCombo;
			selectFacesGroupBox.setNewControls(groupControls);
		}
	}
}
