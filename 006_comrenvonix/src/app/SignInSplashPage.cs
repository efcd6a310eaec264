/*
 * Collects a user name and password on a modal splash page and hands them to the caller through
 * getUser, getPassword and getResetPassword once the page closes. From the top down, onAddControls
 * lays out an optional red failure message, the name and password rows, a reset-password link and,
 * when a registration URL is published, an account link. Typing in the name combo runs
 * onUsernameChanged, which may fill the password from a stored identity and then calls
 * updateControls to enable OK and the reset link. Typing a password runs updateControls alone.
 * onExitModal validates and stores the entered values, and a reset-password click reuses result 1,
 * so it passes through the same check.
 */
namespace com.renvonix.app
{
	public class SignInSplashPage : com.renvonix.executive.SplashPage
	{
		private const System.String RESOURCE_REGISTRATION_URL = "RegistrationUrl";
		/// <summary>
		/// These link texts are fetched once, when the class is initialized, so they keep whatever
		/// localized text was available at that moment.
		/// </summary>
		private static readonly System.String RESET_PASSWORD_TEXT = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LogonDialog_RESET_PASSWORD_TEXT");
		private static readonly System.String REGISTRATION_TEXT = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LogonDialog_REGISTRATION_TEXT");
		/// <summary>
		/// Layout limits: the combo and password field are never wider than 150, the label column
		/// is at least 80 wide, and 5 separates a label from its field.
		/// </summary>
		private const int MAX_USER_EDIT_WIDTH = 150;
		private const int MIN_USER_LABEL_WIDTH = 80;
		private const int SPACING = 5;
		private readonly com.renvonix.utils.User originalUser;
		private readonly System.String previousFailureMessage;
		private readonly com.renvonix.client.ClientState clientState;
		private readonly com.renvonix.executive.SplashTextArea infoLabel = new com.renvonix.executive.SplashTextArea();
		private readonly com.renvonix.ui.FlatComboBox userNameCombo = new com.renvonix.ui.FlatComboBox();
		private readonly com.renvonix.ui.FlatEdit userNameEdit = new com.renvonix.ui.FlatEdit();
		private readonly com.renvonix.ui.FlatEdit passwordEdit = new com.renvonix.ui.FlatEdit();
		private readonly com.renvonix.ui.FlatLabel userNameLabel = new com.renvonix.ui.FlatLabel();
		private readonly com.renvonix.ui.FlatLabel passwordLabel = new com.renvonix.ui.FlatLabel();
		private readonly com.renvonix.ui.HyperLabel resetPasswordButton = new com.renvonix.ui.HyperLabel();
		private readonly com.renvonix.ui.HyperLabel getAccountLinkButton = new com.renvonix.ui.HyperLabel();
		private com.renvonix.executive.SplashButton okButton;
		private com.renvonix.executive.SplashButton cancelButton;
		private com.renvonix.executive.SplashButton workOfflineButton;
		private com.renvonix.executive.SplashButton exitButton;
		/// <summary>
		/// Results read by the caller after the page closes. They stay null or false unless
		/// onExitModal or onResetPassword sets them.
		/// </summary>
		private com.renvonix.utils.User user = null;
		private System.String password = null;
		private bool resetPassword = false;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SignInSplashPage(com.renvonix.utils.User originalUser, System.String previousFailureMessage, com.renvonix.client.ClientState clientState) : base(true, 32)
		{
			this.originalUser = originalUser;
			this.previousFailureMessage = previousFailureMessage;
			this.clientState = clientState;
		}
		
