/*
 * Provides the sign-in options page. The user can change the account password here and, while the
 * client is online, add another identity by username and password. Both actions run as soon as
 * their buttons are pressed, through the ClientContext singleton and OfflineIdentityManager. For
 * that reason the IOptionsPage commit and cancel methods do nothing and hasChanged reports false.
 * updateControls is the one place that sets enabled state: it runs when the control is created,
 * from checkState, and on every change to the username text. It ties the identity group to online
 * status and ties the Add and Clear buttons to a non-blank username. setEnabled is overridden so
 * that enabling the whole page leaves the identity group's state to updateControls.
 */
using System;
using java.util;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.client;
using com.renvonix.admin;
using com.renvonix.admin.app;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.vjsharp.cor;

namespace com.renvonix.app
{
	/// <summary>
	/// Summary description for AuthenticationOptionsPage.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/ui/IOptionsPage;")]
	public class AuthenticationOptionsPage : StandardPage, IOptionsPage
	{
		//{{FORM_DECLARATIONS
        private readonly FlatButton changePasswordButton = new FlatButton();
        private readonly FlatGroupBox addIdentityGroup = new FlatGroupBox();
        private readonly FlatLabel addIdentityLabel = new FlatLabel();
        private readonly FlatLabel addIdentityUsernameLabel = new FlatLabel();
        private readonly FlatEdit addIdentityUsernameEdit = new FlatEdit();
        private readonly FlatLabel addIdentityPasswordLabel = new FlatLabel();
        private readonly FlatEdit addIdentityPasswordEdit = new FlatEdit();
        private readonly FlatButton addIdentityAddButton = new FlatButton();
        //}}
        private readonly FlatButton addIdentityClearButton = new FlatButton();

		/// <summary>
		/// The localization mode is set before initForm creates the controls, and setLayout(0) runs
		/// only after they exist.
		/// </summary>
		public AuthenticationOptionsPage() : base() 
		{
			//{{CONNECTION
			//}}
			setLocalizationMode(2);
			//{{INIT_CONTROLS
			this.initForm();
			//}}
			setLayout(0);
		}
		
        /// <summary>
        /// No-op: nothing is held back for cancelling, because each action has already been
        /// applied.
        /// </summary>
        public virtual void cancelChanges() {
        }

        public virtual bool canCommit() {
            return true;
        }

        public virtual void commitChanges() {
        }

        /// <summary>
        /// Uses the same key as the page title set in initForm.
        /// </summary>
        public override String getHelpID() {
            return "Sign_In";

        }

        /// <summary>
        /// Reports false because nothing is buffered; both actions take effect when their buttons
        /// are pressed.
        /// </summary>
        public virtual bool hasChanged() { 
            return false;
        }

		public virtual void checkState ()
		{
			// Passing nulls is fine because updateControls ignores both of its arguments.
			updateControls (null, null);
		}

		public override void setEnabled(bool value)
		{
			// Walks the page's direct children, which are changePasswordButton and
			// addIdentityGroup. Skipping the group keeps the enabled state that updateControls set
			// from online status, and the controls inside the group are not reached by this loop.
			for ( int index = 0; index < getControlCount(); index++ )
			{
				if ( getControl(index).Equals(addIdentityGroup) )
					continue;
				getControl(index).setEnabled(value);
			}
		}

		/// <exclude />
		[JavaFlags(4)]
		public override void onCreateControl()
		{
			updateControls(null, null);			
		}

		/// <exclude />
		[JavaFlags(4)]
		public override void onResize ( Event e )
		{
			// Base handling runs first. The label width then follows the group width minus 20; for
			// example, a group 288 wide gives a label 268 wide.
			base.onResize(e);
			if ( addIdentityGroup != null  &&  addIdentityLabel != null )
				addIdentityLabel.setWidth(addIdentityGroup.getWidth() - 20);
		}

