namespace com.renvonix.repository.client
{
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using System;
	
	/// <summary>
	/// A class to store and manage the version update status of a version.
	/// For internal use and is not intended to be used by clients.
	/// This is not thread-safe. It is the responsiblity of the clients of
	/// this class to make sure the access to its methods and members are
	/// synchronous.
	/// </summary>
	public partial class VersionStatus
	{
		/// <summary>
		/// Values 0 to 5 fit in the low three bits; MASK (7) extracts them when other flag bits are
		/// set on the status.
		/// </summary>
		public const int ORIGINAL = 0; // the item has original item
		public const int ROLLEDBACK = 1; // the item is rolled back to the original item
		public const int MOVED = 2; // the item has been moved to another repository context
		public const int UPDATED = 3; // the item has been updated to a newer version of original
		public const int REPLACED = 4; // the item has been replaced by another overriden version
		public const int NOTFOUND = 5; // the item does not exist in another version.
		public const int MASK = 7; // a mask for getting the type exclusive of flags
		/// <summary>
		/// The same values under the names the version status page shows them by: a missing item
		/// for which another version was found is resolved (counted as not found too, as in
		/// VersionStatusMediator), a replaced one is compared to its original.
		/// </summary>
		public const int STATUS_CURRENT = ORIGINAL;
		public const int STATUS_RESOLVED = ROLLEDBACK;
		public const int STATUS_TEMPORARY = MOVED;
		public const int STATUS_UPTODATE = UPDATED;
		public const int STATUS_COMPARE_TO_ORIGINAL = REPLACED;
		public const int STATUS_FILENOTFOUND = NOTFOUND;
		
		private bool defaultUpdate = false;
		private VersionStatusMediator mediator;
		private RepositoryVersionReference original; // original rvr.
		private RepositoryVersionReference actual; // actual rvr. can be the same as
		private RepositoryVersionReference latest; // latest rvr.
		private ReferenceParser parser;
		private int itemType;
		private int status;
		private RepositoryVersionReference parentRvr;
		
		/// <param name="original">original RVR.
		/// </param>
		/// <param name="ownerRvr">RVR of the owner of this RVR.
		/// </param>
		/// <param name="current">Latest RVR of the version.
		/// </param>
		/// <exception cref="IllegalArgumentException">in case either original or current
		/// mismatch on the itemType.
		/// </exception>
		public VersionStatus(VersionStatusMediator mediator, RepositoryVersionReference original, RepositoryVersionReference ownerRvr, RepositoryVersionReference current)
		{
			this.mediator = mediator;
			this.original = original;
			// The item type is taken from the original once and not refreshed when actual changes
			// later.
			itemType = original.getItemType();
			latest = current;
			// A new status starts with actual equal to original, so update returns false until
			// another version is chosen.
			setActual(original, ORIGINAL);
			parentRvr = ownerRvr;
		}
		
		/// <seealso cref="#VersionStatus(RepositoryVersionReference,
		/// ReferenceParser, RepositoryVersionReference, RepositoryVersionReference)">
		/// </seealso>
		public VersionStatus(VersionStatusMediator mediator, RepositoryVersionReference original, RepositoryVersionReference ownerRvr):this(mediator, original, ownerRvr, null)
		{
		}
		
		/// <summary> Updates the version to the latest revision of the item.
		/// </summary>
		public virtual void  chooseLatestVersion()
		{
			if (latest != null)
			{
				// Latest is cleared after it is taken, so isOutdated returns false and calling
				// this a second time does nothing.
				actual = latest;
				latest = null;
				status = UPDATED;
				mediator.setUpdateRequired();
			}
		}
		
		/// <summary> Updates the version to the latest revision of the item and marks the operation
		/// as a default version update operation.
		/// 
		/// </summary>
		/// <seealso cref="IDefaultVersionUpdateFunction">
		/// </seealso>
		public virtual void  chooseLatestVersionDefault()
		{
			chooseLatestVersion();
			// The flag is set even if latest was null and no version was chosen; update then
			// returns false anyway because actual still equals original.
			defaultUpdate = true;
		}
		
		/// <summary> Chooses a version other then the original or latest version of the item as
		/// the new reference. The client can only call this method with referneces
		/// that have an equivelent item id, if this is not the case the version will
		/// not update.
		/// </summary>
		/// <param name="replacement">version reference chosen by the client
		/// </param>
		public virtual void  chooseReplacementVersion(RepositoryVersionReference replacement)
		{
			// what is the basis for chosing a version to replace the current one
			// with? it could be the item id, how do you know this is the same item?
			// it could be names - it could be names and revisions.
			// we don't have locking currently which would allow us control over chosing
			// the same item based on item name and revision. so we chose the part item id.
			// this is needed to be able to open the same device from two
			// different furnishings, to open the device with specific item id.
			if (replacement.isSameItem(original))
			{
				// A replacement of the same item is still recorded as ORIGINAL, but because actual
				// is now a different object, update applies it.
				setActual(replacement, ORIGINAL);
			}
			else
			{
				setActual(replacement, REPLACED);
			}
			mediator.setUpdateRequired();
		}
		
