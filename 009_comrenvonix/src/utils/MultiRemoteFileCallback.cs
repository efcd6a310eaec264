/*
 * Reports progress for a group of file transfers as one busy indicator, identified by busyBodyKey
 * and sized by the combined byte total. The first onBeginTransfer starts the indicator. Each
 * onSegmentTransfered adds to a running byte count and refreshes the remaining-time text.
 * onEndTransfer stops the indicator only once that count reaches the total.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.executive.locale;
using com.renvonix.net;

namespace com.renvonix.utils
{
	[Serializable]
	public class MultiRemoteFileCallback : IRemoteFileCallback
	{
		private long allFilesStartTime;

		private long allFilesTotalSize;

		private long allFilesTransferedSoFar;

		private bool started;

		private IBusyBodyContextObject busyBodyKey;

		private const long serialVersionUID = 1;

		public MultiRemoteFileCallback(IBusyBodyContextObject busyBodyKey, long totalSize)
		{
			this.started = false;
			// The clock starts at construction rather than at the first transfer, so the elapsed
			// time in the estimate includes any wait before it.
			this.allFilesStartTime = java.lang.System.currentTimeMillis();
			this.allFilesTotalSize = totalSize;
			this.busyBodyKey = busyBodyKey;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void onBeginTransfer(long fileSize)
		{
			if (!this.started)
			{
				this.started = true;
				ApplicationContext.logVerbose("MultiRemoteFileCallback on Begin Transfer");
				BusyBodyManager.start(this.busyBodyKey, this.allFilesTotalSize);
				BusyBodyManager.setAllowCancel(this.busyBodyKey, true);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void onEndTransfer()
		{
			// When earlier files end, the count is still below the total, so the indicator keeps
			// running.
			if (this.allFilesTransferedSoFar >= this.allFilesTotalSize)
			{
				ApplicationContext.logVerbose("MultiRemoteFileCallback on End Transfer");
				BusyBodyManager.setSecondaryText(this.busyBodyKey, "");
				BusyBodyManager.stop(this.busyBodyKey);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool onSegmentTransfered(long bytesJustTransfered, long totalBytesTransferedSoFar, long fileSize)
		{
			// Bytes are counted before the progress update, so a segment during which the user
			// cancels is still added.
			this.allFilesTransferedSoFar += bytesJustTransfered;
			try
			{
				ApplicationContext.logVerbose("MultiRemoteFileCallback on Segment Transfered");
				BusyBodyManager.consume(this.busyBodyKey, bytesJustTransfered);
				this.showTimeRemaining();
			}
			catch (UserCanceledOperationException)
			{
				// A cancel raised during the progress update tears down the indicator and is then
				// rethrown to the transfer.
				BusyBodyManager.terminate(this.busyBodyKey);
				throw;
			}
			return true;
		}

		private void showTimeRemaining()
		{
			long now = java.lang.System.currentTimeMillis();
			// Sizes are shown in kilobytes using integer division; for example, 1,536,000 bytes
			// shows as 1500. The elapsed time passed on is in milliseconds since construction.
			string secondaryText = LString.getLocalizedString("CORE_TRANSFER_MESSAGE", new java.lang.Long(this.allFilesTransferedSoFar / 1024L), new java.lang.Long(this.allFilesTotalSize / 1024L));
			BusyBodyManager.calculateTimeLeft(this.busyBodyKey, this.allFilesTransferedSoFar, this.allFilesTotalSize, now - this.allFilesStartTime, secondaryText);
		}
	}
}
