/*
 * Records diagnostics for the application. Session log lines go to an optional LogFile in the
 * roaming profile product data folder, while exception reports are printed to standard output. The
 * constructor opens the log and subscribes to it as an Observer, so update can repeat the session
 * header when the log file signals its open event. log and flush share one instance lock; report
 * goes through logException and can end the process, and terminate releases the log so later log
 * and flush calls write nothing. Exceptions raised while writing are caught and dropped rather
 * than passed to callers.
 */
using System.Runtime.CompilerServices;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using java.lang;
using java.lang.reflect;
using java.util;

namespace com.renvonix.utils
{
    public class ProblemReporter : Observer
    {
        /// <summary>
        /// Fixed at construction and repeated in every session header, including the continuation
        /// headers written later by update.
        /// </summary>
        private readonly Date startTime;
        private LogFile logFile;
        /// <summary>
        /// Epoch second of the last time header written by log; because it starts at zero, the
        /// first log call always writes a header.
        /// </summary>
        private long previousTime;

        /// <summary>
        /// Passing null opens no log file, so log and flush do nothing while exception reports
        /// still print to standard output.
        /// </summary>
        public ProblemReporter() : this(null)
        {
        }

        public ProblemReporter(string logFileName)
        {
            startTime = new Date();
            if (logFileName != null)
            {
                try
                {
                    string path = ApplicationContext.getRoamingProfileProductDataPath() + java.io.File.separator + logFileName;
                    logFile = new LogFile(path, 8);
                    // Subscribes to the log file so its notifications reach update, which writes a
                    // continuation header on the open event.
                    logFile.addObserver(this);
                    logFile.println("===== New session ======================================================");
                    logFile.println("Start Time: " + startTime);
                    logFile.println("Hostname:   " + SystemInformation.getComputerName());
                }
                catch (System.Exception)
                {
                    // If opening the file fails, logFile is left null and the reporter runs
                    // without a log; this console line is the only sign of it.
                    java.lang.System.@out.println("Could not open log file");
                }
            }
        }

