/*
 * Edits the messaging options stored in the Messaging.Options profile, together with the user's
 * email property. The constructor seeds defaults, then initializeMediatorVariables overwrites them
 * from the profile and the user status. Setters only change fields and mark pending changes.
 * commitPendingChanges writes the fields back, packing the popup and beep flags into one Received
 * Actions integer.
 */
namespace com.renvonix.messaging.client
{
	using System;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.renvonix.admin;
	using com.renvonix.admin.client;
	using com.renvonix.client;
	using com.renvonix.utils;
	using Throwable = java.lang.Throwable;

	public class MessagingOptionsMediator: ProfileMediator
	{
		/// <summary>
		/// Set true by every setter, even when the value does not change; reported by hasChanged.
		/// </summary>
		private bool pendingChanges;
		private bool onReceivedBeep;
		private bool onReceivedPopup;
		private int forwardWhen;
		private string emailAddress;
		public MessagingOptionsMediator()
			: base("Messaging.Options")
		{
			this.pendingChanges = false;
			this.onReceivedBeep = false;
			this.onReceivedPopup = true;
			this.forwardWhen = 0;
			this.initializeMediatorVariables();
			
		}
		
		/* bool */
		public virtual bool getOnReceivedBeep()
		{
			return this.onReceivedBeep;
		}

		public virtual bool getOnReceivedPopup()
		{
			return this.onReceivedPopup;
		}

		/* int */
		public virtual int getForwardWhen()
		{
			return this.forwardWhen;
		}

		/* string */
		public virtual string getEmailAddress()
		{
			return this.emailAddress;
		}

		/* Overrides ProfileMediator.hasChanged() */
		public override bool hasChanged()
		{
			return this.pendingChanges;
		}
		
		public virtual void setOnReceivedBeep(bool beep)
		{
			this.onReceivedBeep = beep;
			this.pendingChanges = true;
		}

		public virtual void setOnReceivedPopup(bool popup)
		{
			this.onReceivedPopup = popup;
			this.pendingChanges = true;
		}

		public virtual void setForwardWhen(int conditions)
		{
			this.forwardWhen = conditions;
			this.pendingChanges = true;
		}

		public virtual void setEmailAddress(string address)
		{
			this.emailAddress = address;
			this.pendingChanges = true;
		}

		public virtual bool isEmailAddressValid()
		{
			try
			{
				EmailHelper.validateEmailAddress(getEmailAddress());
				return true;
			}
			catch (InvalidEmailAddressException e)
			{
				return false;
			}
		}

		public override bool canCommit()
		{
			// Blocks a commit only when forwarding is on and the address fails validation; with
			// forwardWhen 0, any address, even an empty one, can be committed.
			return !(this.getForwardWhen() != 0 && !isEmailAddressValid());
		}

		[JavaFlags(4)]
		public override void commitPendingChanges()
		{
			// Bit 1 is popup and bit 2 is beep: popup and beep both on gives 3, beep alone gives
			// 2.
			int receivedActions = 0;
			if (this.onReceivedPopup)
			{
				receivedActions |= 1;
			}
			if (this.onReceivedBeep)
			{
				receivedActions |= 2;
			}
			((Profile)getValue()).setValue("Received Actions", new java.lang.Integer(receivedActions));
			((Profile)getValue()).setValue("Message Forwarding", new java.lang.Integer(this.forwardWhen));
			BoundUser user = ClientContext.getSingleton().getUserContext().getUser();
			UserStatus userStatus = null;
			// If the status lookup throws, the error is logged and the method returns. The profile
			// values are already set, but base.commitPendingChanges and noteChanges are skipped.
			try
			{
				userStatus = UserStatusContext.getSingleton().getUserStatus(user, true);
			}
			catch (Exception ex)
			{
				Throwable e = ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.logException(e);
				return;
			}
			if (userStatus != null)
			{
				// Works on a clone of the properties, keeping the old email property's attributes
				// (0 when there was none) and replacing only its value.
				UserProperties propMap = (UserProperties)userStatus.userProperties.MemberwiseClone();
				UserProperty oldEmail = propMap.getProperty(UserPropertyDefinition.PROPERTY_EMAIL);
				int attributes = ((oldEmail == null) ? 0 : oldEmail.attributes);
				UserProperty newEmail = new UserProperty(UserPropertyDefinition.PROPERTY_EMAIL, attributes, this.emailAddress);
				propMap.setProperty(newEmail);
				UserStatusContext.getSingleton().setUserProperties(propMap);
			}
			base.commitPendingChanges();
			this.noteChanges();
		}

		private void initializeMediatorVariables()
		{
			// A missing Received Actions value means popup on and beep off; a stored 2 means popup
			// off and beep on.
			java.lang.Integer receivedActions = (java.lang.Integer)((Profile)getValue()).getValue("Received Actions");
			if (receivedActions == null)
			{
				this.onReceivedPopup = true;
				this.onReceivedBeep = false;
			}
			else
			{
				this.onReceivedPopup = ((receivedActions.intValue() & 1) == 1);
				this.onReceivedBeep = ((receivedActions.intValue() & 2) == 2);
			}
			java.lang.Integer forwardValue = (java.lang.Integer)((Profile)getValue()).getValue("Message Forwarding");
			if (forwardValue == null)
			{
				this.forwardWhen = 0;
			}
			else
			{
				this.forwardWhen = forwardValue.intValue();
			}
			BoundUser user = ClientContext.getSingleton().getUserContext().getUser();
			UserStatus userStatus = null;
			try
			{
				userStatus = UserStatusContext.getSingleton().getUserStatus(user, true);
			}
			catch (Exception ex)
			{
				Throwable e = ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.logException(e);
			}
			if (userStatus != null)
			{
				UserProperty emailProperty = userStatus.userProperties.getProperty(UserPropertyDefinition.PROPERTY_EMAIL);
				// With no status, the address stays null because the constructor does not set it;
				// a status without an email property gives an empty string.
				this.emailAddress = ((emailProperty == null) ? "" : emailProperty.value);
			}
		}
	}
}
