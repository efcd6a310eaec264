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
			string s = comment;
			return s;
		}
		public virtual Date getTimestamp()
		{
			Date s = timestamp;
			return s;
		}
		public virtual BoundUser getUser()
		{
			BoundUser s = user;
			return s;
		}
		public virtual int getVersionNumber()
		{
			int s = versionNumber;
			return s;
		}
		public virtual ISerializedWorkspace getWorkspace()
		{
			ISerializedWorkspace s = workspace;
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
