/*
 * Reports a file transfer's progress on the BusyBodyItem looked up for a context key. The transfer
 * calls onBeginTransfer first, which records the start time and file size and allows cancelling.
 * It then calls onSegmentTransfered for each segment and onEndTransfer at the end. Each segment
 * feeds the consumed bytes and a localized KB message to the item, which computes the time left. A
 * user cancel raised during a segment also stops the item before the exception goes on.
 */
using System;

namespace com.renvonix.utils
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemoteFileCallback;")]
	public class RemoteFileCallback : com.renvonix.net.IRemoteFileCallback
	{
		/// <summary>
		/// Set by onBeginTransfer; each segment's elapsed time is measured from it, so segments
		/// reported before onBeginTransfer measure from 0.
		/// </summary>
		private long startTime;
		private const long serialVersionUID = 1;
		private IBusyBodyContextObject busyBodyKey;
		private BusyBodyItem busyBodyItem;
		public RemoteFileCallback(IBusyBodyContextObject busyBodyKey)
		{
			this.busyBodyKey = busyBodyKey;
			busyBodyItem = BusyBodyManager.get(busyBodyKey);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  onBeginTransfer(long fileSize)
		{
			startTime = java.lang.System.currentTimeMillis();
			busyBodyItem.start(fileSize);
			busyBodyItem.setAllowCancel(true);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  onEndTransfer()
		{
			busyBodyItem.stop();
			busyBodyItem.setSecondaryText("");
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual bool onSegmentTransfered(long bytesJustTransfered, long totalBytesTransferedSoFar, long fileSize)
		{
			RemoteFileCallback result = this;
            try
            {
                busyBodyItem.consume(bytesJustTransfered);
                result.showTimeRemaining(totalBytesTransferedSoFar, fileSize, startTime);
            }
            catch (UserCanceledOperationException)
            {
                // Clears the item the same way onEndTransfer does, so it is left stopped and blank
                // when the cancel goes on out of the callback.
                busyBodyItem.stop();
                busyBodyItem.setSecondaryText("");
                throw;
            }
			
			// Returns true whenever no exception occurred.
			return true;
		}
		
		private void  showTimeRemaining(long totalSoFar, long total, long startTime)
		{
			long currentTime = java.lang.System.currentTimeMillis();
			// Sizes appear in whole KB, truncated, e.g. 1536 of 10240 bytes shows 1 and 10.
			System.String step1 = com.renvonix.executive.locale.LString.getLocalizedString("CORE_TRANSFER_MESSAGE", new java.lang.Long(totalSoFar / 1024), new java.lang.Long(total / 1024));
			busyBodyItem.calculateTimeLeft(totalSoFar, total, currentTime - startTime, step1);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
