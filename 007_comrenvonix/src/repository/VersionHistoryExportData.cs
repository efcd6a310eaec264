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
			int s = currentVersionNumber;
			return s;
		}
		public virtual Date getLockedTimestamp()
		{
			Date s = lockedTimestamp;
			return s;
		}
		public virtual BoundUser getLockedUser()
		{
			BoundUser s = lockedUser;
			return s;
		}
		public virtual int getTempVersionNumber()
		{
			int s = tempVersionNumber;
			return s;
		}
		public virtual VersionExportData getVersionData()
		{
			VersionExportData s = versionData;
			return s;
		}
		public virtual ISerializedWorkspace getWorkspace()
		{
			ISerializedWorkspace s = versionData.getWorkspace();
			return s;
		}
		/// <exception cref="java.lang.CloneNotSupportedException"></exception>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			object s = base.MemberwiseClone();
			return s;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			string s = ObjectImpl.jloToString(this);
			return s;
		}
	}

}
