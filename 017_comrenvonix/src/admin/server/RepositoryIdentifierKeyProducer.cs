#if NET
using System.Runtime.CompilerServices;
#endif
using com;
using com.renvonix.objectWeb;
using com.renvonix.repository;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.admin.server
{
	public sealed class RepositoryIdentifierKeyProducer : WebObjectKeyProducer
	{
		[JavaFlags(0)]
		public RepositoryIdentifierKeyProducer()
			:base(Class.FromType(typeof(RepositoryIdentifier)))
		{
		}

		public override WebObjectKey makeKeyFor(object @object)
		{
			RepositoryIdentifier item = (RepositoryIdentifier) @object;
			return new WebObjectKey(keyClass, item);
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
