/*
 * Shows a modal dialog where a user writes comments for a request to transfer a connection to
 * another assistant. execute builds the page, wraps it in a StandardDialog owned by the given
 * form, relabels OK as "Send" and shows it. The page stacks two multiline edits under explanatory
 * labels: the upper edit takes the request comments and the lower edit is read-only. Its
 * IDialogObserver methods accept every OK and Cancel without reading either edit.
 */
using com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.ms.win32;

using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.ui;
using com.renvonix.utils;

namespace com.renvonix.app
{
    /// <summary>
    /// Summary description for AssistantTransferRequestPage.
    /// </summary>
    [JavaInterfaces("2;com/renvonix/ui/IDialogObserver;com/renvonix/ui/INonLocalizable;")]
    public class AssistantTransferRequestPage : StandardPage, IDialogObserver, INonLocalizable

    {
        /// <summary>
        /// Creates and displays a modal AssistantTransferRequestPage dialog.
        /// </summary>
        /// <param name="owner">The StandardForm that owns this dialog.</param>
        /// <returns>void</returns>
        public static void execute(StandardForm owner) {
  
            // This page keeps no owner reference; the owner goes only to the dialog.
            AssistantTransferRequestPage page = new AssistantTransferRequestPage();

            StandardDialog dialog = 
                new StandardDialog(owner, page, page);
            // Only OK is relabeled; the cancel button keeps its default text.
            dialog.setOKButtonText("Send");
            dialog.showDialog();  
        }
        /// <summary>
        /// Constructor for the page.
        /// </summary>
        public AssistantTransferRequestPage() {
            
            
            //{{INIT_CONTROLS
            this.initForm();
            //}}
        }
        /// <summary>
        /// Cancel handler. Not Used.
        /// </summary>
        /// <returns>void</returns>		
        public virtual void  processCancel(StandardDialog dialog)
        {
        }
        /// <summary>
        /// Ok handler. Not used.
        /// </summary>
        /// <returns>boolean</returns>		
        public virtual bool  processOk(StandardDialog dialog)
        {
            // Returns true without looking at the comment text, so an empty request is accepted.
            return true;
        }
        /// <summary>
        /// Always allows OK.
        /// </summary>
        /// <returns>boolean</returns>		
        public virtual bool canEnableOk(StandardDialog dialog) {
            // OK stays enabled even while the request comments edit is empty.
            return true;
        }
        //{{FORM_DECLARATIONS
        private readonly FlatLabel requestLabel = new FlatLabel();
        private readonly FlatEdit requestCommentsEdit = new FlatEdit();
        private readonly FlatLabel responseLabel = new FlatLabel();
        private readonly FlatEdit responseCommentsEdit = new FlatEdit();
        //}}
        //{{FORM_METHODS
        
        /// <summary> 
        /// Initialize the form. 
        /// Do not modify this method.
        /// </summary>
        private void initForm()
        {
            //{{INIT_MENUS
            //}}
            //{{REGISTER_EVENTS
            //}}
            //{{INIT_CONTROLS
            this.setText("Renvonix Assistant Transfer Request");
            this.setAutoScaleBaseSize(new Point(5, 13));
            this.setClientSize(new Point(392, 263));
            requestLabel.setLocation(new Point(8, 8));
            requestLabel.setSize(new Point(376, 48));
            requestLabel.setTabStop(false);
            requestLabel.setText("You are asking assistant \"aa2\" to accept the transfer of your connection to \"someUser\". You may enter comments below which will be attached to the request.");
            requestCommentsEdit.setLocation(new Point(8, 56));
            requestCommentsEdit.setSize(new Point(376, 72));
            // Tab index 3 places the editable request edit after the read-only response edit
            // (index 2) in the tab order.
            requestCommentsEdit.setTabIndex(3);
            requestCommentsEdit.setMultiline(true);
            responseLabel.setLocation(new Point(8, 136));
            responseLabel.setSize(new Point(376, 48));
            responseLabel.setTabStop(false);
            responseLabel.setText("Press the Send button when you are ready to make the request.");
            responseCommentsEdit.setLocation(new Point(8, 184));
            responseCommentsEdit.setSize(new Point(376, 72));
            responseCommentsEdit.setTabIndex(2);
            responseCommentsEdit.setMultiline(true);
            // Read-only, so the user can select text in the lower box but cannot type in it.
            responseCommentsEdit.setReadOnly(true);
            // All four controls sit directly on the page, stacked top to bottom with 8-pixel gaps.
            // The label at 8 plus height 48 ends at 56, where the edit starts; the edit ends at
            // 128, so the next label starts at 136. That label ends at 184, and the last edit ends
            // at 256, inside the client height of 263.
            this.setNewControls(new Control[] {requestLabel, requestCommentsEdit, responseLabel, responseCommentsEdit});
            //}}
        }
        //}}
    }
}
