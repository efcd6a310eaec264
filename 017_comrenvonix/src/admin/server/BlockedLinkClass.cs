using System;
using com.renvonix.objectWeb;

namespace com.renvonix.admin.server
{
	/// <summary>
	/// Link class for blocked links
	/// </summary>
	public class BlockedLinkClass : WebLinkClass
	{
		public const String LINK_CLASS_NAME = "Blocked";
		/// <summary>
		/// The name and id are passed to the base class to register this link class.
		/// </summary>
		public const int LINK_CLASS_ID = 3;

		public BlockedLinkClass() : base(LINK_CLASS_NAME, LINK_CLASS_ID)
		{
		}
	}
}
