/*
 * A dialog page drives block translation through the shared BlockTranslationMediator. Three
 * buttons switch the mediator's interest area between selecting items, picking the from point and
 * picking the to point; a check box toggles copy mode, and another button opens direct coordinate
 * entry. show builds the page and opens it in a dialog through PageHelper. The constructor lays
 * out the controls, loads localized text and icons, then binds the mediator. TranslationPageHelper
 * handles mediator updates by closing the dialog when the mediator is inactive, or by refreshing
 * control states and the OK button; OK commits the translation and shows a message box if that
 * fails.
 */
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.engineering.app
{
    public class BlockTranslationPage : StandardPage
	{
		private PageHelper helper;
		private IEngineeringWorkspaceEditor owner;
		private BlockListener listener;
		private BlockTranslationMediator mediator;

        /// <summary>
        /// Disposed in onDispose along with the page.
        /// </summary>
        public Container components = new Container();
		private FlatLabel entitiesLabel = new FlatLabel();
		private ImageButton entitiesButton = new ImageButton();
		private FlatLabel startLabel = new FlatLabel();
		private ImageButton startButton = new ImageButton();
        private FlatLabel endLabel = new FlatLabel();
		private ImageButton endButton = new ImageButton();
		private ImageButton directCoordinatesButton = new ImageButton();
		private FlatCheckBox copyCheck = new FlatCheckBox();
		
		/// <summary>
		/// Connects the page to the mediator and the dialog's OK and Cancel actions.
		/// </summary>
		public class TranslationPageHelper : PageHelper
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]

			// Synthetic field to access outer instance from inner class
            private BlockTranslationPage page;

            public TranslationPageHelper(BlockTranslationPage page, UserControl control, Mediator mediator) : base(control, mediator)
			{
				this.page = page;
				if (null == page)
				{
					ObjectImpl.getClass(page);
				}
			}

			/// <summary>
			/// The argument is not read; the page state comes from the mediator alone.
			/// </summary>
			public override void updatePageHelper(object argument)
			{
				if (!this.page.mediator.isActive())
				{
					this.processCancel(this.getDialog());
				}
				else
				{
					this.page.setStates();
					this.checkDialogOk();
				}
			}

			/// <summary>
			/// An open point-entry page is closed first so it does not stay open after this dialog
			/// is cancelled.
			/// </summary>
			public override void processCancel(StandardDialog dialog)
			{
				if (this.page.owner.isPointPageShowing())
				{
					this.page.owner.showPointPage(false);
				}
				base.processCancel(dialog);
			}

			/// <summary>
			/// Returns true whether or not the commit succeeded; a failed commit only adds the
			/// error message.
			/// </summary>
			public override bool processOk(StandardDialog dialog)
			{
				if (!this.page.mediator.commitTranslation())
				{
					this.page.processError();
				}
				return true;
			}
		}
		
		/// <summary>
		/// The owner must also be a StandardBrowser, since it is cast to one to host the dialog.
		/// </summary>
		public static void show(IEngineeringWorkspaceEditor owner, BlockListener listener, BlockDefinitionContext context)
		{
			BlockTranslationPage page = new BlockTranslationPage(owner, listener);
			PageHelper.showPageInDialog((StandardBrowser)owner, page, page.helper, 76);
		}

		/// <summary>
		/// initForm must run before initResources, which sets text and icons on the controls it
		/// lays out. initMediator comes after both, since its first update calls setStates on those
		/// controls.
		/// </summary>
		private BlockTranslationPage(IEngineeringWorkspaceEditor owner, BlockListener listener)
		{
			BlockTranslationPage @this = this;
			this.setLocalizationMode(2);
			this.listener = listener;
			this.owner = owner;
			@this.initForm();
			@this.initResources();
			this.setHelpID("BlockTranslation");
			@this.initMediator();
			this.setLayout(0);
		}

		public override void onCreateHandle(Event @event)
		{
			base.onCreateHandle(@event);
			// The OK state is checked again once the handle exists.
			this.helper.checkDialogOk();
		}

		public override void onDispose(Event @event)
		{
			base.onDispose(@event);
            components.dispose();
			// References are cleared after disposal so the page no longer holds the editor,
			// listener or mediator.
			owner = null;
			listener = null;
			mediator = null;
		}

		private void initMediator()
		{
			mediator = listener.getContext().getBlockTranslationMediator();
			helper = new TranslationPageHelper(this, this, this.mediator);
			// Runs one update straight away, with the current selection as argument, so the
			// controls show mediator state from the start.
			helper.updatePageHelper(listener.getContext().getCurrentSelectedElements());
		}

		private void initResources()
		{
			this.setText(LString.getLocalizedString("DLG_BlockTranslation_Title"));			

			this.entitiesLabel.setText(LString.getLocalizedString("DLG_BlockTranslation_1"));
			this.startLabel.setText(LString.getLocalizedString("DLG_BlockTranslation_2"));
			this.endLabel.setText(LString.getLocalizedString("DLG_BlockTranslation_3"));
			this.copyCheck.setText(LString.getLocalizedString("DLG_BlockTranslation_4"));

			ImageList imageList = LImageList.getLocalizedImageList("SKETCH_MOVE_ICONS");
			this.startButton.setImageList(imageList);
			this.startButton.setImageIndex(LInteger.getLocalizedInteger("MOVE_ICON_FROM"));
			this.endButton.setImageList(imageList);
			this.endButton.setImageIndex(LInteger.getLocalizedInteger("MOVE_ICON_TO"));
			this.entitiesButton.setImageList(imageList);
			this.entitiesButton.setImageIndex(LInteger.getLocalizedInteger("MOVE_ICON_SELECT"));
			this.directCoordinatesButton.setImageList(imageList);
			this.directCoordinatesButton.setImageIndex(LInteger.getLocalizedInteger("MOVE_ICON_KEYBOARD_ENTRY"));
			this.directCoordinatesButton.setToolTip(LString.getLocalizedString("POINT_PAGE"));
		}

		private void onClickCopyCheck(object sender, Event @event)
		{
			// The copy flag goes straight into the mediator; setStates later reads it back into
			// the check box.
			this.mediator.setTranslateCopy(((FlatCheckBox)sender).getChecked());
		}

		private void onCoordinatesButton_Click(object sender, Event @event)
		{
			// Entry starts only when the point page is not already showing, so repeated clicks do
			// not start it again.
			if (!this.owner.isPointPageShowing())
			{
				EngineeringCommandFactory.newSketchDirectCoordinateEntry((EngineeringBrowser)this.owner).execute();
			}
		}

		/// <summary>
		/// Each pick button calls setCurrentInterestArea only when its area is not already current.
		/// </summary>
		private void onEndButton_Click(object sender, Event @event)
		{
			if (!BlockTranslationMediator.PICK_TO_POINT.Equals(this.mediator.getCurrentInterestArea()))
			{
				this.mediator.setCurrentInterestArea(BlockTranslationMediator.PICK_TO_POINT);
			}
		}

		private void onEntitiesButton_Click(object sender, Event @event)
		{
			if (!BlockTranslationMediator.SELECT_ITEMS.Equals(this.mediator.getCurrentInterestArea()))
			{
				this.mediator.setCurrentInterestArea(BlockTranslationMediator.SELECT_ITEMS);
			}
		}

		private void onStartButton_Click(object sender, Event @event)
		{
			if (!BlockTranslationMediator.PICK_FROM_POINT.Equals(this.mediator.getCurrentInterestArea()))
			{
				this.mediator.setCurrentInterestArea(BlockTranslationMediator.PICK_FROM_POINT);
			}
		}

		private void processError()
		{
			string caption = LString.getLocalizedString("DLG_BlockTranslation_Title");
            string message = LString.getLocalizedString("DLG_BlockTranslation_MSG_ERROR");
			FlatMessageBox.show(owner.getStandardBrowser(), message, caption, 48);
		}

		/// <summary>
		/// The active interest area gets a bold label and a pressed button. Example: with
		/// PICK_TO_POINT active, endLabel is bold and endButton pressed, while the other two stay
		/// normal and unpressed; if none of the three areas is active, all stay normal.
		/// </summary>
		private void setStates()
		{
			InterestArea area = this.mediator.getCurrentInterestArea();
			this.startLabel.setFont((!BlockTranslationMediator.PICK_FROM_POINT.Equals(area)) ? StandardPage.NORMAL_FONT : StandardPage.BOLD_FONT);
			this.endLabel.setFont((!BlockTranslationMediator.PICK_TO_POINT.Equals(area)) ? StandardPage.NORMAL_FONT : StandardPage.BOLD_FONT);
			this.entitiesLabel.setFont((!BlockTranslationMediator.SELECT_ITEMS.Equals(area)) ? StandardPage.NORMAL_FONT : StandardPage.BOLD_FONT);
			this.startButton.setPressedState(BlockTranslationMediator.PICK_FROM_POINT.Equals(area));
			this.endButton.setPressedState(BlockTranslationMediator.PICK_TO_POINT.Equals(area));
			this.entitiesButton.setPressedState(BlockTranslationMediator.SELECT_ITEMS.Equals(area));
			this.copyCheck.setChecked(this.mediator.getTranslateCopy());
		}

		/// <summary>
		/// Labels sit in a column at x=4 and buttons at x=55, in rows 26 apart (labels at y 5, 31,
		/// 57; buttons at 4, 30, 56). The copy check and coordinates button share the bottom row at
		/// y=90, and tab order follows the rows. Handlers are bound by method-name strings, so
		/// renaming a handler breaks its binding.
		/// </summary>
		private void initForm()
		{			
			this.setSize(new Point(150, 120));
			this.entitiesLabel.setControlID("entitiesLabel");
			this.entitiesLabel.setLocation(new Point(4, 5));
			this.entitiesLabel.setSize(new Point(45, 22));
			this.entitiesLabel.setTabIndex(0);
			this.entitiesLabel.setTabStop(false);
			this.entitiesLabel.setTextAlign(17);
			this.entitiesButton.setControlID("entitiesButton");
			this.entitiesButton.setLocation(new Point(55, 4));
			this.entitiesButton.setSize(new Point(24, 24));
			this.entitiesButton.setTabIndex(1);
			this.entitiesButton.addOnClick(new EventHandler(this, "onEntitiesButton_Click"));
			this.entitiesButton.setImageAlign(18);
			this.startLabel.setControlID("startLabel");
			this.startLabel.setLocation(new Point(4, 31));
			this.startLabel.setSize(new Point(45, 22));
			this.startLabel.setTabIndex(2);
			this.startLabel.setTabStop(false);
			this.startLabel.setTextAlign(17);
			this.startButton.setControlID("startButton");
			this.startButton.setLocation(new Point(55, 30));
			this.startButton.setSize(new Point(24, 24));
			this.startButton.setTabIndex(3);
			this.startButton.addOnClick(new EventHandler(this, "onStartButton_Click"));
			this.startButton.setImageAlign(18);
			this.endLabel.setControlID("endLabel");
			this.endLabel.setLocation(new Point(4, 57));
			this.endLabel.setSize(new Point(45, 22));
			this.endLabel.setTabIndex(4);
			this.endLabel.setTabStop(false);
			this.endLabel.setTextAlign(17);
			this.endButton.setControlID("endButton");
			this.endButton.setLocation(new Point(55, 56));
			this.endButton.setSize(new Point(24, 24));
			this.endButton.setTabIndex(5);
			this.endButton.addOnClick(new EventHandler(this, "onEndButton_Click"));
			this.endButton.setImageAlign(18);
			this.copyCheck.setControlID("copyCheck");
			this.copyCheck.setLocation(new Point(4, 90));
			this.copyCheck.setSize(new Point(75, 23));
			this.copyCheck.setTabIndex(6);
			this.copyCheck.setChecked(false);
			this.copyCheck.setThreeState(false);
			this.copyCheck.setCheckState(0);
			this.copyCheck.addOnClick(new EventHandler(this, "onClickCopyCheck"));
			this.directCoordinatesButton.setControlID("directCoordinatesButton");
			this.directCoordinatesButton.setLocation(new Point(115, 90));
			this.directCoordinatesButton.setSize(new Point(24, 24));
			this.directCoordinatesButton.setTabIndex(7);
			this.directCoordinatesButton.addOnClick(new EventHandler(this, "onCoordinatesButton_Click"));
			this.directCoordinatesButton.setImageAlign(18);
			this.setNewControls(new Control[]
			{
				this.entitiesLabel,
				this.entitiesButton,
				this.startLabel,
				this.startButton,
				this.endLabel,
				this.endButton,
				this.directCoordinatesButton,
				this.copyCheck
			});
		}
	}
}
