/*
 * Holds the client's startup and sign-in progress as mutable state. This covers the step it is on
 * (initialize, identity, launch), the chosen user and password, the list of known identities and
 * several flags that steer the sign-in prompts. Identity lists are copied on the way in and on the
 * way out, so callers never share the stored Sequence. Partial identities pile up in a set and are
 * emptied when read.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util;

using com.renvonix.admin;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.renvonix.utils;

namespace com.renvonix.client
{
	public class ClientState
	{
		#region Constants

		// STATE_INITIALIZE => STATE_IDENTITY => STATE_LAUNCH
		[JavaFlags(24)]
		public const int STATE_INITIALIZE = 0;
		[JavaFlags(24)]
		public const int STATE_IDENTITY = 1;
		[JavaFlags(24)]
		public const int STATE_LAUNCH = 2;

		#endregion

		#region Member variables

		/// <summary>
		/// Fixed at construction. It is the only flag that no setter can change.
		/// </summary>
		private readonly bool canGoOnline;
		/// <summary>
		/// Pairs of user and password added by addPartialIdentity. getPartialIdentities empties the
		/// set.
		/// </summary>
		private readonly HashSet partialIdentitySet
			= new HashSet();
		/// <summary>
		/// Holds one of the STATE_ constants. setState does not check the value or the order.
		/// </summary>
		private int state
			= 0;

		private UserAndPassword userIdentity;
		private bool mayCancel;
		/// <summary>
		/// Stays null until setCurrentUserIdentities is called. getUserIdentities then returns
		/// null.
		/// </summary>
		private Sequence userIdentities;
		private bool hasStartupCompleted;
		private bool isAutoSignInEnabled;
        private bool tryToConnectAfterStartup;
		/// <summary>
		/// Starts true. Only setIsFirstSignInIteration changes it.
		/// </summary>
		private bool isFirstSignInIteration
			= true;
		private bool isUserWorkingOffline;
		private bool isFirstLaunch;

		#endregion

		#region Accessors

		public virtual bool getCanGoOnline()
		{
			bool tempBool;
			tempBool = canGoOnline;
			return tempBool;
		}

		public virtual BoundUser getCurrentUser()
		{
			return userIdentity != null ? userIdentity.user : null;
		}

		public virtual bool getHasStartupCompleted()
		{
			bool tempBool;
			tempBool = hasStartupCompleted;
			return tempBool;
		}

		public virtual bool getIsAutoSignInEnabled()
		{
			bool tempBool;
			tempBool = isAutoSignInEnabled;
			return tempBool;
		}

		public virtual bool getIsFirstLaunch()
		{
			bool tempBool;
			tempBool = isFirstLaunch;
			return tempBool;
		}

		public virtual bool getIsFirstSignInIteration()
		{
			bool tempBool;
			tempBool = isFirstSignInIteration;
			return tempBool;
		}

		public virtual bool getIsUserWorkingOffline()
		{
			bool tempBool;
			tempBool = isUserWorkingOffline;
			return tempBool;
		}

		public virtual bool getMayCancel()
		{
			bool tempBool;
			tempBool = mayCancel;
			return tempBool;
		}

		public virtual bool getTryToConnectAfterStartup()
		{
			bool tempBool;
			tempBool = tryToConnectAfterStartup;
			return tempBool;
		}

		/// <summary>
		/// Returns a clone, so a caller's changes do not reach the stored list.
		/// </summary>
		public virtual Sequence getUserIdentities()
		{
			Sequence sequence;
			if (userIdentities != null)
			{
				sequence = (Sequence)userIdentities.MemberwiseClone();
			}
			else
			{
				sequence = null;
			}
			return sequence;
		}
		[JavaFlags(0)]
		public virtual void addPartialIdentity(User user, string password)
		{
			partialIdentitySet.put(new Pair(user, password));
		}
		[JavaFlags(0)]
		public virtual Sequence getPartialIdentities()
		{
			Sequence sequence;
			// Copies the pairs into a new Array before the set is cleared, so the caller keeps
			// them after clear runs.
			com.fenvovio.jgl.Array identities = new com.fenvovio.jgl.Array();
			Enumeration identitiesEnum = partialIdentitySet.elements();
			while (identitiesEnum.hasMoreElements())
			{
				identities.add(identitiesEnum.nextElement());
			}
			// Make sure we don't enter into a recursive loop for bogus prompts.
			// Forget about the old ones.
			partialIdentitySet.clear();
			sequence = identities;
			return sequence;
		}
		[JavaFlags(0)]
		public virtual int getState()
		{
			int tempInt;
			tempInt = state;
			return tempInt;
		}
		[JavaFlags(0)]
		public virtual void selectFirstUserIdentity()
		{
			// With no list or an empty list, the current identity is left as it is.
			if (userIdentities != null && !userIdentities.isEmpty())
			{
				userIdentity = (UserAndPassword)userIdentities.at(0);
			}
		}
		[JavaFlags(0)]
		public virtual void setCurrentUserIdentities(Sequence userIdentities)
		{
			// Stores a clone of the list. A later change to the caller's list does not affect this
			// state.
			this.userIdentities = (Sequence)userIdentities.MemberwiseClone();
		}
		[JavaFlags(0)]
		public virtual UserAndPassword setDefaultUser()
		{
			// A new BoundUser with an empty password stands in when no identity is known.
			userIdentity = new UserAndPassword(new BoundUser(), "");
			
			UserAndPassword tempUserAndPassword;
			tempUserAndPassword = userIdentity;
			return tempUserAndPassword;
		}

		[JavaFlags(0)]
		public virtual void setFirstLaunch()
		{
			isFirstLaunch = true;
		}

		[JavaFlags(0)]
		public virtual void setHasStartupCompleted()
		{
			hasStartupCompleted = true;
		}

		public virtual void setIsFirstSignInIteration(bool isFirstSignInIteration)
		{
			this.isFirstSignInIteration = isFirstSignInIteration;
		}
		[JavaFlags(0)]
		public virtual void setIsUserWorkingOffline(bool isUserWorkingOffline)
		{
			this.isUserWorkingOffline = isUserWorkingOffline;
		}
		[JavaFlags(0)]
		public virtual void setMayCancel(bool mayCancel)
		{
			this.mayCancel = mayCancel;
		}
		[JavaFlags(0)]
		public virtual void setState(int state)
		{
			this.state = state;
		}
        [JavaFlags(0)]
        public virtual UserAndPassword setUserIdentity(BoundUser user, string password)
        {
            userIdentity = new UserAndPassword(user, password);
            UserAndPassword tempUserAndPassword;
            tempUserAndPassword = userIdentity;
            return tempUserAndPassword;
        }
		#endregion

		#region Constructor
		/// <summary>
		/// mayCancel, isUserWorkingOffline, hasStartupCompleted and isFirstLaunch start false, and
		/// the state starts at STATE_INITIALIZE.
		/// </summary>
		[JavaFlags(0)]
		public ClientState(bool canGoOnline, bool isAutoSignInEnabled, bool tryToConnectAfterStartup)
		{
			this.canGoOnline = canGoOnline;
			this.isAutoSignInEnabled = isAutoSignInEnabled;
			this.tryToConnectAfterStartup = tryToConnectAfterStartup;
		}
		#endregion

		#region Generated

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			object tempObject3_5;
			ObjectImpl.clone(this);
			tempObject3_5 = base.MemberwiseClone();
			return tempObject3_5;
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

        #endregion
    }
}
