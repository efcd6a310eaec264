/*
 * Serializable, immutable snapshot of counters: fifteen readonly fields set once by a single
 * constructor, two of them arrays (DiskDriveInfo and NameValuePair). The class is sealed, and its
 * only behaviour is copying and string conversion.
 */
using System;
using com.ms.vjsharp.lang;

namespace com.renvonix.utils
{
    [Serializable]
    public sealed class PerformanceEvent
    {
        private const long serialVersionUID = 5L;

        public readonly long sequence;
        public readonly int threadPoolThreadCount;
        public readonly long vmTotalMemory;
        public readonly long vmFreeMemory;
        public readonly long networkInCount;
        public readonly long networkOutCount;
        public readonly long gdiResourceCount;
        public readonly long userResourceCount;
        public readonly DiskDriveInfo[] diskDriveInfo;
        public readonly int processPercentProcessorTime;
        public readonly int processHandleCount;
        public readonly int processThreadCount;
        public readonly int processWorkingSet;
        public readonly int processWorkingSetPeak;
        public readonly NameValuePair[] auxiliaryCounters;

        /// <summary>
        /// Each parameter is assigned to the field of the same name. Many neighbouring parameters
        /// share a type (long or int), so swapping two arguments at a call site still compiles;
        /// callers must keep this order. Both arrays are stored by reference, so later changes a
        /// caller makes to them show through this event.
        /// </summary>
        public PerformanceEvent(long sequence, int threadPoolThreadCount, long vmTotalMemory, long vmFreeMemory, long networkInCount, long networkOutCount, long gdiResourceCount, long userResourceCount, DiskDriveInfo[] diskDriveInfo, int processPercentProcessorTime, int processHandleCount, int processThreadCount, int processWorkingSet, int processWorkingSetPeak, NameValuePair[] auxiliaryCounters)
        {
            this.sequence = sequence;
            this.threadPoolThreadCount = threadPoolThreadCount;
            this.vmTotalMemory = vmTotalMemory;
            this.vmFreeMemory = vmFreeMemory;
            this.networkInCount = networkInCount;
            this.networkOutCount = networkOutCount;
            this.gdiResourceCount = gdiResourceCount;
            this.userResourceCount = userResourceCount;
            this.diskDriveInfo = diskDriveInfo;
            this.processPercentProcessorTime = processPercentProcessorTime;
            this.processHandleCount = processHandleCount;
            this.processThreadCount = processThreadCount;
            this.processWorkingSet = processWorkingSet;
            this.processWorkingSetPeak = processWorkingSetPeak;
            this.auxiliaryCounters = auxiliaryCounters;
        }

        /// <summary>
        /// Returns the shallow copy from base.MemberwiseClone, so the copy shares the diskDriveInfo
        /// and auxiliaryCounters arrays with this instance.
        /// </summary>
        public Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
