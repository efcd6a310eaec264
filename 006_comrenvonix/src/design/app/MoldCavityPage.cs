/*
 * Builds the mold cavity dialog page, with a plug list, a blank list and a name field kept in step
 * with the mold cavity mediator. The constructor lays out the controls, binds the mediator through
 * a nested page helper, gives the operation a default indexed name and runs one helper update.
 * Focus changes set the mediator's interest area, which the helper shows by making that label
 * bold. Selection updates refill both lists through the editor's adapter selector. Typed names go
 * to the mediator, and the insideChange flag keeps that change from being written back into the
 * edit box.
 */
namespace com.renvonix.design.app
{
    using System;

    using com.ms.wfc.ui;
    using com.ms.win32;
    using com.ms.wfc.core;
    using com.ms.wfc.app;

    using com.renvonix.ui;
    using com.renvonix.utils;
    using com.renvonix.design.client;
    using com.renvonix.executive.locale;
    using com.fenvovio.jgl;

    public class MoldCavityPage : StandardPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

        private FlatEdit nameEdit;
        private FlatLabel nameLabel;
        private FlatLabel plugLabel;
        private IconListBox blankList;
        private IconListBox plugList;
        private FlatLabel blankLabel;

        public MoldCavityPage(DesignEditor owner)
        {
            this.nameEdit = new com.renvonix.ui.FlatEdit();
            this.nameLabel = new com.renvonix.ui.FlatLabel();
            this.plugLabel = new com.renvonix.ui.FlatLabel();
            this.blankList = new com.renvonix.ui.IconListBox();
            this.plugList = new com.renvonix.ui.IconListBox();
            this.blankLabel = new com.renvonix.ui.FlatLabel();

            setLocalizationMode(2);
            this.owner = owner;

            initForm();
            setLayout(0);

            // Order matters: initMediator sets mediator and helper, and both initResources and the
            // final updatePageHelper call use them.
            initMediator();
            initResources();
            setHelpID("MOLD_CAVITY");
            selector = owner.getAdapterSelector();
            // A null argument is not a Selection, so this first update sets fonts, the name and
            // the OK state but leaves both lists empty.
            helper.updatePageHelper(null);
        }

        public override void showPage()
        {
            PageHelper.showPageInDialog(owner, this, helper);
        }

        public override void onCreateHandle(Event @event)
        {
            base.onCreateHandle(@event);
            // The OK state is checked again once the window handle exists.
            helper.checkDialogOk();
        }

        private void initMediator()
        {
            mediator = owner.getContext().getMoldCavityMediator();
            mediator.setCurrentInterestArea(MoldCavityMediator.SELECT_PLUGS);
            helper = new MOLD_CAVITY_PAGE_2_HELPER(this, this, mediator);
        }

        private void initResources()
        {
            // Only a null name is replaced, so a name already on the mediator is kept; the default
            // is an indexed form of the localized dialog title.
            if (mediator.getName() == null)
            {
                mediator.setName(
                    mediator.getIndexedName(
                        LString.getLocalizedString("DLG_MOLD_CAVITY")));
            }
        }

        private void onTextChangeForName(Object sender, Event @event)
        {
            // insideChange is true only while the typed text goes to the mediator, so an update
            // raised by setName does not write the name back into the edit box being typed in.
            lock (mediator)
            {
                insideChange = true;
                mediator.setName(nameEdit.getText());
                insideChange = false;
            }
        }

        private void setBlankList(Sequence blanks)
        {
            // Both list fillers clear the list first and add one adapter per element from the
            // editor's selector, so the list matches the sequence exactly and an empty sequence
            // leaves it empty.
            blankList.removeAll();
            ForwardIterator it = blanks.start();
            while (!it.atEnd())
            {
                blankList.addItem(selector.getAdapter(it.get()));
                it.advance();
            }
        }

        private void setInterestAreas(InterestArea currentInterestArea)
        {
            // Exactly one label turns bold when the interest area is plugs, blanks or name; any
            // other area leaves all three in the normal font.
            plugLabel.setFont(currentInterestArea == MoldCavityMediator.SELECT_PLUGS
                                ? BOLD_FONT
                                : NORMAL_FONT);
            blankLabel.setFont(currentInterestArea == MoldCavityMediator.SELECT_BLANKS
                                ? BOLD_FONT
                                : NORMAL_FONT);
            nameLabel.setFont(currentInterestArea == OperationMediator.SET_NAME
                                ? BOLD_FONT
                                : NORMAL_FONT);
        }

        private void setNameEdit(String name)
        {
            // Skipped while the name is being typed, a second guard besides the check in the
            // helper.
            if (!insideChange)
            {
                nameEdit.setText(name);
            }
        }

        private void setPlugList(Sequence plugs)
        {
            plugList.removeAll();
            ForwardIterator i = plugs.start();
            while (!i.atEnd())
            {
                plugList.addItem(selector.getAdapter(i.get()));
                i.advance();
            }
        }

