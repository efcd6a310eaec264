#if NET
using System.Runtime.CompilerServices;
#endif
using com;
using com.renvonix.objectWeb;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.admin.server
{
	public sealed class RoleKeyProducer : WebObjectKeyProducer
	{
		[JavaFlags(0)]
		public RoleKeyProducer()
			:base(Class.FromType(typeof(Role)))
		{
		}

		public override WebObjectKey makeKeyFor(object @object)
		{
			Role role = (Role) @object;
			return new WebObjectKey(keyClass, role);
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

	}
}
