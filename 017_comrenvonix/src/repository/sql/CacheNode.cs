/*
 * Keeps a node's properties and parent in memory and layers uncommitted transaction changes over
 * them, so reads see pending values before commit. Loading runs in a fixed order:
 * prepareToCacheProperties opens a staging map, addCachePropertyElement fills it one element at a
 * time, and acceptCachedProperties builds the cached StoreProperty map from it. During a
 * transaction, edits go to separate added and deleted maps, a pending parent and a bit-flag state,
 * and each change is reported to the owning CacheTree. Commit folds these into the cache; rollback
 * drops them.
 */
using java.lang;
using com.ms.vjsharp.lang;
using com.renvonix.repository;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.repository.store;
namespace com.renvonix.repository.sql
{/// <summary> Abstract base class for all nodes (files or folders) that need to be cached.
/// This defines default implementations for many methods that depend only
/// on property handling.
/// </summary>
public abstract class CacheNode:SQLStoreComponent
{
		/// <summary>
		/// Each state is a distinct power of two, so states combine with bitwise OR; for example, a
		/// node added and then moved holds 1 | 8 = 9.
		/// </summary>
		public const int STATE_ADDED = 1;
		public const int STATE_DELETED = 2;
		public const int STATE_UPDATED = 4;
		public const int STATE_MOVED = 8;
		public const int STATE_ADDED_PROPERTIES = 16;
		public const int STATE_DELETED_PROPERTIES = 32;
		
		public abstract int getTableID();
		public abstract void onAfterAcceptedToCache();
		public abstract void onAfterRemovedFromCache();
		
		private const long serialVersionUID = 1L;
		public readonly CacheTree tree;
		public readonly long rowID;
		
		/// <summary>The actual parent of this node in the cache </summary>
		private CacheNode parentNode;
		
		/// <summary>Cache properties. </summary>
		private HashMap propertyCacheMap;
		/// <summary>
		/// Staging map from property name to an Array of PropertyElement; it is non-null only
		/// between prepareToCacheProperties and acceptCachedProperties.
		/// </summary>
		private HashMap cacheLoadingPropertiesMap;
		
		/// <summary>Properties changed during transaction. </summary>
		private int transactionState = 0;
		/// <summary>
		/// When set, this overrides parentNode for reads until commit copies it over or rollback
		/// clears it.
		/// </summary>
		private CacheNode transactionParentNode = null;
		/// <summary>
		/// Pending new or replacing properties by name; they are read before the cached ones.
		/// </summary>
		private HashMap transactionAddedPropertyMap = null;
		/// <summary>
		/// Maps each property name to its old property type, so commit knows which cached entries
		/// to remove.
		/// </summary>
		private HashMap transactionDeletedPropertyMap = null;
		
		
		public CacheNode(CacheTree tree, long rowID)
		{
			assertInternal(tree != null, "<init>", "tree is null");
			// Zero is accepted; only negative row IDs fail.
			assertInternal(rowID >= 0, "<init>", "rowID invalid");
			
			this.tree = tree;
			this.rowID = rowID;
		}
		
