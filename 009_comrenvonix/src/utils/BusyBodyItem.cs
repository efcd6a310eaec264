using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using java.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.fenvovio.jgl;
using com.renvonix.executive;
using com.renvonix.executive.locale;

namespace com.renvonix.utils
{
    /// <summary> Provides an interface to common progress indicators.<br />
    /// Optimized code:<br />
    /// BusyBodyItem progress will not update if they are "disabled" until the last call to the "enable" method.<br />
    /// </summary>
    [JavaInterfaces("2;com/renvonix/utils/IBusyBodyItem;java/lang/Runnable;")]
    public abstract partial class BusyBodyItem : IBusyBodyItem, Runnable
    {

        /// <summary>
        /// Shared by every instance: each disable() adds one and each enable() removes one, so all
        /// indicators stay muted until the outermost disable has been matched.
        /// </summary>
        private static int disabledCounter = 0;
        /// <summary>
        /// Static, so disabling one indicator mutes every indicator. Most public methods check it
        /// and do nothing while it is false.
        /// </summary>
        private static bool enabled = true;


        [JavaFlags(4)]
        public String progressText = null;
        [JavaFlags(4)]
        public String secondaryText = null;
        [JavaFlags(4)]
        public int progress = 0;

        /// <summary>
        /// Last percent (0 to 100) pushed to the display. consumeInternal only changes it when the
        /// recomputed total differs, so onUpdate is not repeated for the same value.
        /// </summary>
        private int currentProgress;
        /// <summary>
        /// Stack of nested work blocks. The bottom block covers 100 percent, and each block pushed
        /// on top covers one unit's share of the block beneath it.
        /// </summary>
        private SList workStack;
        private bool canceled;
        private bool allowCancel;
        private bool showAnimation;
        private bool delayed;
        private bool backgroundProcess = false;

        /// <summary>
        /// When true, getPercentConsumedInternal clamps its sum to the range 0 to 100.
        /// </summary>
        private bool NO_ERRORS = true;

        /// <summary> Invoked when an update to the progress is required.</summary>
        [JavaFlags(1028)]
        public abstract void onUpdate();

        /// <summary> Invoked when the progressText is set.</summary>
        [JavaFlags(1028)]
        public abstract void onSetProgressText(String text);

        /// <summary> Invoked when the secondaryText is set.</summary>
        [JavaFlags(1028)]
        public abstract void onSetSecondaryText(String text);

        /// <summary> Invoked when the progress indicator is started.</summary>
        [JavaFlags(1028)]
        public abstract void onStart();

        /// <summary> Invoked when the progress indicator is reset.</summary>
        [JavaFlags(1028)]
        public abstract void onTerminate();

        /// <summary> Invoked when the progress indicator is enabled to be cancelled.</summary>
        [JavaFlags(1028)]
        public abstract void onAllowCancel(bool allowCancel);

        /// <summary> Invoked when the progress indicator is cancelled.</summary>
        [JavaFlags(1028)]
        public abstract void onCancel();

        /// <summary> Invoked when the progress indicator animation is changed.</summary>
        [JavaFlags(1028)]
        public abstract void onChangeDisplayAnimation(bool value);

        /// <summary> Constructs a BusyBodyItem and sets animation to on. </summary>
        /// <remarks>
        /// While BusyBody items are progress indicators, they are also event
        /// objects.  Besides displaying the progress made by an executing process,
        /// it is also the target of cancellation.
        /// </remarks>
        public BusyBodyItem()
        {
            // The stack is created here and is never null. resetInternal swaps in a new list and
            // terminateInternal clears it in place.
            workStack = new SList();
            showAnimation = true;
            backgroundProcess = false;
        }

