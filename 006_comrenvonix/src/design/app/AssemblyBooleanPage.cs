/*
 * Builds the assembly boolean dialog page, in which the user picks blanks, tools and two options
 * for the assembly boolean mediator. The constructor lays out the controls, fetches the mediator
 * and creates a BooleanPageHelper for it, then has the helper populate the page, so initMediator
 * must run before that call. Focus on a list tells the mediator which set is being picked, while
 * list removals and check box clicks write straight into the mediator. The helper refills the page
 * from the mediator, cancels the dialog once the mediator is inactive, and on OK calls apply,
 * which commits.
 */
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
namespace com.renvonix.design.app
{
    public partial class AssemblyBooleanPage : StandardPage
    {
        /// <summary>
        /// Supplies a title and a list of localized strings; the title defaults to a localized
        /// message when none is passed, and it reports no errors and no source.
        /// </summary>
        private class PropertyAdapter : IPropertyAdapter
        {
            private string titleString;

            [JavaFlags(0)]
            public Sequence strings;

            public PropertyAdapter(Sequence strings)
            {
                this.strings = strings;

                titleString = LString.getLocalizedString("RENVONIX_MESSAGES_1");
            }

            public PropertyAdapter(Sequence strings, string newTitle)
            {
                this.strings = strings;
                titleString = newTitle;
            }

            public virtual ErrorState[] getErrors()
            {
                return null;
            }

            public virtual string[] getProperties()
            {
                // Each entry is looked up as a string ID and kept as the raw ID when the lookup
                // returns null; for example a two-entry sequence whose second ID has no
                // translation yields the first localized text followed by the second ID unchanged.
                string[] result = new string[strings.size()];
                for (int i = 0; i < strings.size(); i++)
                {
                    string strID = (string)strings.at(i);
                    string localized = LString.getLocalizedString(strID);
                  
                    result[i] = ((localized == null) ? strID : localized);
                }
                return result;
            }

            public virtual object getSource()
            {
                return null;
            }

            public virtual string getText()
            {
                return titleString;
            }
        }
        private DesignEditor owner;
        /// <summary>
        /// Shared with BooleanPageHelper, which reads it through the page to check whether the
        /// mediator is still active.
        /// </summary>
        private AssemblyBooleanMediator mediator;
        private PageHelper helper;
        private StandardDialog dialog;

		[JavaFlags(0)]
		public com.ms.wfc.core.Container components;

        private FlatPanel blanksGroupPanel;
		private FlatGroupBox blanksGroupBox;
        private IconListBox blanksListBox;
		private FlatCheckBox joinBlanksCheck;

        private FlatPanel toolsGroupPanel;
		private FlatGroupBox toolsGroupBox;
		private IconListBox toolsListBox;

		private FlatCheckBox insertIntoRootCheck;
        public AssemblyBooleanPage(DesignEditor owner)
        {
            components = new com.ms.wfc.core.Container();
            blanksGroupPanel = new FlatPanel();
            blanksGroupBox = new FlatGroupBox();
            blanksListBox = new IconListBox();
            joinBlanksCheck = new FlatCheckBox();
            toolsGroupPanel = new FlatPanel();
            toolsGroupBox = new FlatGroupBox();
            toolsListBox = new IconListBox();
            insertIntoRootCheck = new FlatCheckBox();
			base.setLocalizationMode(2);
			this.owner = owner;
            initForm();
	        initMediator();
	        initResources();
	        // With a null argument the helper either fills the controls from the mediator's
	        // current state or cancels when the mediator is already inactive.
	        helper.updatePageHelper(null);
	        setHelpID("Assembly_Boolean");
			base.setLayout(0);
        }

        public override void showPage()
        {
	        dialog = PageHelper.showPageInDialog(owner, this, helper);
        }

