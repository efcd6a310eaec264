/*
 * Specializes the design-instance property adapter for part instances. Every constructor forwards
 * to the base class unchanged, except the four-value form, which fixes the last base argument to
 * true.
 */
using System;
using com.renvonix.design.server;
using com.renvonix.net;
using com.ms.vjsharp.cor;
using java.lang;
using Boolean = System.Boolean;

namespace com.renvonix.drawing.server
{
	public class PartInstancePropertyAdapter : DesignInstancePropertyAdapter
	{

		[JavaFlags(4)]
		public PartInstancePropertyAdapter(DesignMember designMember) : base(designMember)
		{
		}

		[JavaFlags(4)]
		public PartInstancePropertyAdapter(PartInstancePropertyAdapter sourceAdapter) : base(sourceAdapter)
		{
		}

		public PartInstancePropertyAdapter(MemberSlave memberSlave) : base(memberSlave)
		{
		}

		public PartInstancePropertyAdapter(MemberSlave memberSlave, bool isVisible, global::com.renvonix.engineering.Hatch hatch) : base(memberSlave, isVisible, hatch, true)
		{
		}

		public virtual global::com.renvonix.design.IDesignMember getDesignMember(global::com.renvonix.design.IDesignAssembly designAssembly)
		{
			// Resolves the member through getMember and casts the result, so a resolved object
			// that is not an IDesignMember throws here.
			global::com.renvonix.design.IDesignMember result = (global::com.renvonix.design.IDesignMember)getMember(designAssembly);
			return result;
		}
	}
}
