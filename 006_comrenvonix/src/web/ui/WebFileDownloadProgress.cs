/*
 * Shows how far a file download has got on a busy item. Each time the downloader reports the byte
 * count written so far, the count is turned into a rounded percentage of the known file size and
 * shown as localized progress text with the file name.
 */
using System;
using com.ms.vjsharp.cor;
using System.Diagnostics.CodeAnalysis;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.ms.vjsharp.util;
namespace com.renvonix.web.ui
{
	[JavaInterfaces("1;com/renvonix/net/INetDownloadProgress;")]
	public class WebFileDownloadProgress : INetDownloadProgress
	{
		private readonly BusyBodyItem busyBodyItem;
		private readonly String fileName;
		/// <summary>
		/// A size of -1 means it is unknown, and then no progress text is shown at all.
		/// </summary>
		private readonly Int64 fileSize;

		public WebFileDownloadProgress(BusyBodyItem busyBodyItem, String fileName, Int64 fileSize)
		{
			this.busyBodyItem = busyBodyItem;
			this.fileName = fileName;
			this.fileSize = fileSize;
		}

		public virtual void updateCurrentProgress(Int64 totalWriteCount)
		{
			if (fileSize != -1)
			{
				// Adding 0.5 before the conversion rounds to the nearest percent. For example,
				// 1,500 bytes of 4,000 gives 37.5, plus 0.5 is 38.0.
				int percent = Utilities.floatToInt(100f * totalWriteCount / fileSize + 0.5f);
				// With no busy item the percentage is computed but not shown.
				if (busyBodyItem != null)
				{
					busyBodyItem.setProgressText(LString.getLocalizedString("WebFileDownloadProgress_1", fileName, new java.lang.Integer(percent)));
				}
			}
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