		public virtual void acceptCachedProperties(BlobManager blobManager)
		{
			// This fails unless prepareToCacheProperties ran first, and it also fails on a second
			// call, because the staging map is cleared at the end.
			assertInternal(cacheLoadingPropertiesMap != null, "acceptCachedProperties", "not prepared");
			
			propertyCacheMap = new HashMap();
			ForwardIterator curIter = cacheLoadingPropertiesMap.start();
			while (!curIter.atEnd())
			{
				Pair pair = (Pair) curIter.get();
				System.String propertyName = (System.String) pair.first;
				Array elementArray = (Array) pair.second;
				// desired element order!
				Sorting.sort(elementArray, new ElementOrderingPredicate());
				// The group comes from the last element after sorting. For orderings 3, 1, 2, the
				// values are added in order 1, 2, 3 and the group is taken from the element with
				// ordering 3.
				int groupID = 0;
				Array valueArray = new Array();
				for (int i = 0; i < elementArray.size(); i++)
				{
					PropertyElement element = (PropertyElement) elementArray.at(i);
					groupID = element.group;
					valueArray.add(element.value);
				}
				
				// read blobs for snapshot
				if (propertyName.Equals("snapshot") && valueArray.size() == 1)
				{
					System.String hash = (System.String) valueArray.at(0);
					// The single value is replaced only when the blob read succeeds and returns
					// bytes; a failure or a null result leaves the hash string as the value.
					sbyte[] blobBytes = null;
					try
					{
						blobBytes = blobManager.getBlobBytes(hash);
					}
					catch (System.Exception)
					{
						// snapshot keeps its hash value if the blob cannot be read
					}
					if (blobBytes != null)
					{
						valueArray.clear();
						valueArray.add(blobBytes);
					}
				}
				
				propertyCacheMap.put(propertyName, new StoreProperty(propertyName, groupID, valueArray));
				curIter.advance();
			}
			
			// Clearing the staging map ends loading, so later addCachePropertyElement calls fail
			// their assertion.
			cacheLoadingPropertiesMap = null;
		}
		/// <summary>
		/// Elements may arrive in any order, because acceptCachedProperties sorts them by ordering.
		/// Each name's Array is created on its first element, so no stored Array is ever empty.
		/// </summary>
		public virtual void addCachePropertyElement(System.String propertyName, int group, int ordering, System.Object value)
		{
			assertInternal(cacheLoadingPropertiesMap != null, "addCachePropertyElement", "not prepared");
			
			Array elementArray = (Array) cacheLoadingPropertiesMap.get(propertyName);
			if (elementArray == null)
			{
				elementArray = new Array();
				cacheLoadingPropertiesMap.put(propertyName, elementArray);
			}
			
			elementArray.add(new PropertyElement(group, ordering, value));
		}
		/// <summary>
		/// Names that are not in the cache add no deletion record, but they are still dropped from
		/// the pending additions, which cancels a property set earlier in the same transaction.
		/// </summary>
		public virtual void deleteTransactionProperties(Sequence propertyNames)
		{
			assertInternal(propertyCacheMap != null, "deleteTransactionProperties", "properties not in cache");
			
			for (int i = 0; i < propertyNames.size(); i++)
			{
				System.String propertyName = (System.String) propertyNames.at(i);
				StoreProperty oldCachedProperty = (StoreProperty) propertyCacheMap.get(propertyName);
				if (oldCachedProperty != null)
				{
					if (transactionDeletedPropertyMap == null)
					{
						transactionDeletedPropertyMap = new HashMap();
						transactionState |= STATE_DELETED_PROPERTIES;
					}
					
					Integer oldPropertyType = new Integer(oldCachedProperty.getPropertyType());
					transactionDeletedPropertyMap.put(propertyName, oldPropertyType);
					
					// blob property
					if (oldCachedProperty.getPropertyType() == StoreProperty.BLOB_PROPERTY)
					{
						System.String hash = (System.String) oldCachedProperty.getValue();
						// For a blob property, the cached value is its hash, and the tree is told
						// of that hash here rather than at commit.
						tree.onBlobDeleted(hash);
					}
				}
				
				if (transactionAddedPropertyMap != null)
					transactionAddedPropertyMap.remove(propertyName);
			}
			
			tree.noteTransactionChange(this);
		}
		public virtual CacheNode getParentNode(bool canBeNull)
		{
			// A pending parent from an add or a move takes precedence over the committed parent.
			CacheNode node = (transactionParentNode == null)?parentNode:transactionParentNode;
			assertInternal(canBeNull || node != null, "getParentNode", "parentNode is null");
			return node;
		}
		
		public virtual Sequence getProperties(StoreWhere where)
		{
			Array properties = new Array();
			// With StoreWhere.NONE, the result is an empty list, and the cache is not required to
			// be loaded.
			if (!where.Equals(StoreWhere.NONE))
			{
				assertInternal(propertyCacheMap != null, "getProperties", "properties not in cache");
				
				PropertyFilter filter = new PropertyFilter(where);
				java.util.Enumeration curElement = propertyCacheMap.elements();
				while (curElement.hasMoreElements())
				{
					StoreProperty curProperty = (StoreProperty) curElement.nextElement();
					System.String propertyName = curProperty.getName();
					// A cached property is skipped when it is pending as added or deleted. A
					// replaced property sits in both maps, so it is returned only once, in its new
					// form, by the second loop.
					if (transactionAddedPropertyMap == null || transactionAddedPropertyMap.get(propertyName) == null)
						if (transactionDeletedPropertyMap == null || transactionDeletedPropertyMap.get(propertyName) == null)
							if (filter.testProperty(curProperty))
								properties.add(curProperty);
				}
				if (transactionAddedPropertyMap != null)
				{
					curElement = transactionAddedPropertyMap.elements();
					while (curElement.hasMoreElements())
					{
						StoreProperty curProperty = (StoreProperty) curElement.nextElement();
						if (filter.testProperty(curProperty))
							properties.add(curProperty);
					}
				}
			}
			
			return properties;
		}
		