        [JavaFlags(4)]
        public override void childGotFocus(Control child)
		{
			base.childGotFocus(child);
			updateLabelFocus(child);
			// The join check belongs with the blanks, so focusing it also targets blanks; focus on
			// any other control leaves the mediator's interest area as it was.
			// AssemblyBooleanListener reads this area to turn multi-selection on.
			if (child == blanksListBox || child == joinBlanksCheck)
			{
				mediator.setCurrentInterestArea(AssemblyBooleanMediator.SELECT_BLANKS);
			}
			else
			{
                if (child == toolsListBox)
                {
                    mediator.setCurrentInterestArea(AssemblyBooleanMediator.SELECT_TOOLS);
                }
            }
		}

        private void updateLabelFocus(Control child)
        {
			// Bolds the group whose list or join check has focus and resets the other group; the
			// list boxes themselves always stay in the normal font.
			if ((child == blanksListBox) || (child == joinBlanksCheck))
			{
				blanksGroupPanel.setFont(BOLD_FONT);
                blanksGroupBox.setFont(BOLD_FONT);
				blanksListBox.setFont(NORMAL_FONT);
			}
			else
			{
				blanksGroupPanel.setFont(NORMAL_FONT);
                blanksGroupBox.setFont(NORMAL_FONT);
				blanksListBox.setFont(NORMAL_FONT);
			}
			joinBlanksCheck.setFont(child != joinBlanksCheck ? NORMAL_FONT : BOLD_FONT);
			if (child == toolsListBox)
			{
				toolsGroupPanel.setFont(BOLD_FONT);
                toolsGroupBox.setFont(BOLD_FONT);
				toolsListBox.setFont(NORMAL_FONT);
			}
			else
			{
				toolsGroupPanel.setFont(NORMAL_FONT);
                toolsGroupBox.setFont(NORMAL_FONT);
				toolsListBox.setFont(NORMAL_FONT);
			}
        }
        [JavaFlags(4)]
        public override void onCreateHandle(Event @event)
        {
	        base.onCreateHandle(@event);
	        // Runs the helper's OK check once the page's window handle exists.
	        helper.checkDialogOk();
        }

        /// <summary>
        /// Commits the boolean with the chosen blanks, tools and options and closes the dialog; false
        /// (the dialog stays open) while the mediator cannot commit.
        /// </summary>
        private bool apply()
        {
            if (!mediator.canCommit())
                return false;
            // Stops the helper observing the mediator before committing, so the commit's changes
            // are not pushed back into the page that is about to close.
            mediator.deleteObserver(helper);
            mediator.commit();
            if (helper.getDialog() != null)
                helper.getDialog().close();
            return true;
        }

        private void initMediator()
        {
            mediator = owner.getContext().getAssemblyBooleanMediator();
	        helper = new BooleanPageHelper(this, this, mediator);
        }

        private void initResources()
        {
            blanksListBox.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            toolsListBox.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
        }

        private void onClickJoinBlanksCheck(object sender, Event @event)
        {
			bool joinAllBlanks = ((FlatCheckBox)sender).getChecked();
			mediator.setJoinAllBlanks(joinAllBlanks);
        }

        private void onClickInsertIntoRootCheck(object sender, Event @event)
        {
			bool insertIntoRoot = ((FlatCheckBox)sender).getChecked();
			mediator.setInsertIntoRoot(insertIntoRoot);
        }

        private void onRemoveAllBlanksItems(object source, Event @event)
        {
			// An empty index list, the same one onRemoveBlanksItems sends when every row is
			// selected.
			Sequence list = new Array();
			mediator.resetBlanksSelection(list);
        }

        private void onRemoveAllToolsItems(object source, Event @event)
        {
			Sequence list = new Array();
			mediator.resetToolsSelection(list);
        }

        private void onRemoveBlanksItems(object source, Event @event)
        {
			// Collects the rows that are not selected, that is the ones that survive the removal:
			// with four rows and rows 1 and 3 selected, the mediator gets {0, 2}.
			Sequence list = new Array();
			int size = blanksListBox.getItemCount();
			for (int i = 0; i < size; i++)
			{
				if (!blanksListBox.getSelected(i))
				{
					list.add(new java.lang.Integer(i));
				}
			}
			mediator.resetBlanksSelection(list);
        }

