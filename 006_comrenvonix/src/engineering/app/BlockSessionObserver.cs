/*
 * Relays remote-session notifications to a BlockListener on the canvas UI thread. update looks at
 * the listener's active canvas and drops the notification if the canvas has no window handle yet.
 * If called off the UI thread, it posts the call asynchronously through UpdateListenerInvoker;
 * otherwise it handles the call inline. Both paths end in updateListener, which forwards the
 * argument only while the listener is active.
 */
using com.renvonix.net;
using com.renvonix.ui.directX;
using com.ms.lang;
using com.ms.vjsharp.lang;
using com.ms.wfc.ui;
using System.ComponentModel;

namespace com.renvonix.engineering.app
{
    public class BlockSessionObserver : IRemoteObserver
    {
        /// <summary>
        /// Bound by name to this instance's updateListener, built once and reused for every call
        /// posted to the UI thread.
        /// </summary>
        private readonly BlockSessionObserver.UpdateListenerInvoker updateListenerInvoker;
        private BlockListener listener;

        public BlockSessionObserver(BlockListener listener)
        {
            this.updateListenerInvoker = new BlockSessionObserver.UpdateListenerInvoker(this, "updateListener");
            this.listener = listener;
        }

        public virtual void update(IRemoteObservable observable, object argument)
        {
            BlockSessionObserver @this = this;
            GeometryCanvas activeCanvas = this.listener.getActiveCanvas();
            // Without a created handle there is no UI thread to post to, so the notification is
            // discarded.
            if (activeCanvas.getHandleCreated())
            {
                if (activeCanvas.getInvokeRequired())
                    activeCanvas.invokeAsync(this.updateListenerInvoker, new object[1]
                    {
                        argument
                    });
                else
                    @this.updateListener(argument);
            }
        }

        /// <summary>
        /// Activity is checked at delivery, because a posted call may run after the listener has
        /// become inactive.
        /// </summary>
        private void updateListener(object argument)
        {
            if (!this.listener.isActive())
                return;
            this.listener.update(argument);
        }

        public new virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Delegate wrapper that calls updateListener with a single argument on the target object.
        /// </summary>
        private sealed class UpdateListenerInvoker : Delegate
        {
            public UpdateListenerInvoker(object @object, string method)
                : base(@object, method, "()V") { }

            [EditorBrowsable(EditorBrowsableState.Never)]
            internal delegate void UpdateListenerCallback(object argument);

            public void invoke(object argument)
            {
                ((UpdateListenerCallback)this.__sysDelegate).Invoke(argument);
            }

            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            public override System.Delegate createDelegateHelper(object @object, string method)
            {
                BlockSessionObserver.UpdateListenerInvoker listenerInvoker = this;
                return System.Delegate.CreateDelegate(listenerInvoker.GetType().Assembly.GetType("com.renvonix.engineering.app.BlockSessionObserver+UpdateListenerInvoker+_$UpdateListenerInvoker$_Helper"), @object, method);
            }

            /// <summary>
            /// Only the first element of args is passed on; the new array has the same length, so
            /// any further slots stay null.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override object dynamicInvokeHelper(object[] args)
            {
                object[] firstArgs = new object[args.Length];
                firstArgs[0] = args[0];
                return ((BlockSessionObserver.UpdateListenerInvoker.UpdateListenerCallback)this.__sysDelegate).DynamicInvoke(firstArgs);
            }
        }
    }
}