		public override void onAddControls()
		{
			// This graphics object, taken from the reset link, measures both link texts. It is
			// disposed in finally even if the layout throws.
			com.ms.wfc.ui.Graphics graphics = this.resetPasswordButton.createGraphics();
			try
			{
				this.okButton = new com.renvonix.executive.SplashButton(com.renvonix.executive.locale.LString.getLocalizedString("EXECUTIVE_BUTTON_TEXT_OK"), 1, 1);
				this.addSplashButton(this.okButton);
				// When cancelling is allowed, a Cancel button with result 2 is shown; otherwise a
				// button with result 8 takes its place.
				if (this.clientState.getMayCancel())
				{
					this.cancelButton = new com.renvonix.executive.SplashButton(com.renvonix.executive.locale.LString.getLocalizedString("EXECUTIVE_BUTTON_TEXT_CANCEL"), 2, 2);
					this.addSplashButton(this.cancelButton);
				}
				else
				{
					this.workOfflineButton = new com.renvonix.executive.SplashButton(com.renvonix.executive.locale.LString.getLocalizedString("EXECUTIVE_BUTTON_TEXT_OFFLINE"), 16, 8);
					this.addSplashButton(this.workOfflineButton);
				}
				this.exitButton = new com.renvonix.executive.SplashButton(com.renvonix.executive.locale.LString.getLocalizedString("EXECUTIVE_BUTTON_TEXT_EXIT"), 2, 32);
				if (!this.clientState.getHasStartupCompleted())
				{
					this.addSplashButton(this.exitButton);
				}
				com.ms.wfc.ui.Point pageLocation = this.getPageLocation();
				com.ms.wfc.ui.Point pageSize = this.getPageSize();
				int x = pageLocation.x;
				int y = pageLocation.y;
				// infoText stays null when there is no earlier failure message, and then the info
				// label is neither sized nor added.
				System.String infoText = null;
				if (this.previousFailureMessage != null)
				{
					if (infoText == null)
					{
						infoText = "";
					}
					infoText = new java.lang.StringBuffer().append(infoText).append(this.previousFailureMessage).append(" ").ToString();
				}
				if (infoText != null)
				{
					// Height reserved below the message for the sign-in rows: four standard
					// spacings plus five font heights. With spacing 5 and font height 13 that is
					// 20 + 65 = 85, so a page 200 high leaves 115, and a message measuring 150
					// high is clipped to 115.
					int signInControlsHeight = this.getStandardSpacing();
					signInControlsHeight += this.getFontHeight();
					signInControlsHeight += this.getStandardSpacing();
					signInControlsHeight += this.getFontHeight();
					signInControlsHeight += this.getStandardSpacing();
					signInControlsHeight += this.getFontHeight();
					signInControlsHeight += this.getStandardSpacing();
					signInControlsHeight += this.getFontHeight();
					signInControlsHeight += this.getFontHeight();
					int availableHeight = pageSize.y - signInControlsHeight;
					com.ms.wfc.ui.Point infoTextSize = this.getTextSize(false, infoText, pageSize.x);
					int infoHeight = java.lang.Math.min(availableHeight, infoTextSize.y);
					((com.ms.wfc.ui.Control)this.infoLabel).setLocation(x, y);
					((com.ms.wfc.ui.Control)this.infoLabel).setSize(pageSize.x, infoHeight);
					((com.ms.wfc.ui.Control)this.infoLabel).setTabStop(false);
					this.addControl((com.ms.wfc.ui.Control)this.infoLabel);
					this.infoLabel.setText(infoText);
					this.infoLabel.setForeColor(com.ms.wfc.ui.Color.RED);
					// The next row starts two spacings below the message's actual height.
					y += ((com.ms.wfc.ui.Control)this.infoLabel).getSize().y + 2 * this.getStandardSpacing();
				}
				System.String userNameText = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LogonDialog_25");
				System.String passwordText = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LogonDialog_26");
				com.ms.wfc.ui.Point userNameTextSize = this.getTextSize(true, userNameText);
				com.ms.wfc.ui.Point passwordTextSize = this.getTextSize(true, passwordText);
				// The label column is as wide as the wider label text, but never under 80; the
				// fields get the rest after 5 of spacing, capped at 150. With a page 260 wide and
				// labels 90 wide, 260 - 95 = 165, so the fields are 150; with labels 120 wide,
				// they get 135.
				int labelWidth = MIN_USER_LABEL_WIDTH;
				if (userNameTextSize.x > labelWidth)
				{
					labelWidth = userNameTextSize.x;
				}
				if (passwordTextSize.x > labelWidth)
				{
					labelWidth = passwordTextSize.x;
				}
				int availableEditWidth = pageSize.x - (labelWidth + SPACING);
				int editWidth = java.lang.Math.min(MAX_USER_EDIT_WIDTH, availableEditWidth);
				((com.ms.wfc.ui.Control)this.userNameLabel).setLocation(x, y);
				((com.ms.wfc.ui.Control)this.userNameLabel).setSize(labelWidth, this.getFontHeight());
				((com.ms.wfc.ui.Control)this.userNameLabel).setTabStop(false);
				((com.ms.wfc.ui.Control)this.userNameLabel).setText(userNameText);
				this.userNameLabel.setNormalFont(this.getNormalFont());
				this.userNameLabel.setBoldFont(this.getBoldFont());
				this.addControl((com.ms.wfc.ui.Control)this.userNameLabel);
				((com.ms.wfc.ui.Control)this.userNameCombo).setLocation(x + labelWidth + SPACING, y);
				((com.ms.wfc.ui.Control)this.userNameCombo).setSize(editWidth, this.getFontHeight());
				((com.ms.wfc.ui.Control)this.userNameCombo).setTabIndex(0);
				this.userNameCombo.setCaptionLabel(this.userNameLabel);
				this.userNameCombo.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onUsernameChanged"));
				this.userNameCombo.setSorted(true);
				com.renvonix.client.UserAndPassword firstIdentity = null;
				// After startup the combo is enabled but not filled. Before startup it lists each
				// stored identity's name once and keeps the first identity as the fallback name;
				// this branch leaves the enabled state as it was.
				if (this.clientState.getHasStartupCompleted())
				{
					((com.ms.wfc.ui.Control)this.userNameCombo).setEnabled(true);
				}
				else if (this.clientState.getUserIdentities() != null && !this.clientState.getUserIdentities().isEmpty())
				{
					firstIdentity = (com.renvonix.client.UserAndPassword)this.clientState.getUserIdentities().front();
					com.fenvovio.jgl.HashSet userNames = new com.fenvovio.jgl.HashSet();
					java.util.Enumeration identities = this.clientState.getUserIdentities().elements();
					while (identities.hasMoreElements())
					{
						com.renvonix.client.UserAndPassword identity = (com.renvonix.client.UserAndPassword)identities.nextElement();
						System.String identityUserName = identity.user.getUserName();
						// A null return from put is taken to mean a new name, so each name is
						// added to the combo only once.
						if (userNames.put(identityUserName) == null)
						{
							this.userNameCombo.addItem(identityUserName);
						}
					}
				}
				this.addControl((com.ms.wfc.ui.Control)this.userNameCombo);
				// originalUser's name takes precedence over the first stored identity; with
				// neither, the combo text is not set here.
				if ((object)this.originalUser != null)
				{
					((com.ms.wfc.ui.Control)this.userNameCombo).setText(this.originalUser.getUserName());
				}
				else if (firstIdentity != null)
				{
					((com.ms.wfc.ui.Control)this.userNameCombo).setText(firstIdentity.user.getUserName());
				}
				y += ((com.ms.wfc.ui.Control)this.userNameCombo).getSize().y + this.getStandardSpacing();
				((com.ms.wfc.ui.Control)this.passwordLabel).setLocation(x, y);
				((com.ms.wfc.ui.Control)this.passwordLabel).setSize(labelWidth, this.getFontHeight());
				((com.ms.wfc.ui.Control)this.passwordLabel).setTabStop(false);
				this.passwordLabel.setNormalFont(this.getNormalFont());
				this.passwordLabel.setBoldFont(this.getBoldFont());
				((com.ms.wfc.ui.Control)this.passwordLabel).setText(passwordText);
				this.addControl((com.ms.wfc.ui.Control)this.passwordLabel);
				((com.ms.wfc.ui.Control)this.passwordEdit).setLocation(x + labelWidth + SPACING, y);
				((com.ms.wfc.ui.Control)this.passwordEdit).setSize(editWidth, this.getFontHeight());
				((com.ms.wfc.ui.Control)this.passwordEdit).setTabIndex(1);
				this.passwordEdit.setPasswordChar('*');
				this.passwordEdit.setCaptionLabel(this.passwordLabel);
				// Typing a password only re-runs the enable checks; it does not look up stored
				// identities.
				this.passwordEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler((object)this, "updateControls"));
				this.addControl((com.ms.wfc.ui.Control)this.passwordEdit);
				y += ((com.ms.wfc.ui.Control)this.passwordEdit).getSize().y + this.getStandardSpacing();
				this.resetPasswordButton.setLocation(x, y);
				com.ms.wfc.ui.Point linkSize = graphics.getTextSize(com.renvonix.app.SignInSplashPage.RESET_PASSWORD_TEXT);
				this.resetPasswordButton.setSize(linkSize);
				this.resetPasswordButton.setText(com.renvonix.app.SignInSplashPage.RESET_PASSWORD_TEXT);
				this.resetPasswordButton.setTabIndex(2);
				this.resetPasswordButton.setTextAlign(0);
				this.resetPasswordButton.addOnClick(new com.ms.wfc.core.EventHandler((object)this, "onResetPassword"));
				this.addControl((com.ms.wfc.ui.Control)this.resetPasswordButton);
				y += this.resetPasswordButton.getSize().y + this.getStandardSpacing();
				// The registration link needs both a stored-identity list and a non-empty
				// RegistrationUrl discovery property. The property is registered before it is
				// read.
				if (this.clientState.getUserIdentities() != null)
				{
					com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
					clientContext.registerStaticDiscoveryProperty(RESOURCE_REGISTRATION_URL);
					System.String registrationUrl = clientContext.getStaticDiscoveryProperty(RESOURCE_REGISTRATION_URL);
					if (registrationUrl != null && com.ms.vjsharp.lang.StringImpl.length(registrationUrl) > 0)
					{
						this.getAccountLinkButton.setLocation(x, y);
						linkSize = graphics.getTextSize(com.renvonix.app.SignInSplashPage.REGISTRATION_TEXT);
						this.getAccountLinkButton.setSize(linkSize);
						this.getAccountLinkButton.setText(com.renvonix.app.SignInSplashPage.REGISTRATION_TEXT);
						this.getAccountLinkButton.setTabStop(true);
						this.getAccountLinkButton.setTabIndex(3);
						this.getAccountLinkButton.setTextAlign(0);
						this.getAccountLinkButton.SetUrl(registrationUrl);
						this.addControl((com.ms.wfc.ui.Control)this.getAccountLinkButton);
					}
				}
			}
			finally
			{
				graphics.dispose();
			}
			// Runs once after layout, so a preset name can pull in its stored password and the OK
			// and reset-link states match the initial text. Focus then goes to the combo if it is
			// enabled, and to the password field otherwise.
			this.onUsernameChanged(null, null);
			if (((com.ms.wfc.ui.Control)this.userNameCombo).getEnabled())
			{
				((com.ms.wfc.ui.Control)this.userNameCombo).focus();
			}
			else
			{
				((com.ms.wfc.ui.Control)this.passwordEdit).focus();
			}
		}
		
