using System;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.executive;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.client
{
	/// <summary>
	/// Marks the J# interface list so the runtime treats this class as implementing IAdapter.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/utils/IAdapter;")]
	public abstract class MatingInstance : IAdapter
	{
		private DesignInstance owner;
		private String text;

		public MatingInstance(DesignInstance owner, String text)
		{
			this.owner = owner;
			this.text = text;
		}
		
		/// <summary>
		/// The adapter source is the remote target itself.
		/// </summary>
		public virtual Object getSource()
		{
			Object returnValue = getTarget();
			return returnValue;
		}
		
		public abstract IRemote getTarget();
		
		public virtual String getText()
		{
			String returnValue = text;
			return returnValue;
		}

		public virtual IDesignMember getMember()
		{
			IDesignMember member = owner.getMember();
			return member;
		}
		
		public virtual IMember getMember(bool returnAny)
		{
			IMember member = owner.getMember(returnAny);
			return member;
		}

		public virtual DesignInstance getOwner()
		{
			DesignInstance instance = owner;
			return instance;
		}
		
		public virtual TransformXYZ getTransform()
		{
			TransformXYZ returnValue = owner.getTransform();
			return returnValue;
		}

		public virtual void setText(String text)
		{
			this.text = text;
		}
		
		/// <summary>
		/// Only drops the owner reference. After this, getMember, getOwner-based calls and
		/// getTransform can no longer reach an owner and will fail.
		/// </summary>
		public virtual void terminate()
		{
			owner = null;
		}
	}
}