        private void onRemoveToolsItems(object source, Event @event)
        {
			// As in the blanks version, only the indices of unselected tool rows are sent.
			Sequence list = new Array();
			int size = toolsListBox.getItemCount();
			for (int i = 0; i < size; i++)
			{
				if (!toolsListBox.getSelected(i))
				{
					list.add(new java.lang.Integer(i));
				}
			}
			mediator.resetToolsSelection(list);
        }

		private void populate()
		{
			// Overwrites the check states set in initForm with the mediator's values.
			joinBlanksCheck.setChecked(mediator.getJoinAllBlanks());
			insertIntoRootCheck.setChecked(mediator.getInsertIntoRoot());
			setSelectedBlanks();
			setSelectedTools();
		}

        private void setSelectedBlanks()
		{
			Sequence selectedBlanks = mediator.getSelectedBlanks();
			// The list is rebuilt from scratch on every refresh; a null sequence leaves it empty.
			blanksListBox.removeAll();
			if (selectedBlanks != null)
			{
				for (java.util.Enumeration iter = selectedBlanks.elements(); iter.hasMoreElements();) {
					// Each blank is adapted to a tree adapter, wrapped to show its full path, and
					// that wrapper is adapted again into the row item. Rows follow the mediator's
					// order, so row i is the i-th blank, which gives the indices from the removal
					// handlers their meaning.
					TreeAdapter tree = (TreeAdapter)owner.getAdapterSelector().getAdapter(iter.nextElement());
					object part = new PartInstanceFullPathWrapper(tree);
					blanksListBox.addItem(owner.getAdapterSelector().getAdapter(part));
				}
			}
		}

		private void setSelectedTools()
		{
			Sequence selectedTools = mediator.getSelectedTools();
			toolsListBox.removeAll();
			if (selectedTools != null)
			{
				// Same rebuild as setSelectedBlanks, for the tools.
				for (java.util.Enumeration iter = selectedTools.elements(); iter.hasMoreElements();) {
					TreeAdapter tree = (TreeAdapter)owner.getAdapterSelector().getAdapter(iter.nextElement());
					object part = new PartInstanceFullPathWrapper(tree);
					toolsListBox.addItem(owner.getAdapterSelector().getAdapter(part));
				}
			}
		}

		public override void dispose()
		{
			// Disposes the components container before the base page.
			components.dispose();
			base.dispose();
		}

