/*
 * Tracks which folders and items in a move have been loaded, which are still pending and which are
 * unavailable, along with locks, temporary locations and a running transfer size. The public
 * constructor marks every selected reference as unloaded. The addLoaded* and addUnavailable* calls
 * then move each reference out of the unloaded maps, so isComplete turns true once none are left.
 * Manifests can be split per repository with getManifestForRepo and merged back with combine or
 * combineAsUnavailable. Query methods filter the loaded entries by repository identifier,
 * comparing identifiers parsed from folder reference strings or taken from item references.
 */
using System;

namespace com.renvonix.repository
{
	using com.fenvovio.jgl;
	using Pair = com.fenvovio.jgl.Pair;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;

    [Serializable]
	public class MoveManifest
	{
		/// <summary>
		/// Maps folder reference strings to the lock object given to addLoadedFolder; filled only
		/// by moving entries out of unloadedSelectedFolders.
		/// </summary>
		private HashMap loadedSelectedFolders;
		/// <summary>
		/// Maps folder reference strings to pending folder data; the public constructor stores an
		/// empty string for each.
		/// </summary>
		private HashMap unloadedSelectedFolders;
		/// <summary>
		/// Maps selected item references to their folder path once loaded.
		/// </summary>
		private HashMap loadedSelectedItems;
		/// <summary>
		/// Maps child item references to folder paths; kept apart from selected items, and
		/// addLoadedItem and addUnavailableItem never remove from it.
		/// </summary>
		private HashMap loadedChildItems;
		/// <summary>
		/// Maps selected item references to folder paths until they are loaded or marked
		/// unavailable.
		/// </summary>
		private HashMap unloadedSelectedItems;
		/// <summary>
		/// Maps a repository identifier to a temporary location string.
		/// </summary>
		private HashMap tempLocations;
		/// <summary>
		/// List of Pair(subfolder, lock) entries; addSubfolder keeps it free of equal pairs.
		/// </summary>
		private SList subfolders;
		private SList unavailableFolders;
		private SList unavailableItems;
		private long totalTransferSizeInBytes;
		/// <summary>
		/// Maps folder reference strings to lock objects; separate from the locks held as values in
		/// loadedSelectedFolders.
		/// </summary>
		private HashMap folderLockMap;
		private HashMap itemLockMap;

		/// <summary>
		/// Creates every collection so both other constructors, which chain here through this(),
		/// start with empty state; the transfer size starts at zero.
		/// </summary>
		private MoveManifest()
		{
			loadedSelectedFolders = new HashMap();
			unloadedSelectedFolders = new HashMap();
			loadedSelectedItems = new HashMap();
			loadedChildItems = new HashMap();
			unloadedSelectedItems = new HashMap();
			tempLocations = new HashMap();
			unavailableFolders = new SList();
			unavailableItems = new SList();
			subfolders = new SList();
			folderLockMap = new HashMap();
			itemLockMap = new HashMap();
		}

		/// <summary>
		/// Every given folder and item reference starts out unloaded with an empty string as its
		/// value. With one folder and two items, isComplete is false until all three are loaded or
		/// marked unavailable; with two empty arrays it is true at once.
		/// </summary>
		public MoveManifest(string[] folderReferences, com.renvonix.repository.RepositoryReference[] itemReferences) : this()
		{
			String emptyValue = "";

			for (int i = 0; i < folderReferences.Length; i++)
			{
				unloadedSelectedFolders.put(folderReferences[i], emptyValue);
			}
			for (int i = 0; i < itemReferences.Length; i++)
			{
				unloadedSelectedItems.put(itemReferences[i], emptyValue);
			}
		}

		/// <summary>
		/// Used by getManifestForRepo to build a sub-manifest; each Pair's key and value are copied
		/// unchanged into the unloaded maps.
		/// </summary>
		private MoveManifest(Sequence folderPairs, Sequence itemPairs) : this()
		{
			// First, load the folder stuff
			for (ForwardIterator itr = folderPairs.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				unloadedSelectedFolders.put(pair.first, pair.second);
			}

			// Second, load the LNF stuff
			for (com.fenvovio.jgl.ForwardIterator itr = itemPairs.start(); !itr.atEnd(); )
			{
				com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)itr.nextElement();
				unloadedSelectedItems.put(pair.first, pair.second);
			}
		}

