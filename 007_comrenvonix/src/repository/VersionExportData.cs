/*
 * Holds the data exported for one stored version: its comment, user, version number, timestamp and
 * serialized workspace. All values are set once by the constructor and only read back through
 * getters. The class is marked serializable, so an instance can be written out whole, including
 * when it is wrapped by VersionHistoryExportData.
 */
using com.renvonix.admin;
using com.renvonix.utils;
using System;
using com.ms.vjsharp.lang;
using java.util;
namespace com.renvonix.repository
{
	[System.Serializable]
	public class VersionExportData
	{
		private string comment;
		private BoundUser user;
		private int versionNumber;
		private Date timestamp;
		private ISerializedWorkspace workspace;
		public VersionExportData(string comment, BoundUser user, int versionNumber, Date timestamp, ISerializedWorkspace workspace)
		{
			this.comment = comment;
			this.user = user;
			this.versionNumber = versionNumber;
			this.timestamp = timestamp;
			this.workspace = workspace;
		}
		public virtual string getComment()
		{
			return comment;
		}
		public virtual Date getTimestamp()
		{
			return timestamp;
		}
		public virtual BoundUser getUser()
		{
			return user;
		}
		public virtual int getVersionNumber()
		{
			return versionNumber;
		}
		public virtual ISerializedWorkspace getWorkspace()
		{
			return workspace;
		}
		/// <exception cref="java.lang.CloneNotSupportedException"></exception>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// Returns a shallow copy, so the clone shares the same user, timestamp and workspace
			// objects as the original.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}

}
