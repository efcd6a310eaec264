/*
 * Holds a hierarchy in which each node maps string keys, in sorted order, either to plain values
 * or to child PropertyTree nodes. The mode bits control replication. On a tree with the REPLICATOR
 * bit, every addSubtree, attachSubTree, removeSubTree and setProperty call is appended to the
 * PropertyTreeChanges log held at the root, reached through getChanges and tagged with the node's
 * key path from the root. getPropertyTreeChanges hands that log out and starts a new one. A tree
 * with the REPLICA bit replays it through applyPropertyTreeChanges, which resolves each path with
 * referenceToSubTree. Parent links and depths are kept in step so these paths stay valid after
 * attaching or changing mode.
 */
using System;

namespace com.renvonix.utils
{
	
	[System.Serializable(), com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
	public class PropertyTree : System.ICloneable
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		/// <summary>
		/// Mode bits combined with OR: REPLICATOR makes the mutators record themselves in the
		/// change log, and REPLICA is required by applyPropertyTreeChanges.
		/// </summary>
		public const int REPLICATOR = 1;
		public const int REPLICA = 2;
		/// <summary>
		/// The services monitor's tree: it takes its services' changes as a replica and logs them
		/// again for those who query it.
		/// </summary>
		public const int TYPE_APPLICATIONS = REPLICATOR | REPLICA;
		/// <summary>
		/// Key under which this node sits in its parent's map and its segment in paths; a root's
		/// own key never appears in a path.
		/// </summary>
		private System.String treeKey;
		private System.String treeName;
		/// <summary>
		/// Copy of the root's mode bits, kept equal across the tree by the child constructor,
		/// setModeRecursively and syncTreeWithParent.
		/// </summary>
		private int mode;
		private PropertyTree parentTree;
		/// <summary>
		/// Distance from the root (0 for a root, parent plus one for a child); it sizes the path
		/// array built by getSelfReference.
		/// </summary>
		private int selfDepth;
		/// <summary>
		/// Property values and child trees share one key space, and the LessString predicate keeps
		/// keys in string order, so every iteration here visits entries sorted by key.
		/// </summary>
		private com.fenvovio.jgl.OrderedMap map;
		
		[NonSerialized(), com.ms.vjsharp.cor.JavaFlags(130)]
		private System.String[] selfReference;
		
		[NonSerialized(), com.ms.vjsharp.cor.JavaFlags(130)]
		private PropertyTreeChanges changes;
		
		/// <summary>
		/// Creates a root at depth 0 that owns a log only with the REPLICATOR bit, e.g.
		/// TYPE_APPLICATIONS (3) creates one, REPLICA (2) alone does not.
		/// </summary>
		public PropertyTree(System.String treeKey, System.String treeName, int mode)
		{
			map = new com.fenvovio.jgl.OrderedMap(new com.fenvovio.jgl.predicates.LessString());
			
			this.treeKey = treeKey;
			this.treeName = treeName;
			this.mode = mode;
			if ((mode & REPLICATOR) == REPLICATOR)
			{
				changes = new PropertyTreeChanges(treeKey);
			}
		}
		
		/// <summary>
		/// Bare node for cloneTree, which sets key, name, parent and depth itself.
		/// </summary>
		private PropertyTree()
		{
			map = new com.fenvovio.jgl.OrderedMap(new com.fenvovio.jgl.predicates.LessString());
		}
		
		/// <summary>
		/// Child node: it inherits the parent's mode and sits one level deeper but owns no log, so
		/// its edits are recorded through the parent chain.
		/// </summary>
		private PropertyTree(System.String treeKey, System.String treeName, PropertyTree parentTree)
		{
			map = new com.fenvovio.jgl.OrderedMap(new com.fenvovio.jgl.predicates.LessString());
			
			this.treeKey = treeKey;
			this.treeName = treeName;
			this.parentTree = parentTree;
			mode = parentTree.mode;
			selfDepth = parentTree.selfDepth + 1;
		}
		
		public static System.String getKeyForObject(System.Object @object)
		{
			// Builds the key from the local peer endpoint text, a slash and the object's identity
			// hash.
			return new java.lang.StringBuffer().append(com.renvonix.net.Orb.getSingleton().getLocalPeerEndPoint().ToString()).append('/').append(java.lang.System.identityHashCode(@object)).ToString();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual PropertyTree addSubtree(System.String treeKey, System.String treeName)
		{
			PropertyTree result = this;
			PropertyTree newSubTree = new PropertyTree(treeKey, treeName, this);
			
			map.add(treeKey, newSubTree);
			if ((mode & REPLICATOR) == REPLICATOR)
			{
				// The entry stores this node's path plus the new key and name, so a replica
				// replays it as addSubtree on the node at the same path.
				result.getChanges().addAddSubTreeChange(result.getSelfReference(), treeKey, treeName);
			}
			
			return newSubTree;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void  applyPropertyTreeChanges(PropertyTreeChanges sourceChanges)
		{
			int test;
			if ((mode & REPLICA) == 0)
			{
				test = 0;
			}
			else
			{
				test = 1;
			}
			ErrorHandling.assert(test != 0);
			
			sourceChanges.applyChanges(this);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  attachSubTree(PropertyTree subTree)
		{
			PropertyTree result = this;
			subTree.parentTree = this;
			// A tree that was a root may own a log; clearing it makes edits to the attached nodes
			// go to this tree's log through getChanges.
			subTree.changes = null;
			// This must run before the clone below so the live subtree and the snapshot both carry
			// this tree's mode and depths, e.g. a former root attached at depth 2 has its children
			// moved to 3.
			subTree.syncTreeWithParent(this);
			map.add(subTree.getTreeKey(), subTree);
			if ((mode & REPLICATOR) == REPLICATOR)
			{
				// A deep copy is logged, so later edits to the live subtree, which are logged on
				// their own, do not alter the recorded snapshot.
				result.getChanges().addAttachSubTreeChange(result.getSelfReference(), (PropertyTree) subTree.MemberwiseClone());
			}
		}
		
		// Clone this tree and all its sub-trees and but not the changes
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual System.Object MemberwiseClone()
		{
			// The copy has a null parent and keeps this node's depth, but its mode stays 0 and it
			// has no log; attachSubTree resets mode and depth when a copy is attached.
			lock(this)
			{
				return cloneTree(this, null);
			}
		}
		
		// Object methods override
		
		public  override System.Boolean Equals(System.Object that)
		{
			bool result;
			if (!(that is PropertyTree))
			{
				result = false;
			}
			else
			{
				PropertyTree thatTree = (PropertyTree) that;
				// Compares key paths, so trees at the same path are equal whatever their contents,
				// and any two roots are equal because both give an empty string.
				result = com.ms.vjsharp.lang.StringImpl.equals(ToString(), thatTree.ToString());
			}
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual com.fenvovio.jgl.Sequence getProperties()
		{
			com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator mapIter = map.start();
			while (!mapIter.atEnd())
			{
				com.fenvovio.jgl.Pair nextEntry = (com.fenvovio.jgl.Pair) mapIter.get();
				// Child trees are skipped; each plain entry becomes a NameValuePair, in key order.
				if (!(nextEntry.second is PropertyTree))
				{
					result.add(new NameValuePair(com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(nextEntry.first), nextEntry.second));
				}
				mapIter.advance();
			}
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual System.String getProperty(System.String property)
		{
			// Scans entries in order instead of looking up by key, ignores child trees, and
			// returns null when no plain value has this key.
			com.fenvovio.jgl.ForwardIterator iter = map.start();
			while (!iter.atEnd())
			{
				com.fenvovio.jgl.Pair entry = (com.fenvovio.jgl.Pair) iter.get();
				if (!(entry.second is PropertyTree) && entry.first.Equals(property))
				{
					return com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(entry.second);
				}
				iter.advance();
			}
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual PropertyTreeChanges getPropertyTreeChanges()
		{
			int test;
			// Only a REPLICATOR root may hand out its log.
			if ((mode & REPLICATOR) == 0 || selfDepth != 0)
			{
				test = 0;
			}
			else
			{
				test = 1;
			}
			ErrorHandling.assert(test != 0);
			
			PropertyTreeChanges result = changes;
			// Swapping in a fresh log means each recorded change is returned by only one call.
			changes = new PropertyTreeChanges(treeKey);
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual PropertyTree getSubTree(System.String subTreeName)
		{
			// The key must name a child tree or be absent (null result); a key holding a plain
			// value makes the cast fail.
			PropertyTree subTree = (PropertyTree) map.get(subTreeName);
			
			return subTree;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual com.fenvovio.jgl.Sequence getSubTrees()
		{
			com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator mapIter = map.start();
			while (!mapIter.atEnd())
			{
				com.fenvovio.jgl.Pair nextEntry = (com.fenvovio.jgl.Pair) mapIter.get();
				if (nextEntry.second != null && nextEntry.second is PropertyTree)
				{
					result.add(nextEntry.second);
				}
				mapIter.advance();
			}
			return result;
		}
		
		public virtual System.String getTreeKey()
		{
			return treeKey;
		}
		
		public virtual System.String getTreeName()
		{
			return treeName;
		}
		
		public override int GetHashCode()
		{
			// Uses only the depth, so every root hashes to 0.
			return selfDepth;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual bool isInTree(PropertyTree subTree)
		{
			// Matches by path: true when this tree has a chain of children matching the other
			// tree's key path, which need not be the same node.
			System.String[] subTreeReference = subTree.getSelfReference();
			return referenceToSubTree(subTreeReference) != null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  removeSubTree(System.String treeKey)
		{
			PropertyTree result = this;
			map.remove(treeKey);
			// Testing != 0 equals the == REPLICATOR test used elsewhere because REPLICATOR is a
			// single bit.
			if ((mode & REPLICATOR) != 0)
			{
				result.getChanges().addRemoveSubTreeChange(result.getSelfReference(), treeKey);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  setMode(int newMode)
		{
			PropertyTree result = this;
			int test;
			if (parentTree != null)
			{
				test = 0;
			}
			else
			{
				test = 1;
			}
			// Only a root may change mode.
			ErrorHandling.assert(test != 0);
			
			if ((newMode & REPLICATOR) != 0)
			{
				// Any changes not yet fetched are dropped, because the log is replaced even when
				// REPLICATOR was already set.
				changes = new PropertyTreeChanges(treeKey);
			}
			else
			{
				changes = null;
			}
			result.setModeRecursively(newMode);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  setProperty(System.String name, System.Object value)
		{
			PropertyTree result = this;
			// A PropertyTree value fails this assertion, so children come only through addSubtree
			// or attachSubTree.
			int test = ((value is PropertyTree)?1:0) == 0?1:0;
			ErrorHandling.assert(test != 0);
			// put overwrites any existing entry under the same key.
			map.put(name, value);
			if ((mode & REPLICATOR) != 0)
			{
				result.getChanges().addSetPropertyChange(result.getSelfReference(), name, value);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  setProperty(NameValuePair nameValuePair)
		{
			setProperty(nameValuePair.getName(), nameValuePair.getValue());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override System.String ToString()
		{
			PropertyTree result = this;
			java.lang.StringBuffer resultBuffer = new java.lang.StringBuffer();
			System.String[] reference = result.getSelfReference();
			// Each path key is followed by a slash, e.g. path [a, b] gives a/b/ and a root gives
			// an empty string.
			for (int counter = 0; counter < reference.Length; counter++)
			{
				resultBuffer.append(new java.lang.StringBuffer().append(com.ms.vjsharp.lang.StringImpl.toString(reference[counter])).append('/').ToString());
			}
			return resultBuffer.ToString();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized), com.ms.vjsharp.cor.JavaFlags(32)]
		public virtual PropertyTree referenceToSubTree(System.String[] reference)
		{
			PropertyTree subTree = this;
			// Walks down one key at a time, e.g. [a, b] resolves this.map[a].map[b]; an empty path
			// returns this node and a missing key returns null.
			for (int counter = 0; counter < reference.Length; counter++)
			{
				subTree = (PropertyTree) subTree.map.get(reference[counter]);
				if (subTree == null)
				{
					return null;
				}
			}
			return subTree;
		}
		
		private static PropertyTree cloneTree(PropertyTree tree, PropertyTree cloneParentTree)
		{
			// Copies each entry and clones child trees recursively with the new copy as their
			// parent, so the copy shares no tree nodes with the original.
			PropertyTree result = new PropertyTree();
			result.treeKey = tree.treeKey;
			result.treeName = tree.treeName;
			result.parentTree = cloneParentTree;
			result.selfDepth = tree.selfDepth;
			com.fenvovio.jgl.ForwardIterator mapIter = tree.map.start();
			while (!mapIter.atEnd())
			{
				com.fenvovio.jgl.Pair nextEntry = (com.fenvovio.jgl.Pair) mapIter.get();
				com.fenvovio.jgl.Pair newEntry = new com.fenvovio.jgl.Pair(nextEntry);
				if (nextEntry.second is PropertyTree)
				{
					PropertyTree subTree = (PropertyTree) nextEntry.second;
					newEntry.second = cloneTree(subTree, result);
				}
				result.map.add(newEntry);
				mapIter.advance();
			}
			return result;
		}
		
		private PropertyTreeChanges getChanges()
		{
			// Climbs parents to the nearest node with a log; this relies on the root having one
			// whenever REPLICATOR is set, which the public constructor, setMode and onDeserialized
			// provide.
			return (changes != null)?changes:parentTree.getChanges();
		}
		
		private System.String[] getSelfReference()
		{
			PropertyTree result = this;
			int size = selfDepth;
			if (size >= 0)
			{
				result.selfReference = new System.String[size];
			}
			else
			{
				throw new java.lang.NegativeArraySizeException();
			}
			PropertyTree proc = this;
			// Fills the path from the deepest key upward without the root's key, e.g. node b under
			// a under the root (depth 2) gives [a, b], so a replica root with another key still
			// resolves it.
			for (int i = selfReference.Length - 1; i >= 0; i -= 1)
			{
				selfReference[i] = proc.treeKey;
				proc = proc.parentTree;
			}
			return selfReference;
		}
		
		[System.Runtime.Serialization.OnDeserialized()]
		private void  onDeserialized(System.Runtime.Serialization.StreamingContext context)
		{
			// changes is not serialized, so a REPLICATOR tree gets a new empty log and unfetched
			// changes do not travel with it.
			if ((mode & REPLICATOR) == REPLICATOR)
			{
				changes = new PropertyTreeChanges(treeKey);
			}
		}
		
		private void  setModeRecursively(int newMode)
		{
			mode = newMode;
			com.fenvovio.jgl.ForwardIterator mapIter = map.start();
			while (!mapIter.atEnd())
			{
				com.fenvovio.jgl.Pair nextEntry = (com.fenvovio.jgl.Pair) mapIter.get();
				if (nextEntry.second is PropertyTree)
				{
					PropertyTree subTree = (PropertyTree) nextEntry.second;
					subTree.setModeRecursively(newMode);
				}
				mapIter.advance();
			}
		}
		
		private void  syncTreeWithParent(PropertyTree parentTree)
		{
			// Recomputes mode and depth from the new parent down the whole subtree, so
			// getSelfReference sizes paths correctly after a move.
			mode = parentTree.mode;
			selfDepth = parentTree.selfDepth + 1;
			com.fenvovio.jgl.ForwardIterator mapIter = map.start();
			while (!mapIter.atEnd())
			{
				com.fenvovio.jgl.Pair nextEntry = (com.fenvovio.jgl.Pair) mapIter.get();
				if (nextEntry.second is PropertyTree)
				{
					PropertyTree subTree = (PropertyTree) nextEntry.second;
					subTree.syncTreeWithParent(this);
				}
				mapIter.advance();
			}
		}
	}
}