		public virtual void addItemLock(com.renvonix.repository.RepositoryReference reference, System.Object itemLock)
		{
			itemLockMap.put(reference, itemLock);
		}

		public virtual void addToTransferSize(long sizeToAddInBytes)
		{
			totalTransferSizeInBytes += sizeToAddInBytes;
		}

		public virtual void addLoadedChildItem(com.renvonix.repository.RepositoryReference reference, String folderPath)
		{
			loadedChildItems.put(reference, folderPath);
		}

		/// <summary>
		/// The pending folder data is dropped; from now on the loaded entry holds the lock instead.
		/// </summary>
		public virtual void addLoadedFolder(String folderReference, Object folderLock)
		{
			unloadedSelectedFolders.remove(folderReference);
			loadedSelectedFolders.put(folderReference, folderLock);
		}

		public virtual void addUnloadedFolder(String folderReference, System.Object folderData)
		{
			unloadedSelectedFolders.put(folderReference, folderData);
		}

		public virtual void addLoadedFolderLock(String folderReference, System.Object folderLock)
		{
			folderLockMap.put(folderReference, folderLock);
		}

		/// <summary>
		/// The caller's folder path replaces whatever path was stored while the item was unloaded.
		/// </summary>
		public virtual void addLoadedItem(com.renvonix.repository.RepositoryReference reference, String folderPath)
		{
			unloadedSelectedItems.remove(reference);
			loadedSelectedItems.put(reference, folderPath);
		}

		public virtual void addUnloadedItem(com.renvonix.repository.RepositoryReference reference, String folderPath)
		{
			unloadedSelectedItems.put(reference, folderPath);
		}

		/// <summary>
		/// The value removed from the unloaded map becomes the loaded value, so a path set by the
		/// constructor or addUnloadedItem carries over.
		/// </summary>
		public virtual void addLoadedItem(com.renvonix.repository.RepositoryReference reference)
		{
			String folderPath = (String) unloadedSelectedItems.remove(reference);
			loadedSelectedItems.put(reference, folderPath);
		}

		public virtual void addSubfolder(String subfolder, System.Object folderLock)
		{
			Pair newFolderPair = new Pair(subfolder, folderLock);

			// Duplicates are judged by the Pair type's equality, so repeated calls with the same
			// subfolder and lock leave a single entry.
			if (!subfolders.contains(newFolderPair))
			{
				subfolders.add(newFolderPair);
			}
		}

		/// <summary>
		/// Takes the item out of both selected maps so it counts neither as loaded nor as pending;
		/// child item entries are left in place.
		/// </summary>
		public virtual void addUnavailableItem(com.renvonix.repository.RepositoryReference reference)
		{
			loadedSelectedItems.remove(reference);
			unloadedSelectedItems.remove(reference);

			if (!unavailableItems.contains(reference))
			{
				unavailableItems.add(reference);
			}
		}

		/// <summary>
		/// Takes the folder out of both loaded and unloaded maps, so an unavailable folder no
		/// longer blocks isComplete.
		/// </summary>
		public virtual void addUnavailableFolder(String folderReference)
		{
			loadedSelectedFolders.remove(folderReference);
			unloadedSelectedFolders.remove(folderReference);

			if (!unavailableFolders.contains(folderReference))
			{
				unavailableFolders.add(folderReference);
			}
		}

