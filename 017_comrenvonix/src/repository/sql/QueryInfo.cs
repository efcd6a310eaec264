/*
 * Bundles the parameters of one store query: the object references to look up, how many levels of
 * sub-collections to return, a StoreWhere chain for each kind of object and property to include,
 * and a canBeNull flag. The constructor copies these and allocates resultObjects with one empty
 * slot per reference.
 */
namespace com.renvonix.repository.sql
{
	using System;
	
	public class QueryInfo : SQLStoreComponent
	{
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly com.renvonix.repository.store.StoreObjectReference[] objectReferences;
		
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly System.Int32 levelsOfSubCollectionsToReturn;
		
		/// <summary>
		/// Each StoreWhere field is the head of a linked chain of the form PropertyFilter's
		/// constructor walks; a null head there yields a filter that matches everything.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly com.renvonix.repository.store.StoreWhere includeSubCollectionsWhere;
		
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly com.renvonix.repository.store.StoreWhere includeItemsWhere;
		
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly com.renvonix.repository.store.StoreWhere includeVersionsWhere;
		
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly com.renvonix.repository.store.StoreWhere includeCollectionPropertiesWhere;
		
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere;
		
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere;
		
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly System.Boolean canBeNull;
		
		/// <summary>
		/// The array reference is readonly but its elements are not, so its slots can be filled
		/// after construction; all of them start as null.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly com.renvonix.repository.store.StoreObject[] resultObjects;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public QueryInfo(com.renvonix.repository.store.StoreObjectReference[] objectReferences, System.Int32 levelsOfSubCollectionsToReturn, com.renvonix.repository.store.StoreWhere includeSubCollectionsWhere, com.renvonix.repository.store.StoreWhere includeItemsWhere, com.renvonix.repository.store.StoreWhere includeVersionsWhere, com.renvonix.repository.store.StoreWhere includeCollectionPropertiesWhere, com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere, System.Boolean canBeNull) : base()
		{

			this.objectReferences = objectReferences;
			this.levelsOfSubCollectionsToReturn = levelsOfSubCollectionsToReturn;
			this.includeSubCollectionsWhere = includeSubCollectionsWhere;
			this.includeItemsWhere = includeItemsWhere;
			this.includeVersionsWhere = includeVersionsWhere;
			this.includeCollectionPropertiesWhere = includeCollectionPropertiesWhere;
			this.includeItemPropertiesWhere = includeItemPropertiesWhere;
			this.includeVersionPropertiesWhere = includeVersionPropertiesWhere;
			// A null objectReferences array throws NullReferenceException here, after the earlier
			// fields are already assigned.
			System.Int32 searchCount = this.objectReferences.Length;
			if (searchCount < 0)
				throw new java.lang.NegativeArraySizeException();
			resultObjects = new com.renvonix.repository.store.StoreObject[searchCount];
			this.canBeNull = canBeNull;
		}
	}
}