		void onAddIdentityAdd(Object sender, Event eventArgs)
		{
			try
			{
				// Both values are trimmed, so " bob " is checked as "bob", and a password's
				// leading and trailing spaces are dropped before verification.
				String userName = com.ms.vjsharp.lang.StringImpl.trim(addIdentityUsernameEdit.getText());
				String password = com.ms.vjsharp.lang.StringImpl.trim(addIdentityPasswordEdit.getText());
				bool allOK = false;

				Cursor cursor = getCursor();
				// Shows a wait cursor while verifyIdentity runs. The saved cursor is restored in
				// finally even if verification throws, and the exception then reaches the outer
				// catch.
				setCursor(Cursor.WAIT);
				try
				{
					allOK = ClientContext.getSingleton().getAdmin().verifyIdentity(userName, password);
				}
				finally
				{
					setCursor(cursor);
				}
					
				// A failed check leaves both edits as typed, so the user can correct them.
				if ( !allOK )
				{
					FlatMessageBox.show(
						LString.getLocalizedString("RENVONIX_INVALID_USERNAMEP_PAIR"),
						LString.getLocalizedString("RENVONIX_ADD_IDENTITY"),
						48);
				}
				else
				{
                    // Only a verified pair is added, with both flags passed as true. Both edits
                    // are cleared after the add.
                    OfflineIdentityManager.getSingleton().addIdentity(new UserAndPassword(new BoundUser(userName), password), true, true);
					addIdentityUsernameEdit.setText("");
					addIdentityPasswordEdit.setText("");

					int result = FlatMessageBox.show(
						LString.getLocalizedString("RENVONIX_THE_IDENTITY_HAS"),
						LString.getLocalizedString("RENVONIX_ADD_IDENTITY"),
						FlatMessageBox.YESNO | FlatMessageBox.ICONQUESTION);

					// Only a YES answer calls restartObnoFen(false); the identity stays added
					// whichever answer is given.
					if ( result == com.ms.wfc.ui.DialogResult.YES )
					{
						ClientContext.getSingleton().restartObnoFen(false);
					}
				}
			}
			catch ( System.Exception e )
			{
				// Any failure in verifying, adding or restarting is wrapped as a Throwable and
				// passed to ApplicationContext.report, so it is handled here instead of escaping
				// the click handler.
				java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ApplicationContext.report(ex, true, false);
			}
		}

		void onAddIdentityClear(Object sender, Event eventArgs)
		{
			// Clears only when the trimmed username is non-blank, so a password typed under a
			// blank username is left in place. In that case updateControls has already disabled
			// this button.
			if ( com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(addIdentityUsernameEdit.getText())) > 0 )
			{
				addIdentityUsernameEdit.setText("");
				addIdentityPasswordEdit.setText("");
			}
		}

        private void onChangePassword (Object source, Event e)
        {
        	ChangePasswordDialog dialog = new ChangePasswordDialog();
        
            // Any result other than OK returns without changing anything.
            if (dialog.showModal(this.getForm()) == DialogResult.OK)
            {
                String newPassword, currentPassword;
                
                newPassword = dialog.getNewPassword();
                currentPassword = dialog.getCurrentPassword();
				
                try 
				{
					ClientContext.getSingleton().changePassword(currentPassword, newPassword);
					FlatMessageBox.show(getForm(), LString.getLocalizedString("RENVONIX_YOUR_PASSWORD_HAS"), LString.getLocalizedString("RENVONIX_PASSWORD_CHANGED"),
											FlatMessageBox.OK | FlatMessageBox.ICONINFORMATION);
				}
				catch (UserCannotChangePasswordException ucpc)
				{
					// This specific exception is caught before the general one, so a user who may
					// not change the password gets the access-denied message instead of the
					// generic error.
					FlatMessageBox.show(getForm(), LString.getLocalizedString("RENVONIX_YOU_ARE_NOT"), LString.getLocalizedString("RENVONIX_ACCESS_DENIED"),
											48);
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					// For any other failure, the wrapped throwable's message is inserted as an
					// argument into the localized error text.
					FlatMessageBox.show(getForm(), LString.getLocalizedString("RENVONIX_ERROR_SETTING_THE_0", t.getMessage()), LString.getLocalizedString("RENVONIX_ERROR_SETTING_PASSWORD"),
                                            FlatMessageBox.OK | FlatMessageBox.ICONSTOP);
				}
			}	
		}

