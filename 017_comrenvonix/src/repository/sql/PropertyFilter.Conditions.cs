/*
 * Builds a tree of filter conditions and evaluates it against what the enclosing PropertyFilter
 * currently holds in its test fields: testNode, testVersionNode, testItemNode, testStoreProperty
 * and testCollectionNode. Logical conditions combine an ordered list of children with AND or OR,
 * and groups wrap one child and may negate it. Terminal conditions compute a raw result in
 * testTrue, and their sealed test applies the not flag to it. Each node records its parent through
 * setParent, which reports a null parent. Structural calls that a node kind cannot take are
 * reported through assertInternal. Each leaf asserts that the filter field it reads is non-null.
 */
using System;
using com.ms.vjsharp.cor;using com.ms.vjsharp.lang;

namespace com.renvonix.repository.sql
{
	
	public partial class PropertyFilter:SQLStoreComponent
	{
		#region LogicalCondition
		
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(33)]
		public partial class LogicalCondition:Condition
		{
			/// <summary>
			/// True makes this node an AND over its children and false makes it an OR. The base not
			/// flag stays false for this class, because the constructor passes false.
			/// </summary>
			internal bool isAnd;
			internal Condition parent;
			/// <summary>
			/// Children are tested in insertion order, which matters because test stops at the
			/// first child that decides the result.
			/// </summary>
			internal com.fenvovio.jgl.Sequence children;
			private void  InitBlock(PropertyFilter enclosingInstance)
			{
				// Stores the enclosing filter before the rest of the constructor runs.
				this.enclosingInstance = enclosingInstance;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public LogicalCondition(PropertyFilter enclosingInstance, bool isAnd):base(enclosingInstance, false)
			{
				InitBlock(enclosingInstance);
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				this.children = new com.fenvovio.jgl.Array();
				this.isAnd = isAnd;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override void  addChild(Condition child)
			{
				// Appends without any null or duplicate check, and does not set the child's
				// parent.
				children.add(child);
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public virtual Condition addLogicalOperator(bool isAnd)
			{
				// A logical node does not take this call; it reports an internal assertion and
				// returns null.
				assertInternal("addLogicalOperator", "invalid call");
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override Condition endGroup()
			{
				assertInternal("endGroup", "invalid call");
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override Condition getParent()
			{
				// The assertion needs a non-null parent, so asking a node whose parent was never
				// set is reported as an internal error.
				int hasParent;
				Condition result;
				if (parent == null)
				{
					hasParent = 0;
				}
				else
				{
					hasParent = 1;
				}
				assertInternal(hasParent != 0, "getParent", "parent is null");
				result = parent;
				return result;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override void  replaceChild(Condition oldChild, Condition newChild)
			{
				// Children are matched by reference identity, not by equals, and only the first
				// match is replaced. When nothing matches, the loop falls through to an internal
				// assertion.
				for (int lcv = 0; lcv < children.size(); lcv++)
				{
					Condition current = (Condition)children.at(lcv);
					if (current == oldChild)
					{
						children.put(lcv, newChild);
						return;
					}
				}
				assertInternal("replaceChild", "child not found");
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override void  setParent(Condition parent)
			{
				int hasParent;
				if (parent == null)
				{
					hasParent = 0;
				}
				else
				{
					hasParent = 1;
				}
				assertInternal(hasParent != 0, "setParent", "parent is null");
				this.parent = parent;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override bool test()
			{
				// Evaluation short-circuits. An AND returns false at its first false child, and an
				// OR returns true at its first true child, so later children are not tested. For
				// example, an OR over [false, true, x] returns true after the second child without
				// testing x.
				for (int lcv = 0; lcv < children.size(); lcv++)
				{
					Condition condition = (Condition) children.at(lcv);
					bool result = condition.test();
					if (isAnd && !result)
					{
						return false;
					}
					else if (!isAnd)
					{
						if (result)
						{
							return true;
						}
					}
				}
				// This is reached only when no child decided the result. An empty or all-true AND
				// gives true, and an empty or all-false OR gives false.
				return isAnd;
			}
			
			private PropertyFilter enclosingInstance;
		}
		#endregion 
		#region ConditionGroup

		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(33)]
		public partial class ConditionGroup:Condition
		{
			/// <summary>
			/// A group holds at most one child and applies its own not flag to that child's result.
			/// </summary>
			internal Condition parent;
			internal Condition child;
			private void  InitBlock(PropertyFilter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public ConditionGroup(PropertyFilter enclosingInstance, bool not):base(enclosingInstance, not)
			{
				InitBlock(enclosingInstance);
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override void  addChild(Condition child)
			{
				int isEmpty;
				if (this.child != null)
				{
					isEmpty = 0;
				}
				else
				{
					isEmpty = 1;
				}
				// A second addChild is reported as an internal error; replaceChild is the way to
				// swap the child.
				assertInternal(isEmpty != 0, "addChild", "child already set");
				this.child = child;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override Condition getParent()
			{
				int hasParent;
				Condition result;
				if (parent == null)
				{
					hasParent = 0;
				}
				else
				{
					hasParent = 1;
				}
				assertInternal(hasParent != 0, "getParent", "parent is null");
				result = parent;
				return result;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override void  replaceChild(Condition oldChild, Condition newChild)
			{
				// The child being replaced must be the current one, compared by reference.
				assertInternal(child == oldChild, "replaceChild", "child mismatch");
				child = newChild;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override void  setParent(Condition parent)
			{
				int hasParent;
				if (parent == null)
				{
					hasParent = 0;
				}
				else
				{
					hasParent = 1;
				}
				assertInternal(hasParent != 0, "setParent", "parent is null");
				this.parent = parent;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override bool test()
			{
				// A child must have been added first: with none, calling test on the null child
				// throws a NullReferenceException. For example, with not set and a child result of
				// true, this returns false.
				bool result = child.test();
				if (not)
				{
					result = !result;
				}
				return result;
			}
			
			private PropertyFilter enclosingInstance;
		}
		#endregion 
		#region TerminalCondition
		
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(1057)]
		public abstract partial class TerminalCondition:Condition
		{
			/// <summary>
			/// Leaves take no children. Subclasses supply testTrue, and the sealed test below
			/// applies negation.
			/// </summary>
			internal Condition parent;
			public abstract bool testTrue();
			private void  InitBlock(PropertyFilter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public TerminalCondition(PropertyFilter enclosingInstance, bool not):base(enclosingInstance, not)
			{
				InitBlock(enclosingInstance);
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override void  addChild(Condition child)
			{
				// Leaf nodes cannot hold children, so this call and the other structural calls
				// below are reported as invalid.
				assertInternal("addChild", "invalid call");
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override Condition addTerminalCondition(Condition condition)
			{
				assertInternal("addTerminalCondition", "invalid call");
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override Condition beginGroup(bool not)
			{
				assertInternal("beginGroup", "invalid call");
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override Condition getParent()
			{
				int hasParent;
				Condition result;
				if (parent == null)
				{
					hasParent = 0;
				}
				else
				{
					hasParent = 1;
				}
				assertInternal(hasParent != 0, "getParent", "parent is null");
				result = parent;
				return result;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override void  replaceChild(Condition oldChild, Condition newChild)
			{
				assertInternal("replaceChild", "invalid call");
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public override void  setParent(Condition parent)
			{
				int hasParent;
				if (parent == null)
				{
					hasParent = 0;
				}
				else
				{
					hasParent = 1;
				}
				assertInternal(hasParent != 0, "setParent", "parent is null");
				this.parent = parent;
			}
			[com.ms.vjsharp.cor.JavaFlags(16)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public sealed override bool test()
			{
				bool result = testTrue();
				// For example, with not set, a testTrue of false gives true and a testTrue of true
				// gives false.
				return !not ? result : !result;
			}
			
			private PropertyFilter enclosingInstance;
		}
		#endregion 
		#region HasPropertyCondition
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private partial class HasPropertyCondition:TerminalCondition
		{
			/// <summary>
			/// Selects how value is matched against the property's values in testTrue. Only 0, 1
			/// and 2 pass the constructor's check.
			/// </summary>
			internal int @operator;
			private System.String propertyName;
			private System.Object value;
			private void  InitBlock(PropertyFilter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public HasPropertyCondition(PropertyFilter enclosingInstance, bool not, System.String propertyName, int @operator, System.Object value):base(enclosingInstance, not)
			{
				InitBlock(enclosingInstance);
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				this.propertyName = propertyName;
				this.@operator = @operator;
				this.value = value;
				int hasName;
				if (propertyName == null)
				{
					hasName = 0;
				}
				else
				{
					hasName = 1;
				}
				assertExternal(hasName != 0, "<init>", "propertyName is null");
				int hasValue;
				if (value == null)
				{
					hasValue = 0;
				}
				else
				{
					hasValue = 1;
				}
				assertExternal(hasValue != 0, "<init>", "value is null");
				// Operator 0 needs value to be a Sequence, because testTrue casts it to one.
				// Operators 1 and 2 accept any non-null value, and any other number is reported
				// through assertExternal.
				switch (@operator)
				{
					
					case 0: assertExternal(value is com.fenvovio.jgl.Sequence, "<init>", "value not sequence"); break;
					
					case 1:
					case 2: break;

					default: assertExternal("<init>", "invalid operator = " + @operator); break;
					
				}
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override bool testTrue()
			{
				int hasNode;
				// This leaf reads testNode and looks the property up by name. The other leaves
				// read testStoreProperty or the version, item or collection node.
				if (enclosingInstance.testNode == null)
				{
					hasNode = 0;
				}
				else
				{
					hasNode = 1;
				}
				assertInternal(hasNode != 0, "testTrue", "node is null");
				com.renvonix.repository.store.StoreProperty storeProp = enclosingInstance.testNode.getProperty(propertyName);
				// A node without the named property never matches, whatever the operator.
				if (storeProp == null)
					return false;
				else
				{
					com.fenvovio.jgl.Sequence propertyValues = storeProp.getValues();
					// The loop returns true at the first value that matches under the operator,
					// and a property with no values gives false. For operator 2 this means any
					// value that differs from value is enough. For example, values [a, b] tested
					// against a give true, because b differs.
					for (int lcv = 0; lcv < propertyValues.size(); lcv++)
					{
						System.Object propertyValue = propertyValues.at(lcv);
						switch (@operator)
						{
							
							case 0: if (((com.fenvovio.jgl.Sequence) value).contains(propertyValue))
								return true; break;
							
							case 1: if (compareObjects(propertyValue, value) == 0)
								return true; break;
							
							case 2: if (compareObjects(propertyValue, value) != 0)
								return true; break;
						}
					}
					return false;
				}
			}
			
			private PropertyFilter enclosingInstance;
		}
		#endregion 
		#region IsActiveVersionCondition
		
		/// <summary>
		/// Needs both testVersionNode and testItemNode to be set on the enclosing filter.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private class IsActiveVersionCondition:TerminalCondition
		{
			private void  InitBlock(PropertyFilter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public IsActiveVersionCondition(PropertyFilter enclosingInstance, bool not):base(enclosingInstance, not)
			{
				InitBlock(enclosingInstance);
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override bool testTrue()
			{
				int hasVersionNode;
				if (enclosingInstance.testVersionNode == null)
				{
					hasVersionNode = 0;
				}
				else
				{
					hasVersionNode = 1;
				}
				assertInternal(hasVersionNode != 0, "testTrue", "testVersionNode is null");
				int hasItemNode;
				if (enclosingInstance.testItemNode == null)
				{
					hasItemNode = 0;
				}
				else
				{
					hasItemNode = 1;
				}
				assertInternal(hasItemNode != 0, "testTrue", "testItemNode is null");
				// True when the version under test carries the item's active version number.
				return enclosingInstance.testVersionNode.number == enclosingInstance.testItemNode.getActiveVersionNumber();
			}
			
			private PropertyFilter enclosingInstance;
		}
		#endregion 
		#region IsInGroup
		
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private partial class IsInGroupCondition:TerminalCondition
		{
			private int group;
			private void  InitBlock(PropertyFilter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public IsInGroupCondition(PropertyFilter enclosingInstance, bool not, int group):base(enclosingInstance, not)
			{
				InitBlock(enclosingInstance);
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				this.group = group;
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override bool testTrue()
			{
				int hasProperty;
				if (enclosingInstance.testStoreProperty == null)
				{
					hasProperty = 0;
				}
				else
				{
					hasProperty = 1;
				}
				assertInternal(hasProperty != 0, "testTrue", "testProperty is null");
				// Compares the group of the property under test with the number given at
				// construction.
				return enclosingInstance.testStoreProperty.getGroup() == group;
			}
			
			private PropertyFilter enclosingInstance;
		}
		#endregion 
		#region NoneCondition
		
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private class NoneCondition:TerminalCondition
		{
			private void  InitBlock(PropertyFilter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public NoneCondition(PropertyFilter enclosingInstance, bool not):base(enclosingInstance, not)
			{
				InitBlock(enclosingInstance);
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override bool testTrue()
			{
				// Always false, so test returns just the not flag: with not set this leaf matches
				// everything, and without it nothing.
				return false;
			}
			
			private PropertyFilter enclosingInstance;
		}
		#endregion 
		#region ValueEqualsCondition
		
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private partial class ValueEqualsCondition:TerminalCondition
		{
			private System.Object value;
			private void  InitBlock(PropertyFilter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public ValueEqualsCondition(PropertyFilter enclosingInstance, bool not, System.Object value):base(enclosingInstance, not)
			{
				InitBlock(enclosingInstance);
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				this.value = value;
				int hasValue;
				if (value == null)
				{
					hasValue = 0;
				}
				else
				{
					hasValue = 1;
				}
				// Value must be non-null, because it is compared to each property value in
				// testTrue.
				assertExternal(hasValue != 0, "<init>", "value is null");
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override bool testTrue()
			{
				int hasProperty;
				if (enclosingInstance.testStoreProperty == null)
				{
					hasProperty = 0;
				}
				else
				{
					hasProperty = 1;
				}
				assertInternal(hasProperty != 0, "testTrue", "testProperty is null");
				com.fenvovio.jgl.Sequence propertyValues = enclosingInstance.testStoreProperty.getValues();
				// Matches when any value of the property under test compares equal through
				// compareObjects. A property with no values gives false.
				for (int lcv = 0; lcv < propertyValues.size(); lcv++)
				{
					System.Object propertyValue = propertyValues.at(lcv);
					if (compareObjects(propertyValue, value) == 0)
					{
						return true;
					}
				}
				return false;
			}
			
			private PropertyFilter enclosingInstance;
		}
		#endregion 
		#region NameInCondition
		
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private partial class NameInCondition:TerminalCondition
		{
			private com.fenvovio.jgl.Sequence names;
			private void  InitBlock(PropertyFilter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public NameInCondition(PropertyFilter enclosingInstance, bool not, com.fenvovio.jgl.Sequence names):base(enclosingInstance, not)
			{
				InitBlock(enclosingInstance);
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				this.names = names;
				int hasNames;
				if (names == null)
				{
					hasNames = 0;
				}
				else
				{
					hasNames = 1;
				}
				// Names must be non-null, because testTrue calls contains on it.
				assertExternal(hasNames != 0, "<init>", "names is null");
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override bool testTrue()
			{
				int hasProperty;
				if (enclosingInstance.testStoreProperty == null)
				{
					hasProperty = 0;
				}
				else
				{
					hasProperty = 1;
				}
				assertInternal(hasProperty != 0, "testTrue", "testProperty is null");
				// Tests the property's name for membership in names, not its values.
				return names.contains(enclosingInstance.testStoreProperty.getName());
			}
			
			private PropertyFilter enclosingInstance;
		}
		#endregion 
		#region IsCollectionOfTypeCondition
		
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private partial class IsCollectionOfTypeCondition:TerminalCondition
		{
			private int type;
			private void  InitBlock(PropertyFilter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public IsCollectionOfTypeCondition(PropertyFilter enclosingInstance, bool not, int type):base(enclosingInstance, not)
			{
				InitBlock(enclosingInstance);
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				this.type = type;
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override bool testTrue()
			{
				int hasCollectionNode;
				if (enclosingInstance.testCollectionNode == null)
				{
					hasCollectionNode = 0;
				}
				else
				{
					hasCollectionNode = 1;
				}
				assertInternal(hasCollectionNode != 0, "testTrue", "testCollection is null");
				// Matches when the collection node's type field equals the type given at
				// construction.
				return enclosingInstance.testCollectionNode.type == type;
			}
			
			private PropertyFilter enclosingInstance;
		}
		#endregion 
		#region IsItemOfTypeCondition
		
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private partial class IsItemOfTypeCondition:TerminalCondition
		{
			private int type;
			private void  InitBlock(PropertyFilter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public IsItemOfTypeCondition(PropertyFilter enclosingInstance, bool not, int type):base(enclosingInstance, not)
			{
				InitBlock(enclosingInstance);
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				this.type = type;
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
			public override bool testTrue()
			{
				int hasItemNode;
				if (enclosingInstance.testItemNode == null)
				{
					hasItemNode = 0;
				}
				else
				{
					hasItemNode = 1;
				}
				assertInternal(hasItemNode != 0, "testTrue", "testItemNode is null");
				// The same comparison as the collection check, but made on the item node's type.
				return enclosingInstance.testItemNode.type == type;
			}
			
			private PropertyFilter enclosingInstance;
		}
		#endregion 
	}
}
