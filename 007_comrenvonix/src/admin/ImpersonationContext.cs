/*
 * User context for impersonation. It wraps the identity user with the null peer end point and is
 * identified by a Guid.
 */
namespace com.renvonix.admin
{
	using IXmlSerializable = com.renvonix.xml.IXmlSerializable;
	using Guid = com.renvonix.utils.Guid;
	using JavaInterfacesAttribute = com.ms.vjsharp.cor.JavaInterfacesAttribute;

	[JavaInterfaces("1;com/renvonix/xml/IXmlSerializable;")]
	public sealed class ImpersonationContext : UserContext, IXmlSerializable
	{
		private const long serialVersionUID = 4;
		public readonly Guid identifier;

		public ImpersonationContext(BoundUser identityUser, Guid identifier) : base(identityUser
			, com.renvonix.net.PeerEndPoint.NULL_PEER_END_POINT)
		{
			this.identifier = identifier;
		}

		/// <summary>
		/// Leaves user, end point and identifier null, while Equals and GetHashCode need a non-null
		/// identifier.
		/// </summary>
		public ImpersonationContext() : base(null, null)
		{
			identifier = null;
		}

		public void  onXmlSerializedClassRegistration()
		{
		}

		/// <summary>
		/// Equality and hash use only identifier, so contexts for different users with the same
		/// Guid are equal.
		/// </summary>
		public override bool Equals(System.Object that)
		{
			bool tempBoolean;
			if (!(that is ImpersonationContext))
			{
				tempBoolean = false;
			}
			else
			{
				ImpersonationContext context = (ImpersonationContext)that;
				tempBoolean = context.identifier.Equals(identifier);
			}
			return tempBoolean;
		}

		public override int GetHashCode()
		{
			return identifier.GetHashCode();
		}
	}
}
