/*
 * Declares the storage operations a cache over the repository store provides: creating, copying,
 * moving, renaming and deleting collections, items, versions and their properties, loading target
 * objects, and getting or setting the repository reference. Store objects are addressed through
 * reference types, and properties are passed as Sequence values. Every member except
 * getTargetObjects is declared to throw StoreException.
 */
using System;

namespace com.renvonix.repository.sql
{
	using StoreException = com.renvonix.repository.store.StoreException;
	using StoreObject = com.renvonix.repository.store.StoreObject;
	using StoreObjectReference = com.renvonix.repository.store.StoreObjectReference;
	using StoreCollectionReference = com.renvonix.repository.store.StoreCollectionReference;
	using StoreItemReference = com.renvonix.repository.store.StoreItemReference;
	using StoreItem = com.renvonix.repository.store.StoreItem;
	using StoreVersionReference = com.renvonix.repository.store.StoreVersionReference;
	using StoreVersion = com.renvonix.repository.store.StoreVersion;
	using StoreWhere = com.renvonix.repository.store.StoreWhere;
	using StoreRepositoryReference = com.renvonix.repository.store.StoreRepositoryReference;
	using IPropertySetTransformer = com.renvonix.repository.store.IPropertySetTransformer;
	using Sequence = com.fenvovio.jgl.Sequence;
	using HashMap = com.fenvovio.jgl.HashMap;
	using File = java.io.File;
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface ICacheManipulator
	{
		/// <summary>
		/// Copies a store object into a destination collection. The caller supplies a HashMap keyed
		/// by old reference, alongside the object to copy.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		void  copyObject(StoreObject @object, StoreCollectionReference destinationCollectionReference, HashMap oldToNewReferenceMap);
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		void  createCollection(StoreCollectionReference collectionReference);
		
		/// <summary>
		/// Creates a named item of the given integer type and Guid under a parent collection, and
		/// returns a reference to the new item.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		StoreItemReference  createItem(StoreCollectionReference parentCollectionReference, System.String name, int itemType, com.renvonix.utils.Guid guid);

		/// <summary>
		/// Creates a version with an explicit version number for an item, using a java.io.File as
		/// the blob source, and returns its reference.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		StoreVersionReference  createVersion(StoreItemReference itemReference, int versionNumber, File blobFile);
		
		/// <summary>
		/// Takes a Sequence of property names rather than property objects, unlike
		/// setObjectProperties.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		void  deleteObjectProperties(StoreObjectReference objectReference, Sequence propertyNames);

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		void  deleteObject(StoreObjectReference objectReference);
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		StoreItem  getItemObject(StoreItemReference itemReference);
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		StoreRepositoryReference  getRepositoryReference();
		
		/// <summary>
		/// The only member declared without StoreException. It selects its result with an integer
		/// query-set code.
		/// </summary>
		Sequence  getTargetObjects(int querySet);
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		StoreVersion  getVersionObject(StoreVersionReference versionReference);
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		bool  hasItems(StoreCollectionReference collectionReference);
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		bool  hasSubCollections(StoreCollectionReference collectionReference);
		
		/// <summary>
		/// Returns a StoreObjectReference for the moved object rather than void.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		StoreObjectReference  moveObject(StoreObjectReference objectReference, StoreCollectionReference destinationCollectionReference);
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		void  needCollections();
		
		/// <summary>
		/// Takes a list of object references, a count of sub-collection levels, and seven
		/// StoreWhere filters covering sub-collections, items, versions and the properties of each.
		/// A final flag, canBeNull, comes last.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		void  needTargets(Sequence objectReferences, int levelsOfSubCollectionsToReturn, StoreWhere includeSubCollectionsWhere, StoreWhere includeItemsWhere, StoreWhere includeVersionsWhere, StoreWhere includeCollectionPropertiesWhere, StoreWhere includeItemPropertiesWhere, StoreWhere includeVersionPropertiesWhere, bool canBeNull);
		
		/// <summary>
		/// The rename methods each return a reference of the same type they are given.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		StoreCollectionReference  renameCollection(StoreCollectionReference collectionReference, System.String newName);
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		StoreItemReference  renameItem(StoreItemReference itemReference, System.String newName);
		
		/// <summary>
		/// Applies a property Sequence to collections under a top collection that match
		/// updateWhere. It is controlled by integer flags and works with an
		/// IPropertySetTransformer, whose transform method takes a matching free-form argument
		/// object.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		void  setCollectionProperties(StoreCollectionReference topCollectionReference, StoreWhere updateWhere, Sequence properties, int setFlags, IPropertySetTransformer transformer, System.Object transformerArgument);
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		void  setItemProperties(StoreCollectionReference topCollectionReference, StoreWhere updateWhere, Sequence properties, int setFlags, IPropertySetTransformer transformer, System.Object transformerArgument);
		
		/// <summary>
		/// Sets properties on a single object named by reference, with no filter or transformer.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		void  setObjectProperties(StoreObjectReference objectReference, Sequence properties);
		
		/// <summary>
		/// Pairs with getRepositoryReference to set and read the repository reference the
		/// manipulator works against.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		void  setRepositoryReference(StoreRepositoryReference repositoryReference);
	}
}