		/// <summary>
		/// Merges another manifest into this one. Loaded folders and items go through addLoaded*,
		/// which also clear matching pending entries here. Temp locations and both lock maps keep
		/// this manifest's entry when a key already exists. Unavailable entries are applied after
		/// the loaded ones, so a reference the other manifest marks unavailable is removed here
		/// even if it was just copied in. Transfer sizes are summed.
		/// </summary>
		public virtual void combine(MoveManifest thatManifest)
		{
			// First, load the folder stuff
			for (ForwardIterator itr = thatManifest.loadedSelectedFolders.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				addLoadedFolder((String) pair.first, pair.second);
			}

			// Second, load the LNF stuff
			for (ForwardIterator itr = thatManifest.loadedSelectedItems.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				addLoadedItem((com.renvonix.repository.RepositoryReference) pair.first, (String) pair.second);
			}

			// Third, load the unloaded children stuff
			for (ForwardIterator itr = thatManifest.loadedChildItems.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				addLoadedChildItem((com.renvonix.repository.RepositoryReference) pair.first, (String) pair.second);
			}

			// Fourth, load the temporary locations stuff
			for (ForwardIterator itr = thatManifest.tempLocations.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				RepositoryIdentifier id = (RepositoryIdentifier) (pair.first);
				// An existing temporary location for the same identifier wins over the incoming
				// one.
				if (tempLocations.get(id) == null)
				{
					tempLocations.put(pair.first, pair.second);
				}
			}

			// Fifth, load the null folder stuff
			for (ForwardIterator itr = thatManifest.subfolders.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				addSubfolder((String) pair.first, pair.second);
			}

			// Sixth, load the folder mutex stuff
			for (ForwardIterator itr = thatManifest.folderLockMap.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				if (folderLockMap.get(pair.first) == null)
				{
					folderLockMap.put(pair.first, pair.second);
				}
			}

			// Sixth, load the LNF mutex stuff
			for (ForwardIterator itr = thatManifest.itemLockMap.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				if (itemLockMap.get(pair.first) == null)
				{
					itemLockMap.put(pair.first, pair.second);
				}
			}

			// Fifth, load the unavailable folder stuff
			for (ForwardIterator itr = thatManifest.unavailableFolders.start(); !itr.atEnd(); )
			{
				String folder = (String)itr.nextElement();
				addUnavailableFolder(folder);
			}

			// Sixth, load the unavailable LNF stuff
			for (ForwardIterator itr = thatManifest.unavailableItems.start(); !itr.atEnd(); )
			{
				com.renvonix.repository.RepositoryReference reference = (com.renvonix.repository.RepositoryReference)itr.nextElement();
				addUnavailableItem(reference);
			}

			// next, the size in bytes stuff
			this.totalTransferSizeInBytes += thatManifest.totalTransferSizeInBytes;
		}

		/// <summary>
		/// Marks everything the other manifest still had pending as unavailable here; its loaded
		/// entries, locks and size are ignored.
		/// </summary>
		public virtual void combineAsUnavailable(MoveManifest thatManifest)
		{
			// First, load the unavailable folder stuff
			for (ForwardIterator itr = thatManifest.unloadedSelectedFolders.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				String folder = (String) pair.first;
				addUnavailableFolder(folder);
			}

			// Second, load the unavailable LNF stuff
			for (ForwardIterator itr = thatManifest.unloadedSelectedItems.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
                com.renvonix.repository.RepositoryReference reference = (com.renvonix.repository.RepositoryReference)pair.first;
				addUnavailableItem(reference);
			}
		}

		/// <summary>
		/// Returns Pair(reference, folder path) entries, child items first and then selected items,
		/// in a new list.
		/// </summary>
		public virtual Sequence getAllLoadedItems()
		{
			SList list = new SList();

			for (ForwardIterator itr = loadedChildItems.start(); !itr.atEnd(); )
			{
				list.add(itr.nextElement());
			}
			for (ForwardIterator itr = loadedSelectedItems.start(); !itr.atEnd(); )
			{
				list.add(itr.nextElement());
			}

			return list;
		}

		/// <summary>
		/// Scans every entry and compares keys with String.Equals; returns null when no key
		/// matches.
		/// </summary>
		public virtual Object getFolderLock(String path)
		{
			for (ForwardIterator itr = folderLockMap.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				String key = (String) pair.first;
				if (key.Equals(path))
				{
					return pair.second;
				}
			}

			return null;
		}

		/// <summary>
		/// Copies the Pair entries into a new list, so callers cannot change the map through it.
		/// </summary>
		public virtual Sequence getFolderLockMap()
		{
			SList list = new SList();

			for (ForwardIterator itr = folderLockMap.start(); !itr.atEnd(); )
			{
				list.add(itr.nextElement());
			}

			return list;
		}

		/// <summary>
		/// Returns the live map, so a caller's changes affect this manifest.
		/// </summary>
		public virtual HashMap getItemLockMap()
		{
			return itemLockMap;
		}

