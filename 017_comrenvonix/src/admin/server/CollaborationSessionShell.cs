/*
 * Tracks a running collaboration session for the audit log. The constructor records the start time
 * and owner, and builds an impersonation context. It logs a lead entry. initialize registers the
 * shell with the thumbnail's moderator on a new thread, after which update logs each join and each
 * leave with its duration. terminate runs its body at most once. It drops the StartTime property,
 * notifies the callback, and logs the end with the whole session's length in seconds. setThumbnail
 * and terminate both lock the shell instance.
 */
namespace com.renvonix.admin.server
{
    using System;
    using System.Runtime.CompilerServices;
    using java.lang;
    using java.util;
    using System.ComponentModel;
    using com.renvonix.collaboration;
    using com.renvonix.net;
    using com.renvonix.net.collaboration;
    using com.renvonix.os;
    using com.renvonix.utils;
    
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemoteObserver;")]
    public class CollaborationSessionShell : IRemoteObserver
    {
        [com.ms.vjsharp.cor.JavaFlags(16)]
        public readonly BoundUser owner;
        [com.ms.vjsharp.cor.JavaFlags(16)]
        public readonly ImpersonationContext impersonationContext;
        private readonly Date creationTime;
        /// <summary>
        /// Replaced by setThumbnail. terminate reads the current value when it removes StartTime
        /// and logs the leader.
        /// </summary>
        private CollaborationSessionThumbnail thumbnail;
        private readonly CollaborationSessionShell_ICallback callback;
        private bool isTerminated;
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public CollaborationSessionShell(CollaborationSessionThumbnail thumbnail, CollaborationSessionShell_ICallback callback)
        {
            // Captured when the shell is constructed. terminate measures the session length from
            // this moment.
            creationTime = new Date();
            this.thumbnail = thumbnail;
            this.callback = callback;
            owner = thumbnail.leaderUser;
            global::System.Object tempObject0R5 = thumbnail.properties.get("CalendarEventIdentifier");
            // Reuses the thumbnail's CalendarEventIdentifier when it is a Guid. If it is missing
            // or of any other type, a new Guid is made, so the impersonation context always has an
            // identifier.
            com.renvonix.utils.Guid eventIdentifier = !(tempObject0R5 is com.renvonix.utils.Guid)?OSAdapter.getSingleton().createNewGuid():(com.renvonix.utils.Guid) tempObject0R5;
            impersonationContext = new ImpersonationContext(thumbnail.leaderUser, eventIdentifier);
            ApplicationContext.getSingleton().getAuditor().addDiscreteItem("Lead Team Modeling Session", thumbnail.leaderUser, true);
        }
        
        /// <summary>
        /// Called by the moderator once initialize has registered this shell. Arguments that are
        /// not CollaborationModeratorEvent are ignored. Type 0 logs a join, type 1 logs a leave
        /// with a duration, and other types log nothing.
        /// </summary>
        public virtual void  update(IRemoteObservable observable, object argument)
        {
            if (argument is CollaborationModeratorEvent)
            {
                CollaborationModeratorEvent moderatorEvent = (CollaborationModeratorEvent) argument;
                switch (moderatorEvent.type)
                {
                    
                        case 0: 
                        {
                        ApplicationContext.getSingleton().getAuditor().addDiscreteItem("Join Team Modeling Session", moderatorEvent.user, true);
                        break;
                        }
                    case 1: 
                    {
                        // Rounds the event's duration to the nearest thousand, half up. For
                        // example, 1499 gives 1999 / 1000 = 1 and 1500 gives 2000 / 1000 = 2, the
                        // same rounding terminate uses for milliseconds.
                        long actualDuration = (moderatorEvent.duration + 500) / 1000;
                        ApplicationContext.getSingleton().getAuditor().addDiscreteItem("Leave Team Modeling Session", moderatorEvent.user, actualDuration, true);
                        break;
                    }
                    }
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void  initialize()
        {
            ApplicationContext tempObject = ApplicationContext.getSingleton();
            // The observer is added on a new thread, so initialize returns before the shell is
            // registered. Moderator events raised before run executes are not seen by update.
            ApplicationContext.assignThreadTo(new CollaborationSessionShell.InitializeRunnable(this), "CollaborationSessionShell.initialize");
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void  setThumbnail(CollaborationSessionThumbnail thumbnail)
        {
            this.thumbnail = thumbnail;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void  terminate(bool isNormalTermination)
        {
            // The flag makes a second call a no-op. Because the method locks the instance, two
            // threads cannot both run the body.
            if (!isTerminated)
            {
                isTerminated = true;
                thumbnail.properties.remove("StartTime");
                // The callback runs while this shell's lock is held, before the audit entry is
                // written.
                callback.onTerminate(this);
                global::System.String transaction = isNormalTermination?"End Team Modeling Session (normal)":"End Team Modeling Session (abnormal)";
                // Adds 500 before dividing to round to the nearest second. For example, 61,700 ms
                // elapsed becomes 62,200 / 1000 = 62 seconds.
                long durationMilliseconds = (java.lang.System.currentTimeMillis() - creationTime.getTime() + 500);
                long durationSeconds = durationMilliseconds / 1000;
                ApplicationContext.getSingleton().getAuditor().addDiscreteItem(transaction, thumbnail.leaderUser, durationSeconds, true);
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public new virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            global::System.Object tempObject0R8 = base.MemberwiseClone();
            return tempObject0R8;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            global::System.String tempString0R7 = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            return tempString0R7;
        }

        /// <summary>
        /// The work initialize hands to a new thread. It holds the shell it was built for.
        /// </summary>
        [com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class InitializeRunnable : Runnable
        {

            [EditorBrowsable(EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private CollaborationSessionShell shell;

            public virtual void  run()
            {
                // Subscribes the shell to the current thumbnail's moderator, so moderator
                // notifications reach update.
                shell.thumbnail.moderator.addObserver(shell);
            }

            public InitializeRunnable(CollaborationSessionShell shell)
            {
                this.shell = shell;
                if (shell == null)
                    com.ms.vjsharp.lang.ObjectImpl.getClass(shell);
            }

            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                global::System.Object tempObject0R8 = base.MemberwiseClone();
                return tempObject0R8;
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                global::System.String tempString0R7 = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
                return tempString0R7;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(1544)]
        [com.ms.vjsharp.cor.JavaInterface]
        public interface CollaborationSessionShell_ICallback
        {

            /// <summary>
            /// Called from terminate while the shell's lock is held, and at most once per shell.
            /// </summary>
            void  onTerminate(CollaborationSessionShell shell);
        }
    }
}