        /// <summary> Updates the display with the current progress.</summary>
        public virtual void run()
        {
            // Decided under the lock, but onUpdate is called only after the lock is released, so
            // subclass handlers never run while the monitor is held.
            bool _Update = false;
            try
            {
                // WAIT FOR 500 ms
                Monitor.Enter(this);
                try
                {
                    // Waits up to 500 ms. terminateInternal calls notify, which ends the wait
                    // early, so work that finishes fast never shows an indicator.
                    ObjectImpl.wait(this, 500L);
                }
                catch (InterruptedException e)
                {
                }

                // IF IT IS STILL RUNNING ...
                if (!workStack.isEmpty() && (getPercentConsumed() < 50))
                {
                    // Shows the indicator only if work is still running and under half done. A
                    // task that is already at 50 percent or more after the delay is left hidden.
                    _Update = true;
                }
                // Cleared whether or not the display is shown, so later consume, text and
                // terminate calls go back to raising their events.
                delayed = false;
            }
            finally
            {
                Monitor.Exit(this);
            }

            if (_Update)
            {
                onUpdate();
            }
        }

        // ---------------------------- PUBLIC METHODS -----------------------------
        /// <summary> Given the elapsed time in a task, calculate and update the ETA of the task.</summary>
        /// <param name="workDone">the current units of work that has been completed.
        /// </param>
        /// <param name="totalWork">the projected units of work that will be completed.
        /// </param>
        /// <param name="elapsedTime">the time in ms that has elapsed.
        /// </param>
        /// <param name="postfixText">text that describes the units of work. A workDone of 1 is
        /// described by units in its singular form such as 1 sec, 1 byte or 1 file.
        /// </param>
        public virtual void calculateTimeLeft(long workDone, long totalWork, long elapsedTime, String postfixText)
        {
            // Does nothing while indicators are globally disabled, and also when workDone is 0 or
            // negative, which would otherwise cause a divide by zero.
            if (enabled)
            {
                if (workDone > 0)
                {
                    // MS TO GO
                    long msToGo = ((totalWork * elapsedTime) / workDone) - elapsedTime;

                    // SECS TO GO
                    long secsToGo = (msToGo / 1000) + 1;

                    // HOURS
                    long hours = secsToGo / 3600;
                    // Example: 3725 s splits into 1 h, then 125 s, then 2 min and 5 s.
                    secsToGo = secsToGo % 3600;

                    // MIN
                    long mins = secsToGo / 60;
                    secsToGo = secsToGo % 60;

                    if (hours > 0)
                    {
                        setSecondaryTextInternal(LString.getLocalizedString("CORE_EST_TIME_REMAINING_HMS", new Object[] { new Long(hours), new Long(mins), new Long(secsToGo), postfixText }));
                    }
                    else if (mins > 0)
                    {
                        setSecondaryTextInternal(LString.getLocalizedString("CORE_EST_TIME_REMAINING_MS", new Long(mins), new Long(secsToGo), postfixText));
                    }
                    else if (secsToGo > 1)
                    {
                        setSecondaryTextInternal(LString.getLocalizedString("CORE_EST_TIME_REMAINING_S", new Long(secsToGo), postfixText));
                    }
                    else
                    {
                        setSecondaryTextInternal(LString.getLocalizedString("CORE_EST_TIME_REMAINING_1_S", postfixText));
                    }
                }
            }
        }

