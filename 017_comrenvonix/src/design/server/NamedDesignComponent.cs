/*
 * Abstract design component that adds a name, null until setName stores the given string, null
 * included, without checks.
 */
using System;
using com.renvonix.net;
using com.renvonix.utils;
using com.renvonix.design;
using com.ms.vjsharp.cor;
namespace com.renvonix.design.server
{
	/// <summary>
	/// This class must be extended.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/utils/INameHolder;")]
	public abstract class NamedDesignComponent:DesignComponent, INameHolder
	{
		public NamedDesignComponent(DesignWorkspace workspace):base(workspace)
		{
		}
		public virtual System.String getName()
		{
			return name;
		}
		public virtual void  setName(System.String name)
		{
			this.name = name;
		}
		
		// The component name.
		private System.String name = null;
	}
}
