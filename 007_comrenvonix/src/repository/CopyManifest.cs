/*
 * Tracks a copy job that spans several repositories. For each selected folder, selected item, item
 * found inside a folder (child item) and const item, it records whether the entry is still
 * unloaded or already loaded, and the path it maps to. It also keeps per-repository temp
 * locations, subfolders, unavailable references and a running byte total. The add methods search
 * the other item maps in a fixed order (child, selected, const) and move a reference they find
 * instead of adding a second entry. getManifestForRepo splits off one repository's unloaded work
 * as a separate manifest. That copy is updated with the addLoaded and addUnavailable methods, then
 * merged back with combine, or with combineAsUnavailable when its unloaded entries must all be
 * given up. isComplete reports when no unloaded entries remain, and checkForNameConflicts looks
 * for two items bound for the same path under the same name and type.
 */
namespace com.renvonix.repository
{
	using System;
	using HashMap = com.fenvovio.jgl.HashMap;
	using SList = com.fenvovio.jgl.SList;
	using Sequence = com.fenvovio.jgl.Sequence;
	
	
	/// <summary>
	/// Each map pairs a reference with the path it will be copied to, and an entry moves from an
	/// unloaded map to the matching loaded map as work completes. Iterating a map here yields jgl
	/// Pair objects (first is the key, second the value), which is why every loop casts nextElement
	/// to Pair.
	/// </summary>
	[Serializable]
	public class CopyManifest
	{
		// Selected folders, keyed by folder reference
		private com.fenvovio.jgl.HashMap loadedSelectedFolders; // <String=Folder Reference, String=Folder Path>
		private com.fenvovio.jgl.HashMap unloadedSelectedFolders; // <String=Folder Reference, String=Folder Path>
		
		// Selected items
		private com.fenvovio.jgl.HashMap loadedSelectedItems; // <RepositoryReference=Item Reference, String=Item Path> - Loaded
		private com.fenvovio.jgl.HashMap unloadedSelectedItems; // <RepositoryReference=Item Reference, String=Item Path> - Unloaded
		
		// Child items found inside the selected folders
		private com.fenvovio.jgl.HashMap loadedChildItems; // <RepositoryReference=Item Reference, String=Item Path> - Loaded
		private com.fenvovio.jgl.HashMap unloadedChildItems; // <RepositoryReference=Item Reference, String=Item Path> - Unloaded
		
		// Const items
		private com.fenvovio.jgl.HashMap loadedConstItems; // <RepositoryReference=Const Item Reference, String=Item Path> - Loaded
		private com.fenvovio.jgl.HashMap unloadedConstItems; // <RepositoryReference=Const Item Reference, String=Item Path> - Unloaded
		
		// Temporary locations per repository
		private com.fenvovio.jgl.HashMap tempLocations; // <RepositoryIdentifier=Repository ID, String=Temp Location>
		
		/// <summary>
		/// Subfolder strings, kept free of repeats by addSubfolder.
		/// </summary>
		private com.fenvovio.jgl.SList subfolders;
		
		/// <summary>
		/// Selected folder references marked unavailable; filled only through
		/// addToUnavailableSelectedFolder.
		/// </summary>
		private com.fenvovio.jgl.SList unavailableSelectedFolders;
		
		/// <summary>
		/// Selected item references marked unavailable; addLoadedChildItem and both const add
		/// methods refuse any reference listed here.
		/// </summary>
		private com.fenvovio.jgl.SList unavailableSelectedItems;
		
		/// <summary>
		/// Const references and references unknown to every map, once marked unavailable; child
		/// items are dropped without being listed here.
		/// </summary>
		private com.fenvovio.jgl.SList unavailableItems;
		
		/// <summary>
		/// Running byte count: addToTransferSize and combine add to it, and nothing in this class
		/// subtracts from it.
		/// </summary>
		private long totalTransferSizeInBytes;
		
		/// <summary>
		/// Gives every collection an empty instance, so the other constructors and all methods can
		/// use the fields without null checks.
		/// </summary>
		private CopyManifest()
		{
			loadedSelectedFolders = new com.fenvovio.jgl.HashMap();
			unloadedSelectedFolders = new com.fenvovio.jgl.HashMap();
			loadedSelectedItems = new com.fenvovio.jgl.HashMap();
			unloadedSelectedItems = new com.fenvovio.jgl.HashMap();
			loadedChildItems = new com.fenvovio.jgl.HashMap();
			unloadedChildItems = new com.fenvovio.jgl.HashMap();
			loadedConstItems = new com.fenvovio.jgl.HashMap();
			unloadedConstItems = new com.fenvovio.jgl.HashMap();
			tempLocations = new com.fenvovio.jgl.HashMap();
			subfolders = new com.fenvovio.jgl.SList();
			unavailableSelectedFolders = new com.fenvovio.jgl.SList();
			unavailableSelectedItems = new com.fenvovio.jgl.SList();
			unavailableItems = new com.fenvovio.jgl.SList();
		}
		
