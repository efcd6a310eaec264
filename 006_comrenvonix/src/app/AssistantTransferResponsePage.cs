/*
 * Shows a modal dialog that asks an assistant to accept or decline a connection transfer offered
 * by another assistant. execute passes both assistant groups, the offering assistant, the
 * assistee, the request comments and a String array to the constructor. The constructor stores
 * them in readonly fields and fills the read-only request edit with the comments. The dialog's OK
 * and Cancel buttons are relabeled Accept and Decline. The page's IDialogObserver methods always
 * enable and accept Accept, and the lower edit is the one the user types in.
 */
using System;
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
    /// Summary description for AssistantTransferResponsePage.
    /// </summary>
    [JavaInterfaces("2;com/renvonix/ui/IDialogObserver;com/renvonix/ui/INonLocalizable;")]
    public class AssistantTransferResponsePage : StandardPage, IDialogObserver, INonLocalizable

    {
        /// <summary>
        /// Creates and displays a modal AssistantTransferResponsePage dialog
        /// with Accept and Decline buttons.
        /// </summary>
        /// <param name="owner">The StandardForm that owns this dialog.</param>
        /// <returns>void</returns>
        public static void execute(StandardForm owner, RenvonixAssistant fromAssistantGroup, BoundUser fromAssistant, RenvonixAssistant toAssistantGroup, 
            BoundUser assistee, String requestComments, String[] responseCommentsOut) 
        {
              
            // The six data arguments are passed through unchanged, and the page keeps them for its
            // whole lifetime.
            AssistantTransferResponsePage page = new AssistantTransferResponsePage(fromAssistantGroup, fromAssistant, toAssistantGroup, 
                assistee, requestComments, responseCommentsOut);

            StandardDialog dialog = 
                new StandardDialog(owner, page, page);
            dialog.setOKButtonText("Accept");
            // Decline is the relabeled cancel button, so declining goes through processCancel,
            // which does nothing.
            dialog.setCancelButtonText("Decline");
            dialog.showDialog(); 
   
        }
        /// <summary>
        /// Constructor for the page.
        /// </summary>
        public AssistantTransferResponsePage(RenvonixAssistant fromAssistantGroup, BoundUser fromAssistant, RenvonixAssistant toAssistantGroup, BoundUser assistee, 
            String requestComments, String[] responseCommentsOut) 
        {
            this.fromAssistantGroup = fromAssistantGroup;
            this.fromAssistant = fromAssistant;
            this.toAssistantGroup = toAssistantGroup; 
            this.assistee = assistee;
            this.requestComments = requestComments;
            // The fields are assigned before initForm. After initForm, the request comments
            // argument is copied into the upper edit, which initForm makes read-only.
            this.responseCommentsOut = responseCommentsOut;

            //{{INIT_CONTROLS
            this.initForm();
            //}}
            requestCommentsEdit.setText(requestComments);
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
            // Returns true without checks, so this page never refuses Accept.
            return true;
        }
        /// <summary>
        /// Always allows OK.
        /// </summary>
        /// <returns>boolean</returns>		
        public virtual bool canEnableOk(StandardDialog dialog) {
            // Accept stays enabled even when no response comment has been typed.
            return true;
        }
        //{{FORM_DECLARATIONS
        private readonly FlatLabel requestLabel = new FlatLabel();
        private readonly FlatEdit requestCommentsEdit = new FlatEdit();
        private readonly FlatLabel responseLabel = new FlatLabel();
        private readonly FlatEdit responseCommentsEdit = new FlatEdit();
        /// <summary>
        /// Transfer data supplied by the caller; it is fixed for the life of the page.
        /// </summary>
        private readonly RenvonixAssistant fromAssistantGroup;
        private readonly BoundUser fromAssistant;
        private readonly RenvonixAssistant toAssistantGroup;
        private readonly BoundUser assistee;
        private readonly String requestComments;
        /// <summary>
        /// Holds the caller's array reference as given; assigning an array in C# does not copy its
        /// elements.
        /// </summary>
        private readonly String[] responseCommentsOut;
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
            requestLabel.setText("Assistant \"aa2\" would like to transfer his connection to \"someUser\" to you. Reason follows:");
            requestCommentsEdit.setLocation(new Point(8, 56));
            requestCommentsEdit.setSize(new Point(376, 72));
            requestCommentsEdit.setTabIndex(0);
            requestCommentsEdit.setMultiline(true);
            // Read-only, so the request comments passed to the constructor are shown but cannot be
            // edited.
            requestCommentsEdit.setReadOnly(true);
            responseLabel.setLocation(new Point(8, 136));
            responseLabel.setSize(new Point(376, 48));
            responseLabel.setTabStop(false);
            responseLabel.setText("Accept or Decline the transfer by pressing one of the buttons at the bottom of this window. Use the area below to send comments to \"aa2\".");
            responseCommentsEdit.setLocation(new Point(8, 184));
            responseCommentsEdit.setSize(new Point(376, 72));
            // The editable response edit has tab index 1, after the read-only request edit at 0.
            // This is the reverse of the request page, where the read-only box comes first in tab
            // order.
            responseCommentsEdit.setTabIndex(1);
            responseCommentsEdit.setMultiline(true);
            this.setNewControls(new Control[] {requestLabel, requestCommentsEdit, responseLabel, responseCommentsEdit});
            //}}
        }
        //}}
    }
}
