/*
 * XML form of an ImpersonationContext. It copies the context's user and identifier into mutable
 * fields, exposes them as wrapper properties, and rebuilds a context with toWrappedObject.
 */
namespace com.renvonix.admin
{
	using Guid = com.renvonix.utils.Guid;
	using GuidXmlWrapper = com.renvonix.utils.GuidXmlWrapper;
	using XmlWrapperBase = com.renvonix.xml.XmlWrapperBase;
	using JavaFlagsAttribute = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaThrownExceptionsAttribute = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;

	public class ImpersonationContextXmlWrapper : XmlWrapperBase
	{
		private BoundUser user;
		private Guid identifier;

		public ImpersonationContextXmlWrapper(ImpersonationContext impersonationContext)
		{
			user = impersonationContext.getUser();
			identifier = impersonationContext.identifier;
		}

		/// <summary>
		/// Both fields stay null until the setters run, so calling toWrappedObject earlier yields a
		/// context with a null user and identifier.
		/// </summary>
		public ImpersonationContextXmlWrapper()
		{
		}

		public virtual BoundUserXmlWrapper User
		{
			// Each get builds a new wrapper around the current user, while the setter unwraps its
			// value, which must not be null.
			get
			{
				BoundUserXmlWrapper tempBoundUserXmlWrapper;
				tempBoundUserXmlWrapper = new BoundUserXmlWrapper(user);
				return tempBoundUserXmlWrapper;
			}
			set
			{
				user = value.toWrappedObject();
			}
		}

		public virtual GuidXmlWrapper Identifier
		{
			// Like User, each get wraps the current identifier anew.
			get
			{
				GuidXmlWrapper tempGuidXmlWrapper;
				tempGuidXmlWrapper = new GuidXmlWrapper(identifier);
				return tempGuidXmlWrapper;
			}
			set
			{
				identifier = value.toWrappedObject();
			}
		}

		/// <summary>
		/// Builds a new context on each call, and since the identifier carries over, the result
		/// equals the source context under ImpersonationContext.Equals.
		/// </summary>
		public virtual ImpersonationContext toWrappedObject()
		{
			ImpersonationContext tempImpersonationContext;
			tempImpersonationContext = new ImpersonationContext(user, identifier);
			return tempImpersonationContext;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual System.Object MemberwiseClone()
		{
			System.Object tempObject;
			object tempObject2;
			tempObject2 = this;
			ObjectImpl.clone(tempObject2);
			tempObject = base.MemberwiseClone();
			return tempObject;
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String tempString;
			tempString = ObjectImpl.jloToString(this);
			return tempString;
		}
	}
}
