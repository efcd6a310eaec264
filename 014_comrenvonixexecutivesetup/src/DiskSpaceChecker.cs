/*
 * Holds three byte counts for the drive that contains a file. getDiskSpace computes them with the
 * Win32 GetDiskFreeSpace call and fills both free-space fields with the same value.
 */
#pragma warning disable 108

namespace com.renvonix.executive.setup
{
	using System;
	using com.renvonix.executive.setup;
	using java.io;
	using System.Security;
	
	public class DiskSpaceChecker
	{
		public readonly long freeBytesAvailableToCaller = 0L;
		public readonly long totalNumberOfBytes = 0L;
		public readonly long totalNumberOfFreeBytes = 0L;
		
		public DiskSpaceChecker(long freeBytesAvailableToCaller, long totalNumberOfBytes, long totalNumberOfFreeBytes)
		{
			this.freeBytesAvailableToCaller = freeBytesAvailableToCaller;
			this.totalNumberOfBytes = totalNumberOfBytes;
			this.totalNumberOfFreeBytes = totalNumberOfFreeBytes;
		}
		
		public static DiskSpaceChecker getDiskSpace(File aFile)
		{
			System.String path = aFile.getAbsolutePath();
			int index = path.IndexOf(':');
			// Keeps the characters up to and including the one after the colon, e.g.
			// "C:\Temp\a.txt" gives "C:\". With no colon, index is -1 and only the first character
			// is kept.
			System.String drive = path.Substring(0, (index + 1) + 1);
			// One-element arrays act as output parameters for sectors per cluster, bytes per
			// sector, free clusters and total clusters, in that order.
			int[] x1 = new int[1];
			int[] x2 = new int[1];
			int[] x3 = new int[1];
			int[] x4 = new int[1];
			com.ms.win32.Kernel32.GetDiskFreeSpace(drive, x1, x2, x3, x4);
			// The cast to long comes before multiplying so that large counts do not overflow int.
			// For example, 8 sectors × 512 bytes gives 4096 bytes per cluster, which is then
			// multiplied by the cluster counts.
			long realsic = (long) x1[0] * x2[0];
			long total = realsic * x4[0];
			long free = realsic * x3[0];
			return new DiskSpaceChecker(free, total, free);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
#pragma warning restore 108
