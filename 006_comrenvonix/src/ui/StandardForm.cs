/*
 * Provides a base form that tracks live forms, tells them about online and offline changes, and
 * can flash the window and lock its redrawing. When a form's handle is created it joins a single
 * shared registrar, and it leaves when the handle is destroyed. On the first registration after
 * the client context exists, the registrar subscribes to that context and records whether it is
 * online. Later notifications call goOffline(false) or goOnline on each registered form, but only
 * when the online state actually changes. A timer started by flashWindowUntilActivated repeats
 * FlashWindow until the form is activated or the flash limit is reached.
 */
using com.renvonix.executive;
using com.renvonix.utils;
using com.fenvovio.jgl;
using System;

namespace com.renvonix.ui 
{
    /// <summary>
    /// A standard form that supports Renvonix edit management (locking functions,
    /// local save, etc.) as a running form.
    /// </summary>
    public abstract class StandardForm : com.ms.wfc.ui.Form 
    {
        /// <summary>
        /// Tick period passed to the timer's setInterval. Flashing stops on the call where
        /// flashCount is already FLASH_COUNT. With 20, that gives 21 FlashWindow calls: one
        /// immediately and 20 on ticks, about 20 seconds at 1000.
        /// </summary>
        private const int FLASH_INTERVAL = 1000;
        private const int FLASH_COUNT = 20;

        private static com.ms.wfc.ui.Color DIALOG_BACKGROUND
            = com.ms.wfc.ui.Color.CONTROL;

        private readonly com.ms.wfc.app.Timer flashTimer;
        /// <summary>
        /// Nesting depth of lockWindowUpdate calls, so only the outermost lock and unlock reach
        /// Win32.
        /// </summary>
        private int lockWindowUpdateCount;
        private int flashCount;
        
        public StandardForm()
        {
            // The timer is created first because dispose and the flash methods use it
            // unconditionally.
            this.flashTimer = new com.ms.wfc.app.Timer();
            
            // Consistency check:
            if (com.ms.win32.Kernel32.GetCurrentThreadId() != UIThreadBroker.getUIThreadID())
                java.lang.System.@out.println("WARNING: StandardForm constructed on non-UI thread");
            
            // If the form is built on a thread other than the UI thread, the code only prints a
            // warning and construction still continues.
            ApplicationContext.addTraceableObject(this);
            this.setBackColor( DIALOG_BACKGROUND );

            this.flashTimer.setInterval( FLASH_INTERVAL );
            // The handler is named by a string, so renaming onFlashTimer must be matched in this
            // string.
            this.flashTimer.addOnTimer
            ( 
                new com.ms.wfc.core.EventHandler( this, "onFlashTimer" )
            );
        }

        public static bool areApplicationWindowsDisabled()
        {
            // Returns false until the splash form class is initialized, and then defers to its
            // singleton.
            return
                SplashForm.isClassInitialized() &&
                SplashForm.getSingleton().areApplicationWindowsDisabled();
        }

        /// <summary>
        /// Check to see if all registered forms can go offline.
        /// </summary>
        public static bool queryAllCanGoOffline()
        {
            // Passing true lets the first form that answers false stop the query and make the
            // result false.
            return StandardFormRegistrar.getSingleton().goOffline(true);
        }

        public override void dispose()
        {
            this.flashTimer.dispose();
            base.dispose();
        }

        public virtual void flashWindowUntilActivated()
        {
            // Flashing starts only for a form that has a handle and is not already the foreground
            // window.
            if ( this.getHandleCreated()
            &&   this.getHandle() != com.ms.win32.User32.GetForegroundWindow() )
            {
                this.flashCount = 0;
                this.flashTimer.setEnabled(true);
                // A direct call gives the first flash at once instead of after the first interval.
                this.onFlashTimer(null, null);
            }
        }

        // If you have a state where you need to close the form, override to
        // handle yourself:
        public virtual void forceClose()
        {
            close();
        }

        /// <summary>
        /// Good place to override for clean up specific to running OFFLINE.
        /// </summary>
        public virtual bool goOffline(bool allowCancel)
        {
            return true;
        }

        /// <summary>
        /// Good place to override for clean up specific to running ONLINE.
        /// </summary>
        public virtual void goOnline()
        {
        }

        public virtual void lockWindowUpdate()
        {
            // Win32 allows only one window to be locked at a time, so nested calls only raise the
            // count.
            if (this.lockWindowUpdateCount++ == 0)
                com.ms.win32.User32.LockWindowUpdate( this.getHandle() );
        }

        public virtual void unlockWindowUpdate()
        {
            // Calls must pair with lockWindowUpdate. The Win32 lock is released only when the
            // count returns to zero.
            if (--this.lockWindowUpdateCount == 0)
                com.ms.win32.User32.LockWindowUpdate( 0 );
        }

        public override void onActivate( com.ms.wfc.core.Event e ) 
        {
            base.onActivate(e);
            
            // Activation is what ends flashWindowUntilActivated early.
            if (this.flashTimer.getEnabled())
                this.flashTimer.setEnabled(false);
        }

        public override void onCreateHandle( com.ms.wfc.core.Event e ) 
        { 
            base.onCreateHandle(e);
            // Forms join the registrar only once they have a handle, so forms without a handle are
            // never queried or notified.
            StandardFormRegistrar.getSingleton().registerStandardForm( this );
            if (SplashForm.isClassInitialized())
                SplashForm.getSingleton().noteNewApplicationWindow(this);
        }

        public override void onDestroyHandle( com.ms.wfc.core.Event e ) 
        { 
            base.onDestroyHandle(e); 
            StandardFormRegistrar.getSingleton().unregisterStandardForm( this );
        }

