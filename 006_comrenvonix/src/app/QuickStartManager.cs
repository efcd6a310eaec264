/*
 * Launches and tracks an external Quick Start video program, and keeps the user's show-at-startup
 * choice consistent between the user profile and the per-user registry key. A lazily created
 * singleton registers itself with ApplicationContext as an auto singleton. selfDestruct terminates
 * any tracked video process and clears the singleton. showQuickStartVideo starts the executable
 * from the tutorial directory and, when no process is tracked yet, hands the new handle to a
 * ProcessMonitor that polls until the program exits and then resets processHandle, the field it
 * shares with the caller. syncFromRegistry copies the registry value into the profile, and
 * syncToRegistry copies the profile value into the registry.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.tutorial.client;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.ui;

namespace com.renvonix.app
{
    [JavaInterfaces("1;com/renvonix/utils/IAutoSingleton;")]
    public partial class QuickStartManager
        : com.renvonix.utils.IAutoSingleton
    {
        /// <summary>
        /// Used both as the executable's name in the tutorial directory and as the key for finding
        /// the matching Tutorial, compared ignoring case.
        /// </summary>
        private const System.String QUICK_START_VIDEO_FILE_NAME = "QuickStartVideo.exe";
        /// <summary>
        /// Registry value name; it holds an Integer where SHOW_TRUE means show and any other number
        /// means do not show.
        /// </summary>
        private const System.String SHOW_QUICK_START_VALUE = "ShowQuickStartVideo";

        private static QuickStartManager singleton = null;
        private const int SHOW_TRUE = 1;
        private const int SHOW_FALSE = 0;
        /// <summary>
        /// Win32 handle of the video process being tracked, or 0 when none is. It is set by
        /// showQuickStartVideo and cleared by ProcessMonitor on its own thread.
        /// </summary>
        private int processHandle;

        private QuickStartManager()
        {
            processHandle = 0;

            // Registration happens once per instance, so each getSingleton call after selfDestruct
            // registers a fresh instance.
            ApplicationContext.getSingleton().registerAutoSingleton(this);
        }

        /// <summary>
        /// Tears down only while this class still has a singleton. It kills a still-running video
        /// process, then clears the singleton so that the next getSingleton builds a new one.
        /// </summary>
        public virtual void selfDestruct()
        {
            if (QuickStartManager.singleton != null)
            {
                try
                {
                    // A 0 handle means nothing was launched or the monitor has already seen the
                    // process exit, so there is nothing to terminate.
                    if (processHandle != 0)
                    {
                        bool success = Kernel32.TerminateProcess(processHandle, 0);
                        if (!success)
                        {
                            ApplicationContext.log(new StringBuffer().append("Could not terminate Quick Start Video process. GetLastError: ").append(Kernel32.GetLastError()).ToString());
                        }
                    }
                }
                catch (System.Exception t)
                {
                    
                    java.lang.Throwable e, t2;
                    e=t2 = ThrowableWrapper.wrapThrowable(t);
                    // Failures are reported and swallowed so that the singleton below is still
                    // cleared.
                    ApplicationContext.report(t2, false, false);
                }
                QuickStartManager.singleton = null;
            }
        }

        /// <summary>
        /// Created on first use with no locking; every caller after that gets the same instance
        /// until selfDestruct clears it.
        /// </summary>
        public static QuickStartManager getSingleton()
        {
            if (QuickStartManager.singleton == null)
            {
                QuickStartManager.singleton = new QuickStartManager();
            }
            return QuickStartManager.singleton;
        }

        /// <summary>
        /// isLaunching is forwarded so that on first launch the registry is reseeded from the
        /// profile before it is read.
        /// </summary>
        public virtual bool getLaunchOnStartupEnabled(bool isLaunching)
        {
            return readStartupValueFromRegistry(isLaunching);
        }

        public virtual File getQuickStartFile()
        {
            ApplicationContext.getSingleton();
            return (new File(ApplicationContext.getTutorialDirectoryPath(), QUICK_START_VIDEO_FILE_NAME));
        }

        /// <summary>
        /// Returns false for null; otherwise true when the tutorial's file name equals the video's
        /// name ignoring case, e.g. quickstartvideo.exe matches.
        /// </summary>
        public virtual bool isQuickStartTutorial(Tutorial tutorial)
        {
            if (tutorial == null)
            {
                return false;
            }
            else
            {
                return StringImpl.equalsIgnoreCase(QUICK_START_VIDEO_FILE_NAME, tutorial.getFileName());
            }
        }

        /// <summary>
        /// If the executable exists it is started. If it is missing, a prompt showing the download
        /// size appears only when the user asked for the video; an automatic call does nothing.
        /// </summary>
        public virtual void showQuickStartVideo(bool userRequested)
        {
            File quickStartFile = getQuickStartFile();
            if (quickStartFile.exists())
            {
                STARTUPINFO startupInfo = new STARTUPINFO();
                PROCESS_INFORMATION processInfo = new PROCESS_INFORMATION();

                // Runs the file by absolute path with no command line. On success processInfo
                // receives the new process handle.
                bool success = Kernel32.CreateProcess(quickStartFile.getAbsolutePath(), null, null, null, false, 32, 0, null, startupInfo, processInfo);
                if (!success)
                {
                    FlatMessageBox.show(null, LString.getLocalizedString("RENVONIX_QUICK_START_NOT_STARTED"), LString.getLocalizedString("RENVONIX_STRING"), 0);
                }
                else if (processHandle == 0)
                {
                    // Only the first launched process is tracked: if a handle is already held, a
                    // second successful launch is neither stored nor monitored.
                    processHandle = processInfo.hProcess;
                    startProcessMonitor(processHandle);
                }
            }
            else if (userRequested)
            {
                try
                {
                    // The lookup uses the same file name, so a tutorial entry under any other name
                    // yields null and no prompt.
                    Tutorial tutorial = TutorialContext.getSingleton().getTutorialForFile(QUICK_START_VIDEO_FILE_NAME);
                    if (tutorial != null)
                    {
                        if (FlatMessageBox.show(null, LString.getLocalizedString("RENVONIX_QUICK_START_NOT_FOUND_DOWNLOAD", new Float(tutorial.getSize())), LString.getLocalizedString("RENVONIX_QUICK_START_NOT_AVAILABLE"), 36) == 6)
                        {
                        }
                    }
                }
                catch (System.Exception t)
                {
                    java.lang.Throwable e,t2;
                    e=t2 = ThrowableWrapper.wrapThrowable(t);
                    ApplicationContext.logException(t2);
                }
            }
        }

        /// <summary>
        /// Registry wins here: when the two values differ, the profile is set to the registry value
        /// and saved. Reading with isLaunching false means first-launch status does not force a
        /// reseed, though a missing or non-Integer registry value is still rewritten from the
        /// profile first.
        /// </summary>
        public virtual void syncFromRegistry()
        {
            try
            {
                bool registryState = readStartupValueFromRegistry(false);
                bool profileState = readStartupValueFromProfile();
                if (registryState != profileState)
                {
                    Profile profile = ClientContext.getSingleton().getUserProfile();
                    profile.setValue("Show Quick Start Video", registryState);
                    ClientContext.getSingleton().saveUserProfile();
                }
            }
            catch (System.Exception t)
            {
                java.lang.Throwable t2;
                t2 = ThrowableWrapper.wrapThrowable(t);
                ApplicationContext.report(t2, false, false);
            }
        }

        /// <summary>
        /// Profile wins here. The read uses isLaunching true, so on first launch the registry is
        /// first overwritten from the profile, the two then match, and no second write happens.
        /// </summary>
        public virtual void syncToRegistry()
        {
            try
            {
                bool registryState = readStartupValueFromRegistry(true);
                bool profileState = readStartupValueFromProfile();
                if (registryState != profileState)
                {
                    ApplicationContext.getSingleton();
                    RegistryKey key = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
                    // Stores 1 or 0 as an Integer, the only form readStartupValueFromRegistry
                    // accepts without reseeding.
                    key.setValue(SHOW_QUICK_START_VALUE, new Integer(profileState ? SHOW_TRUE : SHOW_FALSE));
                }
            }
            catch (System.Exception t)
            {
                java.lang.Throwable t2;
                t2 = ThrowableWrapper.wrapThrowable(t);
                ApplicationContext.report(t2, false, false);
            }
        }

        /// <summary>
        /// This returns false when an error occurs. Any stored integer other than 1 counts as off.
        /// </summary>
        /// <summary>
        /// The user's "Show Quick Start Video" choice; on when the profile has none yet.
        /// </summary>
        private bool readStartupValueFromProfile()
        {
            // Accepts either a java.lang.Boolean or a CLR bool. A missing value or any other type
            // yields true, so a new profile defaults to showing the video.
            System.Object value = ClientContext.getSingleton().getUserProfile().getValue("Show Quick Start Video");
            if (value is java.lang.Boolean)
            {
                return ((java.lang.Boolean) value).booleanValue();
            }
            return value is bool ? (bool) value : true;
        }

        /// <summary>
        /// Returns true only when the stored Integer equals SHOW_TRUE; e.g. 1 gives true, while 0
        /// or 2 give false. Any exception is reported and the method returns false.
        /// </summary>
        private bool readStartupValueFromRegistry(bool isLaunching)
        {
            bool retVal = false;
            try
            {
                ApplicationContext.getSingleton();
                RegistryKey key = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
                System.Object value = key.getValue(SHOW_QUICK_START_VALUE);
                // Reseeds from the profile when this is the first launch and the caller is
                // launching, or when the value is absent or not an Integer. The chosen value is
                // written back so later reads find it.
                if ((ClientContext.getSingleton().isFirstLaunch() && isLaunching) || value == null || !(value is Integer))
                {
                    bool profileValue = readStartupValueFromProfile();
                    key.setValue(SHOW_QUICK_START_VALUE, new Integer(profileValue ? SHOW_TRUE : SHOW_FALSE));
                    // The local value is replaced as well, so the cast below never sees the
                    // missing or wrongly typed original.
                    value = new Integer(profileValue ? SHOW_TRUE : SHOW_FALSE);
                }
                retVal = (((Integer) value).intValue() == (SHOW_TRUE));
            }
            catch (System.Exception t)
            {
                java.lang.Throwable e, t2;
                e=t2 = ThrowableWrapper.wrapThrowable(t);
                ApplicationContext.report(t2, false, false);
            }
            return retVal;
        }

        /// <summary>
        /// The monitor runs through ApplicationContext.assignThreadTo under a fixed name; it is the
        /// only code that clears processHandle after the process exits.
        /// </summary>
        private void startProcessMonitor(int hProcess)
        {
            Runnable r = new ProcessMonitor(this,hProcess);
            ApplicationContext.assignThreadTo(r, "Quick Start Video Process Monitor");
        }
        
        [JavaFlags(4227077)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual System.Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            System.Object o = base.MemberwiseClone();
            return (o);
        }
        
        [JavaFlags(4227073)]
        public override System.String ToString()
        {
            System.String temp = ObjectImpl.jloToString(this);
            return (temp);
        }


        /// <summary>
        /// Polls a launched process until Windows no longer reports it as still active, then closes
        /// the handle and clears the outer processHandle so a later launch can be tracked.
        /// </summary>
        [JavaFlags(32)][JavaInterfaces("1;java/lang/Runnable;")]
            [InnerAttribute()]
        public class ProcessMonitor : Runnable
        {
            /// <summary>
            /// Win32 STILL_ACTIVE exit code, which GetExitCodeProcess reports while the process is
            /// running.
            /// </summary>
            private const int STILL_ACTIVE = 259;

            [JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private QuickStartManager Coreident_QuickStartManager;
            
            [JavaFlags(0x10)]
            public readonly int hProcess;
            
            public virtual void run()
            {
                int[] exitCode;
                bool success;
                try
                {
                    if (this.hProcess != 0)
                    {
                        int exitStillActive = STILL_ACTIVE;
                        // Seeded with STILL_ACTIVE; the first GetExitCodeProcess overwrites it, so
                        // a process that has already exited skips the loop entirely.
                        exitCode = new int[1] { exitStillActive };
                        success = Kernel32.GetExitCodeProcess(this.hProcess, exitCode);
                        while (exitCode[0] == STILL_ACTIVE)
                        {
                            success = Kernel32.GetExitCodeProcess(this.hProcess, exitCode);
                            if (exitCode[0] == STILL_ACTIVE)
                            {
                                // Sleeps 2000 ms only while the process is still running, so the
                                // loop ends as soon as the exit is seen.
                                java.lang.Thread.sleep(2000L);
                            }
                        }
                        Kernel32.CloseHandle(this.hProcess);
                        // Clearing the outer field stops selfDestruct from terminating a closed
                        // handle and lets showQuickStartVideo track the next launch.
                        this.Coreident_QuickStartManager.processHandle = 0;
                    }
                }
                catch (System.Exception t)
                {
                    java.lang.Throwable e, t2;
                    e =t2 = ThrowableWrapper.wrapThrowable(t);
                    // If an exception interrupts the loop it is logged only, and processHandle
                    // keeps its old value.
                    ApplicationContext.logException(t2);
                }
            }
            
            public ProcessMonitor(QuickStartManager outer, int hProcess)
            {
                if ((this.Coreident_QuickStartManager = outer) == null)
                {
                    ObjectImpl.getClass(outer);
                }
                // The handle is copied here, so the monitor keeps polling the process it was
                // started with even if the outer field changes.
                this.hProcess = hProcess;
            }
            
            [JavaFlags(4227077)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                System.Object o = base.MemberwiseClone();
                return (o);
            }
            
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                System.String temp = ObjectImpl.jloToString(this);
                return (temp);
            }
        }
    }
}
