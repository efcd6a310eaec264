/*
 * Lets the user pick one stored identity from a list, or remove several, and returns the pick
 * through getSelectedIdentity. The constructor receives the identity sequence, and onAddControls
 * fills a sorted multi-select list from it, preselects the sequence's first element and adds a
 * Remove button. updateControls runs on each selection change and after removals. It enables
 * Remove when anything is selected and OK only when at most one item is. onExitModal records the
 * list's selected item whatever the result.
 */
using System;

using com.renvonix.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;

namespace com.renvonix.app
{
    public class ChooseIdentitySplashPage : SplashPage
    {
        private const int SPACING = 2;

        private readonly SplashTextArea explanationLabel;
        private readonly ListBox list;
        private readonly Button removeButton;
        /// <summary>
        /// The identities shown in the list; its front element becomes the default selection.
        /// </summary>
        private readonly Sequence identities;

        private SplashButton okButton;
        private SplashButton exitButton;

        private UserAndPassword selectedIdentity;

        public ChooseIdentitySplashPage(Sequence identities)
            : base(true, 512)
        {
            explanationLabel = new SplashTextArea();
            list = new ListBox();
            removeButton = new Button();

            this.identities = identities;
        }

        public override void onAddControls()
        {
            // The buttons are created before the list is wired and filled, so okButton is already
            // set whenever updateControls runs.
            okButton = new SplashButton(LString.getLocalizedString("EXECUTIVE_BUTTON_TEXT_OK"),
                1, 1);
            exitButton = new SplashButton(LString.getLocalizedString("EXECUTIVE_BUTTON_TEXT_EXIT"),
                2, 32);
            addSplashButton(okButton);
            addSplashButton(exitButton);

            Point location = getPageLocation();
            Point pageSize = getPageSize();
            int controlHeight = getFontHeight();
            int offsetX = location.x;
            int offsetY = location.y;

            String explanationText = LString.getLocalizedString("RENVONIX_SELECT_THE_IDENTITY");
            Point explanationSize = getTextSize(false, explanationText, pageSize.x);
            explanationLabel.setLocation(offsetX, offsetY);
            explanationLabel.setSize(pageSize.x, explanationSize.y);
            explanationLabel.setTabStop(false);
            addControl(explanationLabel);
            explanationLabel.setText(explanationText);

            offsetY += explanationLabel.getHeight() + getStandardSpacing();

            list.setLocation(location.x, offsetY);
            list.setSize(pageSize.x, controlHeight * 4);
            list.setTabIndex(0);
            list.setSelectionMode(SelectionMode.MULTI_EXTENDED);
           
            UserAndPassword defaultIdentity = null;
            if (!identities.isEmpty())
            {
                // Sorting is turned on only when there are items. Because the list is sorted, the
                // default identity's list index need not match its place in the sequence.
                list.setSorted(true);
                defaultIdentity = (UserAndPassword)identities.front();
                java.util.Enumeration identityEnumeration = identities.elements();
                while (identityEnumeration.hasMoreElements())
                {
                    list.addItem(identityEnumeration.nextElement());
                }
            }

            // The handler is bound by a method name string, so renaming updateControls must be
            // matched here. The same holds for onRemove below.
            list.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "updateControls"));

            addControl(list);
            if (defaultIdentity != null)
            {
                // The index is taken from the item after sorting, and that index is what the
                // message receives.
                int defaultIdentityIndex = list.setSelectedItem(defaultIdentity);
                list.sendMessage(407, defaultIdentityIndex, 0);
            }

            offsetY += list.getHeight() + getStandardSpacing();

            removeButton.setLocation(offsetX, offsetY);
            removeButton.setSize(100, 20);
            removeButton.setText(LString.getLocalizedString("RENVONIX_REMOVE"));
            list.setTabIndex(1);
            removeButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onRemove"));
            addControl(removeButton);

            updateControls(null, null);
        }

        public override bool onExitModal(int result)
        {
            // The selection is stored for every result, not just OK, so getSelectedIdentity
            // reflects the list's selection at close.
            selectedIdentity = (UserAndPassword)list.getSelectedItem();
            return true;
        }

        public virtual UserAndPassword getSelectedIdentity()
        {
            return selectedIdentity;
        }

        private void onRemove(Object sender, Event e)
        {
            // The selection is removed from OfflineIdentityManager's singleton first, then from
            // the list. If any items remain, the first is reselected, which leaves exactly one
            // selection so both OK and Remove end up enabled.
            Object[] itemsToDelete = list.getSelectedItems();
            OfflineIdentityManager.getSingleton().removeIdentities(new ObjectArray(itemsToDelete));
            for (int i = 0; i < itemsToDelete.Length; i++)
            {
                list.removeItem(itemsToDelete[i]);
            }
            if (list.getItemCount() > 0)
            {
                list.setSelectedIndex(0);
            }
            updateControls(null, null);
        }

        private void updateControls(Object sender, Event e)
        {
            int itemCount = list.getSelectedItems().Length;
            removeButton.setEnabled(itemCount > 0);
            // Zero selections also leave OK enabled. Two or more disable it, because only one
            // identity can be returned.
            okButton.setEnabled(itemCount <= 1);
        }
    }
}
