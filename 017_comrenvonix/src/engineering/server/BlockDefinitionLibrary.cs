/*
 * Holds a collection of block definitions and finds or removes entries by GUID, by name or by
 * instance. Lookups walk the sequence in order and return the first match, or null if none
 * matches. Adding a definition first removes any entry with the same name, so an add replaces by
 * name. Incoming definitions pass through the Orb singleton's narrow and are then cast to
 * BlockDefinition.
 */
using System;

namespace com.renvonix.engineering.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IBlockDefinitionLibrary;")]
	[Serializable]
	public class BlockDefinitionLibrary : com.renvonix.engineering.IBlockDefinitionLibrary
	{
		/// <summary>
		/// Every element must be a BlockDefinition, since each lookup casts what it enumerates.
		/// </summary>
		private com.fenvovio.jgl.Sequence definitions;
		public virtual com.renvonix.engineering.IBlockDefinition findDefinitionByGUID(com.renvonix.utils.Guid guid)
		{
			java.util.Enumeration elements = definitions.elements();
			while (elements.hasMoreElements())
			{
				BlockDefinition definition = (BlockDefinition) elements.nextElement();
				// If several entries share a GUID, only the earliest is returned.
				if (definition.getGuid().Equals(guid))
				{
					return definition;
				}
			}
			return null;
		}
		public virtual com.renvonix.engineering.IBlockDefinition findDefinitionByName(string name)
		{
			java.util.Enumeration elements = definitions.elements();
			while (elements.hasMoreElements())
			{
				BlockDefinition definition = (BlockDefinition) elements.nextElement();
				// Names are compared with StringImpl.equals, and the first matching entry wins.
				if (com.ms.vjsharp.lang.StringImpl.equals(definition.getName(), name))
				{
					return definition;
				}
			}
			return null;
		}
		public virtual com.fenvovio.jgl.Sequence getDefinitions()
		{
			return (com.fenvovio.jgl.Sequence) this.definitions.MemberwiseClone();
		}
		public virtual void addAllDefinitions(com.fenvovio.jgl.Sequence source)
		{
			java.util.Enumeration elements = source.elements();
			while (elements.hasMoreElements())
			{
				// Each item goes through addDefinition, so a later item in source replaces an
				// earlier one with the same name.
				addDefinition((com.renvonix.engineering.IBlockDefinition) elements.nextElement());
			}
		}
		public virtual void addDefinition(com.renvonix.engineering.IBlockDefinition definition)
		{
			BlockDefinition def = (BlockDefinition) com.renvonix.net.Orb.getSingleton().narrow(definition);
			// This runs before the add, so the old entry is gone before the new one goes in; when
			// every add comes through here, each name stays unique.
			removeDefinitionByName(def.getName());
            definitions.@add(def);
		}
		public virtual void removeDefinition(com.renvonix.engineering.IBlockDefinition definition)
		{
			BlockDefinition def = (BlockDefinition) com.renvonix.net.Orb.getSingleton().narrow(definition);
			definitions.@remove(def);
		}
		public virtual void removeDefinitionByGuid(com.renvonix.utils.Guid guid)
		{
			com.renvonix.engineering.IBlockDefinition def = findDefinitionByGUID(guid);
			// An unknown GUID is a silent no-op.
			if (def != null)
			{
				removeDefinition(def);
			}
		}
		public virtual void removeDefinitionByName(string name)
		{
			com.renvonix.engineering.IBlockDefinition def = findDefinitionByName(name);
			if (def != null)
			{
				removeDefinition(def);
			}
		}
		public BlockDefinitionLibrary()
		{
			definitions = new com.fenvovio.jgl.Array();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
