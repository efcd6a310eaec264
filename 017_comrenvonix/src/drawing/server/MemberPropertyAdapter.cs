/*
 * Keeps the display settings for one design member: whether it is visible and which hatch it uses.
 * It also keeps a MemberSlave that resolves the actual member inside a given design assembly.
 */
using System;
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.net;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using Exception = System.Exception;
using String = System.String;

namespace com.renvonix.drawing.server
{
	[Serializable]
	public class MemberPropertyAdapter
	{
		private MemberSlave memberSlave;

		private Hatch hatch;

		private bool isVisible;

		public MemberPropertyAdapter(DesignMember sourceMember)
		{
			// New adapters start visible with no hatch.
			memberSlave = null;
			hatch = null;
			isVisible = true;
			// The source member is narrowed through the Orb singleton before the MemberSlave is
			// built from it.
			memberSlave = new MemberSlave((DesignMember)Orb.getSingleton().narrow(sourceMember));
		}

		public virtual bool getIsVisible()
		{
			return isVisible;
		}

		public virtual void setIsVisible(bool value)
		{
			isVisible = value;
		}

		public virtual Hatch getHatch()
		{
			return hatch;
		}

		public virtual void setHatch(Hatch value)
		{
			hatch = value;
		}

		public virtual global::com.renvonix.design.IDesignMember getMember(global::com.renvonix.design.IDesignAssembly designAssembly)
		{
			global::com.renvonix.design.IDesignMember result = (global::com.renvonix.design.IDesignMember)memberSlave.getTargetMember(designAssembly);
			return result;
		}

		public virtual MemberSlave getMemberSlave()
		{
			return memberSlave;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// The result of ObjectImpl.clone is discarded; the returned copy is the shallow base
			// MemberwiseClone, so it shares memberSlave and hatch with the original.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