        /// <summary>
        /// Any event other than the log file's open event is ignored; on that event the original
        /// start time and host name are written again, so text added after a reopen can still be
        /// tied to this session.
        /// </summary>
        public virtual void update(Observable observable, object @event)
        {
            try
            {
                if (LogFile.EVENT_OPEN.Equals(@event) && logFile != null)
                {
                    logFile.println("===== Continue session =================================================");
                    logFile.println("Start Time: " + startTime);
                    logFile.println("Hostname:   " + SystemInformation.getComputerName());
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Synchronized on the instance, the same lock log uses, so a flush cannot run between a
        /// time header and its message.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void flush()
        {
            try
            {
                if (logFile != null)
                {
                    logFile.flush();
                }
            }
            catch (System.Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void log(string message)
        {
            try
            {
                if (logFile != null)
                {
                    // Whole seconds since the epoch; a new header is written only when this
                    // differs from the last one, so messages in the same second share a header.
                    // For example, calls at 10.2 s and 10.9 s produce one header, and a call at
                    // 11.0 s adds a blank line and a new header.
                    long seconds = java.lang.System.currentTimeMillis() / 1000L;
                    if (seconds != previousTime)
                    {
                        logFile.println();
                        logFile.println("***** Time: " + new Date().ToString() + "*****");
                        previousTime = seconds;
                    }
                    logFile.println(message);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Prints a report for a Java-style throwable to standard output, not to the log file. The
        /// type checks run in order and the first match decides the format: remote and wrapped
        /// exceptions describe their target exception and print its preformatted stack text, an
        /// InvocationTargetException names and explains its target but prints the wrapper's
        /// complete trace, and the two localized types use getDefaultMessage as the reason.
        /// </summary>
        public virtual void logException(Throwable exception)
        {
            try
            {
                if (exception is RemoteException)
                {
                    java.lang.System.@out.println("A RemoteException was caught, target exception follows:");
                    RemoteException remote = (RemoteException) exception;
                    java.lang.System.@out.println("An exception of type " + ObjectImpl.getClass(remote.targetException).getName() + "  was caught.");
                    java.lang.System.@out.println("Reason: " + remote.targetException.getMessage());
                    java.lang.System.@out.println("Stack trace follows:");
                    java.lang.System.@out.println(remote.formattedException);
                }
                else if (exception is WrappedException)
                {
                    java.lang.System.@out.println("A WrappedException was caught, target exception follows:");
                    WrappedException wrapped = (WrappedException) exception;
                    java.lang.System.@out.println("An exception of type " + ObjectImpl.getClass(wrapped.targetException).getName() + "  was caught.");
                    java.lang.System.@out.println("Reason: " + wrapped.targetException.getMessage());
                    java.lang.System.@out.println("Stack trace follows:");
                    java.lang.System.@out.println(wrapped.formattedException);
                }
                else if (exception is InvocationTargetException)
                {
                    InvocationTargetException invocation = (InvocationTargetException) exception;
                    Throwable target = invocation.getTargetException();
                    java.lang.System.@out.println("An exception of type " + ObjectImpl.getClass(target).getName() + "  was caught.");
                    java.lang.System.@out.println("Reason: " + target.getMessage());
                    java.lang.System.@out.println("Stack trace follows:");
                    LException.printCompleteStackTrace(java.lang.System.@out, exception);
                }
                else if (exception is LException)
                {
                    LException localized = (LException) exception;
                    java.lang.System.@out.println("An exception of type " + ObjectImpl.getClass(exception).getName() + "  was caught.");
                    java.lang.System.@out.println("Reason: " + localized.getDefaultMessage());
                    java.lang.System.@out.println("Stack trace follows:");
                    LException.printCompleteStackTrace(java.lang.System.@out, exception);
                }
                else if (exception is LRuntimeException)
                {
                    LRuntimeException localized = (LRuntimeException) exception;
                    java.lang.System.@out.println("An exception of type " + ObjectImpl.getClass(exception).getName() + "  was caught.");
                    java.lang.System.@out.println("Reason: " + localized.getDefaultMessage());
                    java.lang.System.@out.println("Stack trace follows:");
                    LException.printCompleteStackTrace(java.lang.System.@out, exception);
                }
                else
                {
                    java.lang.System.@out.println("An exception of type " + ObjectImpl.getClass(exception).getName() + "  was caught.");
                    java.lang.System.@out.println("Reason: " + exception.getMessage());
                    java.lang.System.@out.println("Stack trace follows:");
                    LException.printCompleteStackTrace(java.lang.System.@out, exception);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Same report layout for a .NET exception, built from its Message and StackTrace strings;
        /// the final println ends the last trace line.
        /// </summary>
        public virtual void logException(System.Exception exception)
        {
            try
            {
                java.lang.System.@out.println("An exception of type " + ObjectImpl.getClass(exception).getName() + "  was caught.");
                java.lang.System.@out.println("Reason: " + exception.Message);
                java.lang.System.@out.println("Stack trace follows:");
                java.lang.System.@out.print(exception.StackTrace);
                java.lang.System.@out.println();
            }
            catch (System.Exception)
            {
            }
        }

        public virtual void report(Throwable exception)
        {
            report(exception, true, false);
        }

        public virtual void report(System.Exception exception)
        {
            report(exception, true, false);
        }

        /// <summary>
        /// Logs the exception, then ends the process with exit status 0 when hintToAbort is set;
        /// the single-argument overloads pass false, so they only log.
        /// </summary>
        public virtual void report(Throwable exception, bool hintToConfirm, bool hintToAbort)
        {
            logException(exception);
            if (hintToAbort)
            {
                java.lang.System.exit(0);
            }
        }

        public virtual void report(System.Exception exception, bool hintToConfirm, bool hintToAbort)
        {
            logException(exception);
            if (hintToAbort)
            {
                java.lang.System.exit(0);
            }
        }

        /// <summary>
        /// Reports with hintToAbort set, so an unhandled thread exception prints its report and
        /// then exits the process.
        /// </summary>
        public virtual void handleThreadException(object sender, ThreadExceptionEvent @event)
        {
            report(@event.exception, true, true);
        }

        /// <summary>
        /// Clearing the field after terminating the log makes later log and flush calls skip
        /// writing; a second terminate call finds null and does nothing.
        /// </summary>
        public virtual void terminate()
        {
            if (logFile != null)
            {
                logFile.terminate();
                logFile = null;
            }
        }

        public virtual void initialize()
        {
        }
    }
}
