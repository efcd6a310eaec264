/*
 * Defines the Renvonix Assistant link class with id 6 and its qualifier values. Assistant levels 1
 * to 3 fit in the low two bits of a qualifier, and QUALIFIER_ASSISTANT_LEVEL_MASK, which is 3,
 * extracts them.
 */
using com.ms.vjsharp.cor;
using com.renvonix.objectWeb;

namespace com.renvonix.admin.server
{
	public class RenvonixAssistantLinkClass : WebLinkClass
	{
		/// <summary>
		/// Hands the name and id constants to the base constructor, which may throw
		/// ObjectWebException.
		/// </summary>
		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public RenvonixAssistantLinkClass() : base(LINK_CLASS_NAME, LINK_CLASS_ID)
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

		public const string LINK_CLASS_NAME = "Renvonix Assistant";

		public const int LINK_CLASS_ID = 6;

		public const int QUALIFIER_ASSISTANT_LEVEL_1 = 1;

		public const int QUALIFIER_ASSISTANT_LEVEL_2 = 2;

		public const int QUALIFIER_ASSISTANT_LEVEL_3 = 3;

		/// <summary>
		/// For example, qualifier 6 masked with 3 gives 2, which is level 2. A qualifier with both
		/// low bits clear gives 0, which matches no level.
		/// </summary>
		public const int QUALIFIER_ASSISTANT_LEVEL_MASK = 3;
	}
}
