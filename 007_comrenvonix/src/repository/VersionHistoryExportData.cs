/*
 * Bundles the export of one version with the state of its history: the current and temp version
 * numbers, and who locked it and when. The wrapped VersionExportData supplies the workspace, so
 * getWorkspace is a shortcut through it. All fields are fixed at construction.
 */
using com.renvonix.admin;
using com.renvonix.utils;
using System;
using com.ms.vjsharp.lang;
using java.util;
namespace com.renvonix.repository
{
	[System.Serializable]
	public class VersionHistoryExportData
	{
		private VersionExportData versionData;
		private int currentVersionNumber;
		private int tempVersionNumber;
		private BoundUser lockedUser;
		private Date lockedTimestamp;
		public VersionHistoryExportData(int currentVersionNumber, int tempVersionNumber, BoundUser lockedUser, Date lockedTimestamp, VersionExportData versionData)
		{
			this.versionData = versionData;
			this.lockedUser = lockedUser;
			this.lockedTimestamp = lockedTimestamp;
			this.currentVersionNumber = currentVersionNumber;
			this.tempVersionNumber = tempVersionNumber;
		}
		public virtual int getCurrentVersionNumber()
		{
			return currentVersionNumber;
		}
		public virtual Date getLockedTimestamp()
		{
			return lockedTimestamp;
		}
		public virtual BoundUser getLockedUser()
		{
			return lockedUser;
		}
		public virtual int getTempVersionNumber()
		{
			return tempVersionNumber;
		}
		public virtual VersionExportData getVersionData()
		{
			return versionData;
		}
		public virtual ISerializedWorkspace getWorkspace()
		{
			// Delegates to the wrapped version data, so a null versionData given to the
			// constructor makes this throw a NullReferenceException.
			return versionData.getWorkspace();
		}
		/// <exception cref="java.lang.CloneNotSupportedException"></exception>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			// Shallow copy: the clone shares the same versionData, user and timestamp objects.
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}

}
