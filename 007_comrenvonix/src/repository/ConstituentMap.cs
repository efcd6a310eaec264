using System;
using System.Runtime.InteropServices;
using System.Collections;

using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.renvonix.repository
{
	// ==============================================================================
	/// <summary> Class to manage the constituents of a Repository item, the RepositoryVersionReference
	/// of which is the key to the ConstituentMap. This class can be used for read or write access
	/// to the constituent information of a Repository item.
	/// 
	/// </summary>
	[Serializable]
	public class ConstituentMap
	{
		/// <summary>
		/// Integer status values stand in place of a constituent list when an item has not been
		/// resolved; code tells statuses apart from lists by their type.
		/// </summary>
		public static readonly java.lang.Integer STATUS_ITEM_DOES_NOT_EXIST = new java.lang.Integer(1);
		public static readonly java.lang.Integer STATUS_REPO_NOT_AVAILABLE = new java.lang.Integer(2); // repository not started or not accessible
		public static readonly java.lang.Integer STATUS_VERSION_DOES_NOT_EXIST = new java.lang.Integer(3);
		public static readonly java.lang.Integer STATUS_NO_READ_ACCESS = new java.lang.Integer(4);

		/// <summary>
		/// Every key starts with this status until its constituents arrive; isComplete stays false
		/// while any entry still has it.
		/// </summary>
		private static readonly java.lang.Integer STATUS_ITEM_NOT_YET_LOADED = new java.lang.Integer(0);

		/// <summary>
		/// Created only on the first setTimeStamp call, so it stays null until a timestamp is
		/// stored.
		/// </summary>
		private com.fenvovio.jgl.HashMap timeStampMap;
		private com.fenvovio.jgl.HashMap currentMinorVersionMap;
		private com.fenvovio.jgl.HashMap referencedMinorVersionMap;
		/// <summary>
		/// Left null until getTotalSizeInBytes runs; after that the stored total is reused and
		/// never worked out again.
		/// </summary>
		private com.fenvovio.jgl.HashMap sizeMap;
		private com.fenvovio.jgl.HashMap constituentMap;
		private com.fenvovio.jgl.HashMap currentVersionMap;

		private RepositoryVersionReference rootReference;

		// ---------------------------------------------------------------------------
		public ConstituentMap(RepositoryVersionReference rootReference)
		{
			// The root is stored with a not-yet-loaded status, so the map is incomplete until its
			// constituents are added.
			this.rootReference = rootReference;
			this.constituentMap = new com.fenvovio.jgl.HashMap();
			this.currentVersionMap = new com.fenvovio.jgl.HashMap();
			this.referencedMinorVersionMap = new com.fenvovio.jgl.HashMap();
			this.currentMinorVersionMap = new com.fenvovio.jgl.HashMap();
			
			// When only the root reference is given, just add that reference with a status of item not yet loaded
			// This can happen when the root item in the map is from a repository which is not started yet
			this.constituentMap.put(rootReference, STATUS_ITEM_NOT_YET_LOADED);
		}

		// ---------------------------------------------------------------------------
		public ConstituentMap(com.fenvovio.jgl.Sequence repoVersionRefs)
		{
			// This constructor leaves rootReference null, so getTotalSizeInBytes returns 0 for
			// such a map.
			this.constituentMap = new com.fenvovio.jgl.HashMap();
			this.currentVersionMap = new com.fenvovio.jgl.HashMap();
			this.referencedMinorVersionMap = new com.fenvovio.jgl.HashMap();
			this.currentMinorVersionMap = new com.fenvovio.jgl.HashMap();
			com.fenvovio.jgl.ForwardIterator i = repoVersionRefs.start();
			while (!i.atEnd())
			{
				RepositoryVersionReference rvr = (RepositoryVersionReference) i.nextElement();
				this.constituentMap.put(rvr, STATUS_ITEM_NOT_YET_LOADED);
			}
		}

		// ---------------------------------------------------------------------------
		public virtual void addConstituents(RepositoryVersionReference reference, com.fenvovio.jgl.Sequence constituents)
		{
			/// <summary> We should not overwrite the constituent data if the reference is already
			/// there in the map. If it is already there, then it had to be the root reference
			/// </summary>
			System.Object o = this.constituentMap.get(reference);
			// A constituent list already stored is never replaced; only a missing entry or a
			// status entry is overwritten.
			if (o == null || o is java.lang.Integer)
			{
				this.constituentMap.put(reference, constituents);
				
				com.fenvovio.jgl.ForwardIterator i = constituents.start();
				while (!i.atEnd())
				{
					RepositoryVersionReference rvr = (RepositoryVersionReference) i.nextElement();
					// Each child is added as not yet loaded, so the map stays incomplete until the
					// child's own list arrives.
					System.Object currentStatus = this.constituentMap.get(rvr);
					if (currentStatus == null)
					{
						this.constituentMap.put(rvr, STATUS_ITEM_NOT_YET_LOADED);
					}
					else if (currentStatus is java.lang.Integer)
					{
						/// <summary> We need to check if the status is STATUS_ITEM_DOES_NOT_EXIST. If so
						/// then even though the event didnt quite load the constituent it will
						/// try again to load this constituent it shouldn't set STATUS_ITEM_NOT_YET_LOADED.
						/// If the status is now STATUS_ITEM_NOT_YET_LOADED, then instead of resetting it,
						/// we just remove and re-add with the same value. This is since the HashMap.add()
						/// method (ie map.put()) which replaces the value for a key if the key already exists.
						/// </summary>
						this.constituentMap.remove(rvr);
						// Any existing status on a child, including "does not exist", is set back
						// to not yet loaded so that the child is loaded again.
						this.constituentMap.put(rvr, STATUS_ITEM_NOT_YET_LOADED);
					}
				}
			}
		}

		// ---------------------------------------------------------------------------
		public virtual void addCurrentVersion(RepositoryVersionReference version, RepositoryVersionReference currentVersion)
		{
			System.Object o = this.currentVersionMap.get(version);
			// A current version that is already a real reference is kept; a missing entry or a
			// status entry is replaced.
			if (!(o is RepositoryVersionReference))
			{
				this.currentVersionMap.put(version, currentVersion);
			}
		}

		// ---------------------------------------------------------------------------
		public virtual void addCurrentMinorVersion(RepositoryVersionReference version, java.lang.Integer currentMinorVersion)
		{
			System.Object o = this.currentMinorVersionMap.get(version);
			// The first value stored wins; later calls for the same version are ignored.
			if (o == null)
			{
				this.currentMinorVersionMap.put(version, currentMinorVersion);
			}
		}

		// ---------------------------------------------------------------------------
		public virtual void addReferencedConstituentMinorVersions(RepositoryVersionReference version, com.fenvovio.jgl.HashMap constituentMinorVersionMap)
		{
			System.Object o = this.referencedMinorVersionMap.get(version);
			if (o == null || o is java.lang.Integer)
			{
				this.referencedMinorVersionMap.put(version, constituentMinorVersionMap);
			}
		}

		// ---------------------------------------------------------------------------
		public virtual void removeConstituent(RepositoryVersionReference reference)
		{
			// Removing the entry removes its status too, so isComplete no longer waits on it.
			this.constituentMap.remove(reference);
		}

		// ---------------------------------------------------------------------------
		public virtual void combine(ConstituentMap that)
		{
			com.fenvovio.jgl.ForwardIterator i = that.constituentMap.start();
			while (!i.atEnd())
			{
				com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair) i.nextElement();
				RepositoryVersionReference thatRef = (RepositoryVersionReference) p.first;
				System.Object thisConstituent = this.constituentMap.get(thatRef);
				// Entries are merged by priority: a real list always beats a status, and any value
				// from the other map replaces this map's not-yet-loaded status.
				if (thisConstituent == null)
				{
					this.constituentMap.put(thatRef, p.second);
				}
				else if (thisConstituent is java.lang.Integer)
				{
					java.lang.Integer thisStatus = (java.lang.Integer) thisConstituent;
					if (thisStatus.Equals(STATUS_ITEM_NOT_YET_LOADED))
					{
						this.constituentMap.put(thatRef, p.second);
					}
					else if (p.second is com.fenvovio.jgl.Sequence)
					{
						this.constituentMap.put(thatRef, p.second);
					}
				}
			}
			com.fenvovio.jgl.ForwardIterator j = that.currentVersionMap.start();
			while (!j.atEnd())
			{
				com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair) j.nextElement();
				RepositoryVersionReference version = (RepositoryVersionReference) p.first;
				System.Object currentVersion = this.currentVersionMap.get(version);
				// If this map does not currently have a current version for this repo version
				// reference, then set the current version to the one from the other map.
				if (currentVersion == null)
				{
					this.currentVersionMap.put(version, p.second);
				}
				// If this map does currently have a current version, but it is the STATUS_ITEM_NOT_YET_LOADED
				// then if that's not the case in the other map, then set it to the other one.
				else if (currentVersion is java.lang.Integer)
				{
					java.lang.Integer currentStatusFirst = (java.lang.Integer) currentVersion;
					if (currentStatusFirst.Equals(STATUS_ITEM_NOT_YET_LOADED))
					{
						this.currentVersionMap.put(version, p.second);
					}
					else if (p.second is RepositoryVersionReference)
					{
						/// <summary> If the other map has an actual current version, then use that
						/// instead of the STATUS_ITEM_DOES_NOT_EXIST status for the version.
						/// This case should not happen much since once we obtain a current
						/// version, we will not re-query the server if there is a different
						/// current version etc.
						/// </summary>
						this.currentVersionMap.put(version, p.second);
					}
				}
			}
			
			com.fenvovio.jgl.ForwardIterator k = that.referencedMinorVersionMap.start();
			while (!k.atEnd())
			{
				com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair) k.nextElement();
				RepositoryVersionReference thatRef = (RepositoryVersionReference) p.first;
				System.Object thisConstituent = this.referencedMinorVersionMap.get(thatRef);
				// For minor versions, this map's existing entries always win over those from the
				// other map.
				if (thisConstituent == null)
				{
					this.referencedMinorVersionMap.put(thatRef, p.second);
				}
			}
			
			com.fenvovio.jgl.ForwardIterator l = that.currentMinorVersionMap.start();
			while (!l.atEnd())
			{
				com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair) l.nextElement();
				RepositoryVersionReference thatRef = (RepositoryVersionReference) p.first;
				System.Object thisConstituent = this.currentMinorVersionMap.get(thatRef);
				if (thisConstituent == null)
				{
					this.currentMinorVersionMap.put(thatRef, p.second);
				}
			}
		}

		// ---------------------------------------------------------------------------
		public virtual com.fenvovio.jgl.Sequence getAllAvailableConstituents(RepositoryVersionReference versionRef)
		{
			return getAllAvailableConstituents(versionRef, new com.fenvovio.jgl.SList());
		}

		// ---------------------------------------------------------------------------
		private com.fenvovio.jgl.Sequence getAllAvailableConstituents(RepositoryVersionReference versionRef, com.fenvovio.jgl.SList visited)
		{
			com.fenvovio.jgl.SList l = new com.fenvovio.jgl.SList();
			if (visited.contains(versionRef))
			{
				return l;
			}
			visited.add(versionRef);
			System.Object o = getConstituents(versionRef);
			// Items that only have a status are left out, while items with no entry at all are
			// still listed.
			if (!(o is java.lang.Integer))
			{
				if (!l.contains(versionRef))
				{
					l.add(versionRef);
				}
			}
			
			if (o is com.fenvovio.jgl.Sequence)
			{
				com.fenvovio.jgl.Sequence s = (com.fenvovio.jgl.Sequence) o;
				com.fenvovio.jgl.ForwardIterator i = s.start();
				// Call getAllAvailableConstituents recursively and add to list result
				while (!i.atEnd())
				{
					RepositoryVersionReference child = (RepositoryVersionReference) i.nextElement();
					// Recursion follows child lists; references already visited are not
					// followed again.
					com.fenvovio.jgl.Sequence ret = getAllAvailableConstituents(child, visited);
					com.fenvovio.jgl.ForwardIterator retIter = ret.start();
					while (!retIter.atEnd())
					{
						System.Object o2 = retIter.nextElement();
						if (!l.contains(o2))
						{
							l.add(o2);
						}
					}
				}
			}
			
			return l;
		}

		// ---------------------------------------------------------------------------
		public virtual System.Object getConstituents(RepositoryVersionReference reference)
		{
			return this.constituentMap.get(reference);
		}

		// ---------------------------------------------------------------------------
		public virtual com.fenvovio.jgl.HashMap getConstituentsMinorVersionMap(RepositoryVersionReference reference)
		{
			/// <summary> When there is no map for this reference, it could just mean that it is a text
			/// document. In that case null is returned. The calling code should check
			/// for this case.
			/// </summary>
			return (com.fenvovio.jgl.HashMap) this.referencedMinorVersionMap.get(reference);
		}

		// ---------------------------------------------------------------------------
		public virtual java.lang.Integer getCurrentMinorVersion(RepositoryVersionReference reference)
		{
			return (java.lang.Integer) this.currentMinorVersionMap.get(reference);
		}

		// ---------------------------------------------------------------------------
		public virtual RepositoryVersionReference getCurrentVersion(RepositoryVersionReference reference)
		{
			System.Object currentVersion = this.currentVersionMap.get(reference);
			RepositoryVersionReference rvf = null;
			// A status value stored in place of a version gives null here.
			if (currentVersion != null && currentVersion is RepositoryVersionReference)
			{
				rvf = (RepositoryVersionReference) currentVersion;
			}
			return rvf;
		}

		// ---------------------------------------------------------------------------
		public virtual RepositoryVersionReference getRootReference()
		{
			return this.rootReference;
		}

		// ---------------------------------------------------------------------------
		public virtual java.util.Date getTimeStamp(RepositoryVersionReference inputReference)
		{
			java.util.Date result;
			if (this.timeStampMap != null)
			{
				result = (java.util.Date) this.timeStampMap.get(inputReference);
			}
			else
			{
				result = null;
			}
			return result;
		}

		// ---------------------------------------------------------------------------
		public virtual long getSizeInBytes(com.renvonix.admin.UserContext userContext, RepositoryVersionReference rvr)
		{
			// A null reference, a missing repository or any failure gives a size of 0, so the
			// total can undercount without reporting an error.
			if (rvr == null)
			{
				return 0;
			}
			try
			{
				com.renvonix.repository.RepositoryIdentifier repoID = rvr.getRepositoryIdentifier();
				com.renvonix.repository.IRepository repo = com.renvonix.repository.RepositoryProviderManager.getSingleton().getRepository(userContext, repoID);
				if (repo == null)
				{
					return 0;
				}
				com.renvonix.repository.ItemThumbnail thumbnail = repo.getItem(userContext, rvr);
				return thumbnail.getTotalSizeInBytes();
			}
			catch (System.Exception)
			{
				return 0;
			}
		}

		// ---------------------------------------------------------------------------
		public virtual long getTotalSizeInBytes(com.renvonix.admin.UserContext userContext)
		{
			long totalSize;
			// The size is worked out only once; later changes to the constituents do not change
			// the stored total.
			if (this.sizeMap == null)
			{
				this.sizeMap = new com.fenvovio.jgl.HashMap();
				totalSize = 0;
				if (rootReference == null)
				{
					return 0;
				}
				com.fenvovio.jgl.Queue q = new com.fenvovio.jgl.Queue();
				// push rootRef, get size, add to sizeMap
				q.push(rootReference);
				long rootSize = getSizeInBytes(userContext, rootReference);
				this.sizeMap.add(rootReference, new java.lang.Long(rootSize));
				totalSize += rootSize;
				// while (queue not empty)
				//   pop an item, if is a sequence then
				//      enqueue all items that are not already in sizeMap
				//      for all items in q, get size and add to sizeMap
				while (!q.isEmpty())
				{
					RepositoryVersionReference rvr = (RepositoryVersionReference) q.pop();
					System.Object thisConstituent = this.constituentMap.get(rvr);
					if (thisConstituent is com.fenvovio.jgl.Sequence)
					{
						com.fenvovio.jgl.Sequence constituentRefs = (com.fenvovio.jgl.Sequence) thisConstituent;
						com.fenvovio.jgl.ForwardIterator j = constituentRefs.start();
						while (!j.atEnd())
						{
							RepositoryVersionReference childRef = (RepositoryVersionReference) j.nextElement();
							long size = getSizeInBytes(userContext, childRef);
							// Every child is fetched, but its size is added only the first time,
							// so an item shared by several parents is counted once.
							if (this.sizeMap.get(childRef) == null)
							{
								totalSize += size;
								this.sizeMap.add(childRef, new java.lang.Long(size));
								// Children are queued only the first time they are seen.
								q.add(childRef);
							}
						}
					}
				}
				// put total size as map entry for rootRef
				this.sizeMap.put(rootReference, new java.lang.Long(totalSize));
				// return total size
				return totalSize;
			}
			else
			{
				java.lang.Long size = (java.lang.Long) this.sizeMap.get(rootReference);
				totalSize = (size != null) ? size.longValue() : 0;
			}
			return totalSize;
		}

		/// &#64;exception com.renvonix.repository.RepositoryException 
		// ---------------------------------------------------------------------------
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public virtual com.fenvovio.jgl.Sequence getUnloadedRepositoryIdentifiers()
		{
			/// <summary> This method returns a list of repository IDs being referenced in the constituent
			/// map and whose status is unknown i.e. still has a status of STATUS_ITEM_NOT_YET_LOADED.
			/// The current term for this is that the repository is "resting" or that it is "unavailable".
			/// </summary>
			com.fenvovio.jgl.SList failures = new com.fenvovio.jgl.SList();
			com.fenvovio.jgl.SList repoIDs = new com.fenvovio.jgl.SList();
			com.fenvovio.jgl.ForwardIterator i = this.constituentMap.start();
			while (!i.atEnd())
			{
				com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair) i.nextElement();
				RepositoryVersionReference rvr = (RepositoryVersionReference) p.first;
				if (p.second is java.lang.Integer)
				{
					java.lang.Integer status = (java.lang.Integer) p.second;
					if (status.Equals(STATUS_ITEM_NOT_YET_LOADED))
					{
						try
						{
							// If no repository identifier can be found, the reference is marked
							// repository-not-available instead of being listed.
							RepositoryIdentifier repoID = rvr.getRepositoryIdentifier();
							if (!repoIDs.contains(repoID))
							{
								repoIDs.add(repoID);
							}
						}
						catch (RepositoryException)
						{
							/// <summary> We cannot get the repository ID from the RVR, which could mean perhaps
							/// that it was an old saved data structure from before the changes which
							/// allowed constituents to be from different repositories. This case should
							/// ultimately be resolved by implementing getOriginalRepositoryID() on the RVR.
							/// </summary>
							failures.add(rvr);
						}
					}
				}
			}
			// Statuses are set after the loop so the map is not changed while it is being
			// iterated.
			com.fenvovio.jgl.ForwardIterator j = failures.start();
			while (!j.atEnd())
			{
				RepositoryVersionReference rvr = (RepositoryVersionReference) j.nextElement();
				setStatus(rvr, STATUS_REPO_NOT_AVAILABLE);
			}
			return repoIDs;
		}

		// ---------------------------------------------------------------------------
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public virtual com.fenvovio.jgl.Sequence getUnloadedReferencesForRepo(RepositoryIdentifier repoID)
		{
			com.fenvovio.jgl.SList unloadedRepos = new com.fenvovio.jgl.SList();
			com.fenvovio.jgl.ForwardIterator i = this.constituentMap.start();
			while (!i.atEnd())
			{
				com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair) i.nextElement();
				RepositoryVersionReference rvr = (RepositoryVersionReference) p.first;
				if (p.second is java.lang.Integer)
				{
					java.lang.Integer status = (java.lang.Integer) p.second;
					if (status.Equals(STATUS_ITEM_NOT_YET_LOADED))
					{
						// Unlike getUnloadedRepositoryIdentifiers, a failure to get the identifier
						// here is passed on to the caller.
						RepositoryIdentifier thisID = rvr.getRepositoryIdentifier();
						if (thisID.Equals(repoID))
						{
							unloadedRepos.add(rvr);
						}
					}
				}
			}
			return unloadedRepos;
		}

		// ---------------------------------------------------------------------------
		public virtual bool isComplete()
		{
			com.fenvovio.jgl.ForwardIterator i = this.constituentMap.start();
			while (!i.atEnd())
			{
				com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair) i.nextElement();
				if (p.second is java.lang.Integer)
				{
					java.lang.Integer status = (java.lang.Integer) p.second;
					if (status.Equals(STATUS_ITEM_NOT_YET_LOADED))
					{
						return false;
					}
				}
			}
			return true;
		}

		// ---------------------------------------------------------------------------
		public virtual void putCurrentVersion(RepositoryVersionReference version, RepositoryVersionReference currentVersion)
		{
			this.currentVersionMap.put(version, currentVersion);
		}

		// ---------------------------------------------------------------------------
		public virtual void setStatus(RepositoryVersionReference rvr, java.lang.Integer status)
		{
			// The status is written to both maps, so getCurrentVersion returns null for this
			// reference afterwards.
			this.constituentMap.put(rvr, status);
			this.currentVersionMap.put(rvr, status);
		}

		// ---------------------------------------------------------------------------
		public virtual void setTimeStamp(RepositoryVersionReference inputReference, System.String timeStampString)
		{
			if (timeStampString == null || inputReference == null)
			{
				return ;
			}
			// The string is parsed with the old Java Date string constructor; text it cannot parse
			// throws an exception here.
			java.util.Date timeStamp = new java.util.Date(timeStampString);
			setTimeStamp(inputReference, timeStamp);
		}

		// ---------------------------------------------------------------------------
		private void  setTimeStamp(RepositoryVersionReference inputReference, java.util.Date timeStamp)
		{
			if (this.timeStampMap == null)
			{
				this.timeStampMap = new com.fenvovio.jgl.HashMap();
			}
			this.timeStampMap.put(inputReference, timeStamp);
		}

		/// &#64;exception java.lang.CloneNotSupportedException 
		// ==============================================================================
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		// ==============================================================================
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	} // class ConstituentMap

} // package com.renvonix.repository
