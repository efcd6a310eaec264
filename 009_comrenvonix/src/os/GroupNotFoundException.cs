namespace com.renvonix.os
{
	using com.renvonix.executive.locale;
	using System;
	using System.Runtime.CompilerServices;
	using com.renvonix.os;
	using com.ms.com;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;

	/// <summary>
	/// Passes the fixed code 2220 to the base exception. The group name that was not found is kept
	/// so callers can report it.
	/// </summary>
	public class GroupNotFoundException : com.renvonix.os.OSAdapter.OSAdapterException
	{
		public readonly String groupName;

		public GroupNotFoundException(String groupName) : base(2220)
		{
			this.groupName = groupName;
		}
	}
}