        private void updateControls (Object sender, Event e)
        {
            // Online status is queried on every call, so the identity group follows the current
            // state.
            bool isOnline = ClientContext.getSingleton().isOnline();
			addIdentityGroup.setEnabled(isOnline);

			// Only the username decides this. For example, "  " trims to length 0 and disables
			// both buttons, while an empty password does not affect them.
			bool enable = com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(addIdentityUsernameEdit.getText())) > 0;
			addIdentityAddButton.setEnabled(enable);
			addIdentityClearButton.setEnabled(enable);
		}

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
			this.setSize(new Point(300, 315));
			this.setText(LString.getLocalizedString("Sign_In"));
			changePasswordButton.setControlID("changePasswordButton");
			changePasswordButton.setLocation(new Point(10, 10));
			changePasswordButton.setSize(new Point(100, 23));
			changePasswordButton.setTabIndex(1);

			changePasswordButton.setText(LString.getLocalizedString("RENVONIX_CHANGE_PASSWORD"));
			changePasswordButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onChangePassword));
			addIdentityGroup.setControlID("addIdentityGroup");
			addIdentityGroup.setLocation(new Point(10, 50));
			addIdentityGroup.setSize(new Point(288, 121));
			addIdentityGroup.setText(LString.getLocalizedString("RENVONIX_ADD_IDENTITY"));
			addIdentityGroup.setTabIndex(3);
			addIdentityLabel.setControlID("addIdentityLabel");
			addIdentityLabel.setLocation(new Point(10, 20));
			addIdentityLabel.setSize(new Point(250, 48));
			addIdentityLabel.setTabStop(false);
			addIdentityLabel.setText(LString.getLocalizedString("RENVONIX_YOU_MAY_ADD"));
			addIdentityUsernameLabel.setControlID("addIdentityUsernameLabel");
			addIdentityUsernameLabel.setLocation(new Point(40, 70));
			addIdentityUsernameLabel.setSize(new Point(70, 23));
			addIdentityUsernameLabel.setTabStop(false);
			addIdentityUsernameLabel.setText(LString.getLocalizedString("RENVONIX_USERNAME"));
			addIdentityUsernameEdit.setControlID("addIdentityUsernameEdit");
			addIdentityUsernameEdit.setLocation(new Point(120, 70));
			addIdentityUsernameEdit.setSize(new Point(80, 23));
			addIdentityUsernameEdit.setTabIndex(1);
			addIdentityUsernameEdit.setText("");
			addIdentityUsernameEdit.setCaptionLabel(addIdentityUsernameLabel);
			// Every change to the username runs updateControls. The password edit registers no
			// handler, so typing a password never changes the button state.
			addIdentityUsernameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this.updateControls));
			addIdentityPasswordLabel.setControlID("addIdentityPasswordLabel");
			addIdentityPasswordLabel.setLocation(new Point(40, 95));
			addIdentityPasswordLabel.setSize(new Point(70, 23));
			addIdentityPasswordLabel.setTabStop(false);
			addIdentityPasswordLabel.setText(LString.getLocalizedString("RENVONIX_PASSWORD"));
			addIdentityPasswordEdit.setControlID("addIdentityPasswordEdit");
			addIdentityPasswordEdit.setLocation(new Point(120, 95));
			addIdentityPasswordEdit.setSize(new Point(80, 23));
			addIdentityPasswordEdit.setTabIndex(2);
			addIdentityPasswordEdit.setText("");
			addIdentityPasswordEdit.setPasswordChar('*');
			addIdentityPasswordEdit.setCaptionLabel(addIdentityPasswordLabel);
			addIdentityAddButton.setControlID("addIdentityAddButton");
			addIdentityAddButton.setLocation(new Point(220, 70));
			addIdentityAddButton.setSize(new Point(60, 20));
			addIdentityAddButton.setTabIndex(3);
			addIdentityAddButton.setText(LString.getLocalizedString("RENVONIX_ADD"));
			addIdentityAddButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onAddIdentityAdd));
			addIdentityClearButton.setControlID("addIdentityClearButton");
			addIdentityClearButton.setLocation(new Point(220, 95));
			addIdentityClearButton.setSize(new Point(60, 20));
			addIdentityClearButton.setTabIndex(4);
			addIdentityClearButton.setText(LString.getLocalizedString("RENVONIX_CLEAR"));
			addIdentityClearButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onAddIdentityClear));
			// The page holds only the button and the group. The identity controls are children of
			// the group, so their locations are relative to it and setEnabled's loop does not
			// reach them.
			this.setNewControls(new Control[] {changePasswordButton,
					addIdentityGroup});
			addIdentityGroup.setNewControls(new Control[] {addIdentityLabel,
					addIdentityUsernameLabel, 
					addIdentityUsernameEdit,
					addIdentityPasswordLabel, 
					addIdentityPasswordEdit, 
					addIdentityAddButton, 
					addIdentityClearButton});
			//}}
		}
		//}}
	}
}
