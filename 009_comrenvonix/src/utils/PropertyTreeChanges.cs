/*
 * Records edits to a PropertyTree as an ordered list of Change entries and replays them onto
 * another tree. PropertyTree's mutators append entries through the four add...Change methods. Each
 * entry carries the key path from the root to the node the edit applies to. applyChanges walks the
 * list in insertion order, resolves each path on the target with referenceToSubTree and calls the
 * matching PropertyTree method. So an entry that adds a subtree must come before entries addressed
 * beneath it.
 */
using System;

namespace com.renvonix.utils
{
	
	[Serializable]
	public class PropertyTreeChanges
	{
		[Serializable, com.ms.vjsharp.cor.JavaFlags(42)]
		private class Change
		{
			[com.ms.vjsharp.cor.JavaFlags(24)]
			public const int ADD_SUBTREE = 0;
			[com.ms.vjsharp.cor.JavaFlags(24)]
			public const int ATTACH_SUBTREE = 1;
			[com.ms.vjsharp.cor.JavaFlags(24)]
			public const int REMOVE_SUBTREE = 2;
			[com.ms.vjsharp.cor.JavaFlags(24)]
			public const int SET_PROPERTY = 3;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int type;
			/// <summary>
			/// Key path from the root to the node the edit targets; empty for the root itself.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly System.String[] reference;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly System.String treeKey;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly System.String name;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly System.Object value;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly PropertyTree subTree;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public Change(int type, System.String[] reference, System.String treeKey, System.String name, System.Object value, PropertyTree subTree)
			{
				this.type = type;
				this.reference = reference;
				this.treeKey = treeKey;
				this.name = name;
				this.value = value;
				this.subTree = subTree;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Key of the root whose log this is; applyChanges does not read it.
		/// </summary>
		public readonly System.String treeKey;
		private readonly com.fenvovio.jgl.Array changes;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public PropertyTreeChanges(System.String treeKey)
		{
			changes = new com.fenvovio.jgl.Array();
			this.treeKey = treeKey;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  addAddSubTreeChange(System.String[] reference, System.String treeKey, System.String treeName)
		{
			// The new tree's name travels in the name field.
			changes.add(new Change(Change.ADD_SUBTREE, reference, treeKey, treeName, null, null));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  addAttachSubTreeChange(System.String[] reference, PropertyTree subTree)
		{
			changes.add(new Change(Change.ATTACH_SUBTREE, reference, null, null, null, subTree));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  addRemoveSubTreeChange(System.String[] reference, System.String treeKey)
		{
			changes.add(new Change(Change.REMOVE_SUBTREE, reference, treeKey, null, null, null));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  addSetPropertyChange(System.String[] reference, System.String name, System.Object value)
		{
			changes.add(new Change(Change.SET_PROPERTY, reference, null, name, value, null));
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void  applyChanges(PropertyTree targetTree)
		{
			for (int count = 0; count < changes.size(); count++)
			{
				Change firstChange = (Change) changes.at(count);
				// Each path is resolved against the target as it stands when that entry comes up,
				// so nodes added by earlier entries are found.
				PropertyTree subTree = targetTree.referenceToSubTree(firstChange.reference);
				if (subTree == null)
				{
					// Replay stops at the first unresolved path, and entries already applied stay
					// applied.
					throw new java.lang.Exception("Subtree not found");
				}
				switch (firstChange.type)
				{
					
					case Change.ADD_SUBTREE:  subTree.addSubtree(firstChange.treeKey, firstChange.name);  break;
					
					case Change.ATTACH_SUBTREE:  subTree.attachSubTree(firstChange.subTree);  break;
					
					case Change.REMOVE_SUBTREE:  subTree.removeSubTree(firstChange.treeKey);  break;
					
					case Change.SET_PROPERTY:  subTree.setProperty(firstChange.name, firstChange.value);  break;
					
					// Unknown type codes are skipped.
					default:  break;
					
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
