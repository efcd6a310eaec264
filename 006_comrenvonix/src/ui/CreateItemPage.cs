using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui
{
    public class CreateItemPage : StandardPage, IDialogObserver
    {
        private StandardBrowser owner;
        private StandardDialog dialog;
        private int selectedIndex = -1;
        /// <summary>
        /// Required by the VJ# Designer
        /// </summary>
        internal Container components = new Container();
        private FlatListBox itemList = new FlatListBox();
        private ImageList images = new ImageList();

        /// <summary>
        /// Instantiates a new CreateItemPage.
        /// </summary>
        /// <param name="owner">
        /// The browser that owns the dialog
        /// </param>

        public CreateItemPage(StandardBrowser owner)
        {
            // Localization mode is set before InitForm so that the controls built there use it.
            setLocalizationMode(1);
            this.owner = owner;
            InitForm();
            setHelpID("Create_New_Workspace");
        }

        /// <summary>
        /// Required method for IDialogObserver interface - typically not called
        /// directly.  This implementation returns true if the user has highlighted
        /// an item from the list.
        /// </summary>

        public virtual bool canEnableOk(StandardDialog dialog)
        {
            // OK stays disabled for an empty list or while nothing is highlighted.
            return (itemList.getItemCount() > 0 && itemList.getSelectedIndex() >= 0);
        }

        /// <summary>
        /// Required method for IDialogObserver interface - typically not called
        /// directly.  This implementation does nothing - the dialog is closed
        /// and the highlighted item will be returned as the dialog result.
        /// </summary>

        public virtual bool processOk(StandardDialog dialog)
        {
            return true;
        }

        /// <summary>
        /// Required method for IDialogObserver interface - typically not called
        /// directly.  This implementation does nothing - the dialog will close
        /// closed and the result value will remain Dialog.CANCEL
        /// </summary>

        public virtual void processCancel(StandardDialog dialog)
        {
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>

        public override void dispose()
        {
            base.dispose();
            components.dispose();
            owner = null;
            dialog = null;
        }

        /// <summary>
        /// Gets the current selection.  This method must be called immediately
        /// after the dialog closes because this page's knowledge of the currently
        /// highlighted item is destroyed when the dialog closes.
        /// </summary>
        /// <returns>
        /// The item selected by the user.
        /// </returns>

        public virtual int getSelectedIndex()
        {
            return selectedIndex;
        }

        /// <summary>
        /// This is provided as a convenience for when this page is modeless,
        /// however this method does nothing.
        /// </summary>

        public override void showPage()
        {
        }

        /// <summary>
        /// Shows this page modally.
        /// </summary>
        /// <param name="handler">the DialogResultHandler to process the
        /// dialog result, or null if no processing is required.</param>
        /// <returns>the dialog result</returns>

        public virtual int showPageModal(DialogResultHandler handler)
        {
            // A new dialog is built on each call, and dispose later drops the reference to it.
            dialog = new StandardDialog(owner, this, this);
            return dialog.showDialog(owner, handler);
        }

        /// <summary>
        /// Fills the dialog list with the labels from the specified array.
        /// </summary>

        public virtual void setItems(NameValuePair[] items)
        {
            itemList.removeAll();
            images.removeAll();
            for (int i = 0; i < items.Length; i++)
            {
                // The value of value is never read after the loop body.
                int value = i;
                if (items[i].getValue() != null)
                {
                    // Images are collected separately from the list entries, so an image's
                    // position in the list matches its item's index only when every item has one.
                    images.addImage((Image)items[i].getValue());
                    value = -1;
                }
                itemList.addItem(items[i].getName());
            }
            if (items.Length > 0)
            {
                // Selecting the first entry raises the selection-changed handler, so selectedIndex
                // is set to 0 even if the user never touches the list.
                itemList.setSelectedIndex(0);
            }
        }

        private void onItemListDoubleClick(object source, Event e)
        {
            // Calling processOk directly only returns true; the double click itself does not close
            // the dialog here.
            processOk(dialog);
        }

        private void onItemListSelectionChanged(object source, Event e)
        {
            // The index is cached here because getSelectedIndex is meant to be read after the
            // dialog closes, when the list no longer holds the selection.
            selectedIndex = itemList.getSelectedIndex();
            // The dialog field is only assigned in showPageModal, so checkOk is skipped while no
            // window handle exists, as when setItems runs before the page is shown.
            if (this.getHandleCreated())
            {
                dialog.checkOk();
            }
        }

        /// <summary>
        /// NOTE: The following procedure is required by the VJ# Designer
        /// It can be modified using the VJ# Designer.  
        /// Do not modify it using the Java Editor.
        /// </summary>
        private void InitForm()
        {
            this.setSize(new Point(280, 114));
            this.setText(LString.getLocalizedString("Create_New_Workspace"));
            itemList.setDock(ControlDock.FILL);
            itemList.setSize(new Point(210, 92));
            itemList.setTabIndex(0);
            itemList.setText("");
            itemList.setSelectionMode(SelectionMode.ONE);
            itemList.setUseTabStops(true);
            itemList.addOnDoubleClick(new EventHandler(this.onItemListDoubleClick));
            itemList.addOnSelectedIndexChanged(new EventHandler(this.onItemListSelectionChanged));
            this.setNewControls(new Control[] { itemList });
        }
    }
}
