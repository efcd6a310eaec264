/*
 * Abstract serializable design inhabitant carrying a name, null until setName stores the given
 * string without checks.
 */
using System;
using com.renvonix.net;
using com.renvonix.utils;
using com.renvonix.design;
using com.ms.vjsharp.cor;
namespace com.renvonix.design.server
{
	[Serializable, JavaInterfaces("1;com/renvonix/utils/INameHolder;")]
	public abstract class NamedDesignInhabitant:DesignInhabitant, INameHolder
	{
		public NamedDesignInhabitant(DesignWorkspace workspace):base(workspace)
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
