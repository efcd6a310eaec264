/*
 * Edits a rebend through a form: a list of selected bends, a button that asks the mediator to
 * select all bends, and a name field, all backed by the rebend mediator from the editor's context.
 * Focus changes set the mediator's interest area, which the rebend listener uses for hints and
 * multi-selection. Removing or clearing rows is passed to the mediator. The helper's refresh
 * either rebuilds the list and name from the mediator or cancels the dialog when the mediator is
 * inactive. Each row is a BendItem that labels a bend face with its congruent partner faces, and
 * bends with no resolved partner are left out of the list.
 */
using System;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.executive.locale;
using com.renvonix.topology;
using com.renvonix.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using Control = com.ms.wfc.ui.Control;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app.SM
{
    /// <remarks>
    /// RebendPage
    /// </remarks>
    /// ----------------------------------------------------------------------
    public class RebendPage : StandardPage
    {
        private RebendMediator mediator;
        private PageHelper helper;

        private DesignEditor owner;
        private AdapterSelector selector;
        /// <summary>
        /// Set while populate runs, so a nested populate call during that time does nothing.
        /// </summary>
        private bool inEdit;

        private FlatLabel bendLabel = new FlatLabel();
        private IconListBox bendList = new IconListBox();
        private FlatButton selectBendButton = new FlatButton();
        private FlatLabel nameLabel = new FlatLabel();
        private FlatEdit nameEdit = new FlatEdit();

        public RebendPage(DesignEditor owner) : base()
        {
            setLocalizationMode(2);
            this.owner = owner;
            selector = owner.getAdapterSelector();
            initForm();
            initUIScheme();
            initMediator();
            // Refreshes once, right after the helper exists, so the controls reflect the mediator
            // before the page is first shown.
            helper.updatePageHelper(null);
            setHelpID("Rebend"); //for the help file
            setLayout(0);
        }


        public override void showPage()
        {
            initResources();
            // Controls are filled again just before the dialog opens.
            populate();
            PageHelper.showPageInDialog(owner, this, helper);
        }

        public override void childGotFocus(Control child)
        {
            base.childGotFocus(child);

            // Focus on the list selects bends, focus on the name field selects naming, and any
            // other control clears the area. The rebend listener turns multi-selection on only for
            // the bend area.
            if (child == bendList)
            {
                mediator.setCurrentInterestArea(RebendMediator.SELECT_BENDS);
            }
            else if (child == nameEdit)
            {
                mediator.setCurrentInterestArea(RebendMediator.SET_NAME);

            }
            else
            {
                mediator.setCurrentInterestArea(Mediator.UNSPECIFIED);
            }
        }


        private void initMediator()
        {
            mediator = owner.getContext().getRebendMediator();

            helper = new InnerPageHelperProxy(this, this, mediator);
        }

        private void initResources()
        {
            setText(LString.getLocalizedString("Rebend"));
            selectBendButton.setText(LString.getLocalizedString("DLG_RebendPage_1"));
            bendLabel.setText(LString.getLocalizedString("DLG_RebendPage_2"));
            nameLabel.setText(LString.getLocalizedString("DLG_MateDesignsPage_644"));

            string name = mediator.getName();
            // A null or empty name gets an indexed form of the localized operation name.
            if ((name == null) || (name == ""))
            {
                mediator.setName(mediator.getIndexedName(LString.getLocalizedString("Rebend")));
            }
        }

        private void initUIScheme()
        {
            nameEdit.setCaptionLabel(nameLabel);
            bendList.setCaptionLabel(bendLabel);
        }


        private void onClearAllBends(object sender, Event e)
        {
           // The page does not edit the list here; the list is rebuilt only through populate.
           mediator.removeAllBends();
        }

        private void onSelectAllBends(object sender, Event e)
        {
            mediator.selectAllBends();
        }

        /// <summary>
        /// Rebuilds the bend list without the rows chosen in the list box, then replaces the
        /// mediator's bends with it. Rows map by position to the bends the list shows, so bends the
        /// list hides are kept and not counted.
        /// </summary>
        private void onRemoveBends(object sender, Event e)
        {
            int[] remove = bendList.getSelectedIndices();
            Sequence updated = new com.fenvovio.jgl.Array();
            // index counts only the rows the list shows, so it matches positions from
            // getSelectedIndices. Example: with bends [A, B, C, D], where B has no source, and row
            // 1 selected, A is row 0 and kept, B is kept uncounted, C is row 1 and dropped, and D
            // is row 2 and kept, giving [A, B, D].
            int index = 0;

            ForwardIterator it = mediator.getBends().start();
            while (!it.atEnd())
            {
                object bend = it.nextElement();

                // A temporary BendItem applies the same filter that setBendItems uses to hide
                // bends.
                if (new BendItem(this, (FaceInstance) bend).getSource() == null)
                {
                    updated.add(bend);
                    continue;
                }

                bool inSelection = false;
                for (int iter = 0; iter < remove.Length; iter++)
                {
                    if (remove[iter] == index)
                    {
                        inSelection = true;
                        break;
                    }
                }

                if (!inSelection)
                {
                    updated.add(bend);
                }

                index++;
            }

            // The whole rebuilt sequence is handed over, rather than removing bends one at a time.
            mediator.selectAll(updated);
        }

        private void onTextChangeForName(object sender, Event e)
        {
            // Locking the mediator serializes this write with any other code that locks the same
            // object.
            lock (mediator)
            {
                mediator.setName(nameEdit.getText());
            }
        }

        private void populate()
        {
            if (!inEdit)
            {
                inEdit = true;

                // The name is set inside the guard, so a text-change event that leads back to
                // populate does not rebuild the list again.
                setBendItems(mediator.getBends());
                nameEdit.setText(mediator.getName());

                inEdit = false;
            }
        }

        private void setBendItems(Sequence topology)
        {
            // beginUpdate and endUpdate bracket the clear and the refill.
            bendList.beginUpdate();
            bendList.removeAll();
            if (topology != null)
            {
                ForwardIterator it = topology.start();
                while (it.hasMoreElements())
                {
                    FaceInstance bendFace = (FaceInstance) it.nextElement();
                    IAdapter adapter = new BendItem(this, bendFace);
                    // Rows whose BendItem has no source are skipped, which is why list rows and
                    // sequence positions differ in onRemoveBends.
                    if (adapter.getSource() != null)
                    {
                        bendList.addItem(adapter);
                    }
                }
            }
            bendList.endUpdate();

            // The OK state is checked after every rebuild, including one from a null or empty
            // sequence.
            helper.checkDialogOk();
        }

        private void initForm()
        {
            setClientSize(new Point(245, 181));
            this.bendLabel.setControlID("bendLabel");
            this.bendLabel.setLocation(new Point(8, 8));
            this.bendLabel.setSize(new Point(100, 19));
            this.bendLabel.setTabIndex(2);
            this.bendLabel.setTabStop(false);
            this.bendList.setControlID("bendList");
            this.bendList.setLocation(new Point(8, 30));
            this.bendList.setSize(new Point(229, 72));
            this.bendList.setIntegralHeight(false);
            this.bendList.setTabIndex(3);
            // Handlers are bound by method-name strings, so these names must match the methods
            // above.
            this.bendList.addOnRemoveItems(new EventHandler(this, "onRemoveBends"));
            this.bendList.addOnClearAllItems(new EventHandler(this, "onClearAllBends"));
            this.selectBendButton.setControlID("selectBendButton");
            this.selectBendButton.setLocation(new Point(8, 115));
            this.selectBendButton.setSize(new Point(229, 23));
            this.selectBendButton.setTabIndex(4);
            this.selectBendButton.addOnClick(new EventHandler(this, "onSelectAllBends"));
            this.nameLabel.setControlID("nameLabel");
            this.nameLabel.setLocation(new Point(8, 155));
            this.nameLabel.setSize(new Point(54, 23));
            this.nameLabel.setTabIndex(5);
            this.nameLabel.setTabStop(false);
            this.nameEdit.setControlID("nameEdit");
            this.nameEdit.setLocation(new Point(57, 153));
            this.nameEdit.setSize(new Point(180, 20));
            this.nameEdit.setTabIndex(6);
            this.nameEdit.addOnTextChanged(new EventHandler(this, "onTextChangeForName"));
            this.setNewControls(new Control[] {
				this.nameEdit,
				this.nameLabel,
				this.selectBendButton,
				this.bendList,
				this.bendLabel});
        }

        /// <summary>
        /// It is nested so it can reach the page's private mediator and populate.
        /// </summary>
        public class InnerPageHelperProxy : PageHelper
        {
            private RebendPage outerRebendPage;

            override public void updatePageHelper(Object argument)
            {
                // This follows the same rule as the punch page: an inactive mediator cancels the
                // dialog, and an active one refills the controls and checks the OK state.
                if (!this.outerRebendPage.mediator.isActive())
                {
                    processCancel(getDialog());
                }
                else
                {
                    this.outerRebendPage.populate();
                    checkDialogOk();
                }
            }

            public InnerPageHelperProxy(RebendPage page, UserControl control, Mediator mediator) : 
                    base(control, mediator)
            {
                this.outerRebendPage = page;
            }
        }


        #region BendItem Private Class
        private class BendItem : IAdapter
        {
            public object getSource()
            {
                // A bend with no resolved partner reports no source, which hides it from the list
                // and from row counting in onRemoveBends.
                return (firstFaceAdapter == null) ? null : firstFace;
            }

            public string getText()
            {
                string text;
                // The text joins the bend face's label with its partner's label; a partner made of
                // several faces shows as an ellipsis.
                if (complementaryFaceAdapter == null)
                {
                    text = LString.getLocalizedString("RENVONIX_NONBEND_", firstFaceAdapter.getText());
                }
                else
                {
                    text = LString.getLocalizedString("RENVONIX_BEND_1", firstFaceAdapter.getText(), complementaryFaceAdapter.getText());
                }

                return text;
            }

            public override string ToString()
            {
                string text = getText();

                return text;
            }

            private FaceInstance firstFace;
            /// <summary>
            /// Set only when a partner was found, so getSource uses it as the marker for a listed
            /// bend.
            /// </summary>
            private IAdapter firstFaceAdapter;
            private IAdapter complementaryFaceAdapter;

            public BendItem(RebendPage page, FaceInstance bendFace)
            {
                this.firstFace = bendFace;

                IFace face = bendFace.getFace();
                if (face.isOnBend())
                {
                    // Partners are the face's congruent bend faces minus the face itself. Example:
                    // three congruent faces, including this one, leave two, so the partner becomes
                    // a sequence item. One left gives a single adapter, and none leaves no
                    // partner.
                    Sequence congruentFaces = bendFace.getFace().getSMCongruentBendFaces();
                    congruentFaces.remove(firstFace.getFace());
                    switch(congruentFaces.size())
                    {
                        case 0:
                            break;

                        case 1:
                        {
                            IFace complementaryFace = (IFace) congruentFaces.front();
                            // If the part has no instance for that face, no partner is set and the
                            // bend drops out of the list.
                            TopologyInstance complementaryTopology = bendFace.getPart().findTopologyInstance(complementaryFace);
                            if (complementaryTopology != null)
                            {
                                this.complementaryFaceAdapter = page.selector.forceAdapter(complementaryTopology);
                            }
                            break;
                        }

                        default:
                            this.complementaryFaceAdapter = new IAdapterSequenceItem(congruentFaces);
                            break;
                    }
                }

                if (complementaryFaceAdapter != null)
                {
                    this.firstFaceAdapter = page.selector.forceAdapter(firstFace);
                }
            }

            #region IAdapterSequenceItem Private Class
            /// <summary>
            /// Represents several partner faces as one adapter, with the whole sequence as its
            /// source and a fixed ellipsis as its label.
            /// </summary>
            public class IAdapterSequenceItem : IAdapter
            {
                public readonly Sequence list;

                public object getSource()
                {
                    return list;
                }

                public string getText()
                {
                    return "...";
                }

                public IAdapterSequenceItem(Sequence list)
                {
                    this.list = list;
                }
            }
            #endregion
        }
        #endregion

    }
}