		private void initForm()
		{
			this.setSize(new Point(248, 223));
			this.setText(LString.getLocalizedString("Assembly_Boolean"));

			blanksGroupPanel.setControlID("blanksGroupPanel");
			// The blanks group spans y 0 to 108 and the tools group starts at 113 with height 90,
			// ending at 203 where the insert check sits; tab order runs blanks list, join check,
			// tools list, insert check.
			blanksGroupPanel.setLocation(new Point(4, 0));
			blanksGroupPanel.setSize(new Point(240, 108));
            blanksGroupPanel.setTabStop(false);

			blanksGroupBox.setControlID("blanksGroupBox");
			blanksGroupBox.setLocation(new Point(0, 0));
			blanksGroupBox.setSize(new Point(240, 108));
            blanksGroupBox.setTabStop(false);
			blanksGroupBox.setText(LString.getLocalizedString("RENVONIX_BLANKS"));

			blanksListBox.setControlID("blanksListBox");
			blanksListBox.setLocation(new Point(8, 20));
			blanksListBox.setSize(new Point(222, 70));
			blanksListBox.setTabIndex(1);
			blanksListBox.setText("");
            blanksListBox.setUseTabStops(true);
			blanksListBox.setSelectionMode(3);
			blanksListBox.setUseTabStops(true);
			// Handlers are bound by method-name string, so renaming a handler method means
			// changing these strings as well.
			blanksListBox.addOnRemoveItems(new EventHandler(this, "onRemoveBlanksItems"));
			blanksListBox.addOnClearAllItems(new EventHandler(this, "onRemoveAllBlanksItems"));
			joinBlanksCheck.setControlID("joinBlanksCheck");
			joinBlanksCheck.setLocation(new Point(20, 83));
			joinBlanksCheck.setSize(new Point(150, 23));
			joinBlanksCheck.setTabIndex(2);
			joinBlanksCheck.setText(LString.getLocalizedString("RENVONIX_JOIN_ALL_BLANKS"));
			joinBlanksCheck.setChecked(true);
			joinBlanksCheck.setThreeState(false);
			joinBlanksCheck.setCheckState(0);
            joinBlanksCheck.addOnClick(new EventHandler(this, "onClickJoinBlanksCheck"));

			toolsGroupPanel.setControlID("toolsGroupPanel");
			toolsGroupPanel.setLocation(new Point(4, 113));
			toolsGroupPanel.setSize(new Point(240, 90));
            toolsGroupPanel.setTabStop(false);

			toolsGroupBox.setControlID("toolsGroupBox");
			toolsGroupBox.setLocation(new Point(0, 0));
			toolsGroupBox.setSize(new Point(240, 90));
            toolsGroupBox.setTabStop(false);
			toolsGroupBox.setText(LString.getLocalizedString("RENVONIX_TOOLS"));

			toolsListBox.setControlID("toolsListBox");
			toolsListBox.setLocation(new Point(9, 20));
			toolsListBox.setSize(new Point(222, 70));
			toolsListBox.setTabIndex(3);
			toolsListBox.setText("");
            toolsListBox.setUseTabStops(true);
			toolsListBox.setSelectionMode(3);
			toolsListBox.setUseTabStops(true);
			toolsListBox.addOnRemoveItems(new EventHandler(this, "onRemoveToolsItems"));
			toolsListBox.addOnClearAllItems(new EventHandler(this, "onRemoveAllToolsItems"));
			insertIntoRootCheck.setControlID("insertIntoRootCheck");
			insertIntoRootCheck.setLocation(new Point(13, 203));
			insertIntoRootCheck.setSize(new Point(220, 23));
			insertIntoRootCheck.setTabIndex(4);
			insertIntoRootCheck.setText(LString.getLocalizedString("RENVONIX_INSERT_RESULTS_INTO"));
			insertIntoRootCheck.setChecked(true);
			insertIntoRootCheck.setThreeState(false);
			insertIntoRootCheck.setCheckState(0);
			insertIntoRootCheck.addOnClick(new EventHandler(this, "onClickInsertIntoRootCheck"));
			// Nesting: the page holds both panels and the insert check, each panel holds its group
			// box, and each group box holds its list and, for blanks, the join check.
			setNewControls(new Control[] {
						blanksGroupPanel,
						toolsGroupPanel,
						insertIntoRootCheck});
			blanksGroupPanel.setControls(new Control[] {
						blanksGroupBox});
			blanksGroupBox.setNewControls(new Control[] {
						blanksListBox,
						joinBlanksCheck});
			toolsGroupPanel.setControls(new Control[] {
						toolsGroupBox});
			toolsGroupBox.setNewControls(new Control[] {
						toolsListBox});
		}

        public class BooleanPageHelper : PageHelper
        {
            private AssemblyBooleanPage page;

            public BooleanPageHelper(AssemblyBooleanPage page, UserControl userControl, Mediator mediator)
                : base(userControl, mediator)
            {
                this.page = page;
            }

            public override void updatePageHelper(object argument)
			{
				// An inactive mediator closes the dialog through the cancel path; otherwise the
				// page is refilled from the mediator and the OK check is rerun.
				if (!page.mediator.isActive())
				{
					processCancel(getDialog());
				}
				else
				{
					page.populate();
					checkDialogOk();
				}
            }

			public override bool processOk(StandardDialog dialog)
			{
				return page.apply();
			}

			public override void processCancel(StandardDialog dialog)
			{
				base.processCancel(dialog);
			}
		}

    }
}
