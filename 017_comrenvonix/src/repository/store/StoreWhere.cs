using System;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using System.Runtime.CompilerServices;
namespace com.renvonix.repository.store
{
	
	/**
	* <p>Represents a search criteria for use with versioned named items and collections.</p>
	* <p>This class is immutable.</p>
	*
	* <p>All methods that take a StoreWhere return a StoreWhere instance representing the
	* previous search criteria plus the effect of performing the specified operation.</p>
	*
	* <p>It is illegal to pass <code>null</code> as an argument to any of the methods provided
	* by this class unless otherwise documented.</p>
	*/
	public sealed class StoreWhere
	{
		/**
		* A StoreWhere that always represents a search criteria that includes all things.
		*/
		public static readonly StoreWhere ALL;
		
		/**
		* A StoreWhere that always represents a search criteria that excludes all things.
		*/
		public static readonly StoreWhere NONE;
		
		/// <summary>
		/// Term kinds for the nodes in a criteria chain. These values are stored in the type field
		/// and compared in Equals, so renumbering them changes how a chain is read.
		/// </summary>
		public const int TYPE_ROOT = 0;
		public const int TYPE_AND = 1;
		public const int TYPE_BEGIN = 2;
		public const int TYPE_END = 3;
		public const int TYPE_HAS_PROPERTY = 4;
		public const int TYPE_IS_ACTIVE_VERSION = 5;
		public const int TYPE_IS_COLLECTION_OF_TYPE = 6;
		public const int TYPE_IS_IN_GROUP = 7;
		public const int TYPE_IS_ITEM_OF_TYPE = 8;
		public const int TYPE_NAME_EQUALS = 9;
		public const int TYPE_NAME_IN = 10;
		public const int TYPE_NONE = 11;
		public const int TYPE_NOT = 12;
		public const int TYPE_OR = 13;
		public const int TYPE_VALUE_EQUALS = 14;
		public const int TYPE_VALUE_IN = 15;
		/// <summary>
		/// Operators for hasProperty. They are stored in subType, which is zero for every other
		/// term kind.
		/// </summary>
		public const int IN = 0;
		public const int EQ = 1;
		public const int NE = 2;
		
		/**
		* <p>Specifies the kind of search criteria represented by this StoreWhere.</p>
		* <p>Possible values are:
		* <ul>
		* <li><code>TYPE_ROOT</code></li>
		* <li><code>TYPE_AND</code></li>
		* <li><code>TYPE_BEGIN</code></li>
		* <li><code>TYPE_END</code></li>
		* <li><code>TYPE_HAS_PROPERTY</code></li>
		* <li><code>TYPE_IS_ACTIVE_VERSION</code></li>
		* <li><code>TYPE_IS_COLLECTION_OF_TYPE</code></li>
		* <li><code>TYPE_IS_IN_GROUP</code></li>
		* <li><code>TYPE_IS_ITEM_OF_TYPE</code></li>
		* <li><code>TYPE_NAME_EQUALS</code></li>
		* <li><code>TYPE_NAME_IN</code></li>
		* <li><code>TYPE_NONE</code></li>
		* <li><code>TYPE_NOT</code></li>
		* <li><code>TYPE_OR</code></li>
		* <li><code>TYPE_VALUE_EQUALS</code></li>
		* <li><code>TYPE_VALUE_IN</code></li>
		* </ul>
		* </p>
		*/
		public readonly int type;
		
		/**
		* <p>Traversal and ordering hints for use with some uses of this class.</p>
		* <p>Possible values are:
		* <ul>
		* <li><code>TYPE_HAS_PROPERTY
		* <ul>
		* <li><code>IN</code></li>
		* <li><code>EQ</code></li>
		* <li><code>NE</code></li>
		* </ul>
		* </li>
		* </ul>
		* </p>
		*/
		public readonly int subType;
		
		/**
		* The first argument passed in to a function that constructed this StoreWhere, or <code>null</code>.
		*/
		public readonly System.Object argument1;
		
		/**
		* The second argument passed in to a function that constructed this StoreWhere, or <code>null</code>.
		*/
		public readonly System.Object argument2;
		