		/// <summary> Return the actual reference, null if not found.
		/// 
		/// </summary>
		/// <returns> <code>RepositoryReference</code>
		/// </returns>
		public virtual RepositoryVersionReference getActual()
		{
			return actual;
		}
		
		/// <summary> Returns the item type of the open rvr.
		/// </summary>
		public virtual int getItemType()
		{
			return itemType;
		}
		
		/// <summary> Returns the current rvr.
		/// 
		/// </summary>
		/// <returns> <code>RepositoryReference</code>
		/// </returns>
		public virtual RepositoryVersionReference getCurrent()
		{
			return latest;
		}
		
		/// <summary> Returns the original rvr.
		/// 
		/// </summary>
		/// <returns> <code>RepositoryReference</code>
		/// </returns>
		public virtual RepositoryVersionReference getOriginal()
		{
			return original;
		}
		
		/// <summary> Returns the parent rvr.
		/// 
		/// </summary>
		/// <returns> <code>RepositoryReference</code>
		/// </returns>
		public virtual RepositoryVersionReference getParentReference()
		{
			return parentRvr;
		}
		
		/// <summary> Returns the parser.
		/// 
		/// </summary>
		/// <returns> <code>ReferenceParser</code> the parser instance
		/// </returns>
		public virtual ReferenceParser getParser()
		{
			return parser;
		}
		
		/// <summary> Returns status.
		/// 
		/// </summary>
		/// <returns> int
		/// </returns>
		public virtual int getStatus()
		{
			return status;
		}
		
		/// <summary> Returns true if the reference is a file rvr (not directory, or subassmebly).
		/// </summary>
		public virtual bool isFileReference()
		{
			return latest != null?latest.isFileReference():actual == null?false:actual.isFileReference();
		}
		
		public virtual bool isNotFound()
		{
			return status == NOTFOUND;
		}
		
		/// <summary> Returns TRUE if there is a newer version of this item. False otherwise.</summary>
		public virtual bool isOutdated()
		{
			bool retValue = false;
			if (latest != null)
			{
				retValue = true;
			}
			return retValue;
		}
		
		/// <summary> Dependent RVRs in this tree which are versionable, and are FILEs need
		/// to be updated unconditionally. This is because versionable upload
		/// operation will not upload unchanged files. So even if there is a version
		/// on the server update may be required there). This method returns TRUE
		/// for this case. However, note that the caller must have already checked
		/// by isOutdated() method.
		/// </summary>
		/// <seealso cref="#isOutdated()">
		/// </seealso>
		public virtual bool needsUnconditionalUpdate()
		{
			return latest != null?latest.isFileReference():false;
		}
		
		/// <summary> Updates the model with the new version. Return <code>true</code>
		/// if updates the tree to the new version.
		/// 
		/// </summary>
		/// <param name="function">specially update function for external version resolves
		/// </param>
		/// <returns> <code>boolean</code> TRUE if the version tree is updated,
		/// false otherwise.
		/// </returns>
		/// <exception cref="IllegalArgumentException">if updating the tree is not
		/// valid due to inconsistencies with item ids or item type of parent rvr and 
		/// replacement.
		/// </exception>
		public virtual bool update(IVersionUpdateFunction function)
		{
			// Compared by reference, not by equality: an equal but distinct object in actual still
			// counts as a change and gets applied.
			if ((original == actual) || (actual == null))
			{
				return false;
			}
			else
			{
				if (defaultUpdate)
				{
					function.executeDefaultUpdate(parentRvr, original, actual);
				}
				else
				{
					function.execute(parentRvr, original, actual);
				}
				// After the update the applied version becomes the new original, so calling update
				// again returns false until another version is chosen.
				original = actual;
				status = ORIGINAL;
				return true;
			}
		}
		
		public virtual void  setCurrentReference(RepositoryVersionReference currentReference)
		{
			latest = currentReference;
		}
		
		public virtual void  setParentReference(RepositoryVersionReference newParentRvr)
		{
			parentRvr = newParentRvr;
		}
		
		public virtual void  setStatus(int status)
		{
			this.status = status;
		}
		
		/// <summary> Sets the version in use and its status; the parser reads the new actual
		/// reference, and there is none when actual is null.
		/// </summary>
		public virtual void  setActual(RepositoryVersionReference actual, int status)
		{
			this.actual = actual;
			this.status = status;
			parser = actual == null ? null : new ReferenceParser(actual.getItemReference());
		}
		
		/// <returns> a string representation of the object.
		/// </returns>
		public  override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		/// <summary> Clones the object.
		/// 
		/// </summary>
		/// <returns> A clone of this instance.
		/// </returns>
		/// <exception cref="java.lang.CloneNotSupportedException">if the object's class does not support cloning.
		/// </exception>
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