		/// <summary>
		/// Each folder key is parsed with ReferenceParser to get its repository; matching
		/// Pair(folder reference, lock) entries are returned.
		/// </summary>
		public virtual Sequence getLoadedFoldersLocalTo(com.renvonix.repository.RepositoryIdentifier identifier)
		{
			SList list = new SList();

			for (ForwardIterator itr = loadedSelectedFolders.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				String folderReference = (String) pair.first;
				com.renvonix.repository.ReferenceParser rp = new com.renvonix.repository.ReferenceParser(folderReference);
				if (rp.getRepositoryIdentifier().Equals(identifier))
				{
					list.add(pair);
				}
			}

			return list;
		}

		/// <summary>
		/// The complement of getLoadedFoldersLocalTo: loaded folders whose parsed repository
		/// differs from the identifier.
		/// </summary>
		public virtual Sequence getLoadedFoldersRemoteTo(com.renvonix.repository.RepositoryIdentifier identifier)
		{
			SList list = new SList();

			for (ForwardIterator itr = loadedSelectedFolders.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				String folderReference = (String) pair.first;
				com.renvonix.repository.ReferenceParser rp = new com.renvonix.repository.ReferenceParser(folderReference);
				if (!rp.getRepositoryIdentifier().Equals(identifier))
				{
					list.add(pair);
				}
			}

			return list;
		}

		public virtual Sequence getLoadedItemsLocalTo(com.renvonix.repository.RepositoryIdentifier identifier)
		{
			SList list = new SList();

			for (ForwardIterator itr = loadedSelectedItems.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				com.renvonix.repository.RepositoryReference reference = (com.renvonix.repository.RepositoryReference) pair.first;
				com.renvonix.repository.RepositoryIdentifier lnfIdentifier = reference.getRepositoryIdentifier();
				if (identifier.Equals(lnfIdentifier))
				{
					list.add(pair);
				}
			}

			return list;
		}

		/// <summary>
		/// Unlike getLoadedItemsLocalTo, this also includes child items whose repository differs,
		/// listing selected items before child items.
		/// </summary>
		public virtual Sequence getLoadedItemsRemoteTo(com.renvonix.repository.RepositoryIdentifier identifier)
		{
			SList list = new SList();

			for (ForwardIterator itr = loadedSelectedItems.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				com.renvonix.repository.RepositoryReference reference = (com.renvonix.repository.RepositoryReference) pair.first;
				com.renvonix.repository.RepositoryIdentifier lnfIdentifier = reference.getRepositoryIdentifier();
				if (!identifier.Equals(lnfIdentifier))
				{
					list.add(pair);
				}
			}
			for (ForwardIterator itr = loadedChildItems.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				com.renvonix.repository.RepositoryReference reference = (com.renvonix.repository.RepositoryReference) pair.first;
				com.renvonix.repository.RepositoryIdentifier lnfIdentifier = reference.getRepositoryIdentifier();
				if (!identifier.Equals(lnfIdentifier))
				{
					list.add(pair);
				}
			}

			return list;
		}

		/// <summary>
		/// Builds a manifest holding only the pending folders and items of one repository, plus
		/// that repository's temporary location if one is set. Loaded entries, locks, subfolders
		/// and the transfer size are not carried over, so the result starts at zero bytes.
		/// </summary>
		public virtual MoveManifest getManifestForRepo(com.renvonix.repository.RepositoryIdentifier identifier)
		{
			SList folderPairs = new SList();
			SList itemPairs = new SList();

			for (ForwardIterator itr = unloadedSelectedFolders.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				String folderReference = (String) pair.first;
				com.renvonix.repository.ReferenceParser rp = new com.renvonix.repository.ReferenceParser(folderReference);
				if (rp.getRepositoryIdentifier().Equals(identifier))
				{
					folderPairs.add(pair);
				}
			}
			for (ForwardIterator itr = unloadedSelectedItems.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				com.renvonix.repository.RepositoryReference reference = (com.renvonix.repository.RepositoryReference) pair.first;
				if (reference.getRepositoryIdentifier().Equals(identifier))
				{
					itemPairs.add(pair);
				}
			}

			MoveManifest newManifest = new MoveManifest(folderPairs, itemPairs);

			String tempLocationForRepo = (String) (tempLocations.get(identifier));
			if (tempLocationForRepo != null)
			{
				newManifest.setTempLocationForRepo(identifier, tempLocationForRepo);
			}

			return newManifest;
		}

