/*
 * Represents a user name tied to a server alias, and normalises both when it is built. The alias
 * is lowercased, and the name "default user" in any case is stored as the internal default token.
 * A full "name@alias" string is split at the first '@'. A bare name takes the local alias from the
 * application context, except the default token, which gets no alias. Display methods swap the
 * token for a localized name and add "@alias" except for the default user, while the non-localized
 * forms keep the stored token. Equality compares base user data and alias, and the hash comes from
 * the display string.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.renvonix.xml;

namespace com.renvonix.admin
{
	
	/// <summary>
	/// BoundUser represents an instance of a user who is bound to a specific
	/// server alias.  These are valid (i.e. 'bound') only in the context of
	/// a specific alias.  Though an ordinary <code>User</code> may be converted to
	/// a <code>BoundUser</code> by concatenating '@' and the server alias to their
	/// names, this lacks understanding and is NOT valid.  One "knows a BoundUser if
	/// one sees it". This is necessary to support no-host server operations.
	/// </summary>
 
	[Serializable]
	[JavaInterfaces("1;com/renvonix/xml/IXmlSerializable;")]
	public class BoundUser : User, IXmlSerializable
	{
		public const int OBJECT_CLASS_ID = 0;
		public const char SEPARATOR_CHAR = '@';
		public const System.String DEFAULT_NAME = "default user";
		public const System.String DEFAULT_USER_TOKEN = "$$DefaultUser$$";

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override System.Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
		
		
		private const long serialVersionUID = 3L;
		public readonly System.String serverAlias;
		
		public BoundUser(User user, System.String serverAlias) : base(null, BoundUser.processName(user.getUserName()))
		{
			this.serverAlias = StringImpl.toLowerCase(serverAlias);
		}
		
		public BoundUser(System.String userName, System.String serverAlias) : base(null, BoundUser.processName(userName))
		{
			this.serverAlias = StringImpl.toLowerCase(serverAlias);
		}
		
		public BoundUser(System.String fullName) : base(null, BoundUser.processName(BoundUser.extractUserName(fullName)))
		{
			this.serverAlias = StringImpl.toLowerCase(BoundUser.extractServerAlias(fullName));
		}
		
		public BoundUser() : base(null, DEFAULT_USER_TOKEN)
		{
			serverAlias = "";
		}
		
		/* Implementation of the IXmlSerializable interface */

		public virtual void  onXmlSerializedClassRegistration()
		{
		}
		
		/// <summary>
		/// Maps the localized default-user name, compared without case, back to the token so that
		/// text naming the default user resolves to the stored form; any other name passes through
		/// unchanged.
		/// </summary>
		public static System.String replaceWithTagIfDefaultUser(System.String name)
		{
			System.String defaultUserName = LString.getLocalizedString("DOM_DEFAULT_USER");
			if (StringImpl.equalsIgnoreCase(name, defaultUserName))
				name = DEFAULT_USER_TOKEN;
			return name;
		}
		
		/// <summary>
		/// An exact alias comparison is enough here because the constructors store the alias
		/// lowercased.
		/// </summary>
		public override System.Boolean Equals(System.Object that)
		{
			return (that is BoundUser) && (base.Equals(that)) && (StringImpl.equals(((BoundUser) that).serverAlias, serverAlias));
		}
		
		public virtual System.String getNonLocalizedUserName()
		{
			return base.getUserName();
		}
		
		/// <summary>
		/// The default user shows the localized name, so this value depends on the language;
		/// getNonLocalizedUserName gives the stored token.
		/// </summary>
		public override System.String getUserName()
		{
			return (!isDefaultUser())?base.getUserName():LString.getLocalizedString("DOM_DEFAULT_USER");
		}
		
		/// <summary>
		/// Hashes the display string, so the result follows both the name and the alias, and for
		/// the default user also the current language.
		/// </summary>
		public override int GetHashCode()
		{
			return StringImpl.hashCode(ToString());
		}
		
		public virtual bool isDefaultUser()
		{
			return StringImpl.equalsIgnoreCase(base.getUserName(), DEFAULT_USER_TOKEN);
		}
		
		public virtual System.String toNonLocalizedString()
		{
			System.String s = getNonLocalizedUserName();
			if (StringImpl.length(serverAlias) > 0)
				s = new System.Text.StringBuilder().Append(s).Append(SEPARATOR_CHAR).Append(serverAlias).ToString();
			return s;
		}

		/// <summary>
		/// Returns the bare name when the alias is empty or equals the context's alias exactly,
		/// otherwise name@alias; e.g. alias "main" on server "main" gives "Ann". The context value
		/// is not lowercased before the comparison.
		/// </summary>
		public virtual System.String toShortestString()
		{
			System.String localServerAlias = (System.String) ApplicationContext.getSingleton().getInstanceProperty("ServerAlias");
			return ((StringImpl.length(serverAlias) == 0) || (StringImpl.equals(serverAlias, localServerAlias)))?getUserName():ToString();
		}
		
		public override System.String ToString()
		{
			System.String s = getUserName();
			// semantically meaningless to append default user's "server-alias"
			if (!isDefaultUser())
			{
				if (StringImpl.length(serverAlias) > 0)
					s = new System.Text.StringBuilder().Append(s).Append(SEPARATOR_CHAR).Append(serverAlias).ToString();
			}
			return s;
		}
		
		public virtual BoundUserXmlWrapper toXmlWrapper()
		{
			return new BoundUserXmlWrapper(this);
		}
		
		private static System.String extractServerAlias(System.String boundName)
		{
			int index = StringImpl.indexOf(boundName, SEPARATOR_CHAR);
			System.String userName = null;
			System.String serverAlias = null;
			if (index == - 1)
			{
				userName = boundName;
				// A bare name takes this server's alias from the application context, unless it is
				// the default token.
				serverAlias = (!StringImpl.equalsIgnoreCase(userName, DEFAULT_USER_TOKEN))?(System.String) ApplicationContext.getSingleton().getInstanceProperty("ServerAlias"):"";
			}
			else
			{
				userName = StringImpl.substring(boundName, 0, index);
				// Everything after the first '@' becomes the alias, including any further '@'.
				serverAlias = (!StringImpl.equalsIgnoreCase(userName, DEFAULT_USER_TOKEN))?StringImpl.substring(boundName, index + 1, StringImpl.length(boundName)):"";
			}
			// Returns "" rather than null when the context holds no alias.
			return serverAlias != null?serverAlias:"";
		}
		
		private static System.String extractUserName(System.String boundName)
		{
			int index = StringImpl.indexOf(boundName, SEPARATOR_CHAR);
			return (index != - 1)?StringImpl.substring(boundName, 0, index):boundName;
		}
		
		/// <summary>
		/// Only the readable default name is turned into the token; null passes through unchanged.
		/// </summary>
		private static System.String processName(System.String boundName)
		{
			return (((boundName != null) && (StringImpl.equalsIgnoreCase(boundName, DEFAULT_NAME)))?DEFAULT_USER_TOKEN:boundName);
		}
	}
}
