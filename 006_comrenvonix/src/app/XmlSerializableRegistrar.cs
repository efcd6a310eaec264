/*
 * Registers a fixed list of types with XmlSerialization when initialize is called. The types are
 * grouped into five arrays by package: server, admin, repository, utils and ui. Each array goes to
 * registerClasses, which registers its entries one at a time in index order. Twenty-two types are
 * registered in all, with 7, 8, 1, 4 and 2 per group. Because registration happens call by call,
 * an exception from one registration leaves every type after it unregistered.
 */
namespace com.renvonix.app
{
	public class XmlSerializableRegistrar
	{
		public static void  initialize()
		{
			// Each array is sized exactly to its entries. Adding a type means raising the array
			// length as well as filling the new slot; otherwise the assignment throws
			// IndexOutOfRangeException.
			java.lang.Class[] serverClasses = new java.lang.Class[7];
			serverClasses[0] = java.lang.Class.FromType(typeof(com.renvonix.admin.server.SystemUserCalendar));
			serverClasses[1] = java.lang.Class.FromType(typeof(com.renvonix.admin.server.SystemAppointmentInvite2));
			serverClasses[2] = java.lang.Class.FromType(typeof(com.renvonix.admin.server.SystemAppointmentRequest2));
			serverClasses[3] = java.lang.Class.FromType(typeof(com.renvonix.admin.server.SystemAppointmentAttendeeStatus2));
			serverClasses[4] = java.lang.Class.FromType(typeof(com.renvonix.admin.server.Publishing3));
			serverClasses[5] = java.lang.Class.FromType(typeof(com.renvonix.admin.server.TeamSystemInfo));
			serverClasses[6] = java.lang.Class.FromType(typeof(com.renvonix.admin.server.UserSystemInfo));
			com.renvonix.app.XmlSerializableRegistrar.registerClasses(serverClasses);
			java.lang.Class[] adminClasses = new java.lang.Class[8];
			adminClasses[0] = java.lang.Class.FromType(typeof(com.renvonix.admin.CalendarBlockDiscrete));
			adminClasses[1] = java.lang.Class.FromType(typeof(com.renvonix.admin.CalendarBlockRecurring));
			adminClasses[2] = java.lang.Class.FromType(typeof(com.renvonix.admin.ImpersonationContext));
			adminClasses[3] = java.lang.Class.FromType(typeof(com.renvonix.admin.Team3));
			adminClasses[4] = java.lang.Class.FromType(typeof(com.renvonix.admin.BoundUser));
			adminClasses[5] = java.lang.Class.FromType(typeof(com.renvonix.admin.Reminder));
			adminClasses[6] = java.lang.Class.FromType(typeof(com.renvonix.admin.UserProperty));
			adminClasses[7] = java.lang.Class.FromType(typeof(com.renvonix.admin.UserProperties));
			com.renvonix.app.XmlSerializableRegistrar.registerClasses(adminClasses);
			java.lang.Class[] repositoryClasses = new java.lang.Class[1];
			repositoryClasses[0] = java.lang.Class.FromType(typeof(com.renvonix.repository.RepositoryIdentifier));
			com.renvonix.app.XmlSerializableRegistrar.registerClasses(repositoryClasses);
			java.lang.Class[] utilsClasses = new java.lang.Class[4];
			utilsClasses[0] = java.lang.Class.FromType(typeof(com.renvonix.utils.Guid));
			utilsClasses[1] = java.lang.Class.FromType(typeof(com.renvonix.utils.Profile));
			utilsClasses[2] = java.lang.Class.FromType(typeof(com.renvonix.utils.LinearMap));
			utilsClasses[3] = java.lang.Class.FromType(typeof(com.renvonix.utils.NameValuePair));
			com.renvonix.app.XmlSerializableRegistrar.registerClasses(utilsClasses);
			java.lang.Class[] uiClasses = new java.lang.Class[2];
			uiClasses[0] = java.lang.Class.FromType(typeof(com.renvonix.ui.BrowserPosition));
			uiClasses[1] = java.lang.Class.FromType(typeof(com.renvonix.ui.DialogPosition));
			com.renvonix.app.XmlSerializableRegistrar.registerClasses(uiClasses);
		}
		
		private static void  registerClasses(java.lang.Class[] xmlSerializableClass)
		{
			// Walks the array in index order. An empty array registers nothing, and a null array
			// fails on Length.
			for (int index = 0; index < xmlSerializableClass.Length; ++index)
			{
				com.renvonix.xml.XmlSerialization.registerXmlSerializableClass(xmlSerializableClass[index]);
			}
		}
		
		public XmlSerializableRegistrar() : base()
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