		// Pointer to the next search criteria represented by a StoreWhere instance.
		private StoreWhere next;
		
		// Pointer to the last search criteria represented by a StoreWhere instance.
		private StoreWhere tail;
		
		/// <summary>
		/// ALL is a bare criteria (a root term only, which restricts nothing: the same as where());
		/// NONE is a criteria whose one term matches nothing. Each is one shared instance, so
		/// callers compare against them with Equals.
		/// </summary>
		static StoreWhere()
		{
			ALL = where();
			NONE = where().none();
		}

		// Constructs an instance of type <code>StoreWhere</code>.
		private StoreWhere(int type, int subType, System.Object argument1, System.Object argument2)
		{
			
			// Only add() links a node into a chain. next and tail stay null until the node is
			// chained.
			this.type = type;
			this.subType = subType;
			this.argument1 = argument1;
			this.argument2 = argument2;
		}

		/**
		* <p>Makes a new search criteria that can be used to add additional restrictions by calling one of
		* the chainable methods.</p>
		* <p>In addition, <code>where</code> can always be used as the <code>where</code> parameter to some uses of this class
		* to indicate any item, for example:
		* <pre>
		* somePeerCollectionManager.getItems(<code>StoreWhere.ALL</code>);
		* </pre>
		* performs the same task as:
		*
		* <pre>
		* somePeerCollectionManager.getItems(StoreWhere.where());
		* </pre>
		* However, the latter might allow the implementation of getItems to query for items without calling
		* any add related methods.</p>
		* @return The new search criteria.
		*/
		public static StoreWhere where()
		{
			// Each chain starts with a TYPE_ROOT node whose tail points to itself, so the first
			// add() has a node to link to.
			StoreWhere tmpWhere;
			tmpWhere = new StoreWhere(TYPE_ROOT, 0, null, null);
			tmpWhere.tail = tmpWhere; // Start with only one term.
			return tmpWhere;
		}

		/**
		* Makes a new search criteria adding in the restriction that the result of the previous search criteria
		* and the new search criteria is true.
		* @return The new search criteria.
		*/
		public StoreWhere and()
		{
			// Connectives such as and, or, not, begin and end are stored as plain nodes in
			// insertion order. Precedence and grouping are left to whatever code walks the chain.
			return add(new StoreWhere(TYPE_AND, 0, null, null));
		}

		/**
		* Makes a new search criteria grouping the remaining search terms so they evaluate to the same result regardless
		* of the removal or addition of any search criteria.
		*
		* <p>For example:
		* <pre>
		* boolean expression = x = 1 or x = 2 and y or z";
		* boolean expression = x = 1 or (x = 2 and y) or z";
		* boolean expression = x = 1 or ((x = 2 and y) or z)";
		* </pre>
		* all represent the same value no matter how many false terms are added to the search criteria and can be thought
		* of as inserting parentheses around some number of search terms.
		* </p>
		* @return The new search criteria.
		*/
		public StoreWhere begin()
		{
			return add(new StoreWhere(TYPE_BEGIN, 0, null, null));
		}

		/**
		* Makes a new search criteria ending the point where the current grouping of search criteria was started.
		* For example:
		* <pre>
		*	.begin().begin().nameEquals("gel").end().or().nameEquals("sol").end()
		* </pre>
		* @return The new search criteria.
		* @see #begin()
		*/
		public StoreWhere end()
		{
			// end takes no argument. It pairs with begin only by its position in the chain.
			return add(new StoreWhere(TYPE_END, 0, null, null));
		}

