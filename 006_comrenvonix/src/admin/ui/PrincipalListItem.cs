/*
 * List entry that wraps a principal target, such as a BoundUser, for a PrincipalListView. Equality
 * and hashing follow the target, so two items for the same target match. Display text, icon and
 * tooltip are computed from current user status each time they are asked for. refreshIcon and
 * refreshText push those fresh values into the item.
 */
using System;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.ui;
using com.renvonix.client;
using com.renvonix.admin.client;
using com.renvonix.executive.locale;
using com.ms.vjsharp.lang;
using com.ms.wfc.ui;

namespace com.renvonix.admin.ui
{
	public class PrincipalListItem : ListItem
	{
		/// <summary>
		/// Back-reference set by PrincipalListView.addItem; MemberwiseClone does not copy it.
		/// </summary>
		public PrincipalListView parent;

        /// <summary>
        /// Looked up once when the class is initialized, and used whenever no published full name
        /// is available.
        /// </summary>
        private static readonly string UNPUBLISHED_NAME = LString.getLocalizedString("RENVONIX_UNPUBLISHED_NAME");

		private object target;
		public PrincipalListItem(object target)
		{
			this.target = target;
		}
		
		/// <summary>
		/// Makes a new item sharing the same target; the parent back-reference is not carried over.
		/// </summary>
		public override object MemberwiseClone()
		{
			return new PrincipalListItem(this.target);
		}
		/// <summary>
		/// Items are equal when the other object is a PrincipalListItem whose target equals this
		/// target.
		/// </summary>
		public override bool Equals(object that)
		{

			PrincipalListItem principalListItem;
			bool result;
			if (!(that is PrincipalListItem))
			{
				result = false;
			}
			else
			{
				principalListItem = (PrincipalListItem)that;
				result = principalListItem.target.Equals(target);
			}
			return result;
		}
		/// <summary>
		/// The icon follows the target's current state through SecurityIconsHelper, and refreshIcon
		/// re-applies it.
		/// </summary>
		public override int getImageIndex()
		{
			return SecurityIconsHelper.getIconIndexForObject(this.target);
		}
		public virtual object getTarget()
		{
			return this.target;
		}
		public override System.String getText()
		{
			return this.ToString();
		}
		/// <summary>
		/// String targets are hashed with the string hash and all others with the object hash,
		/// matching Equals on the target.
		/// </summary>
		public override int GetHashCode()
		{
			object obj = this.target;
			int result = (!(obj is string)) ? ObjectImpl.hashCode(obj) : StringImpl.hashCode((string)obj);
		    return result;
		}
		/// <summary>
		/// For a user, this is the shortest name, combined with the formatted transfer rate through
		/// RENVONIX_BRAC when the rate is above zero. If the rate lookup fails, the plain name is
		/// used.
		/// </summary>
		public override System.String ToString()
		{
			System.String result;
			if (target is BoundUser)
			{
                BoundUser boundUser = (BoundUser)this.target;
				System.String shortestName = boundUser.toShortestString();
				try
				{
					long peerEffectiveTransferRate = UserStatusContext.getSingleton().getPeerEffectiveTransferRate(boundUser, false, null);
					if (peerEffectiveTransferRate > 0L)
					{
						shortestName = LString.getLocalizedString("RENVONIX_BRAC", shortestName, Net.formatTransferRate(peerEffectiveTransferRate));
					}
				}
				catch (Exception)
				{
				}
				result = shortestName;
			}
			else
			{
				result = this.target.ToString();
			}
			return result;
		}
		public virtual void refreshIcon()
		{
			setImageIndex(getImageIndex());
		}
		public virtual void refreshText()
		{
			setText(ToString());
		}
        /// <summary>
        /// Returns null for non-user targets. For users, the full-name property is shown only when
        /// it is present, has attribute bit 2 set and is non-blank after trimming. Attributes 3
        /// passes (3 &amp; 2 == 2), while attributes 1 or a value of only spaces falls back to
        /// UNPUBLISHED_NAME. Any exception is logged and also yields UNPUBLISHED_NAME.
        /// </summary>
        public virtual string getToolTipText()
        {
            string result;
            if (!(this.target is BoundUser))
            {
                result = null;
            }
            else
            {
                BoundUser boundUser = (BoundUser)this.target;
                try
                {
                    UserStatusContext singleton = UserStatusContext.getSingleton();
                    // Assistant targets choose whose name to show. If this client is that
                    // assistant, the logged-in user's name is used. If no user is assigned, a
                    // next-available message with the group name is shown. Otherwise the assigned
                    // user's name is used.
                    if (boundUser is RenvonixAssistant)
                    {
                        RenvonixAssistant renvonixAssistant = (RenvonixAssistant)boundUser;
                        if (UserStatusContext.getSingleton().amIAnRenvonixAssistant(renvonixAssistant))
                        {
                            BoundUser user = ClientContext.getSingleton().getUserContext().getUser();
                            UserProperty property = singleton.getUserStatus(user, true).userProperties.getProperty(UserPropertyDefinition.PROPERTY_FULL_NAME);
                            result = ((property == null || (property.attributes & 2) != 2 || property.value == null || StringImpl.length(StringImpl.trim(property.value)) <= 0) ? 
                            PrincipalListItem.UNPUBLISHED_NAME : property.value);
                            return result;
                        }
                        if (!UserStatusContext.getSingleton().isRenvonixAssistantAssigned(renvonixAssistant))
                        {
                            result = LString.getLocalizedString("RENVONIX_NEXT_AVAILABLE_0", renvonixAssistant.getGroupName());
                            return result;
                        }
                        // Uses the user returned by assignRenvonixAssistantUser and applies the
                        // same full-name rule to it.
                        BoundUser assistantUser = singleton.assignRenvonixAssistantUser(renvonixAssistant);
                        UserProperty property2 = singleton.getUserStatus(assistantUser, true).userProperties.getProperty(UserPropertyDefinition.PROPERTY_FULL_NAME);
                        result = ((property2 == null || (property2.attributes & 2) != 2 || property2.value == null || StringImpl.length(StringImpl.trim(property2.value)) <= 0) ?
                        PrincipalListItem.UNPUBLISHED_NAME : property2.value);
                        return result;
                    }
                    else
                    {
                        // Plain users that fail the full-name rule fall through to
                        // UNPUBLISHED_NAME below.
                        UserProperty property3 = singleton.getUserStatus(boundUser, true).userProperties.getProperty(UserPropertyDefinition.PROPERTY_FULL_NAME);
                        if (property3 != null && (property3.attributes & 2) == 2 && property3.value != null && StringImpl.length(StringImpl.trim(property3.value)) > 0)
                        {
                            result = property3.value;
                            return result;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ApplicationContext.logException(ThrowableWrapper.wrapThrowable(ex));
                }
                result = PrincipalListItem.UNPUBLISHED_NAME;
            }
            return result;
        }
    }
}
