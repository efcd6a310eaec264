/*
 * Extends the history thumbnail with a property profile and a pinned flag. Id, timestamp, user,
 * comment and sizes go to HistoryThumbnail, while property lookups go straight to the profile
 * passed in.
 */
using com.renvonix.admin;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using java.util;
namespace com.renvonix.repository
{
	public class VersionThumbnail : HistoryThumbnail
	{
		private const long serialVersionUID = 5370699281624982106L;
		/// <summary>
		/// Pinned flag. The constructor never sets it, so a new thumbnail starts unpinned until
		/// setIsPinned is called.
		/// </summary>
		private bool ci;
		private Profile properties;
		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public VersionThumbnail(int versionID, Date timestamp, BoundUser user, string comment, Profile properties, long totalSizeInBytes, long transferSizeInBytes) : base(versionID, timestamp, user, comment, totalSizeInBytes, transferSizeInBytes)
		{
			this.properties = properties;
		}
		public virtual object getProperty(string propertyName)
		{
			return properties.getValue(propertyName);
		}
		public virtual bool isPinned()
		{
			return ci;
		}
		public virtual void setIsPinned(bool flag)
		{
			ci = flag;
		}
		public override void dump()
		{
			// Prints the inherited fields first; the profile contents are not printed.
			base.dump();
			java.lang.System.@out.println("Dump properties later...");
		}
	}

}