        /// <summary> Notifies the busybody item that one item of work has been accomplished.</summary>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// </exception> <remarks>
        /// While BusyBody items are progress indicators, they are also event
        /// objects.  In this event object, it is utilized by the developer to
        /// indicate the completion of a unit of work.
        /// </remarks>
        [JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
        public virtual void consume()
        {
            if (enabled)
            {
                // Counts one unit against the innermost open block only. Blocks further out in the
                // stack are not touched.
                consumeInternal(1);
            }
        }

        /// <summary> Notifies the busybody item that a number of units of work
        /// has been accomplished.</summary>
        /// <param name="units">the number of items of work that has been completed.
        /// </param>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// </exception>
        /// <remarks>
        /// While BusyBody items are progress indicators, they are also event
        /// objects.  In this event object, it is utilized by the developer to
        /// indicate the completion of a units of work.  This is used when a loop
        /// or block of code is executed inbetween events.  The amount of units parameter
        /// indicates the number of units consumed between this and the last event.
        /// </remarks>
        [JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
        public virtual void consume(int units)
        {
            if (enabled)
            {
                consumeInternal(units);
            }
        }

        /// <summary> Notifies the busybody item that a number of units of work
        /// has been accomplished.</summary>
        /// <param name="units">the number of items of work that has been completed.
        /// </param>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// </exception>
        /// <remarks>
        /// While BusyBody items are progress indicators, they are also event
        /// objects.  In this event object, it is utilized by the developer to
        /// indicate the completion of a units of work.  This is used when a loop
        /// or block of code is executed inbetween events.  The amount of units parameter
        /// indicates the number of units consumed between this and the last event.
        /// </remarks>
        [JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
        public virtual void consume(long units)
        {
            if (enabled)
            {
                consumeInternal(units);
            }
        }

        public virtual void debugDump(String prefix)
        {
            java.lang.System.@out.println(prefix + ApplicationContext.getShortClassNameAndHash(this));
            prefix += "   ";
            java.lang.System.@out.println(prefix + "progress         = " + progress);
            java.lang.System.@out.println(prefix + "currentProgress  = " + currentProgress);
            java.lang.System.@out.println(prefix + "workStack.size() = " + workStack.size());
            int idx = 0;

            // DUMP ITERATOR
            ForwardIterator i = workStack.start();
            while (i.hasMoreElements())
            {
                Work w = (Work)i.get();
                java.lang.System.@out.println(prefix + "   [" + ApplicationContext.padString(idx, 2) + "] ... ");
                w.debugDump(prefix + "      ");

                // NEXT IDX
                idx++;
                i.advance();
            }
        }

        /// <summary> Temporarily disables the running of a progress indicator without
        /// losing the progress indicator states.</summary>
        public virtual void disable()
        {
            // Each call must be paired with an enable(), because the counter nests across all
            // instances.
            disabledCounter++;
            enabled = false;
        }

        /// <summary> Enables a previously disabled progress indicator.</summary>
        public virtual void enable()
        {
            disabledCounter--;
            // The counter is clamped at 0, so an extra enable() cannot leave a negative count that
            // would swallow a later disable().
            if (disabledCounter <= 0)
            {
                disabledCounter = 0;
                enabled = true;
            }
        }

        /// <summary> Returns the percentage of the work that was accomplished from 0 to 100.</summary>
        /// <returns> an integer representing the percent from 0 to 100.
        /// </returns>
        public virtual int getPercentConsumed()
        {
            // Returns the last value that was displayed, not a fresh sum of the stack. It can lag
            // behind the true value between major steps.
            return this.currentProgress;
        }

        /// <summary> Returns true if the SmartProgress item will automatically attempt to
        /// animate itself if no events are available.</summary>
        /// <returns> true if the item is set to animate.
        /// </returns>
        public virtual bool getShowAnimation()
        {
            return this.showAnimation;
        }

        /// <summary> Resets the progress indicator to its original state.</summary>
        public virtual void reset()
        {
            if (enabled)
            {
                resetInternal();
            }
        }

        /// <summary> Sets the text displayed to the primary text.</summary>
        /// <param name="text">A string indicating the progress in text
        /// </param>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// </exception>
        public virtual void setProgressText(String text)
        {
            if (enabled)
            {
                setProgressTextInternal(text);
            }
        }

        /// <returns> text of the primary text
        /// </returns>
        public virtual String getProgressText()
        {
            return this.progressText;
        }

        /// <summary> Sets the text displayed to the secondary text.</summary>
        /// <param name="text">A string indicating the progress in text
        /// </param>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// </exception>
        public virtual void setSecondaryText(String text)
        {
            if (enabled)
            {
                setSecondaryTextInternal(text);
            }
        }

        /// <summary> Sets the itme to display its animation in the UI or a patterned work unit progression.</summary>
        /// <param name="value">a boolean where a value="False" will hide the animation
        /// </param>
        public virtual void setShowAnimation(bool value)
        {
            // The event fires only on a real change, so setting the same value again does not
            // redraw.
            if (this.showAnimation != value)
            {
                this.showAnimation = value;
                onChangeDisplayAnimation(value);
            }
        }

        /// <summary> Sets the allowable cancel state of the busybody item. If
        /// set true, the busybody item will display the cancel button and will be
        /// cancellable.  The user can cancel the execution at an time until that
        /// the progress indicator is canceled.</summary>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// </exception>
        public virtual void setAllowCancel(bool allowCancel)
        {
            if (enabled)
            {
                setAllowCancelInternal(allowCancel);
            }
        }

        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// </exception>
        public virtual void setCanceled()
        {
            if (enabled)
            {
                setCanceledInternal();
            }
        }

        public virtual bool getCanceled()
        {
            // Reports false while indicators are globally disabled, even if cancel was requested,
            // so a loop that polls this is not stopped during that time.
            bool IS_CANCELED = false;
            if (enabled)
            {
                IS_CANCELED = getCanceledInternal();
            }
            return IS_CANCELED;
        }

        /// <summary> Start a unit consumer.</summary>
        /// <param name="maxUnits">a number to represent the maximum units of consumption
        /// </param>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// <p />
        /// </exception>
        public virtual void start(long maxUnits)
        {
            if (enabled)
            {
                // Nested calls each push a block. Every start must be matched by one stop so the
                // stack unwinds to empty.
                startInternal(maxUnits);
            }
        }

        /// <summary> Start an unequal unit progress indicator.</summary>
        /// <param name="percentIncrements">an collection of integers where each member represents the perceived percentages of work being completed at that unit increment.
        /// Each member of the collection represents the percent complete after that recording of unit consumption.
        /// The total percent of the input members must equal 100.0%.
        /// </param>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// </exception>
        public virtual void start(int[] percentIncrements)
        {
            if (enabled)
            {
                startInternal(percentIncrements);
            }
        }

        /// <summary>
        /// Starts a block whose units are not of equal size: each entry is the percentage of the
        /// block that one unit stands for, and the entries must total 100.
        /// </summary>
        [JavaFlags(17)]
        public void startInternal(int[] percentIncrements)
        {
            bool started = false;
            try
            {
                Monitor.Enter(this);
                if (canceled)
                {
                    throw new UserCanceledOperationException();
                }
                float percentBlock = 100.0f;
                if (workStack.isEmpty())
                {
                    started = true;
                }
                else
                {
                    percentBlock = ((Work)workStack.back()).getSubPercentage();
                }
                workStack.add(new UnequalWork(this, percentIncrements, percentBlock));
            }
            finally
            {
                Monitor.Exit(this);
            }
            if (!(delayed))
            {
                if (started)
                {
                    onStart();
                }
            }
        }

        /// <summary> Delays the "start" of a unit consumer.</summary>
        /// <param name="maxUnits">a number to represent the maximum units of consumption
        /// </param>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// <p />
        /// </exception>
        public virtual void delayedStart(long maxUnits)
        {
            if (enabled)
            {
                // Only the outermost start is delayed. Once blocks are already open this behaves
                // like start(maxUnits).
                delayedStartInternal(maxUnits);
            }
        }

        /// <summary> Delays the "start" of a unequal unit progress indicator.</summary>
        /// <param name="percentIncrements">an collection of integers where each member represents the perceived percentages of work being completed at that unit increment.
        /// Each member of the collection represents the percent complete after that recording of unit consumption.
        /// The total percent of the input members must equal 100.0%.
        /// </param>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// </exception>
        public virtual void delayedStart(int[] percentIncrements)
        {
            if (enabled)
            {
                delayedStartInternal(percentIncrements);
            }
        }

        /// <summary> Inform the progress manager that the body currently reporting its progress
        /// has completed its processing.</summary>
        public virtual void stop()
        {
            if (enabled)
            {
                // Popping the last block also terminates the indicator and resets its cancel
                // state.
                stopInternal();
            }
        }

        /// <summary> Stop all unit progress and reset the progress indicator to its original state.</summary>
        public virtual void terminate()
        {
            if (enabled)
            {
                terminateInternal();
            }
        }

        // onCancelCallback
        public virtual void addOnCancelCallback(BinaryFunction function)
        {
        }

        // ---------------------------- INTERNAL METHODS -----------------------------
        /// <summary> Notifies the busybody item that one item of work has been accomplished.</summary>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// </exception> <remarks>
        /// While BusyBody items are progress indicators, they are also event
        /// objects.  In this event object, it is utilized by the developer to
        /// indicate the completion of a unit of work.
        /// </remarks>
        [JavaFlags(17)]
        public void consumeInternal(long units)
        {
            bool progressMade = false;
            // The local copy hides the public field of the same name. It starts as
            // currentProgress, so without a major step nothing is reported as changed.
            int progress = currentProgress;
            bool forceMajor = false;

            try
            {
                Monitor.Enter(this);

                // CHECK FOR CANCEL REQUEST
                if (canceled)
                {
                    // A pending cancel stops the worker on its next consume by throwing, before
                    // any units are counted. terminateInternal is the only place that clears the
                    // flag.
                    throw new UserCanceledOperationException();
                }

                // CONSUME IF THERE ARE WORK UNITS IN PROGRESS
                if (!workStack.isEmpty())
                {
                    Work work = (Work)workStack.back();
                    // True only when the block finishes a whole step, so the full stack is summed
                    // about once per percent instead of on every unit.
                    forceMajor = work.consume(units);
                    progressMade = true;

                    // GET UPDATED PERCENTAGE CONSUMED
                    if (forceMajor)
                    {
                        progress = getPercentConsumedInternal();
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            // UPDATE AND ASSIGN PROGRESS
            if (progressMade && !delayed)
            {
                // Skipped while the display is delayed. currentProgress is then left as it was, so
                // run() tests the value from before the delay.
                if (forceMajor && (progress != currentProgress))
                {
                    currentProgress = progress;
                    onUpdate();
                }
            }
        }

        /// <summary> Compute the total percentage of a block base on the progress indicator definitions.</summary>
        /// <returns> a percentage (0 - 100) that equals the amount currently consumed.
        /// </returns>
        [JavaFlags(49)]
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public int getPercentConsumedInternal()
        {
            int percent = 0;
            if (!(workStack.isEmpty()))
            {
                ForwardIterator i = workStack.start();
                while (i.hasMoreElements())
                {
                    Work work = (Work)i.nextElement();
                    // Each block adds its absolute share, because the block sizes were already
                    // scaled to their parent when they were pushed. Example: 50 of 100 units in
                    // the base block, plus 1 of 2 units in a child that covers 1 percent, gives 50
                    // + 0.5. The total is rounded by floatToInt at every step.
                    percent = Utilities.floatToInt(percent + work.getPercentConsumed());
                }
            }
            if (NO_ERRORS)
            {
                if (percent < 0)
                {
                    percent = 0;
                }
                else if (percent > 100)
                {
                    percent = 100;
                }
            }
            return percent;
        }

        // onCancelCallback
        public virtual void removeOnCancelCallback(BinaryFunction function)
        {
        }

        /// <summary> Internal method to assign all variables to their default values.</summary>
        [JavaFlags(17)]
        public void resetInternal()
        {
            try
            {
                Monitor.Enter(this);
                // Only the stack is replaced. The canceled, allowCancel and currentProgress fields
                // keep their values, unlike in terminateInternal.
                workStack = new SList();
            }
            finally
            {
                Monitor.Exit(this);
            }

            if (!delayed)
            {
                onUpdate();
            }
        }

        /// <summary> Internal method to set the progress text.</summary>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// </exception>
        [JavaFlags(17)]
        public void setProgressTextInternal(String text)
        {
            bool Proceed = false;
            try
            {
                Monitor.Enter(this);

                // CHECK FOR CANCEL REQUEST
                if (canceled)
                {
                    throw new UserCanceledOperationException();
                }

                // PROCEED IF WORKING
                if (isWorking())
                {
                    Proceed = true;
                    progressText = text;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            // CALL EVENT IF PROGRESS GOT MADE
            if (Proceed == true && !(delayed))
            {
                onSetProgressText(text);
            }
        }

        /// <summary> Internal method to set the secondary text.</summary>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// </exception>
        [JavaFlags(17)]
        public void setSecondaryTextInternal(String text)
        {
            bool Proceed = false;
            try
            {
                Monitor.Enter(this);

                // CHECK FOR CANCEL REQUEST
                if (canceled)
                {
                    throw new UserCanceledOperationException();
                }

                // PROCEED IF WORKING
                if (isWorking())
                {
                    Proceed = true;
                    secondaryText = text;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            // CALL EVENT IF PROGRESS GOT MADE
            if (Proceed == true && !(delayed))
            {
                onSetSecondaryText(text);
            }
        }

        /// <summary> Start a unit consumer.</summary>
        /// <param name="maxUnits">a number to represent the maximum units of consumption
        /// </param>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// <p />
        /// </exception>
        [JavaFlags(17)]
        public void startInternal(long maxUnits)
        {
            bool started = false;
            Work work;

            // CHECK FOR CANCEL REQUEST
            try
            {
                Monitor.Enter(this);
                if (canceled)
                {
                    throw new UserCanceledOperationException();
                }

                // IF STACK IS EMPTY THEN START MAIN INDICATOR
                if (workStack.isEmpty())
                {
                    started = true;
                    // The first block covers the whole 100 percent, and only this case raises
                    // onStart.
                    workStack.add(new EqualWork(this, maxUnits, 100.0f));
                }
                else
                {
                    work = (Work)workStack.back();
                    // A nested block covers exactly one unit of its parent. Example: a parent of 4
                    // units over 100 percent gives a child block of 25 percent.
                    workStack.add(new EqualWork(this, maxUnits, work.getSubPercentage()));
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            // START BODY
            if (!(delayed))
            {
                if (started)
                {
                    onStart();
                }
            }
        }

        /// <summary> Delays the "start" of a unit consumer.</summary>
        /// <param name="maxUnits">a number to represent the maximum units of consumption
        /// </param>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// <p />
        /// </exception>
        [JavaFlags(17)]
        public void delayedStartInternal(long maxUnits)
        {
            try
            {
                Monitor.Enter(this);
                // The delay thread is started only for the outermost block, so nested delayed
                // starts do not start more threads.
                if (workStack.isEmpty())
                {
                    delayed = true;
                    // The delayed flag is set before startInternal runs, so onStart is held back
                    // and run() decides later whether to show anything.
                    ApplicationContext.assignThreadTo(this, "Progress Delay", 10);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
            startInternal(maxUnits);
        }

        /// <summary> Delays the "start" of a unequal unit progress indicator.</summary>
        /// <param name="percentIncrements">an collection of integers where each member represents the perceived percentages of work being completed at that unit increment.
        /// Each member of the collection represents the percent complete after that recording of unit consumption.
        /// The total percent of the input members must equal 100.0%.
        /// </param>
        /// <exception cref="UserCanceledOperationException">when the processing body should discontinue due to a
        /// user cancel event.
        /// </exception>
        [JavaFlags(17)]
        public void delayedStartInternal(int[] percentIncrements)
        {
            try
            {
                Monitor.Enter(this);
                if (workStack.isEmpty())
                {
                    delayed = true;
                    ApplicationContext.assignThreadTo(this, "Progress Delay", 10);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
            startInternal(percentIncrements);
        }

        /// <summary> Internal method to stop the work.
        /// Please see the start method for proper explaination of the behaviour of the progress
        /// manager.
        /// </summary>
        [JavaFlags(17)]
        public void stopInternal()
        {
            bool terminated = false;
            try
            {
                Monitor.Enter(this);

                // REMOVE WORK IF EXISTING
                if (workStack.isEmpty())
                {
                }
                else
                {
                    // Removes the innermost block even if it did not consume all of its units. The
                    // share it left unused is simply lost from the total.
                    workStack.popBack();
                    if (workStack.isEmpty())
                    {
                        terminated = true;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            // TERMINATE IF LAST WORK
            if (terminated)
            {
                terminateInternal();
            }
        }

        /// <summary> Stop all unit progress and reset the progress indicator to its original state.</summary>
        [JavaFlags(17)]
        public void terminateInternal()
        {
            try
            {
                Monitor.Enter(this);
                // Clearing the flag here lets the same indicator be reused after a cancelled run.
                canceled = false;

                // RESET PROGRESS STATES
                workStack.clear();
                allowCancel = false;
                // Wakes a pending run() so the delay thread ends at once. With the stack now
                // empty, it shows nothing.
                ObjectImpl.notify(this);
                currentProgress = 0;
            }
            finally
            {
                Monitor.Exit(this);
            }
            // Fires even while delayed, so the cancel control is always turned off.
            onAllowCancel(false);

            if (!(delayed))
            {
                onTerminate();
            }
        }

        /// <summary> Internal method to turn on and off the cancel button.</summary>
        [JavaFlags(17)]
        public void setAllowCancelInternal(bool allowCancel)
        {
            try
            {
                Monitor.Enter(this);
                this.allowCancel = allowCancel;
            }
            finally
            {
                Monitor.Exit(this);
            }
            onAllowCancel(allowCancel);
        }

        [JavaFlags(17)]
        public void setCanceledInternal()
        {
            try
            {
                Monitor.Enter(this);
                // Only sets the flag. The worker finds out on its next consume, text or start
                // call, which throw UserCanceledOperationException.
                canceled = true;
            }
            finally
            {
                Monitor.Exit(this);
            }
            onCancel();
        }

        [JavaFlags(49)]
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public bool getCanceledInternal()
        {
            return canceled;
        }

        /// <summary> Returns true when the next start() call will produce a user interface output.
        /// Used to bypass a certain amount of work in the jgl.</summary>
        [JavaFlags(17)]
        public bool isWorking()
        {
            // True while at least one block is open.
            bool bDidBonk;
            bDidBonk = ! (workStack.isEmpty());
            return bDidBonk;
        }

        /// <summary> Method used for specifying the current BusbyBodyItems as a
        /// background process or not.
        /// </summary>
        public virtual void setIsBackgroundProcess(bool value)
        {
            backgroundProcess = value;
        }

        /// <summary> Method that returns the IsBackgroundProcess flag. </summary>
        public virtual bool IsBackgroundProcess()
        {
            return backgroundProcess;
        }

        [JavaFlags(20)]
        public bool getAllowCancel()
        {
            bool bAllowCancel;
            bAllowCancel = allowCancel;
            return bAllowCancel;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        //
        // WORK UNIT INTERNAL CLASS
        //
        [InnerAttribute()]
        [JavaFlags(1058)]
        private abstract class Work
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BusyBodyItem outerItem;

            public abstract bool consume(long units);
            public abstract bool isDone();
            public abstract float getSubPercentage();
            public abstract float getPercentConsumed();
            public abstract void dump();
            public abstract void debugDump(String prefix);

            [JavaFlags(2)]
            public Work(BusyBodyItem owner)
            {
                outerItem = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        //
        // EQUAL WORK UNITS INTERNAL CLASS
        //
        [InnerAttribute()]
        [JavaFlags(34)]
        private class EqualWork : Work
        {
            private long maxUnits;
            private long consumedUnits;
            private long consumedStep;
            private float percentBlock;
            private long step;

            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BusyBodyItem outerItem;

            public EqualWork(BusyBodyItem owner, long maxUnits, float percentBlock)
                : base(owner)
            {
                outerItem = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
                // At least 1, so a maxUnits of 0 or less never divides by zero later.
                this.maxUnits = java.lang.Math.max(maxUnits, 1L);
                this.percentBlock = percentBlock;
                // Units per one percent of the whole. Example: 1000 units over 100 percent gives a
                // step of 10. The raw maxUnits is used here, not the clamped field.
                step = Utilities.floatToInt(maxUnits / percentBlock);
                // Kept between 1 and maxUnits, so a small block still reports at least once every
                // unit.
                step = java.lang.Math.min(maxUnits, java.lang.Math.max(1L, step));
                consumedStep = 0;
            }

            public override bool consume(long units)
            {
                consumedUnits += units;
                consumedStep += units;
                bool update;
                if (consumedStep >= step)
                {
                    // Carries the overshoot forward, so a large batch of units counts as a single
                    // major step.
                    consumedStep -= step;
                    update = true;
                }
                else
                    update = false;
                return update;
            }

            public override float getSubPercentage()
            {
                // The share of the whole that one unit stands for. Child blocks use it as their
                // own size.
                return percentBlock / maxUnits;
            }

            public override float getPercentConsumed()
            {
                // Not capped, so consuming more than maxUnits pushes the block's share past
                // percentBlock. The caller clamps the sum.
                return (((float)consumedUnits) / maxUnits) * percentBlock;
            }

            public override bool isDone()
            {
                return (consumedUnits >= maxUnits);
            }

            public override void dump()
            {
                java.lang.System.@out.println("EqualWork total: " + maxUnits + " consumed: " + consumedUnits);
            }

            public override void debugDump(String prefix)
            {
                java.lang.System.@out.println(prefix + ApplicationContext.getShortClassNameAndHash(this));
                prefix += "   ";
                java.lang.System.@out.println(prefix + "maxUnits      = " + maxUnits);
                java.lang.System.@out.println(prefix + "consumedUnits = " + consumedUnits);
                java.lang.System.@out.println(prefix + "consumedStep  = " + consumedStep);
                java.lang.System.@out.println(prefix + "percentBlock  = " + percentBlock);
            }
        }

        //
        // UNEQUAL WORK UNITS INTERNAL CLASS
        //
        [InnerAttribute()]
        [JavaFlags(34)]
        private partial class UnequalWork : Work
        {
            private int maxUnits;
            private int[] unitIncrements;
            private int consumedUnits;
            private float percentBlock;
            private float consumedAmount;

            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BusyBodyItem outerItem;

            [JavaThrownExceptions("1;java/lang/Exception;")]
            public UnequalWork(BusyBodyItem owner, int[] unitIncrements, float percentBlock)
                : base(owner)
            {
                outerItem = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
                // At least 1, so an empty increments array still gives a positive size.
                maxUnits = java.lang.Math.max(unitIncrements.Length, 1);
                this.percentBlock = percentBlock;
                int percent = 0;
                for (int i = 0; i < unitIncrements.Length; i++)
                {
                    percent += unitIncrements[i];
                }
                // Increments must add up to exactly 100. Example: {10, 30, 60} is accepted and
                // {50, 40} throws.
                if (percent == 100)
                {
                    this.unitIncrements = unitIncrements;
                }
                else
                {
                    throw new java.lang.Exception("Progress Increments do not total 100.");
                }
            }

            public override bool consume(long units)
            {
                int currConsumedUnits = consumedUnits;
                consumedUnits += (int)units;
                // Units beyond the length of the array add nothing, so the amount stops at 100.
                long end = java.lang.Math.min(consumedUnits, unitIncrements.Length);
                for (int i = currConsumedUnits; i < end; i++)
                {
                    consumedAmount += unitIncrements[i];
                }
                // A major update is reported only for blocks that cover at least one percent.
                // Smaller nested blocks never trigger a redraw.
                return (percentBlock >= 1) ? true : false;
            }

            /// <summary>
            /// A nested block covers the next unit, which is its own share of this block.
            /// </summary>
            public override float getSubPercentage()
            {
                int next = java.lang.Math.min(consumedUnits, unitIncrements.Length - 1);
                return (unitIncrements[next] / 100.0f) * percentBlock;
            }

            public override float getPercentConsumed()
            {
                // Example: 40 of 100 percent consumed in a 50 percent block gives 20.
                return (consumedAmount / 100.0f) * percentBlock;
            }

            public override bool isDone()
            {
                return (consumedUnits >= maxUnits);
            }

            public override void dump()
            {
                java.lang.System.@out.print("UnequalWork maxUnits = " + maxUnits + " units = {");
                for (int i = 0; i < unitIncrements.Length; i++)
                {
                    java.lang.System.@out.print(" " + unitIncrements[i]);
                }
                java.lang.System.@out.println("} consumed: " + consumedUnits);
            }

            public override void debugDump(String prefix)
            {
                java.lang.System.@out.println(prefix + ApplicationContext.getShortClassNameAndHash(this));
                prefix += "   ";
                java.lang.System.@out.println(prefix + "maxUnits        = " + maxUnits);
                java.lang.System.@out.println(prefix + "consumedUnits   = " + consumedUnits);
                java.lang.System.@out.println(prefix + "percentBlock    = " + percentBlock);
                java.lang.System.@out.println(prefix + "consumedAmount  = " + consumedAmount);
                java.lang.System.@out.println(prefix + "unitIncrements  = ");
                prefix += "                  ";
                for (int i = 0; i < unitIncrements.Length; i++)
                {
                    java.lang.System.@out.println(prefix + " [" + ApplicationContext.padString(i, 2) + "]=" + ApplicationContext.padString(unitIncrements[i], 2));
                }
                java.lang.System.@out.println("");
            }
        }
    }
}