		/// <summary>
		/// Matches by GUID rather than by reference equality; selected items are searched first, so
		/// a selected entry wins over a child entry with the same GUID. Returns null if neither map
		/// has a match.
		/// </summary>
		public virtual String getPath(com.renvonix.repository.RepositoryReference repoReference)
		{
			for (ForwardIterator itr = loadedSelectedItems.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				com.renvonix.repository.RepositoryReference reference = (com.renvonix.repository.RepositoryReference) pair.first;
				if (reference.getGuid().Equals(repoReference.getGuid()))
				{
					return (String) pair.second;
				}
			}

			for (ForwardIterator itr = loadedChildItems.start(); !itr.atEnd(); )
			{
				Pair pair = (Pair)itr.nextElement();
				com.renvonix.repository.RepositoryReference reference = (com.renvonix.repository.RepositoryReference) pair.first;
				if (reference.getGuid().Equals(repoReference.getGuid()))
				{
					return (String) pair.second;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the internal list itself, not a copy; getUnavailableFolders and
		/// getUnavailableItems do the same.
		/// </summary>
		public virtual Sequence getSubfolders()
		{
			return subfolders;
		}

		public virtual String getTempLocationForRepo(com.renvonix.repository.RepositoryIdentifier identifier)
		{
			return (String) (tempLocations.get(identifier));
		}

		public virtual java.util.Enumeration getTempRepositoryIdentifiers()
		{
			return tempLocations.keys();
		}

		public virtual long getTotalTransferSizeInBytes()
		{
			return totalTransferSizeInBytes;
		}

		public virtual Sequence getUnavailableFolders()
		{
			return unavailableFolders;
		}

		public virtual Sequence getUnavailableItems()
		{
			return unavailableItems;
		}

		public virtual Sequence getUnloadedFolders()
		{
			SList list = new SList();

			for (ForwardIterator itr = unloadedSelectedFolders.start(); !itr.atEnd(); )
			{
				list.add(itr.nextElement());
			}

			return list;
		}

		public virtual Sequence getUnloadedItems()
		{
			SList list = new SList();

			for (ForwardIterator itr = unloadedSelectedItems.start(); !itr.atEnd(); )
			{
				list.add(itr.nextElement());
			}

			return list;
		}

		/// <summary>
		/// Gathers each distinct repository among the pending entries, in first-seen order: folders
		/// first, parsed from their reference strings, then items. Two pending folders in one
		/// repository and an item in another yield two identifiers.
		/// </summary>
		public virtual Sequence getUnloadedRepositoryIdentifiers()
		{
			SList identifiers = new SList();

			for (java.util.Enumeration itr = unloadedSelectedFolders.keys(); itr.hasMoreElements(); )
			{
				com.renvonix.repository.ReferenceParser rp = new com.renvonix.repository.ReferenceParser((String) itr.nextElement());
				com.renvonix.repository.RepositoryIdentifier identifier = rp.getRepositoryIdentifier();
				if (!identifiers.contains(identifier))
				{
					identifiers.add(identifier);
				}
			}

			for (java.util.Enumeration itr = unloadedSelectedItems.keys(); itr.hasMoreElements(); )
			{
				com.renvonix.repository.RepositoryReference reference = (com.renvonix.repository.RepositoryReference) itr.nextElement();
				com.renvonix.repository.RepositoryIdentifier identifier = reference.getRepositoryIdentifier();
				if (!identifiers.contains(identifier))
				{
					identifiers.add(identifier);
				}
			}

			return identifiers;
		}

		/// <summary>
		/// True only when both pending maps are empty, meaning each selected folder and item has
		/// been marked loaded or unavailable.
		/// </summary>
		public virtual bool isComplete()
		{
			return (unloadedSelectedFolders.size() == 0 && unloadedSelectedItems.size() == 0);
		}

		/// <summary>
		/// Replaces the map outright rather than merging, and keeps the caller's instance.
		/// </summary>
		public virtual void setItemLockMap(HashMap map)
		{
			itemLockMap = map;
		}

		public virtual void setTempLocationForRepo(com.renvonix.repository.RepositoryIdentifier identifier, String tempLocation)
		{
			tempLocations.put(identifier, tempLocation);
		}
	}
}