		/// <summary>
		/// Walks both chains in step and compares the kind, operator and both arguments node by
		/// node. Two chains are equal only if they have the same length and the same terms.
		/// </summary>
		public override System.Boolean Equals(System.Object that)
		{
			StoreWhere thatWhere;
			StoreWhere thisWhere;  
			
			if (!(that is StoreWhere))
				return false;
			thisWhere = this;
			thatWhere = (StoreWhere) that;
			while (thisWhere != null)
			{
				if (thisWhere.type != thatWhere.type)
					return false;
				if (thisWhere.subType != thatWhere.subType)
					return false;
				// If only one chain ends here, the chains differ. This check also keeps the loop
				// from stepping past the end of the shorter chain.
				if ((thisWhere.next == null) != (thatWhere.next == null))
					return false;
				if ((thisWhere.argument1 == null) != (thatWhere.argument1 == null))
					return false;
				// The argument objects are compared with their own Equals, so Sequence and Integer
				// arguments are compared by value, as their types define it.
				if (thisWhere.argument1 != null && !thisWhere.argument1.Equals(thatWhere.argument1))
					return false;
				if ((thisWhere.argument2 == null) != (thatWhere.argument2 == null))
					return false;
				if (thisWhere.argument2 != null && !thisWhere.argument2.Equals(thatWhere.argument2))
					return false;
				thisWhere = thisWhere.next;
				thatWhere = thatWhere.next;
			}
			// The tail field is not compared. It depends only on the node count, which the walk
			// already matches.
			return true;
		}

		/**
		* <p>Gets the next search criteria should evaluation continue in sequential order.</p>
		* @return The next search criteria, or <code>null</code>.
		*/
		public StoreWhere getNext()
		{
			
			// From the root, repeated calls to getNext visit every term in the order it was added
			// and end with null.
			return next;
		}
		
		/**
		* <p>Makes a new search criteria adding in the restriction that an object's property with the given name
		* passes an equality test for the given Integer.</p>
		* @param propertyName The name of the property.
		* @param operator The kind of equality test to apply.
		* @param value The Integer to test against.
		* @return The new search criteria.
		*/
		public StoreWhere hasProperty(System.String propertyName, int @operator, int value)
		{
			// The int is boxed as a java.lang.Integer, so Equals can compare it by value with
			// another chain's argument.
			return add(new StoreWhere(TYPE_HAS_PROPERTY, @operator, propertyName, new java.lang.Integer(value)));
		}

		/**
		* <p>Makes a new search criteria adding in the restriction that an object's property with the given name
		* passes an equality test for the given Sequence of values.</p>
		* @param propertyName The name of the property.
		* @param operator The kind of equality test to apply.
		* @param values The Sequence of values to test against.
		* @return The new search criteria.
		*/
		public StoreWhere hasProperty(System.String propertyName, int @operator, Sequence values)
		{
			
			// The Sequence is stored by reference. Changing it afterwards changes what this
			// criteria tests.
			return add(new StoreWhere(TYPE_HAS_PROPERTY, @operator, propertyName, values));
		}

		/**
		* <p>Makes a new search criteria adding in the restriction that for any matching collections the version is active
		* (even if the collection is not active).</p>
		* <p>This method has no affect on matching items.</p>
		* @return The new search criteria.
		*/
		public StoreWhere isActiveVersion()
		{
			
			return add(new StoreWhere(TYPE_IS_ACTIVE_VERSION, 0, null, null));
		}

		/**
		* <p>Makes a new search criteria adding in the restriction that the collection must be of the given type.</p>
		* <p>This method has no affect on matching items.</p>
		* @param type The required collection should have this type.
		* @return The new search criteria.
		* @see ManagerAdmin#getCollectionTypeDefinitions()
		* @see CollectionTypeDefinition#getType()
		*/
		public StoreWhere isCollectionOfType(int type)
		{
			// Wrapped in an Integer, as in the other int-taking methods, so that argument1 is
			// always an object or null.
			return add(new StoreWhere(TYPE_IS_COLLECTION_OF_TYPE, 0, new java.lang.Integer(type), null));
		}

		/**
		* <p>Makes a new search criteria adding in the restriction that an item must be a member of the group
		* with the specified type.</p>
		* <p>This method has no affect on matching collections.</p>
		* @param group The required group type.
		* @return The new search criteria.
		* @see ManagerAdmin#getGroupTypeDefinitions()
		* @see GroupTypeDefinition#getType()
		*/
		public StoreWhere isInGroup(int group)
		{
			return add(new StoreWhere(TYPE_IS_IN_GROUP, 0, new java.lang.Integer(group), null));
		}

