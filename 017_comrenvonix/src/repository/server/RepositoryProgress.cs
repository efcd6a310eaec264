/*
 * Wraps an optional busy-body progress item and forwards each call to it, so repository code can
 * report progress whether or not a caller supplied one. With a null inner item every call does
 * nothing, getCanceledInternal answers false and getPercentConsumedInternal answers 0. When
 * onlyShowTextUpdates is set, the start, consume and stop calls are not passed on, while text,
 * cancel, reset and terminate calls still are. Exceptions from those numeric calls and from
 * setProgressTextInternal are caught and dropped, so they cannot abort the work being reported.
 */
namespace com.renvonix.repository.server
{
    public class RepositoryProgress : com.renvonix.utils.IBusyBodyItem
    {
        private readonly com.renvonix.utils.IBusyBodyItem busyBody;
        /// <summary>
        /// When true, only text and control calls reach the inner item; unit counts and start and
        /// stop are held back.
        /// </summary>
        private readonly bool onlyShowTextUpdates;

        /// <summary>
        /// Forwards every kind of update.
        /// </summary>
        public RepositoryProgress(com.renvonix.utils.IBusyBodyItem busyBody) : this(busyBody, false) {
        }

        public RepositoryProgress(com.renvonix.utils.IBusyBodyItem busyBody, bool onlyShowTextUpdates) {
            this.busyBody = busyBody;
            this.onlyShowTextUpdates = onlyShowTextUpdates;
        }

        public virtual void addOnCancelCallback(com.fenvovio.jgl.BinaryFunction callback)
        {
            if (busyBody != null) {
                busyBody.addOnCancelCallback(callback);
            }
        }

        /// <summary>
        /// Skipped under onlyShowTextUpdates; any exception from the inner item is swallowed.
        /// </summary>
        public virtual void consumeInternal(long units)
        {
            try {
                if (busyBody != null && !onlyShowTextUpdates) {
                    busyBody.consumeInternal(units);
                }
            }
            catch (System.Exception) {
            }
        }

        public virtual com.renvonix.utils.IBusyBodyItem getBusyBody()
        {
            return busyBody;
        }

        /// <summary>
        /// Without an inner item the work is never seen as cancelled.
        /// </summary>
        public virtual bool getCanceledInternal()
        {
            return busyBody != null ? busyBody.getCanceledInternal() : false;
        }

        public virtual int getPercentConsumedInternal()
        {
            return busyBody != null ? busyBody.getPercentConsumedInternal() : 0;
        }

        public virtual void removeOnCancelCallback(com.fenvovio.jgl.BinaryFunction callback)
        {
            if (busyBody != null) {
                busyBody.removeOnCancelCallback(callback);
            }
        }

        public virtual void resetInternal()
        {
            if (busyBody != null) {
                busyBody.resetInternal();
            }
        }

        public virtual void setAllowCancelInternal(bool allow)
        {
            if (busyBody != null) {
                busyBody.setAllowCancelInternal(allow);
            }
        }

        public virtual void setCanceledInternal()
        {
            if (busyBody != null) {
                busyBody.setCanceledInternal();
            }
        }

        public virtual void setProgressTextInternal(string text)
        {
            try {
                if (busyBody != null) {
                    busyBody.setProgressTextInternal(text);
                }
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// Unlike setProgressTextInternal, exceptions from the inner item propagate to the caller
        /// here.
        /// </summary>
        public virtual void setSecondaryTextInternal(string text)
        {
            if (busyBody != null) {
                busyBody.setSecondaryTextInternal(text);
            }
        }

        /// <summary>
        /// Both overloads are skipped under onlyShowTextUpdates and swallow exceptions from the
        /// inner item.
        /// </summary>
        public virtual void startInternal(long maxUnits)
        {
            try {
                if (busyBody != null && !onlyShowTextUpdates) {
                    busyBody.startInternal(maxUnits);
                }
            }
            catch (System.Exception) {
            }
        }

        public virtual void startInternal(int[] percentIncrements)
        {
            try {
                if (busyBody != null && !onlyShowTextUpdates) {
                    busyBody.startInternal(percentIncrements);
                }
            }
            catch (System.Exception) {
            }
        }

        public virtual void stopInternal()
        {
            try {
                if (busyBody != null && !onlyShowTextUpdates) {
                    busyBody.stopInternal();
                }
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// Forwarded even under onlyShowTextUpdates, and not guarded by a catch.
        /// </summary>
        public virtual void terminateInternal()
        {
            if (busyBody != null) {
                busyBody.terminateInternal();
            }
        }
    }
}
