#if NET
using System.Runtime.CompilerServices;
#endif
using com;
using com.renvonix.objectWeb;
using com.renvonix.repository;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.admin.server
{
	public class RepositoryObjectClass : WebObjectClass
	{
		[JavaFlags(24)]
		public const string OBJECT_CLASS_NAME = "Repository";
		[JavaFlags(24)]
		public const int OBJECT_CLASS_ID = 3;
		[JavaFlags(24)]
		public const string COMPONENT_IDENTIFIER_NAME = "Identifier";
		[JavaFlags(24)]
		public const int COMPONENT_IDENTIFIER_ID = 0;
		[JavaFlags(24)]
		public const string COMPONENT_THUMBNAIL_NAME = "Repository Thumbnail";
		[JavaFlags(24)]
		public const int COMPONENT_THUMBNAIL_ID = 1;
		[JavaFlags(24)]
		public const int QUALIFIER_SERVER = 1;
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private void  onServiceRemoved(WebEvent @event)
		{
			@event.removeCurrentObject();
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			object clone = base.MemberwiseClone();
			return clone;
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			string s = ObjectImpl.jloToString(this);
			return s;
		}

	}
}
