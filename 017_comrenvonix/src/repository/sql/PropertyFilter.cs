/*
 * Builds a tree of conditions from a linked chain of StoreWhere entries, then evaluates that tree
 * against one collection, item, version or property at a time. The constructor walks the chain
 * once and keeps a cursor on the condition most recently added or returned. Each entry acts
 * relative to that cursor: it adds a terminal condition beneath it, opens or closes a group,
 * inserts an AND or OR node, or marks the next condition as negated. The test methods write the
 * object under test into shared fields and then call test on the root, so conditions read their
 * context from the outer filter rather than from arguments. Those fields hold one object at a
 * time, so each test call must finish before the next begins.
 */
namespace com.renvonix.repository.sql
{
	using System;
	
	public partial class PropertyFilter : SQLStoreComponent
	{
		/// <summary>
		/// Entry point for evaluation; it holds at most one child, and the whole condition tree
		/// hangs under it.
		/// </summary>
		private readonly com.renvonix.repository.sql.PropertyFilter.RootCondition rootCondition;
		
		/// <summary>
		/// Set by the test methods to the node under test, whatever its kind; null during a
		/// property test.
		/// </summary>
		private com.renvonix.repository.sql.CacheNode testNode;
		
		/// <summary>
		/// Non-null only during testCollection.
		/// </summary>
		private com.renvonix.repository.sql.CollectionCacheNode testCollectionNode;
		
		/// <summary>
		/// Set for item tests and also for version tests, where it holds the item passed alongside
		/// the version.
		/// </summary>
		private com.renvonix.repository.sql.ItemCacheNode testItemNode;
		
		/// <summary>
		/// Non-null only during testVersion.
		/// </summary>
		private com.renvonix.repository.sql.VersionCacheNode testVersionNode;
		
		/// <summary>
		/// Non-null only during testProperty; every node field is null then.
		/// </summary>
		private com.renvonix.repository.store.StoreProperty testStoreProperty;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public PropertyFilter(com.renvonix.repository.store.StoreWhere store_where)
		{
			// Never changes, so the check `not ^ and` below reduces to `!not`: an AND or OR entry
			// is rejected when a NOT entry directly precedes it.
			bool and = true;
			rootCondition = new com.renvonix.repository.sql.PropertyFilter.RootCondition(this);
			// Cursor on the condition last added or returned; it starts at the root.
			com.renvonix.repository.sql.PropertyFilter.Condition condition = rootCondition;
			// Set by a NOT entry and consumed by the next terminal condition or group, which
			// stores it; every other handled entry clears it.
			bool not = false;
			// Entries are read in chain order through getNext. A null chain leaves the root
			// childless, which tests as true. Type values without a case are skipped, since the
			// switch has no default.
			for (com.renvonix.repository.store.StoreWhere store_where_ = store_where; store_where_ != null; store_where_ = store_where_.getNext())
				switch (store_where_.type)
				{
						
						case 1:  
						assertExternal(not ^ and, "<init>", "Invalid StoreWhere near and");
						// The cursor moves onto the returned logical node, which receives the next
						// operand; addLogicalCondition arranges the tree so that AND binds tighter
						// than OR.
						condition = condition.addLogicalCondition(true);
						not = false;
						break;
						
						case 2:  
						// The cursor moves into the new group, so the following conditions become
						// its children until the matching end-of-group entry.
						condition = condition.beginGroup(not);
						not = false;
						break;
						
						case 3:  
						// Moves the cursor to the enclosing group node itself, so a following
						// operator treats the whole group as one operand.
						condition = condition.endGroup();
						not = false;
						break;
						
						case 4:  
						// argument1 must be a String here; any other type throws
						// InvalidCastException before the condition is built.
						condition = condition.addTerminalCondition(new com.renvonix.repository.sql.PropertyFilter.HasPropertyCondition(this, not, ((System.String) store_where_.argument1), store_where_.subType, store_where_.argument2));
						not = false;
						break;
						
						case 5:  
						condition = condition.addTerminalCondition(new com.renvonix.repository.sql.PropertyFilter.IsActiveVersionCondition(this, not));
						not = false;
						break;
						
						case 6:  
						// argument1 must be a boxed java.lang.Integer, unboxed with intValue; the
						// same holds for the two cases below.
						condition = condition.addTerminalCondition(new com.renvonix.repository.sql.PropertyFilter.IsCollectionOfTypeCondition(this, not, ((java.lang.Integer) store_where_.argument1).intValue()));
						not = false;
						break;
						
						case 7:  
						condition = condition.addTerminalCondition(new com.renvonix.repository.sql.PropertyFilter.IsInGroupCondition(this, not, ((java.lang.Integer) store_where_.argument1).intValue()));
						not = false;
						break;
						
						case 8:  
						condition = condition.addTerminalCondition(new com.renvonix.repository.sql.PropertyFilter.IsItemOfTypeCondition(this, not, ((java.lang.Integer) store_where_.argument1).intValue()));
						not = false;
						break;
						
						case 10:  
						// argument1 is cast to a Sequence and handed to the condition whole.
						condition = condition.addTerminalCondition(new com.renvonix.repository.sql.PropertyFilter.NameInCondition(this, not, ((com.fenvovio.jgl.Sequence) store_where_.argument1)));
						not = false;
						break;
						
						case 11:  
						condition = condition.addTerminalCondition(new com.renvonix.repository.sql.PropertyFilter.NoneCondition(this, not));
						not = false;
						break;
						
						case 12:  
						// Two NOT entries in a row do not cancel each other; the flag simply stays
						// true.
						not = true;
						break;
						
						case 13:  
						assertExternal(not ^ and, "<init>", "Invalid StoreWhere near or");
						condition = condition.addLogicalCondition(false);
						not = false;
						break;
						
						case 14:  
						// argument1 is passed uncast, so a value of any type reaches the
						// condition.
						condition = condition.addTerminalCondition(new com.renvonix.repository.sql.PropertyFilter.ValueEqualsCondition(this, not, store_where_.argument1));
						not = false;
						break;
						
					}
		}
		