		public virtual StoreProperty getProperty(System.String propertyName)
		{
			assertInternal(propertyCacheMap != null, "getProperty", "properties not in cache");
			
			StoreProperty property = null;
			// Lookup order is pending additions, then the cache, with cached entries that are
			// pending deletion hidden.
			if (transactionAddedPropertyMap != null)
				property = (StoreProperty) transactionAddedPropertyMap.get(propertyName);
			if (property == null)
			{
				property = (StoreProperty) propertyCacheMap.get(propertyName);
				if (property != null && transactionDeletedPropertyMap != null && transactionDeletedPropertyMap.get(propertyName) != null)
					property = null;
			}
			return property;
		}
		
		public virtual HashMap getTransactionAddedProperties()
		{
			assertInternal(transactionAddedPropertyMap != null, "getTransactionAddedProperties", "no properties added");
			
			return transactionAddedPropertyMap;
		}
		
		public virtual HashMap getTransactionDeletedProperties()
		{
			assertInternal(transactionDeletedPropertyMap != null, "getTransactionDeletedProperties", "no properties deleted");
			
			return transactionDeletedPropertyMap;
		}
		
		public virtual int getTransactionState()
		{
			return transactionState;
		}
		
		public virtual bool hasBeenDeletedDuringTransaction()
		{
			return (transactionState & STATE_DELETED) != 0;
		}
		
		public virtual bool hasBeenMovedOrDeletedDuringTransaction()
		{
			return (transactionState & (STATE_DELETED | STATE_MOVED)) != 0;
		}
		
		public virtual void noteAddedDuringTransaction(CacheNode parentNode)
		{
			// A newly added node has nothing in the database to load, so an empty cache lets the
			// property methods pass their cache assertions.
			propertyCacheMap = new HashMap();
			
			transactionParentNode = parentNode;
			transactionState |= STATE_ADDED;
			
			tree.noteTransactionChange(this);
		}
		public virtual void noteDeletedDuringTransaction()
		{
			transactionState |= STATE_DELETED;
			tree.noteTransactionChange(this);
		}
		
		public virtual void noteMovedDuringTransaction(CacheNode parentNode)
		{
			transactionParentNode = parentNode;
			transactionState |= STATE_MOVED;
			tree.noteTransactionChange(this);
		}
		
		public virtual void noteUpdatedDuringTransaction()
		{
			transactionState |= STATE_UPDATED;
			tree.noteTransactionChange(this);
		}
		
		/// <summary>
		/// Deletions are applied before additions. A replaced property appears in both maps, so
		/// this order leaves the new value in the cache instead of removing it.
		/// </summary>
		public virtual void onTransactionCommit()
		{
			// update the cache
			if (transactionDeletedPropertyMap != null)
			{
				assertInternal(propertyCacheMap != null, "onTransactionCommit (1)", "properties not in cache");
				
				java.util.Enumeration curElement = transactionDeletedPropertyMap.keys();
				while (curElement.hasMoreElements())
				{
					System.String curProperty = (System.String) curElement.nextElement();
					propertyCacheMap.remove(curProperty);
				}
			}
			if (transactionAddedPropertyMap != null)
			{
				assertInternal(propertyCacheMap != null, "onTransactionCommit (2)", "properties not in cache");
				
				java.util.Enumeration curElement = transactionAddedPropertyMap.elements();
				while (curElement.hasMoreElements())
				{
					StoreProperty curProperty = (StoreProperty) curElement.nextElement();
					propertyCacheMap.put(curProperty.getName(), curProperty);
				}
			}
			if (transactionParentNode != null)
				parentNode = transactionParentNode;
		}
		
