/*
 * Item thumbnail that adds an original location and a deletion time to the base data. The
 * constructor passes true and false as fixed flags to the base and forwards the other arguments
 * unchanged.
 */
using System;

namespace com.renvonix.repository
{

	using BoundUser = com.renvonix.admin.BoundUser;

	using Profile = com.renvonix.utils.Profile;

	/// <summary>
	/// Used for Recycle Bin Search.
	/// </summary>
	/// <seealso cref= RecycleBin
	/// </seealso>
	public class RecycledItemThumbnail : ItemThumbnail
	{
		private String originalLocation;
		private java.util.Date timeOfDeletion;

		public RecycledItemThumbnail(String itemName, BoundUser lockUser, java.util.Date lockTimestamp, int currentVersionID, Profile properties, String originalLocation, java.util.Date timeOfDeletion, RepositoryReference repositoryReference, long totalSizeInBytes, long transferSizeInBytes) : base(itemName, true, lockUser, lockTimestamp, currentVersionID, properties, false, repositoryReference, totalSizeInBytes, transferSizeInBytes)
		{
			this.originalLocation = originalLocation;
			this.timeOfDeletion = timeOfDeletion;
		}

		public virtual String getOriginalLocation()
		{
			return originalLocation;
		}

		public virtual String getOriginalName()
		{
			// Parses originalLocation on each call, so the name tracks setOriginalLocation and can
			// differ from the itemName given to the base.
			ReferenceParser rp = new ReferenceParser(originalLocation);
			return rp.getItemName();
		}

		public virtual java.util.Date getTimeOfDeletion()
		{
			return timeOfDeletion;
		}

		public virtual void setOriginalLocation(String originalLocation)
		{
			this.originalLocation = originalLocation;
		}

		public virtual void setTimeOfDeletion(java.util.Date timeOfDeletion)
		{
			this.timeOfDeletion = timeOfDeletion;
		}
	}
}
