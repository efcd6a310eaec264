/*
 * Folder thumbnail built with the base flag set to true. It adds the folder's original location,
 * time of deletion and size in bytes. getOriginalName parses the stored location on each call, so
 * it follows any later setOriginalLocation.
 */
using System;

namespace com.renvonix.repository
{


	/// <seealso cref= RecycleBin
	/// 
	///  </seealso>
	public class RecycledFolderThumbnail : FolderThumbnail
	{
		private String originalLocation;
		private java.util.Date timeOfDeletion;
		private long sizeInBytes;

		public RecycledFolderThumbnail(String folderReference, String originalLocation, java.util.Date timeOfDeletion, long sizeInBytes) : base(folderReference, true)
		{
			this.originalLocation = originalLocation;
			this.timeOfDeletion = timeOfDeletion;
			this.sizeInBytes = sizeInBytes;
		}

		public virtual String getOriginalLocation()
		{
			return originalLocation;
		}

		public virtual String getOriginalName()
		{
			// The name is derived from the original location reference, not from the
			// folderReference passed to the base.
			ReferenceParser rp = new ReferenceParser(originalLocation);
			return rp.getFolderName();
		}

		public virtual long getSizeInBytes()
		{
			return sizeInBytes;
		}

		public virtual java.util.Date getTimeOfDeletion()
		{
			return timeOfDeletion;
		}

		public virtual void setOriginalLocation(String location)
		{
			originalLocation = location;
		}

		public virtual void setTimeOfDeletion(java.util.Date timeOfDeletion)
		{
			this.timeOfDeletion = timeOfDeletion;
		}
	}
}