        public override void onDragEnter( com.ms.wfc.ui.DragEvent e ) 
        { 
            // The accepted data formats are printed only at log level 3 or higher.
            if (com.renvonix.utils.ApplicationContext.getSingleton().getLogLevel() >= 3 )
            {
                java.lang.System.@out.print(this.ToString() + ".onDragEnter" + " formats:");
                String[] formats = e.data.getFormats();
                for (int i = 0; i < formats.Length; i++ )
                    java.lang.System.@out.print(" | " + formats[i]);
                java.lang.System.@out.println();
            }
        }

        public override void onDragDrop( com.ms.wfc.ui.DragEvent e ) 
        { 
            ApplicationContext.debug( "onDragDrop" );
        }

        /// <summary>
        /// Follows getParent links until it reaches a control with no parent, and returns that
        /// top-level control.
        /// </summary>
        private com.ms.wfc.ui.Control getRoot()
        {
            com.ms.wfc.ui.Control current = this;
            while (current.getParent() != null)
                current = current.getParent();
            return current;
        }

        private void onFlashTimer( Object sender, com.ms.wfc.core.Event e )
        {
            com.ms.win32.User32.FlashWindow( this.getHandle(), true );
            // The comparison uses the value before the increment, so the call that disables the
            // timer still flashes.
            if (this.flashCount++ >= FLASH_COUNT)
                this.flashTimer.setEnabled(false);
        }

        /// <summary>
        /// Keeps the set of forms that currently have a handle and relays client online state
        /// changes to them.
        /// </summary>
        private class StandardFormRegistrar : IAutoSingleton, IExtendedObserver
        {
            private static java.lang.Class classLock
                = java.lang.Class.FromType( typeof(StandardFormRegistrar) );
            private static StandardFormRegistrar singleton = null;

            private readonly com.fenvovio.jgl.HashSet registeredFormSet;
            private bool isObserving = false;
            private bool wasOnline;

            private StandardFormRegistrar()
            {
                this.registeredFormSet = new com.fenvovio.jgl.HashSet();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public static StandardFormRegistrar getSingleton()
            {
                // Creates the instance lazily, under classLock, on the first request.
                lock (classLock)
                {
                    if (singleton == null)
                        singleton = new StandardFormRegistrar();
                    return singleton;
                }
            }

            public virtual void selfDestruct()
            {
                lock (classLock)
                {
                    // The observer is removed only if one was added and the client context still
                    // exists. Clearing singleton makes the next getSingleton build a fresh,
                    // unsubscribed registrar.
                    if (singleton.isObserving && com.renvonix.client.ClientContext.isClassInitialized())
                        com.renvonix.client.ClientContext.getSingleton().deleteObserver( singleton );
                    singleton = null;
                }
            }

            public virtual void update( ExtendedObservable observable, Object argument )
            {
                StandardFormRegistrar thatReg = this;
                if (com.renvonix.client.ClientContext.isClassInitialized())
                {
                    bool isOnline;
                    // Acts only on transitions. Online to offline calls goOffline(false), which
                    // cannot be cancelled. Offline to online calls goOnline. Repeated
                    // notifications in the same state do nothing.
                    if ((isOnline = com.renvonix.client.ClientContext.getSingleton().isOnline()) == false && thatReg.wasOnline)
                        thatReg.goOffline(false);
                    else if (isOnline == true && thatReg.wasOnline == false)
                        thatReg.goOnline();
                    // Recording the new state keeps the next notification compared against this
                    // one. Without a client context, wasOnline stays unchanged.
                    thatReg.wasOnline = isOnline;
                }
            }

            public virtual bool wantUpdate( ExtendedObservable observable, Object argument )
            {
                return true;
            }

            public virtual void registerStandardForm( StandardForm form )
            {
                // The subscription is made once, through a UIThreadBroker. If the client context
                // does not exist yet, a later registration tries again.
                if (this.isObserving == false && com.renvonix.client.ClientContext.isClassInitialized())
                {
                    com.renvonix.client.ClientContext.getSingleton().addObserver( this, new UIThreadBroker(), true );
                    // The starting online state is captured so that the first update can detect a
                    // change.
                    this.wasOnline = com.renvonix.client.ClientContext.getSingleton().isOnline();
                    this.isObserving = true;
                }
                this.registeredFormSet.put( form );
            }

            public virtual void unregisterStandardForm( StandardForm form )
            {
                this.registeredFormSet.remove( form );
            }

            public virtual bool goOffline( bool allowCancel )
            {
                java.util.Enumeration elements = this.registeredFormSet.elements();
                while (elements.hasMoreElements())
                {
                    StandardForm form = (StandardForm) elements.nextElement();
                    try
                    {
                        // With allowCancel, the first false stops the walk and forms after it are
                        // not asked. For forms A, B and C where B refuses, A and B are called and
                        // the result is false. Without allowCancel, every form is called and the
                        // result is true.
                        if (form.goOffline(allowCancel) == false && allowCancel)
                            return false;
                    }
                    catch (System.Exception tmpException)
                    {
                        // A form that throws is reported and counted as agreeing, and the loop
                        // moves on to the next form.
                        java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(tmpException);
                        ApplicationContext.report(e, false, false);
                    }
                }
                return true;
            }

            private void goOnline()
            {
                java.util.Enumeration elements = this.registeredFormSet.elements();
                while (elements.hasMoreElements())
                {
                    StandardForm form = (StandardForm) elements.nextElement();
                    try
                    {
                        form.goOnline();
                    }
                    catch (System.Exception tmpException)
                    {
                        // As in goOffline, one failing form is reported and does not stop the
                        // others from going online.
                        java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(tmpException);
                        ApplicationContext.report(e, false, false);
                    }
                }
            }
        }
    }
}
