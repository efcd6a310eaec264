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
	public sealed class RoleObjectClass : WebObjectClass
	{
		/// <summary>Keyed by the role and by the principal ID.</summary>
		public RoleObjectClass()
			: base(OBJECT_CLASS_NAME, OBJECT_CLASS_ID, new com.renvonix.objectWeb.WebObjectComponentClass[] {
				new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_ROLE_NAME, COMPONENT_ROLE_ID, 0, new RoleKeyProducer()),
				new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_PRINCIPAL_ID_NAME, COMPONENT_PRINCIPAL_ID_ID, 0, new GuidKeyProducer()) }, null)
		{
		}

		[JavaFlags(24)]
		public const string OBJECT_CLASS_NAME = "Role";
		[JavaFlags(24)]
		public const int OBJECT_CLASS_ID = 2;
		[JavaFlags(24)]
		public const string COMPONENT_ROLE_NAME = "Role";
		[JavaFlags(24)]
		public const int COMPONENT_ROLE_ID = 0;
		[JavaFlags(24)]
		public const string COMPONENT_PRINCIPAL_ID_NAME = "Principal ID";
		[JavaFlags(24)]
		public const int COMPONENT_PRINCIPAL_ID_ID = 1;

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
