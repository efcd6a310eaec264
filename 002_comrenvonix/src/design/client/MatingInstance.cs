/*
 * Adapts one side of a mating to the design instance that owns it, pairing a display text with
 * that owner. Member and transform queries are passed on to the owner, and subclasses supply the
 * remote target.
 */
using System;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.executive;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.client
{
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
		/// The source is whatever the subclass returns from getTarget.
		/// </summary>
		public virtual Object getSource()
		{
			return getTarget();
		}
		
		public abstract IRemote getTarget();
		
		public virtual String getText()
		{
			return text;
		}

		public virtual IDesignMember getMember()
		{
			return owner.getMember();
		}
		
		public virtual IMember getMember(bool returnAny)
		{
			return owner.getMember(returnAny);
		}

		public virtual DesignInstance getOwner()
		{
			return owner;
		}
		
		public virtual TransformXYZ getTransform()
		{
			return owner.getTransform();
		}

		public virtual void setText(String text)
		{
			this.text = text;
		}
		
		/// <summary>
		/// Drops the owner reference. After this, getMember and getTransform throw a
		/// NullReferenceException.
		/// </summary>
		public virtual void terminate()
		{
			owner = null;
		}
	}
}