		/// <summary>
		/// Starts a manifest with every folder and item unloaded. Both arrays must be non-null,
		/// since their Length is read.
		/// </summary>
		public CopyManifest(string[] folderReferences, RepositoryReference[] itemReferences) : this()
		{
			// Every folder and item starts with this same path value, which the loops never
			// change; addLoadedFolder later stores the path passed to it for a folder.
			System.String currentPath = "";
			// Add selected folders
			for (int i = 0; i < folderReferences.Length; i++)
			{
				unloadedSelectedFolders.put(folderReferences[i], currentPath);
			}
			// Add selected items
			for (int i = 0; i < itemReferences.Length; i++)
			{
				unloadedSelectedItems.put(itemReferences[i], currentPath);
			}
		}
		
		/// <summary>
		/// Builds a per-repository manifest from jgl Pairs (first = reference, second = path), as
		/// collected by getManifestForRepo. Entries go straight into the unloaded maps, so their
		/// paths carry over unchanged.
		/// </summary>
		private CopyManifest(com.fenvovio.jgl.Sequence selectedFolderPairs, com.fenvovio.jgl.Sequence selectedItemPairs, com.fenvovio.jgl.Sequence constItemPairs) : this()
		{
			for (com.fenvovio.jgl.ForwardIterator i = selectedFolderPairs.start(); !i.atEnd(); )
			{
				com.fenvovio.jgl.Pair folderAndPathPair = (com.fenvovio.jgl.Pair)i.nextElement();
				unloadedSelectedFolders.put(folderAndPathPair.first, folderAndPathPair.second);
			}
			
			for (com.fenvovio.jgl.ForwardIterator i = selectedItemPairs.start(); !i.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemAndPathPair = (com.fenvovio.jgl.Pair)i.nextElement();
				unloadedSelectedItems.put(itemAndPathPair.first, itemAndPathPair.second);
			}
			
			// This loop must run after the selected items loop: its skip test reads
			// unloadedSelectedItems, so with the loops swapped a reference in both inputs would
			// land in both maps.
			for (com.fenvovio.jgl.ForwardIterator i = constItemPairs.start(); !i.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemAndPathPair = (com.fenvovio.jgl.Pair)i.nextElement();
				// The const items should not contain items already in the
				// selected item list
				if (unloadedSelectedItems.get(itemAndPathPair.first) == null)
				{
					unloadedConstItems.put(itemAndPathPair.first, itemAndPathPair.second);
				}
			}
			
		}
		
		/// <summary>
		/// Works even when the folder was never listed as unloaded here, which combine relies on
		/// when it copies another manifest's loaded folders.
		/// </summary>
		public virtual void  addLoadedFolder(System.String folderReference, System.String folderPath)
		{
			// Remove the folder from the unloaded folder list
			unloadedSelectedFolders.remove(folderReference);
			
			// Add the folder to the loaded folder list
			loadedSelectedFolders.put(folderReference, folderPath);
		}
		
		/// <summary>
		/// Records an item found inside a loaded folder. Nothing happens for a reference in either
		/// unavailable list or one already loaded as a child. Otherwise the reference is pulled out
		/// of the first other map holding it, in the order shown, and filed as a loaded child. A
		/// path taken from a child or selected map wins over folderPath, while a const entry's path
		/// is dropped. Example: an unloaded selected item at path P, found with folderPath Q,
		/// becomes a loaded child at P.
		/// </summary>
		public virtual void  addLoadedChildItem(RepositoryReference reference, System.String folderPath)
		{
			if (!unavailableItems.contains(reference) && !unavailableSelectedItems.contains(reference) && loadedChildItems.get(reference) == null)
			{
				// Stays null when the reference is new here or came from a const map, so
				// folderPath is stored below.
				System.Object pathIfAlreadyAvailable = null;
				if (unloadedChildItems.get(reference) != null)
				{
					pathIfAlreadyAvailable = unloadedChildItems.remove(reference);
				}
				else if (loadedSelectedItems.get(reference) != null)
				{
					pathIfAlreadyAvailable = loadedSelectedItems.remove(reference);
				}
				else if (unloadedSelectedItems.get(reference) != null)
				{
					pathIfAlreadyAvailable = unloadedSelectedItems.remove(reference);
				}
				else if (loadedConstItems.get(reference) != null)
				{
					loadedConstItems.remove(reference);
				}
				else if (unloadedConstItems.get(reference) != null)
				{
					unloadedConstItems.remove(reference);
				}
				
				loadedChildItems.put(reference, pathIfAlreadyAvailable == null?folderPath:pathIfAlreadyAvailable);
			}
		}
		
