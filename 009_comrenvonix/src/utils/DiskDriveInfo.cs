/*
 * Read-only, serializable record of one drive's root directory and its total and free byte counts,
 * with a one-line text form.
 */
using System;
namespace com.renvonix.utils
{
	[Serializable()]
	public class DiskDriveInfo
	{
		private const long serialVersionUID = 5L;
		public readonly string rootDirectory;
		
		public readonly long totalNumberOfBytes;
		public readonly long totalNumberOfFreeBytes;
		public DiskDriveInfo(string rootDirectory, long totalNumberOfBytes, long totalNumberOfFreeBytes)
		{
			this.rootDirectory = rootDirectory;
			this.totalNumberOfBytes = totalNumberOfBytes;
			this.totalNumberOfFreeBytes = totalNumberOfFreeBytes;
		}
		
		public override string ToString()
		{
			// For example, root "C:\" with 1000 total and 400 free gives "root rirectory = C:\,
			// total number of bytes = 1000, total number of free bytes = 400".
			return new java.lang.StringBuffer().append("root rirectory = ").append(rootDirectory).append(", total number of bytes = ").append(totalNumberOfBytes).append(", total number of free bytes = ").append(totalNumberOfFreeBytes).ToString();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags((uint)4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
