/*
 * Client event reporting a repository change through a type code and an untyped argument, and
 * printing both in ToString.
 */
namespace com.renvonix.admin
{
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using StringBuffer = java.lang.StringBuffer;

	public class ClientRepositoryEvent : ClientEvent
	{
		/// <summary>
		/// Codes for type; the constructor doesn't check that type is one of them.
		/// </summary>
		public const int TYPE_ADD_REPOSITORY = 0;
		public const int TYPE_REMOVE_REPOSITORY = 1;
		public const int TYPE_ADD_ITEM = 2;
		public const int TYPE_RENAME_REPOSITORY = 3;
		public readonly int type;
		/// <summary>
		/// What it holds depends on type.
		/// </summary>
		public readonly object argument;

		public ClientRepositoryEvent(int type, object argument, bool isInitializationEvent) : base(isInitializationEvent)
		{
			this.type = type;
			this.argument = argument;
		}

		public override System.String ToString()
		{
			System.String tempString;
			// Example output: "com.renvonix.admin.ClientRepositoryEvent:type=2,argument=x".
			tempString = new StringBuffer().append(ObjectImpl.getClass(this).getName()).append(":type=").append(type).append(",argument=").append(argument).ToString();
			return tempString;
		}
	}
}
