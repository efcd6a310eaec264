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
using java.util;

namespace com.renvonix.admin.server
{
	public class RepositoryServiceObjectClass : WebObjectClass
	{
		/// <summary>
		/// Keyed by the service; dropping the connection it came over runs onDisconnect.
		/// </summary>
		public RepositoryServiceObjectClass()
			: base(OBJECT_CLASS_NAME, OBJECT_CLASS_ID, new WebObjectComponentClass[] {
				new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_SERVICE_NAME, COMPONENT_SERVICE_ID, 0, new TransientKeyProducer()),
				new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_SHELL_NAME, COMPONENT_SHELL_ID, 0, null) }, null)
		{
			com.fenvovio.jgl.Array hooks = new com.fenvovio.jgl.Array();
			SystemWeb.addLinkHooks(hooks, new WebEventHandler(this, "onDisconnect"), WebEventClass.EVENT_REMOVE_LINK, OBJECT_CLASS_ID, SystemWeb.CONNECTION_CLASS_ID, SystemWeb.MEMBER_LINK_ID, new WebEventPath(this).end());
			setEventHooks(SystemWeb.toHookArray(hooks));
		}

		[JavaFlags(24)]
		public const string OBJECT_CLASS_NAME = "Repository Service";
		[JavaFlags(24)]
		public const int OBJECT_CLASS_ID = 8;
		[JavaFlags(24)]
		public const string COMPONENT_SERVICE_NAME = "Service";
		[JavaFlags(24)]
		public const int COMPONENT_SERVICE_ID = 0;
		[JavaFlags(24)]
		public const string COMPONENT_SHELL_NAME = "Repository Service Shell";
		[JavaFlags(24)]
		public const int COMPONENT_SHELL_ID = 1;
		private void  onDisconnect(WebEvent @event)
		{
			ApplicationContext.trace("RepositoryServiceObjectClass.onDisconnect");
			try
			{
				RepositoryServiceShell shell = (RepositoryServiceShell) @event.getObjectComponent(1);
				shell.terminate(false);
				@event.removeCurrentObject();
			}
			catch (System.Exception cause)
			{
				Throwable t = ThrowableWrapper.wrapThrowable(cause);
				ApplicationContext.report(t, false, false);
			}
			return ;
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