		public override bool onExitModal(int result)
		{
			switch (result)
			{
				// The trimmed name and password are stored, then checkCurrentIdentity rebuilds
				// them; a false result keeps the page open. A reset-link click also arrives here
				// as result 1.
				case 1: 
					this.user = new com.renvonix.utils.User(null, com.ms.vjsharp.lang.StringImpl.trim(this.userNameCombo.getText()));
					this.password = com.ms.vjsharp.lang.StringImpl.trim(this.passwordEdit.getText());
					if (!this.checkCurrentIdentity())
					{
						return false;
					}
					break;
				
				// Returns the original user unchanged. The password keeps its earlier value, which
				// is null unless it was set before.
				case 8: 
					this.user = this.originalUser;
					break;
			}
			// Every other result closes the dialog. For results other than 1 and 8, the user and
			// password stay as they were.
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual System.String getPassword()
		{
			return this.password;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool getResetPassword()
		{
			return this.resetPassword;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.utils.User getUser()
		{
			return this.user;
		}
		
		/// <summary>
		/// Rejects an empty name and any name with '@' (character 64) first or last; otherwise it
		/// keeps only the part before the first '@'. For "ab@cd", atIndex is 2, below 5 - 1, so the
		/// user becomes "ab"; for "ab@", atIndex 2 reaches 3 - 1 and the check fails.
		/// </summary>
		private bool checkCurrentIdentity()
		{
			System.String userName = com.ms.vjsharp.lang.StringImpl.trim(this.userNameCombo.getText());
			if (com.ms.vjsharp.lang.StringImpl.length(userName) == 0)
			{
				return false;
			}
			int atIndex = com.ms.vjsharp.lang.StringImpl.indexOf(userName, 64);
			if (atIndex != -1)
			{
				if (atIndex == 0 || atIndex >= com.ms.vjsharp.lang.StringImpl.length(userName) - 1)
				{
					return false;
				}
				userName = com.ms.vjsharp.lang.StringImpl.substring(userName, 0, atIndex);
			}
			this.user = new com.renvonix.utils.User(null, userName);
			this.password = com.ms.vjsharp.lang.StringImpl.trim(this.passwordEdit.getText());
			return true;
		}
		
		private void onResetPassword(object sender, com.ms.wfc.core.Event @event)
		{
			// Sets the flag and closes with OK's result, so the caller sees result 1 and must
			// check getResetPassword to tell a reset request from a sign-in.
			this.resetPassword = true;
			this.exitModal(1);
		}
		
		private void onUsernameChanged(object sender, com.ms.wfc.core.Event @event)
		{
			System.String userName = com.ms.vjsharp.lang.StringImpl.trim(this.userNameCombo.getText());
			// The password is filled only when remembering passwords is on, the name is non-empty
			// and an identity list exists. The first identity whose name matches, ignoring case,
			// supplies it.
			if (com.renvonix.app.OfflineIdentityManager.getSingleton().getRememberPassword() && com.ms.vjsharp.lang.StringImpl.length(userName) > 0 && this.clientState.getUserIdentities() != null)
			{
				java.util.Enumeration identities = this.clientState.getUserIdentities().elements();
				while (identities.hasMoreElements())
				{
					com.renvonix.client.UserAndPassword identity = (com.renvonix.client.UserAndPassword)identities.nextElement();
					if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(userName, identity.user.getUserName()))
					{
						((com.ms.wfc.ui.Control)this.passwordEdit).setText(identity.password);
						break;
					}
				}
			}
			this.updateControls(null, null);
		}
		
		private void updateControls(object sender, com.ms.wfc.core.Event @event)
		{
			System.String userName = com.ms.vjsharp.lang.StringImpl.trim(this.userNameCombo.getText());
			// OK needs a non-empty trimmed name. The reset link is enabled only for a name that
			// matches a stored identity, ignoring case, and is left as it was when there is no
			// identity list.
			this.okButton.setEnabled(com.ms.vjsharp.lang.StringImpl.length(userName) > 0);
			if (this.clientState.getUserIdentities() != null)
			{
				bool knownUser = false;
				java.util.Enumeration identities = this.clientState.getUserIdentities().elements();
				while (identities.hasMoreElements())
				{
					com.renvonix.client.UserAndPassword identity = (com.renvonix.client.UserAndPassword)identities.nextElement();
					if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(identity.user.getUserName(), userName))
					{
						knownUser = true;
						break;
					}
				}
				((com.renvonix.ui.FlatBase)this.resetPasswordButton).setEnabled(knownUser);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