        public override void childGotFocus(Control child)
        {
            base.childGotFocus(child);
            // Focus decides which input the mediator fills next; any control other than the name
            // edit or the two lists sets the area to unspecified.
            if (child == nameEdit)
            {
                mediator.setCurrentInterestArea(OperationMediator.SET_NAME);
            }
            else if (child == plugList)
            {
                mediator.setCurrentInterestArea(MoldCavityMediator.SELECT_PLUGS);
            }
            else if (child == blankList)
            {
                mediator.setCurrentInterestArea(MoldCavityMediator.SELECT_BLANKS);
            }
            else
            {
                mediator.setCurrentInterestArea(Mediator.UNSPECIFIED);
            }
        }
        
        private void initForm()
        {
            // Fixed pixel layout: the plug list is on the left, the blank list on the right, and
            // the name row runs along the bottom.
            this.setSize(new Point(298, 197));
            this.setText(LString.getLocalizedString("DLG_MOLD_CAVITY"));

            this.nameEdit.setControlID("nameEdit");
            this.nameEdit.setLocation(new Point(64, 168));
            this.nameEdit.setSize(new Point(224, 20));
            this.nameEdit.setTabIndex(5);
            this.nameEdit.setText("flatEdit1");
            this.nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForName"));
            // 
            // nameLabel
            // 
            this.nameLabel.setControlID("nameLabel");
            this.nameLabel.setLocation(new Point(7, 170));
            this.nameLabel.setSize(new Point(56, 16));
            this.nameLabel.setTabIndex(4);
            this.nameLabel.setTabStop(false);
            this.nameLabel.setText(LString.getLocalizedString("DLG_ChamferDDPage_344"));
            // 
            // plugLabel
            // 
            this.plugLabel.setControlID("plugLabel");
            this.plugLabel.setLocation(new Point(8, 8));
            this.plugLabel.setSize(new Point(120, 16));
            this.plugLabel.setTabIndex(0);
            this.plugLabel.setTabStop(false);
            this.plugLabel.setText(LString.getLocalizedString("DLG_MoldCavityPage_654"));
            // 
            // blankList
            // 
            this.blankList.setControlID("blankList");
            this.blankList.setLocation(new Point(152, 24));
            this.blankList.setSize(new Point(137, 134));
            this.blankList.setTabIndex(3);
            this.blankList.setText("iconListBox1");
            this.blankList.setUseTabStops(true);
            // 
            // plugList
            // 
            this.plugList.setControlID("plugList");
            this.plugList.setLocation(new Point(8, 24));
            this.plugList.setSize(new Point(137, 134));
            this.plugList.setTabIndex(1);
            this.plugList.setText("iconListBox2");
            this.plugList.setUseTabStops(true);
            // 
            // blankLabel
            // 
            this.blankLabel.setControlID("blankLabel");
            this.blankLabel.setLocation(new Point(152, 8));
            this.blankLabel.setSize(new Point(128, 16));
            this.blankLabel.setTabIndex(2);
            this.blankLabel.setTabStop(false);
            this.blankLabel.setText(LString.getLocalizedString("DLG_MoldCavityPage_655"));
            // 
            // MoldCavityPage
            // 
            this.setNewControls(new Control[] {
                                                  this.blankList,
                                                  this.plugList,
                                                  this.blankLabel,
                                                  this.plugLabel,
                                                  this.nameLabel,
                                                  this.nameEdit});
        }

        /// <summary>
        /// Observes the mediator for the page and pushes each change into the page's controls
        /// through the page's private members.
        /// </summary>
        public class MOLD_CAVITY_PAGE_2_HELPER : PageHelper
        {
            public override void updatePageHelper(Object argument)
            {
                // If the mediator has gone inactive, the dialog is cancelled and nothing else is
                // updated.
                if (!page.mediator.isActive())
                {
                    processCancel(getDialog());
                    return; // already closed
                }
                page.setInterestAreas(page.mediator.getCurrentInterestArea());
                // The lists are refilled only for selection changes; other updates touch only the
                // fonts, the name and the OK state.
                if (argument is Selection)
                {
                    page.setPlugList(page.mediator.getSelectedPlugs());
                    page.setBlankList(page.mediator.getSelectedBlanks());
                }
                if (!page.insideChange)
                {
                    page.setNameEdit(page.mediator.getName());
                }

                page.helper.checkDialogOk();
            }

            private MoldCavityPage page;

            public MOLD_CAVITY_PAGE_2_HELPER(MoldCavityPage page, UserControl control, Mediator observed) : base(control, observed)
            {
                this.page = page;
            }
        }

        private bool insideChange;
        private MoldCavityMediator mediator;
        private PageHelper helper;
            
        private DesignEditor owner;
        private AdapterSelector selector;
    }
}
