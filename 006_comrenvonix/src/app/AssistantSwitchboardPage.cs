/*
 * Shows a modal switchboard dialog that lists connections in a group box, with Disconnect and
 * Transfer... buttons beside the list. The static execute method builds the page around an owner
 * form, wraps it in a StandardDialog and shows it. The dialog's OK, Cancel and enable checks come
 * back to the page through its IDialogObserver methods. The owner form is kept in a field so that
 * the Transfer... handler can open the transfer request dialog over the same owner.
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
    /// Summary description for AssistantSwitchboardPage.
    /// </summary>
    [JavaInterfaces("2;com/renvonix/ui/IDialogObserver;com/renvonix/ui/INonLocalizable;")]
    public class AssistantSwitchboardPage : StandardPage, IDialogObserver, INonLocalizable

    {
        /// <summary>
        /// Creates and displays a modal AssistantSwitchboardPage Dialog. 
        /// </summary>
        /// <param name="owner">The StandardForm that owns this dialog.</param>
        /// <returns>void</returns>
        public static void execute(StandardForm owner) {  
            // The page gets the owner first because it keeps that form for the dialogs it opens
            // later.
            AssistantSwitchboardPage page = new AssistantSwitchboardPage(owner);
            // The same page object is passed for both page arguments of the dialog, and the last
            // argument is 8.
            StandardDialog dialog = 
                new StandardDialog(owner, page, page, 8);
            dialog.showDialog();  
            
        }
        /// <summary>
        /// Constructor for the page.
        /// </summary>
        public AssistantSwitchboardPage(StandardForm owner) {
            
            this.owner = owner;

            //{{INIT_CONTROLS
            this.initForm();
            //}}
        }
        /// <summary>
        /// Cancel handler. Not implemented.
        /// </summary>
        /// <returns>void</returns>		
        public virtual void  processCancel(StandardDialog dialog)
        {
        }
        /// <summary>
        /// Ok handler, not implemented
        /// </summary>
        /// <returns>boolean</returns>		
        public virtual bool  processOk(StandardDialog dialog)
        {
        	// Returns true with no checks, so this page never refuses OK.
        	return true;
        }
        /// <summary>
        /// Always allows OK.
        /// </summary>
        /// <returns>boolean</returns>		
        public virtual bool canEnableOk(StandardDialog dialog) {
            // Returns true unconditionally, so this page never disables the OK button.
            return true;
        }
        //{{FORM_DECLARATIONS
        private readonly FlatGroupBox connectionsGroup = new FlatGroupBox();
        /// <summary>
        /// Sits inside connectionsGroup: initForm adds it to the group's controls, not to the
        /// page's.
        /// </summary>
        private readonly FlatListBox connectionsList = new FlatListBox();
        private readonly FlatButton diconnectButton = new FlatButton();
        private readonly FlatButton transferButton = new FlatButton();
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
            this.setText("Renvonix Assistant Switchboard");
            this.setClientSize(new Point(295, 128));
            connectionsGroup.setLocation(new Point(8, 0));
            connectionsGroup.setSize(new Point(192, 120));
            connectionsGroup.setTabIndex(0);
            connectionsGroup.setTabStop(false);
            connectionsGroup.setText("Connections");
            connectionsList.setLocation(8, 16);
            connectionsList.setSize(176, 95);
            connectionsList.setTabIndex(0);
            diconnectButton.setLocation(208, 8);
            diconnectButton.setSize(80, 24);
            diconnectButton.setTabIndex(1);
            diconnectButton.setText("Disconnect");
            diconnectButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onDisconnectButton));
            transferButton.setLocation(208, 40);
            transferButton.setSize(80, 24);
            transferButton.setTabIndex(2);
            transferButton.setText("Transfer...");
            transferButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onTransferButton));
            // Only the two buttons and the group are direct children of the page. The list is
            // added to the group on the next line, so its location (8, 16) is relative to the
            // group.
            this.setNewControls(new Control[] {transferButton, diconnectButton, connectionsGroup});
            connectionsGroup.setNewControls(new Control[] {connectionsList});
            //}}
        }

        //}}
		
        //{{HANDLERS

        private void onDisconnectButton(Object sender, Event eventArgs) {
            
        }

        /// <summary>
        /// Opens the transfer request dialog as a second modal dialog, owned by the same form as
        /// this one.
        /// </summary>
        private void onTransferButton(Object sender, Event eventArgs) {

            AssistantTransferRequestPage.execute(owner);
        }

        /// <summary>
        /// Set once in the constructor and used only to own the transfer request dialog.
        /// </summary>
        private readonly StandardForm owner;
        //}}
    }
}
