/*
 * Defines object class 13, "Non-serviced repository". Its objects are keyed by an identifier
 * component whose key comes from RepositoryIdentifierKeyProducer, and they also hold a repository
 * component with no key producer. The constructor builds one remove-link hook that ties these
 * objects to client sessions.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;


using WebObjectClass = com.renvonix.objectWeb.WebObjectClass;
using com.renvonix.objectWeb;

namespace com.renvonix.admin.server

{
	public class NonServicedRepositoryObjectClass:WebObjectClass
	{
		/*package*/public NonServicedRepositoryObjectClass():base(OBJECT_CLASS_NAME, OBJECT_CLASS_ID, new WebObjectComponentClass[] {
				new WebObjectComponentClass(COMPONENT_IDENTIFIER_NAME, COMPONENT_IDENTIFIER_ID, 0, new RepositoryIdentifierKeyProducer()),
				new WebObjectComponentClass(COMPONENT_REPOSITORY_NAME, COMPONENT_REPOSITORY_ID, 0, null) }, null)
		{
			// The repository goes with the client session that owns it (owner link from the
			// session): removing that link runs onOwnerRemoved.
			com.fenvovio.jgl.Array hooks = new com.fenvovio.jgl.Array();
			// The hooks list is filled here but takes effect only after toHookArray converts it
			// and setEventHooks installs it on the next line, so any further hooks must be added
			// before that call.
			SystemWeb.addLinkHooks(hooks, new WebEventHandler(this, "onOwnerRemoved"), WebEventClass.EVENT_REMOVE_LINK, SystemWeb.NON_SERVICED_REPOSITORY_CLASS_ID, SystemWeb.CLIENT_SESSION_CLASS_ID, SystemWeb.OWNER_LINK_ID, new WebEventPath(this).end());
			setEventHooks(SystemWeb.toHookArray(hooks));
		}
		
		/*package*/ 
		public static readonly System.String OBJECT_CLASS_NAME = "Non-serviced repository";
		public static readonly int OBJECT_CLASS_ID = 13;
		
		/*package*/ 
		public static readonly System.String COMPONENT_IDENTIFIER_NAME = "Identifier";
		public static readonly int COMPONENT_IDENTIFIER_ID = 0;
		
		/*package*/ 
		public static readonly System.String COMPONENT_REPOSITORY_NAME = "Repository";
		public static readonly int COMPONENT_REPOSITORY_ID = 1;
		
		[JavaThrownExceptions("1;java/lang/Exception;")]
		/*package*/
		private void  onOwnerRemoved(WebEvent _event)
		{
			// The event's current object is removed. The handler is named by the string
			// "onOwnerRemoved" in the constructor, so renaming this method means changing that
			// string too.
			_event.removeCurrentObject();
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]

		public override System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