		/**
		* <p>Makes a new search criteria adding in the restriction that the item must be of the given type.</p>
		* <p>This method has no affect on matching collections.</p>
		* @param type The required item type.
		* @return The new search criteria.
		* @see ManagerAdmin#getItemTypeDefinitions()
		* @see ItemTypeDefinition#getType()
		*/
		public StoreWhere isItemOfType(int type)
		{
			return add(new StoreWhere(TYPE_IS_ITEM_OF_TYPE, 0, new java.lang.Integer(type), null));
		}

		/**
		* <p>Makes a new search criteria adding in the restriction that the item or collection must be named
		* the given String.</p>
		* @param name The String to match against the item or collection name.
		* @return The new search criteria.
		*/
		public StoreWhere nameEquals(System.String name)
		{
			
			return add(new StoreWhere(TYPE_NAME_EQUALS, 0, name, null));
		}

		/**
		* <p>Makes a new search criteria adding in the restriction that the item or collection must is named
		* one of given list of Strings.</p>
		* @param names The Sequence of Strings to match against the item or collection name.
		* @return The new search criteria.
		*/
		public StoreWhere nameIn(Sequence names)
		{
			
			// The names Sequence is held as given, with no copy made.
			return add(new StoreWhere(TYPE_NAME_IN, 0, names, null));
		}

		/**
		* <p>Makes a new search criteria adding in the restriction that the result of the search is empty.</p>
		* @return The new search criteria.
		*/
		public StoreWhere none()
		{
			
			// Adds a term that matches nothing. ALL and NONE are separate shared instances.
			return add(new StoreWhere(TYPE_NONE, 0, null, null));
		}

		/**
		* <p>Makes a new search criteria adding in the restriction that the search results is the opposite of the determined
		* by the existing search criteria.</p>
		* @return The new search criteria.
		*/
		public StoreWhere not()
		{
			
			return add(new StoreWhere(TYPE_NOT, 0, null, null));
		}

		/**
		* <p>Makes a new search criteria adding in the restriction that the result of the previous search criteria
		* or the new search criteria is true.</p>
		* @return The new search criteria.
		*/
		public StoreWhere or()
		{
			
			return add(new StoreWhere(TYPE_OR, 0, null, null));
		}

		/**
		* <p>Makes a new search criteria adding in the restriction that the item or collection value must be
		* equal to the given Integer.</p>
		* @param i The Integer to match against the item or collection value.
		* @return The new search criteria.
		*/
		public StoreWhere valueEquals(int i)
		{
			
			return add(new StoreWhere(TYPE_VALUE_EQUALS, 0, new java.lang.Integer(i), null));
		}

		/**
		* <p>Makes a new search criteria adding in the restriction that the item or collection value must be equal
		* to the given String.</p>
		* @param string The String to match against the item or collection value.
		* @return The new search criteria.
		*/
		public StoreWhere valueEquals(System.String @string)
		{
			
			return add(new StoreWhere(TYPE_VALUE_EQUALS, 0, @string, null));
		}

		/**
		* <p>Makes a new search criteria adding in the restriction that the item or collection value must be one of
		* the given Sequence of values.</p>
		* @param values The Sequence of values to test against the item or collection values.
		* @return The new search criteria.
		*/
		public StoreWhere valueIn(Sequence values)
		{
			// values becomes argument1, unlike hasProperty, where the values go in argument2.
			return add(new StoreWhere(TYPE_VALUE_IN, 0, values, null));
		}
		
		// Adds a new part onto the end of this search criteria, returning this search criteria.
		private StoreWhere add(StoreWhere where)
		{
			
			// The new term is linked after the current last node, and then the tail is moved to
			// it.
			tail.next = where;
			tail = tail.next;
			// Returns the root rather than the new node, so chained calls keep adding to the same
			// root.
			return this;
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public System.Object MemberwiseClone()
		{
			System.Object tmpObject;
			ObjectImpl.clone(this);
			tmpObject = base.MemberwiseClone();
			return tmpObject;
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String tmpString;
			tmpString = ObjectImpl.jloToString(this);
			return tmpString;
		}
	}
}