		/// <summary>
		/// Marks a const item loaded without changing the category or path of a reference already
		/// known. An unloaded child, selected or const entry moves to the loaded map of its own
		/// kind with its old path, and an already loaded entry is left alone. Only a reference
		/// absent from all six maps is added as a loaded const item at folderPath. References in
		/// either unavailable list are ignored.
		/// </summary>
		public virtual void  addLoadedConstItem(RepositoryReference reference, System.String folderPath)
		{
			if (!unavailableItems.contains(reference) && !unavailableSelectedItems.contains(reference))
			{
				// The empty branches end the search: an item already loaded under any category
				// needs no change, and the else-if chain must not fall through to the final branch
				// that adds a const entry.
				if (loadedChildItems.get(reference) != null)
				{
				}
				else if (unloadedChildItems.get(reference) != null)
				{
					// The removed value is the path, which moves unchanged into the loaded child
					// map.
					System.Object pathAndReferencePair = unloadedChildItems.remove(reference);
					loadedChildItems.put(reference, pathAndReferencePair);
				}
				else if (loadedSelectedItems.get(reference) != null)
				{
				}
				else if (unloadedSelectedItems.get(reference) != null)
				{
					System.Object pathAndReferencePair = unloadedSelectedItems.remove(reference);
					loadedSelectedItems.put(reference, pathAndReferencePair);
				}
				else if (loadedConstItems.get(reference) != null)
				{
				}
				else if (unloadedConstItems.get(reference) != null)
				{
					System.Object pathAndReferencePair = unloadedConstItems.remove(reference);
					loadedConstItems.put(reference, pathAndReferencePair);
				}
				else
				{
					loadedConstItems.put(reference, folderPath);
				}
			}
		}
		
		/// <summary>
		/// A subfolder already in the list is not added again, so combine can replay another
		/// manifest's subfolders freely.
		/// </summary>
		public virtual void  addSubfolder(System.String subfolder)
		{
			if (!subfolders.contains(subfolder))
			{
				subfolders.add(subfolder);
			}
		}
		
		/// <summary>
		/// No range check: a negative size lowers the total, and in the default unchecked context a
		/// sum past long.MaxValue wraps around.
		/// </summary>
		public virtual void  addToTransferSize(long sizeToAddInBytes)
		{
			totalTransferSizeInBytes += sizeToAddInBytes;
		}
		
		/// <summary>
		/// Adds a const item as unloaded only when the reference is in none of the six item maps
		/// and in neither unavailable list. In every other case the call changes nothing, so an
		/// existing entry keeps its category and path.
		/// </summary>
		public virtual void  addUnloadedConstItem(RepositoryReference reference, System.String folderPath)
		{
			if (!unavailableItems.contains(reference) && !unavailableSelectedItems.contains(reference))
			{
				if (loadedChildItems.get(reference) != null)
				{
				}
				else if (unloadedChildItems.get(reference) != null)
				{
				}
				else if (loadedSelectedItems.get(reference) != null)
				{
				}
				else if (unloadedSelectedItems.get(reference) != null)
				{
				}
				else if (loadedConstItems.get(reference) != null)
				{
				}
				else if (unloadedConstItems.get(reference) != null)
				{
				}
				else
				{
					unloadedConstItems.put(reference, folderPath);
				}
			}
		}
		
		/// <summary>
		/// Moves a selected folder, loaded or not, to the unavailable list. A folder held in
		/// neither map is not recorded, so combine's replay of another manifest's unavailable
		/// folders only affects folders this manifest holds.
		/// </summary>
		public virtual void  addUnavailableFolder(System.String folderReference)
		{
			if (loadedSelectedFolders.get(folderReference) != null)
			{
				loadedSelectedFolders.remove(folderReference);
				addToUnavailableSelectedFolder(folderReference);
			}
			else if (unloadedSelectedFolders.get(folderReference) != null)
			{
				unloadedSelectedFolders.remove(folderReference);
				addToUnavailableSelectedFolder(folderReference);
			}
		}
		
		/// <summary>
		/// Removes the reference from the first item map holding it and records it by the category
		/// it had. Selected items go to unavailableSelectedItems, const items and references held
		/// in no map go to unavailableItems, and child items are only removed. A recorded reference
		/// is refused by later addLoaded and addUnloaded calls, but a dropped child item can be
		/// added again by addLoadedChildItem.
		/// </summary>
		public virtual void  addUnavailableItem(RepositoryReference reference)
		{
			if (loadedSelectedItems.get(reference) != null)
			{
				loadedSelectedItems.remove(reference);
				addToUnavailableSelectedItems(reference);
			}
			else if (unloadedSelectedItems.get(reference) != null)
			{
				unloadedSelectedItems.remove(reference);
				addToUnavailableSelectedItems(reference);
			}
			else if (loadedChildItems.get(reference) != null)
			{
				loadedChildItems.remove(reference);
			}
			else if (unloadedChildItems.get(reference) != null)
			{
				unloadedChildItems.remove(reference);
			}
			else if (loadedConstItems.get(reference) != null)
			{
				loadedConstItems.remove(reference);
				addToUnavailableItems(reference);
			}
			else if (unloadedConstItems.get(reference) != null)
			{
				unloadedConstItems.remove(reference);
				addToUnavailableItems(reference);
			}
			else
			{
				addToUnavailableItems(reference);
			}
		}
		
		/// <summary>
		/// Returns the list itself rather than a copy, so a caller that changes it changes this
		/// manifest; the next two getters behave the same way.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getUnavailableSelectedFolders()
		{
			return unavailableSelectedFolders;
		}
		
		public virtual com.fenvovio.jgl.Sequence getUnavailableSelectedItems()
		{
			return unavailableSelectedItems;
		}
		