		public virtual void onTransactionRollback()
		{
			// This discards every pending change and restores the committed view; propertyCacheMap
			// and parentNode were never modified during the transaction.
			transactionState = 0;
			transactionParentNode = null;
			transactionAddedPropertyMap = null;
			transactionDeletedPropertyMap = null;
		}
		
		public virtual void prepareToCacheProperties(HashSet nodeSet)
		{
			// Only nodes whose properties are not yet cached are added to nodeSet and given a
			// staging map; an already loaded node is left alone.
			if (propertyCacheMap == null)
			{
				// load properties
				nodeSet.put(this);
				cacheLoadingPropertiesMap = new HashMap();
			}
		}
		public virtual void setCacheParentNode(CacheNode parentNode)
		{
			this.parentNode = parentNode;
		}
		public virtual void setTransactionProperties(Sequence properties, int setFlags, IPropertySetTransformer transformer, System.Object transformerArgument, bool isRootLevel)
		{
			assertInternal(propertyCacheMap != null, "setTransactionProperties", "properties not in cache");
			
			if (transactionAddedPropertyMap == null)
			{
				transactionAddedPropertyMap = new HashMap();
				transactionState |= STATE_ADDED_PROPERTIES;
			}
			
			// When bit 2 of setFlags is set, the transformer receives the currently visible values
			// for the incoming names, including values pending in this transaction, and its
			// returned sequence replaces the input.
			bool useOldProperties = (setFlags & 2) != 0;
			if (useOldProperties)
			{
				Array oldProperties = new Array();
				java.util.Enumeration curElement = properties.elements();
				while (curElement.hasMoreElements())
				{
					StoreProperty curProperty = (StoreProperty) curElement.nextElement();
					System.String propertyName = curProperty.getName();
					StoreProperty oldProperty = getProperty(propertyName);
					if (oldProperty != null)
						oldProperties.add(oldProperty);
				}
				properties = transformer.transform(oldProperties, properties, isRootLevel, transformerArgument);
			}
			for (int i = 0; i < properties.size(); i++)
			{
				StoreProperty curProperty = (StoreProperty) properties.at(i);
				System.String curPropertyName = curProperty.getName();
				transactionAddedPropertyMap.put(curPropertyName, curProperty);
				// Only a property already present in the committed cache is recorded as deleted; a
				// name that exists only in the pending additions is simply overwritten.
				if (propertyCacheMap.get(curPropertyName) != null)
				{
					if (transactionDeletedPropertyMap == null)
					{
						transactionDeletedPropertyMap = new HashMap();
						transactionState |= STATE_DELETED_PROPERTIES;
					}
					
					// The type recorded here is taken from the cached property it replaces; a
					// replaced property is also listed as deleted so commit
					// removes the old stored rows before the new ones are written. A blob
					// loaded from the database holds its blob name and so reads as a string.
					int oldType = ((StoreProperty) propertyCacheMap.get(curPropertyName)).getPropertyType();
					// For example, if the cache holds a string and the new value is a blob, the
					// deletion is recorded with the blob type.
					if (oldType == StoreProperty.STRING_PROPERTY && curProperty.getPropertyType() == StoreProperty.BLOB_PROPERTY)
						oldType = StoreProperty.BLOB_PROPERTY;
					Integer oldPropertyType = new Integer(oldType);
					transactionDeletedPropertyMap.put(curPropertyName, oldPropertyType);
				}
			}
			
			tree.noteTransactionChange(this);
		}
		
		/// <summary>
		/// This starts an empty cache without loading, for callers that know the node has no stored
		/// properties.
		/// </summary>
		public virtual void setupProperties()
		{
			propertyCacheMap = new HashMap();
		}
		
		/// <summary>Orders property elements by their ordering value. </summary>
		public class ElementOrderingPredicate : BinaryPredicate
		{
			/// <summary>
			/// The comparison is strict less-than, so elements with equal ordering compare as
			/// neither before nor after each other.
			/// </summary>
			public virtual bool execute(System.Object left, System.Object right)
			{
				PropertyElement leftElement = (PropertyElement) left;
				PropertyElement rightElement = (PropertyElement) right;
				return leftElement.ordering < rightElement.ordering;
			}
		}
	}
}