		/// <summary>
		/// Stores the same collection node as both testCollectionNode and the general testNode
		/// before evaluating.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual bool testCollection(com.renvonix.repository.sql.CollectionCacheNode collectionNode)
		{
			// All four context fields and testStoreProperty are reset on every call so that no node from an
			// earlier test leaks into this one. Conditions read whichever field fits the kind of
			// object being tested.
			testCollectionNode = collectionNode;
			testItemNode = null;
			testVersionNode = null;
			testNode = collectionNode;
			testStoreProperty = null;
			return rootCondition.test();
		}
		
		/// <summary>
		/// Same pattern as testCollection for an item node, which becomes both testItemNode and
		/// testNode.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual bool testItem(com.renvonix.repository.sql.ItemCacheNode itemNode)
		{
			testCollectionNode = null;
			testItemNode = itemNode;
			testVersionNode = null;
			testNode = itemNode;
			testStoreProperty = null;
			return rootCondition.test();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual bool testProperty(com.renvonix.repository.store.StoreProperty property)
		{
			// A property test clears every node field, so conditions that need a collection, item
			// or version have only testStoreProperty to work with here.
			testCollectionNode = null;
			testItemNode = null;
			testVersionNode = null;
			testNode = null;
			testStoreProperty = property;
			return rootCondition.test();
		}
		
		/// <summary>
		/// testNode points at the version, while testItemNode keeps the item passed with it, so
		/// conditions can consult either one.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual bool testVersion(com.renvonix.repository.sql.ItemCacheNode itemNode, com.renvonix.repository.sql.VersionCacheNode versionNode)
		{
			testCollectionNode = null;
			testItemNode = itemNode;
			testVersionNode = versionNode;
			testNode = versionNode;
			testStoreProperty = null;
			return rootCondition.test();
		}
		/// <summary>
		/// Returns 1, -1 or 0 for values of the same kind. Numbers of any boxed type compare
		/// through longValue, then doubleValue when the whole parts match, so 2.9 and 2 differ. Booleans order false below true.
		/// </summary>
		private static int compareObjects(System.Object left, System.Object right)
		{
			int cresult;
			if ((left is System.String) && (right is System.String))
			{
				System.String leftString = ((System.String) left);
				System.String rightString = ((System.String) right);
				// Strings are ordered by StringImpl.compareTo, the Java String comparison, which
				// compares char values and is therefore case-sensitive.
				cresult = com.ms.vjsharp.lang.StringImpl.compareTo(leftString, rightString);
			}
			else if ((left is java.lang.Number) && (right is java.lang.Number))
			{
				java.lang.Number leftNumber = ((java.lang.Number) left);
				java.lang.Number rightNumber = ((java.lang.Number) right);
				// Comparing longs first keeps large integers exact: 9007199254740993 and
				// 9007199254740992 map to the same double but differ as longs.
				System.Int64 leftLong = leftNumber.longValue();
				System.Int64 rightLong = rightNumber.longValue();
				if (leftLong > rightLong)
					cresult = 1;
				else if (leftLong < rightLong)
					cresult = ( - 1);
				else if (leftNumber.doubleValue() > rightNumber.doubleValue())
					cresult = 1;
				else if (leftNumber.doubleValue() < rightNumber.doubleValue())
					cresult = ( - 1);
				else
					cresult = 0;
			}
			else if ((left is java.lang.Boolean) && (right is java.lang.Boolean))
			{
				java.lang.Boolean leftBoolean = ((java.lang.Boolean) left);
				java.lang.Boolean rightBoolean = ((java.lang.Boolean) right);
				System.Boolean leftBool = leftBoolean.booleanValue();
				System.Boolean rightBool = rightBoolean.booleanValue();
				if (leftBool && !rightBool)
					cresult = 1;
				else if (!leftBool && rightBool)
					cresult = ( - 1);
				else
					cresult = 0;
			}
			else if ((left is java.lang.Character) && (right is java.lang.Character))
			{
				java.lang.Character leftChar = ((java.lang.Character) left);
				java.lang.Character rightChar = ((java.lang.Character) right);
				// Chars compare by UTF-16 code unit, so 'Z' (90) sorts below 'a' (97).
				char leftCh = leftChar.charValue();
				char rightCh = rightChar.charValue();
				if (leftCh > rightCh)
					cresult = 1;
				else if (leftCh < rightCh)
					cresult = ( - 1);
				else
					cresult = 0;
			}
			else
			{
				// A null or mismatched pair, such as a String against an Integer, fails every type
				// test above and ends here, always yielding 1.
				com.renvonix.utils.ApplicationContext.logRepository("PropertyFilter.compareObjects: WARNING, objects not compatible");
				cresult = 1;
			}
			return cresult;
		}
		
		/// <summary>
		/// Base for every node in the tree. It links each node to the outer filter and supplies the
		/// tree-editing steps that the constructor drives. Subclasses decide through the abstract
		/// members how children and the parent link are stored.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(1058)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public abstract class Condition : com.renvonix.repository.sql.SQLStoreComponent
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.repository.sql.PropertyFilter outerFilter;
			
			/// <summary>
			/// Fixed at construction from the pending NOT flag and never changed afterwards.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(20)]
			public readonly System.Boolean not;
			
			[com.ms.vjsharp.cor.JavaFlags(1024)]
			public abstract void addChild(com.renvonix.repository.sql.PropertyFilter.Condition child);
			
			[com.ms.vjsharp.cor.JavaFlags(1024)]
			public abstract com.renvonix.repository.sql.PropertyFilter.Condition getParent();
			
			[com.ms.vjsharp.cor.JavaFlags(1024)]
			public abstract void replaceChild(com.renvonix.repository.sql.PropertyFilter.Condition oldChild, com.renvonix.repository.sql.PropertyFilter.Condition newChild);
			
			[com.ms.vjsharp.cor.JavaFlags(1024)]
			public abstract void setParent(com.renvonix.repository.sql.PropertyFilter.Condition parent);
			
			[com.ms.vjsharp.cor.JavaFlags(1024)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public abstract System.Boolean test();
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public Condition(PropertyFilter a, System.Boolean not) : base()
			{
				outerFilter = a;
				// A null filter stops construction here, because GetType on a null reference
				// throws NullReferenceException.
				if (a == null)
					a.GetType();
				this.not = not;
			}
			
			/// <summary>
			/// Called on the condition just added. It returns the logical node that should receive
			/// the next operand, rearranging the tree so that AND binds tighter than OR.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public virtual com.renvonix.repository.sql.PropertyFilter.Condition addLogicalCondition(System.Boolean isAnd)
			{
				// A non-logical parent, or a parent that no branch below handles, falls through to
				// wrapping this condition in a new node.
				if (getParent() is com.renvonix.repository.sql.PropertyFilter.LogicalCondition)
				{
					com.renvonix.repository.sql.PropertyFilter.LogicalCondition parent = ((com.renvonix.repository.sql.PropertyFilter.LogicalCondition) getParent());
					if (parent.isAnd == isAnd)
					{
						// Same operator again: for a AND b AND c, every operand goes into one
						// node.
						return parent;
					}
					if (parent.getParent() is com.renvonix.repository.sql.PropertyFilter.LogicalCondition)
					{
						com.renvonix.repository.sql.PropertyFilter.LogicalCondition parentParent = ((com.renvonix.repository.sql.PropertyFilter.LogicalCondition) parent.getParent());
						// For a OR b AND c OR d, the tree is OR(a, AND(b, c)) when the second OR
						// arrives, so it climbs back to the existing OR instead of nesting another
						// one.
						if (!parentParent.isAnd && parent.isAnd && !isAnd)
						{
							return parentParent;
						}
					}
					// AND followed by OR with no OR above: the AND node as a whole becomes the
					// first child of a new OR. For a AND b OR c, Root(AND(a, b)) becomes
					// Root(OR(AND(a, b))), and c is then added to the OR.
					if (parent.isAnd && !isAnd)
					{
						com.renvonix.repository.sql.PropertyFilter.LogicalCondition newParent = new com.renvonix.repository.sql.PropertyFilter.LogicalCondition(outerFilter, isAnd);
						parent.getParent().replaceChild(parent, newParent);
						// Reads the grandparent before the next line rewires the parent; in the
						// reverse order, newParent would be linked to itself.
						newParent.setParent(parent.getParent());
						parent.setParent(newParent);
						newParent.addChild(parent);
						return newParent;
					}
				}
				// Remaining cases, such as OR followed by AND. For a OR b AND c, b is wrapped as
				// AND(b) in its place inside the OR, giving OR(a, AND(b, c)) once c arrives.
				com.renvonix.repository.sql.PropertyFilter.LogicalCondition logicalCondition = new com.renvonix.repository.sql.PropertyFilter.LogicalCondition(outerFilter, isAnd);
				logicalCondition.addChild(this);
				getParent().replaceChild(this, logicalCondition);
				// Must run before setParent below, because getParent here still returns this
				// condition's old parent.
				logicalCondition.setParent(getParent());
				setParent(logicalCondition);
				return logicalCondition;
			}
			
			/// <summary>
			/// Adds the new leaf under the cursor and returns it, so a following operator entry is
			/// applied to this leaf.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public virtual com.renvonix.repository.sql.PropertyFilter.Condition addTerminalCondition(com.renvonix.repository.sql.PropertyFilter.Condition condition)
			{
				addChild(condition);
				condition.setParent(this);
				return condition;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public virtual com.renvonix.repository.sql.PropertyFilter.Condition beginGroup(System.Boolean not)
			{
				com.renvonix.repository.sql.PropertyFilter.ConditionGroup conditionGroup = new com.renvonix.repository.sql.PropertyFilter.ConditionGroup(outerFilter, not);
				conditionGroup.setParent(this);
				addChild(conditionGroup);
				return conditionGroup;
			}
			
			/// <summary>
			/// Climbs from the parent, passing over logical nodes, to the nearest enclosing
			/// ConditionGroup. Reaching the root first means the end-of-group entry had no matching
			/// start, and assertExternal reports it.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public virtual com.renvonix.repository.sql.PropertyFilter.Condition endGroup()
			{
				com.renvonix.repository.sql.PropertyFilter.Condition parent = getParent();
				while (!(parent is com.renvonix.repository.sql.PropertyFilter.ConditionGroup))
				{
					assertExternal((parent is com.renvonix.repository.sql.PropertyFilter.RootCondition)?false:true, "endGroup", "invalid StoreWhere near endGroup");
					parent = parent.getParent();
				}
				return parent;
			}
		}
		
		/// <summary>
		/// Top of the tree: it has no parent and keeps at most one child, and with no child it
		/// tests as true.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(34)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		private class RootCondition : com.renvonix.repository.sql.PropertyFilter.Condition
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.repository.sql.PropertyFilter outerFilter;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public RootCondition(PropertyFilter a) : base(a, false)
			{
				outerFilter = a;
				if (a == null)
					a.GetType();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override void addChild(com.renvonix.repository.sql.PropertyFilter.Condition child)
			{
				// A second direct child is rejected; after the first, the root's child changes
				// only through replaceChild, as when a logical node wraps the current top child.
				assertInternal((this.child == null)?true:false, "addChild", "addChild");
				this.child = child;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual com.renvonix.repository.sql.PropertyFilter.Condition addLogicalOperator(System.Boolean isAnd)
			{
				assertInternal("addLogicalOperator", "invalid call");
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override PropertyFilter.Condition endGroup()
			{
				assertInternal("endGroup", "invalid call");
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override PropertyFilter.Condition getParent()
			{
				// The root has no parent, so this and setParent are reported through
				// assertInternal.
				assertInternal("getParent", "invalid call");
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override void replaceChild(com.renvonix.repository.sql.PropertyFilter.Condition oldChild, com.renvonix.repository.sql.PropertyFilter.Condition newChild)
			{
				// The root only swaps its existing child for a new node; any other oldChild trips
				// the assertion.
				assertInternal((child == oldChild)?true:false, "replaceChild", "replaceChild");
				child = newChild;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override void setParent(com.renvonix.repository.sql.PropertyFilter.Condition parent)
			{
				assertInternal("setParent", "invalid call");
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override System.Boolean test()
			{
				// No child means the chain was empty or held only entries that add nothing, such
				// as a lone NOT, so every object passes.
				return child != null?child.test():true;
			}
			private com.renvonix.repository.sql.PropertyFilter.Condition child;
		}
	}
}
