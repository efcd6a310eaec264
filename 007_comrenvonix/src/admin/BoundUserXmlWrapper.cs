/*
 * Holds a bound user's stored name and alias as settable properties, so an XML serializer can fill
 * it and toWrappedObject can rebuild the user. The rebuild goes through the name-and-alias
 * constructor, which lowercases the alias again and turns the name "default user" into the token.
 */
using System;
using com.renvonix.xml;
using com.ms.vjsharp.cor;

namespace com.renvonix.admin
{
	public class BoundUserXmlWrapper:XmlWrapperBase
	{
		private System.String userName;
		private System.String serverAlias;

		public BoundUserXmlWrapper(BoundUser boundUser)
		{
			// This keeps the name as stored, so the default user keeps its token whatever the
			// language calls it.
			userName = boundUser.getNonLocalizedUserName();
			serverAlias = boundUser.serverAlias;
		}
		/// <summary>
		/// Leaves both fields null until the properties are set.
		/// </summary>
		public BoundUserXmlWrapper()
		{
		}
		virtual public System.String ServerAlias
		{
			set
			{
				serverAlias = value;
			}
			
			get
			{
				return serverAlias;
			}
			
		}
		virtual public System.String UserName
		{
			set
			{
				userName = value;
			}
			
			get
			{
				return userName;
			}
			
		}
		public virtual BoundUser toWrappedObject()
		{
			return new BoundUser(userName, serverAlias);
		}

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
		public override System.String  ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
	}
}
