/*
 * Describes the Renvonix Assistant object class, id 11, as having exactly one component, Group,
 * with component id 0 and keys produced by a TransientKeyProducer.
 */
using com.ms.vjsharp.cor;
using com.renvonix.objectWeb;

namespace com.renvonix.admin.server
{
	public sealed class RenvonixAssistantObjectClass : WebObjectClass
	{
		/// <summary>Keyed by the assistant (one object per configured assistant group).</summary>
		public RenvonixAssistantObjectClass()
			: base(OBJECT_CLASS_NAME, OBJECT_CLASS_ID, new WebObjectComponentClass[] {
				new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_GROUP_NAME, COMPONENT_GROUP_ID, 0, new TransientKeyProducer()) }, null)
		{
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Uses the same display text as the link class, but the ids differ: 11 here and 6 for the
		/// link class.
		/// </summary>
		public const string OBJECT_CLASS_NAME = "Renvonix Assistant";

		public const int OBJECT_CLASS_ID = 11;

		public const string COMPONENT_GROUP_NAME = "Group";

		/// <summary>
		/// Group is the only component passed to the base constructor, so 0 is the only component
		/// id this class defines.
		/// </summary>
		public const int COMPONENT_GROUP_ID = 0;
	}
}
