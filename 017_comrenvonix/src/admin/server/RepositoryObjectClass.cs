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
		/// <summary>
		/// Keyed by the repository identifier (replaced on rename); the thumbnail is replaceable.
		/// Removing the repository service's link (its service went away) removes the repository.
		/// </summary>
		public RepositoryObjectClass()
			: base(OBJECT_CLASS_NAME, OBJECT_CLASS_ID, new WebObjectComponentClass[] {
				new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_IDENTIFIER_NAME, COMPONENT_IDENTIFIER_ID, com.renvonix.objectWeb.WebObjectComponentClass.ATTRIBUTE_CAN_REPLACE, new RepositoryIdentifierKeyProducer()),
				new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_THUMBNAIL_NAME, COMPONENT_THUMBNAIL_ID, com.renvonix.objectWeb.WebObjectComponentClass.ATTRIBUTE_CAN_REPLACE, null) }, null)
		{
			com.fenvovio.jgl.Array hooks = new com.fenvovio.jgl.Array();
			SystemWeb.addLinkHooks(hooks, new WebEventHandler(this, "onServiceRemoved"), WebEventClass.EVENT_REMOVE_LINK, OBJECT_CLASS_ID, SystemWeb.REPOSITORY_SERVICE_CLASS_ID, SystemWeb.MEMBER_LINK_ID, new WebEventPath(this).end());
			setEventHooks(SystemWeb.toHookArray(hooks));
		}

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
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

	}
}