		public virtual com.fenvovio.jgl.Sequence getUnavailableItems()
		{
			return unavailableItems;
		}
		
		/// <summary>
		/// Groups every item, loaded or not, first by destination path and then by name plus type
		/// (see addItemsToConflictMap). Returns the first group holding more than one reference, or
		/// null when there is none. Only one group is returned even if several clash, and which one
		/// depends on hash map iteration order. Example: two items of the same type, both named
		/// report and bound for one path, form a group of two, and that group is returned.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence checkForNameConflicts()
		{
			com.fenvovio.jgl.HashMap loadedWithNameMap = new com.fenvovio.jgl.HashMap();
			// All six maps feed one shared map, so a clash between, for example, a selected item
			// and a child item is also caught.
			addItemsToConflictMap(this.loadedSelectedItems, loadedWithNameMap);
			addItemsToConflictMap(this.unloadedSelectedItems, loadedWithNameMap);
			addItemsToConflictMap(this.loadedChildItems, loadedWithNameMap);
			addItemsToConflictMap(this.unloadedChildItems, loadedWithNameMap);
			addItemsToConflictMap(this.loadedConstItems, loadedWithNameMap);
			addItemsToConflictMap(this.unloadedConstItems, loadedWithNameMap);
			for (com.fenvovio.jgl.ForwardIterator locationIterator = loadedWithNameMap.start(); !locationIterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair locationPair = (com.fenvovio.jgl.Pair)locationIterator.nextElement();
				com.fenvovio.jgl.HashMap nameMap = (com.fenvovio.jgl.HashMap) locationPair.second;
				for (com.fenvovio.jgl.ForwardIterator nameIterator = nameMap.start(); !nameIterator.atEnd(); )
				{
					com.fenvovio.jgl.Pair namePair = (com.fenvovio.jgl.Pair)nameIterator.nextElement();
					com.fenvovio.jgl.Sequence items = (com.fenvovio.jgl.Sequence) namePair.second;
					// More than one item with the same name in the same location
					if (items.size() > 1)
					{
						return items;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Folds another manifest into this one, mostly through the same add methods used for
		/// single updates, so their category and path rules apply. From thatManifest it reads the
		/// loaded folders and items, both const maps, temp locations, subfolders, the three
		/// unavailable lists and the byte total. Its unloaded selected folders, unloaded selected
		/// items and unloaded child items are not read. The unavailable lists are applied last, so
		/// a reference they name is removed here even if an earlier loop just added it.
		/// </summary>
		public virtual void  combine(CopyManifest thatManifest)
		{
			for (com.fenvovio.jgl.ForwardIterator iterator = thatManifest.loadedSelectedFolders.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair folderPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				this.addLoadedFolder((System.String) folderPathPair.first, (System.String) folderPathPair.second);
			}
			
			for (com.fenvovio.jgl.ForwardIterator iterator = thatManifest.loadedChildItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				this.addLoadedChildItem((RepositoryReference) itemPathPair.first, (System.String) itemPathPair.second);
			}
			
			// Loaded selected items are merged inline. A reference held here as an unloaded child
			// becomes a loaded child with this manifest's path, and one already loaded as a child
			// is skipped. Otherwise it becomes a loaded selected item, using this manifest's
			// unloaded selected path when there is one and thatManifest's path if not.
			for (com.fenvovio.jgl.ForwardIterator iterator = thatManifest.loadedSelectedItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference selectedChildItemReference = (RepositoryReference) itemPathPair.first;
				if (this.unloadedChildItems.get(selectedChildItemReference) != null)
				{
					var pathIfAlreadyAvailable = this.unloadedChildItems.remove(selectedChildItemReference);
					this.loadedChildItems.put(selectedChildItemReference, pathIfAlreadyAvailable);
				}
				else
				{
					if (this.loadedChildItems.get(selectedChildItemReference) == null)
					{
						object pathIfAlreadyAvailable = null;
						if (this.unloadedSelectedItems.get(selectedChildItemReference) != null)
						{
							pathIfAlreadyAvailable = this.unloadedSelectedItems.remove(selectedChildItemReference);
						}
						// An entry this manifest already has as a loaded selected item is left as
						// it is, keeping its path.
						if (this.loadedSelectedItems.get(selectedChildItemReference) == null)
							this.loadedSelectedItems.put(itemPathPair.first, pathIfAlreadyAvailable == null? itemPathPair.second : pathIfAlreadyAvailable);
					}
				}
			}
			
			for (com.fenvovio.jgl.ForwardIterator iterator = thatManifest.loadedConstItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				this.addLoadedConstItem((RepositoryReference) itemPathPair.first, (System.String) itemPathPair.second);
			}
			
			for (com.fenvovio.jgl.ForwardIterator iterator = thatManifest.unloadedConstItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				this.addUnloadedConstItem((RepositoryReference) itemPathPair.first, (System.String) itemPathPair.second);
			}
			
			for (com.fenvovio.jgl.ForwardIterator iterator = thatManifest.tempLocations.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair identifierLocationPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryIdentifier identifier = (RepositoryIdentifier) identifierLocationPair.first;
				if (this.tempLocations.get(identifier) == null)
				{
					// Don't add it if there is already one present
					this.tempLocations.put(identifierLocationPair.first, identifierLocationPair.second);
				}
			}
			
			for (com.fenvovio.jgl.ForwardIterator iterator = thatManifest.subfolders.start(); !iterator.atEnd(); )
			{
				System.String subfolder = (System.String)iterator.nextElement();
				this.addSubfolder(subfolder);
			}
			
			for (com.fenvovio.jgl.ForwardIterator iterator = thatManifest.unavailableSelectedFolders.start(); !iterator.atEnd(); )
			{
				System.String unavailableReference = (System.String)iterator.nextElement();
				this.addUnavailableFolder(unavailableReference);
			}
			
			// addUnavailableItem files by this manifest's own categories. So an item unavailable
			// there as selected, but held here only as a const item, ends up in unavailableItems
			// here.
			for (com.fenvovio.jgl.ForwardIterator iterator = thatManifest.unavailableSelectedItems.start(); !iterator.atEnd(); )
			{
				RepositoryReference unavailableReference = (RepositoryReference)iterator.nextElement();
				this.addUnavailableItem(unavailableReference);
			}
			
			for (com.fenvovio.jgl.ForwardIterator iterator = thatManifest.unavailableItems.start(); !iterator.atEnd(); )
			{
				RepositoryReference unavailableReference = (RepositoryReference)iterator.nextElement();
				this.addUnavailableItem(unavailableReference);
			}
			
			this.totalTransferSizeInBytes += thatManifest.totalTransferSizeInBytes;
		}
		
		/// <summary>
		/// Marks as unavailable here everything thatManifest still had left to load: its unloaded
		/// selected folders, unloaded selected items and unloaded const items, the same three maps
		/// getManifestForRepo fills. Its unloaded child items, loaded entries, temp locations and
		/// byte total are ignored.
		/// </summary>
		public virtual void  combineAsUnavailable(CopyManifest thatManifest)
		{
			for (com.fenvovio.jgl.ForwardIterator iterator = thatManifest.unloadedSelectedFolders.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair folderPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				System.String unavailableReference = (System.String) folderPathPair.first;
				this.addUnavailableFolder(unavailableReference);
			}
			
			for (com.fenvovio.jgl.ForwardIterator iterator = thatManifest.unloadedSelectedItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference unavailableReference = (RepositoryReference) itemPathPair.first;
				this.addUnavailableItem(unavailableReference);
			}
			
			for (com.fenvovio.jgl.ForwardIterator iterator = thatManifest.unloadedConstItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference unavailableReference = (RepositoryReference) itemPathPair.first;
				this.addUnavailableItem(unavailableReference);
			}
		}
		
		/// <summary>
		/// Returns a new list of Pairs (reference, path) from the three loaded item maps, children
		/// first, then selected items, then const items. Loaded folders are not included, and the
		/// list is empty when nothing is loaded.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getAllLoadedItems()
		{
			com.fenvovio.jgl.SList items = new com.fenvovio.jgl.SList();
			for (com.fenvovio.jgl.ForwardIterator iterator = loadedChildItems.start(); !iterator.atEnd(); )
			{
				items.add(iterator.nextElement());
			}
			for (com.fenvovio.jgl.ForwardIterator iterator = loadedSelectedItems.start(); !iterator.atEnd(); )
			{
				items.add(iterator.nextElement());
			}
			for (com.fenvovio.jgl.ForwardIterator iterator = loadedConstItems.start(); !iterator.atEnd(); )
			{
				items.add(iterator.nextElement());
			}
			return items;
		}
		
		/// <summary>
		/// Loaded selected folders whose reference string parses to the given repository, returned
		/// as Pairs of (reference, path). A fresh ReferenceParser is built for each folder.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getLoadedFoldersForLocalCopy(RepositoryIdentifier identifier)
		{
			com.fenvovio.jgl.SList result = new com.fenvovio.jgl.SList();
			for (com.fenvovio.jgl.ForwardIterator iterator = loadedSelectedFolders.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair folderAndPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				System.String folderReference = (System.String) folderAndPathPair.first;
				ReferenceParser parser = new ReferenceParser(folderReference);
				if (parser.getRepositoryIdentifier().Equals(identifier))
				{
					result.add(folderAndPathPair);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Loaded selected and const items stored in the given repository, as Pairs. Loaded child
		/// items are not included here, though getLoadedItemsRemoteTo includes them.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getLoadedItemsForLocalCopy(RepositoryIdentifier identifier)
		{
			com.fenvovio.jgl.SList result = new com.fenvovio.jgl.SList();
			for (com.fenvovio.jgl.ForwardIterator iterator = loadedSelectedItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemAndPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryIdentifier repositoryIdentifier = ((RepositoryReference) itemAndPathPair.first).getRepositoryIdentifier();
				// Equals is called on identifier, so identifier must not be null.
				if (identifier.Equals(repositoryIdentifier))
				{
					result.add(itemAndPathPair);
				}
			}
			for (com.fenvovio.jgl.ForwardIterator iterator = loadedConstItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemAndPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryIdentifier repositoryIdentifier = ((RepositoryReference) itemAndPathPair.first).getRepositoryIdentifier();
				if (identifier.Equals(repositoryIdentifier))
				{
					result.add(itemAndPathPair);
				}
			}
			return result;
		}

		/// <summary>
		/// Loaded items of all three kinds whose repository differs from the given one, as Pairs.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getLoadedItemsRemoteTo(RepositoryIdentifier identifier)
		{
			com.fenvovio.jgl.SList result = new com.fenvovio.jgl.SList();
			for (com.fenvovio.jgl.ForwardIterator iterator = loadedChildItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemAndPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryIdentifier repositoryIdentifier = ((RepositoryReference) itemAndPathPair.first).getRepositoryIdentifier();
				if (!identifier.Equals(repositoryIdentifier))
				{
					result.add(itemAndPathPair);
				}
			}
			for (com.fenvovio.jgl.ForwardIterator iterator = loadedSelectedItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemAndPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryIdentifier repositoryIdentifier = ((RepositoryReference) itemAndPathPair.first).getRepositoryIdentifier();
				if (!identifier.Equals(repositoryIdentifier))
				{
					result.add(itemAndPathPair);
				}
			}
			for (com.fenvovio.jgl.ForwardIterator iterator = loadedConstItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemAndPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryIdentifier repositoryIdentifier = ((RepositoryReference) itemAndPathPair.first).getRepositoryIdentifier();
				if (!identifier.Equals(repositoryIdentifier))
				{
					result.add(itemAndPathPair);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Builds a new manifest for one repository from this manifest's unloaded selected folders,
		/// unloaded selected items and unloaded const items, plus its temp location if one is set.
		/// This manifest is not changed. Unloaded child items, loaded entries, subfolders,
		/// unavailable lists and the byte total are not carried over, so the new manifest's total
		/// starts at zero.
		/// </summary>
		public virtual CopyManifest getManifestForRepo(RepositoryIdentifier identifier)
		{
			com.fenvovio.jgl.SList folderList = new com.fenvovio.jgl.SList();
			com.fenvovio.jgl.SList itemList = new com.fenvovio.jgl.SList();
			com.fenvovio.jgl.SList constList = new com.fenvovio.jgl.SList();
			for (com.fenvovio.jgl.ForwardIterator iterator = unloadedSelectedFolders.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair folderAndPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				System.String folderReference = (System.String) folderAndPathPair.first;
				ReferenceParser parser = new ReferenceParser(folderReference);
				if (parser.getRepositoryIdentifier().Equals(identifier))
				{
					folderList.add(folderAndPathPair);
				}
			}
			for (com.fenvovio.jgl.ForwardIterator iterator = unloadedSelectedItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemAndPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference itemReference = (RepositoryReference) itemAndPathPair.first;
				if (itemReference.getRepositoryIdentifier().Equals(identifier))
				{
					itemList.add(itemAndPathPair);
				}
			}
			for (com.fenvovio.jgl.ForwardIterator iterator = unloadedConstItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemAndPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference itemReference = (RepositoryReference) itemAndPathPair.first;
				if (itemReference.getRepositoryIdentifier().Equals(identifier))
				{
					constList.add(itemAndPathPair);
				}
			}
			CopyManifest result = new CopyManifest(folderList, itemList, constList);
			System.String tempLocation = (System.String) this.tempLocations.get(identifier);
			// The temp location is copied only when this manifest has one for the repository;
			// otherwise the new manifest has none.
			if (tempLocation != null)
			{
				result.setTempLocationForRepo(identifier, tempLocation);
			}
			return result;
		}
		
		public virtual com.fenvovio.jgl.Sequence getSubfolders()
		{
			return subfolders;
		}
		
		public virtual System.String getTempLocationForRepo(RepositoryIdentifier identifier)
		{
			return (System.String) tempLocations.get(identifier);
		}
		
		/// <summary>
		/// Enumerates only the repositories for which a temp location has been set.
		/// </summary>
		public virtual java.util.Enumeration getTempRepositoryIdentifiers()
		{
			return tempLocations.keys();
		}
		
		public virtual long getTotalTransferSizeInBytes()
		{
			return totalTransferSizeInBytes;
		}

		/// <summary>
		/// Copies the unloaded selected folders into a new list of Pairs, so the caller can change
		/// the list without touching this manifest's map.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getUnloadedFolders()
		{
			com.fenvovio.jgl.SList result = new com.fenvovio.jgl.SList();
			for (com.fenvovio.jgl.ForwardIterator iterator = unloadedSelectedFolders.start(); !iterator.atEnd(); )
			{
				result.add(iterator.nextElement());
			}
			return result;
		}
		
		/// <summary>
		/// Unloaded selected and const items for one repository, as Pairs; unloaded child items are
		/// not included.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getUnloadedNonChildItemsForRepo(RepositoryIdentifier identifier)
		{
			com.fenvovio.jgl.SList result = new com.fenvovio.jgl.SList();
			for (com.fenvovio.jgl.ForwardIterator iterator = unloadedSelectedItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemAndPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference itemReference = (RepositoryReference) itemAndPathPair.first;
				if (itemReference.getRepositoryIdentifier().Equals(identifier))
				{
					result.add(itemAndPathPair);
				}
			}
			for (com.fenvovio.jgl.ForwardIterator iterator = unloadedConstItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemAndPathPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference itemReference = (RepositoryReference) itemAndPathPair.first;
				if (itemReference.getRepositoryIdentifier().Equals(identifier))
				{
					result.add(itemAndPathPair);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Lists each repository that still has unloaded work, taking identifiers from the keys of
		/// the four unloaded maps in the order folders, child items, selected items, const items,
		/// and skipping any already listed. Folder keys are strings and need ReferenceParser, while
		/// item keys give their identifier directly. An empty result matches isComplete returning
		/// true, since both look at the same four maps.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getUnloadedRepositoryIdentifiers()
		{
			com.fenvovio.jgl.SList identifiers = new com.fenvovio.jgl.SList();
			// Check folders for identifiers
			java.util.Enumeration iterator = unloadedSelectedFolders.keys();
			while (iterator.hasMoreElements())
			{
				ReferenceParser parser = new ReferenceParser((System.String) iterator.nextElement());
				RepositoryIdentifier identifier = parser.getRepositoryIdentifier();
				if (!identifiers.contains(identifier))
				{
					identifiers.add(identifier);
				}
			}
			// Check child items for identifiers
			iterator = unloadedChildItems.keys();
			while (iterator.hasMoreElements())
			{
				RepositoryReference itemReference = (RepositoryReference) iterator.nextElement();
				RepositoryIdentifier identifier = itemReference.getRepositoryIdentifier();
				if (!identifiers.contains(identifier))
				{
					identifiers.add(identifier);
				}
			}
			// Check selected items for identifiers
			iterator = unloadedSelectedItems.keys();
			while (iterator.hasMoreElements())
			{
				RepositoryReference itemReference = (RepositoryReference) iterator.nextElement();
				RepositoryIdentifier identifier = itemReference.getRepositoryIdentifier();
				if (!identifiers.contains(identifier))
				{
					identifiers.add(identifier);
				}
			}
			// Check const items for identifiers
			iterator = unloadedConstItems.keys();
			while (iterator.hasMoreElements())
			{
				RepositoryReference itemReference = (RepositoryReference) iterator.nextElement();
				RepositoryIdentifier identifier = itemReference.getRepositoryIdentifier();
				if (!identifiers.contains(identifier))
				{
					identifiers.add(identifier);
				}
			}
			return identifiers;
		}

		/// <summary>
		/// True once the four unloaded maps are empty. Unavailable entries do not block completion,
		/// because addUnavailableFolder and addUnavailableItem take references out of the unloaded
		/// maps.
		/// </summary>
		public virtual bool isComplete()
		{
			return (unloadedSelectedFolders.size() == 0 && unloadedSelectedItems.size() == 0 && unloadedChildItems.size() == 0 && unloadedConstItems.size() == 0)?true:false;
		}
		
		/// <summary>
		/// Removes the reference from the first loaded item map holding it, checked in the order
		/// selected, child, const. Unloaded maps and unavailable lists are not touched, and an
		/// unknown reference is ignored.
		/// </summary>
		public virtual void  removeLoadedItem(RepositoryReference reference)
		{
			if (loadedSelectedItems.get(reference) != null)
			{
				loadedSelectedItems.remove(reference);
			}
			else if (loadedChildItems.get(reference) != null)
			{
				loadedChildItems.remove(reference);
			}
			else if (loadedConstItems.get(reference) != null)
			{
				loadedConstItems.remove(reference);
			}
		}
		
		public virtual void  setTempLocationForRepo(RepositoryIdentifier identifier, System.String tempLocation)
		{
			tempLocations.put(identifier, tempLocation);
		}
		
		/// <summary>
		/// Makes a loaded const entry use the updatedReference object as its key while keeping its
		/// path. The get finds the entry because the stored key compares equal to updatedReference,
		/// and remove followed by put stores the new object as the key. Other maps are not touched.
		/// </summary>
		public virtual void  updateReference(RepositoryReference updatedReference)
		{
			System.Object pathForConstItem = loadedConstItems.get(updatedReference);
			if (pathForConstItem != null)
			{
				loadedConstItems.remove(updatedReference);
				loadedConstItems.put(updatedReference, pathForConstItem);
			}
		}

		/// <summary>
		/// Writes the folder, child, selected and const maps and then the temp locations to
		/// standard output, unloaded before loaded in each group, followed by the byte total. Item
		/// keys are shown with toDisplayString, while folder and temp keys use their default string
		/// form. Subfolders and the unavailable lists are not printed.
		/// </summary>
		public virtual void  print()
		{
			System.Console.Out.WriteLine("<--- COPY MANIFEST [BEGIN] --->");
			
			// Folders
			for (com.fenvovio.jgl.ForwardIterator iterator = unloadedSelectedFolders.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair keyValuePair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				System.Console.Out.WriteLine("UNLoaded Folder key=" + keyValuePair.first + " value=" + keyValuePair.second);
			}
			for (com.fenvovio.jgl.ForwardIterator iterator = loadedSelectedFolders.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair keyValuePair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				System.Console.Out.WriteLine("LOADED Folder key=" + keyValuePair.first + " value=" + keyValuePair.second);
			}
			
			// Child items
			for (com.fenvovio.jgl.ForwardIterator iterator = unloadedChildItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair keyValuePair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference reference = (RepositoryReference) keyValuePair.first;
				System.Console.Out.WriteLine("UNLoaded Child Item key=" + reference.toDisplayString() + " value=" + keyValuePair.second);
			}
			for (com.fenvovio.jgl.ForwardIterator iterator = loadedChildItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair keyValuePair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference reference = (RepositoryReference) keyValuePair.first;
				System.Console.Out.WriteLine("LOADED Child Item key=" + reference.toDisplayString() + " value=" + keyValuePair.second);
			}
			
			// Selected items
			for (com.fenvovio.jgl.ForwardIterator iterator = unloadedSelectedItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair keyValuePair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference reference = (RepositoryReference) keyValuePair.first;
				System.Console.Out.WriteLine("UNLoaded Selected Item key=" + reference.toDisplayString() + " value=" + keyValuePair.second);
			}
			for (com.fenvovio.jgl.ForwardIterator iterator = loadedSelectedItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair keyValuePair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference reference = (RepositoryReference) keyValuePair.first;
				System.Console.Out.WriteLine("LOADED Selected Item key=" + reference.toDisplayString() + " value=" + keyValuePair.second);
			}
			
			// Const items
			for (com.fenvovio.jgl.ForwardIterator iterator = unloadedConstItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair keyValuePair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference reference = (RepositoryReference) keyValuePair.first;
				System.Console.Out.WriteLine("UNLoaded Const Item key=" + reference.toDisplayString() + " value=" + keyValuePair.second);
			}
			for (com.fenvovio.jgl.ForwardIterator iterator = loadedConstItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair keyValuePair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference reference = (RepositoryReference) keyValuePair.first;
				System.Console.Out.WriteLine("LOADED Const Item key=" + reference.toDisplayString() + " value=" + keyValuePair.second);
			}
			
			// Temp locations
			for (com.fenvovio.jgl.ForwardIterator iterator = tempLocations.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair keyValuePair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				System.Console.Out.WriteLine("TEMP LOCATION key=" + keyValuePair.first + " value=" + keyValuePair.second);
			}
			
			System.Console.Out.WriteLine("Transfer Size: " + totalTransferSizeInBytes);
			System.Console.Out.WriteLine("<--- COPY MANIFEST [END] --->");
		}
		
		/// <summary>
		/// Adds each item of mapOfItems to a two-level map: destination path, then name plus type,
		/// then a list of references. Example: two items named data of the same type, both bound
		/// for one path, share a key, so their list holds two references.
		/// </summary>
		private void  addItemsToConflictMap(com.fenvovio.jgl.HashMap mapOfItems, com.fenvovio.jgl.HashMap conflictMap)
		{
			for (com.fenvovio.jgl.ForwardIterator iterator = mapOfItems.start(); !iterator.atEnd(); )
			{
				com.fenvovio.jgl.Pair itemLocationPair = (com.fenvovio.jgl.Pair)iterator.nextElement();
				RepositoryReference reference = (RepositoryReference) itemLocationPair.first;
				// Name of item with item type
				System.String compositeName = reference.getItemName() + reference.getItemType();
				System.String destLocation = (System.String) itemLocationPair.second;
				com.fenvovio.jgl.HashMap nameMap = (com.fenvovio.jgl.HashMap) conflictMap.get(destLocation);
				if (nameMap == null)
				{
					nameMap = new com.fenvovio.jgl.HashMap();
					conflictMap.put(destLocation, nameMap);
				}
				com.fenvovio.jgl.Sequence items = (com.fenvovio.jgl.Sequence) nameMap.get(compositeName);
				if (items == null)
				{
					items = new com.fenvovio.jgl.SList();
					nameMap.put(compositeName, items);
				}
				items.add(reference);
			}
		}
		
		/// <summary>
		/// Each of these three helpers checks contains before adding, which keeps its unavailable
		/// list free of duplicates when combine replays references.
		/// </summary>
		private void  addToUnavailableItems(RepositoryReference reference)
		{
			if (!unavailableItems.contains(reference))
			{
				unavailableItems.add(reference);
			}
		}
		
		private void  addToUnavailableSelectedFolder(System.String folderReference)
		{
			if (!unavailableSelectedFolders.contains(folderReference))
			{
				unavailableSelectedFolders.add(folderReference);
			}
		}
		
		private void  addToUnavailableSelectedItems(RepositoryReference reference)
		{
			if (!unavailableSelectedItems.contains(reference))
			{
				unavailableSelectedItems.add(reference);
			}
		}
	}
}
