/*
 * Names an event type with a numeric ID and counts the instances built. The static
 * WELL_KNOWN_EVENTS array predefines four built-in events for setting and removing links and
 * qualifiers, with IDs 0 to 3. EVENT_USER holds 100, leaving a gap above the built-in IDs.
 */
namespace com.renvonix.objectWeb
{
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;
	using com.ms.wfc.core;

	public class WebEventClass : ObjectWebComponent
	{
		public WebEventClass(string name, int eventClassID)
		{
			lock (typeof(WebEventClass))
			{
				instanceCount++;
			}
			this.name = name;
			this.eventClassID = eventClassID;
		}

		public static int getInstanceCount()
		{
			return instanceCount;
		}

		public const int EVENT_SET_LINK = 0;
		public const int EVENT_REMOVE_LINK = 1;
		public const int EVENT_SET_QUALIFIER = 2;
		public const int EVENT_SET_LINK_QUALIFIER = 3;
		public const int EVENT_USER = 100;
		[JavaFlags(24)]
		public static readonly WebEventClass[] WELL_KNOWN_EVENTS = { new WebEventClass("Set Link", EVENT_SET_LINK), new WebEventClass("Remove Link", EVENT_REMOVE_LINK), new WebEventClass("Set Qualifier", EVENT_SET_QUALIFIER), new WebEventClass("Set Link Qualifier", EVENT_SET_LINK_QUALIFIER) };
		private static int instanceCount;
		public readonly string name;
		public readonly int eventClassID;
	}
}
