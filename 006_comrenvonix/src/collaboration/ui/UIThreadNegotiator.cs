/*
 * Lets one thread at a time hold a write lock while remote observer notifications are queued and
 * then delivered only on the UI thread. Producer registers a private window message, creates
 * negotiators keyed by identity hash through weak references, and routes each tip-off message to
 * that negotiator's processTipOffMessage. On a non-UI thread, the outermost unlock posts a
 * tip-off, waits until the UI thread has drained the queue, and only then releases the lock and
 * wakes waiters. A UI thread that finds the lock held by another thread pumps tip-off messages
 * until it is free, while code running inside a notification passes straight through.
 */
using java.lang;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.win32;
using System.Runtime.CompilerServices;

namespace com.renvonix.collaboration.ui
{
  public class UIThreadNegotiator : Synchronizer, IThreadNegotiator
  {
    private readonly UIThreadNegotiator.Producer producer;
    /// <summary>
    /// Filled by any thread through queueClientNotification and drained only by
    /// processTipOffMessage.
    /// </summary>
    private readonly com.fenvovio.jgl.Queue notificationQueue;
    private readonly EventNotifier threadNotifier;
    private readonly EventNotifier unlockNotifier;
    /// <summary>
    /// Used as the key in Producer.negotiatorMap and passed with each tip-off so dispatch can find
    /// this negotiator again.
    /// </summary>
    private readonly int identifier;
    /// <summary>
    /// True only while a queued notification's update is running; lock uses it to let the UI thread
    /// pass.
    /// </summary>
    private volatile bool isNotifyFrame;
    /// <summary>
    /// 0 means unlocked; any other value is the Win32 ID of the thread that holds the write lock.
    /// </summary>
    private volatile int lockedThreadID;
    private volatile int lockLevel;
    /// <summary>
    /// Counts lock calls passed through during notification delivery; unlock consumes these before
    /// touching lockLevel.
    /// </summary>
    private volatile int uiPassLevel;
    /// <summary>
    /// Set before each tip-off and cleared when one is handled, so extra tip-off messages do
    /// nothing.
    /// </summary>
    private volatile bool isTipOffValid;
    private volatile bool isWaitingForMessage;

    private UIThreadNegotiator(UIThreadNegotiator.Producer producer)
    {
      this.notificationQueue = new com.fenvovio.jgl.Queue();
      this.threadNotifier = new EventNotifier();
      this.unlockNotifier = new EventNotifier();
      this.identifier = java.lang.System.identityHashCode(this);
      this.producer = producer;
    }

    /// <summary>
    /// Does nothing while the lock is held, because the outermost unlock posts its own tip-off.
    /// </summary>
    public virtual void flushClientNotifications()
    {
      UIThreadNegotiator threadNegotiator = this;
      if (this.lockedThreadID != 0)
        return;
      this.isTipOffValid = true;
      threadNegotiator.debug("flushClientNotifications: postTipOff");
      this.producer.postTipOff(this);
    }

    /// <summary>
    /// Loops until one of the branches under the monitor claims or passes the lock; otherwise the
    /// UI thread services tip-offs and retries.
    /// </summary>
    public virtual void @lock()
    {
      UIThreadNegotiator threadNegotiator = this;
      int currentThreadId = Kernel32.GetCurrentThreadId();
      while (true)
      {
        int eventMarker;
        lock (this)
        {
          if (this.lockedThreadID == 0)
          {
            threadNegotiator.debug("lock: not locked");
            this.lockWrite();
            this.lockedThreadID = currentThreadId;
            this.lockLevel = 1;
            break;
          }
          // A thread with the ComHost property only raises lockLevel and never takes the write
          // lock or sets lockedThreadID.
          object comHost = ThreadPool.getThreadProperty("ComHost");
          if (comHost != null)
          {
            threadNegotiator.debug("lock: passing ComHost thread");
            ++this.lockLevel;
            break;
          }
          if (this.lockedThreadID == currentThreadId)
          {
            threadNegotiator.debug("lock: locked by current thread");
            ++this.lockLevel;
            break;
          }
          // Any thread other than the UI thread asks the base class for the write lock directly
          // and then becomes the owner.
          if (currentThreadId != this.producer.uiThreadID)
          {
            threadNegotiator.debug("lock: locked by non-ui thread");
            this.lockWrite();
            this.lockedThreadID = currentThreadId;
            this.lockLevel = 1;
            break;
          }
          // Here the UI thread is delivering a notification while another thread holds the lock,
          // so it passes without blocking.
          if (this.isNotifyFrame)
          {
            threadNegotiator.debug("lock: passing UI thread while notifying");
            ++this.uiPassLevel;
            break;
          }
        }
        // The UI thread handles a tip-off, which lets the holder's unlock finish, and then waits
        // for unlockNotifier until lockedThreadID returns to 0.
        threadNegotiator.debug("lock: waitForMessage");
        this.isWaitingForMessage = true;
        this.producer.waitForMessage();
        for (eventMarker = this.unlockNotifier.getEventMarker(); this.lockedThreadID != 0; eventMarker = this.unlockNotifier.waitForEvent(eventMarker))
        {
        }
        this.isWaitingForMessage = false;
      }
    }

    /// <summary>
    /// Takes the write lock through the base class's handoff call and makes the current thread the
    /// owner at depth 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public virtual void lockAcceptHandoff(int handoffID)
    {
      this.lockWriteAcceptHandoff(handoffID);
      this.lockedThreadID = Kernel32.GetCurrentThreadId();
      this.lockLevel = 1;
    }

    public virtual void queueClientNotification(IRemoteObserver observer, IRemoteObservable observable, object argument)
    {
      this.debug("queueClientNotification");
      this.notificationQueue.push(new UIThreadNegotiator.ClientNotification(observer, observable, argument));
    }

    /// <summary>
    /// Only the outermost unlock releases anything; passes counted in uiPassLevel are undone first.
    /// </summary>
    public override void unlock()
    {
      UIThreadNegotiator threadNegotiator = this;
      threadNegotiator.debug("unlock: begin");
      bool isOutermostUnlock = false;
      lock (this)
      {
        if (this.uiPassLevel > 0)
        {
          this.uiPassLevel += -1;
          return;
        }
        if ((this.lockLevel = this.lockLevel - 1) == 0)
          isOutermostUnlock = true;
      }
      if (isOutermostUnlock)
      {
        // The marker is taken before the tip-off is posted, so the signal from
        // processTipOffMessage cannot be missed.
        int eventMarker = this.threadNotifier.getEventMarker();
        this.isTipOffValid = true;
        threadNegotiator.debug("unlock: postTipOff");
        this.producer.postTipOff(this);
        // When the UI thread holds the lock, releasing it is left to processTipOffMessage on that
        // thread.
        if (this.lockedThreadID != this.producer.uiThreadID)
        {
          // Waits until the UI thread has delivered every queued notification, then frees the lock
          // and wakes UI threads waiting in lock.
          while (!this.notificationQueue.isEmpty())
            eventMarker = this.threadNotifier.waitForEvent(eventMarker);
          this.lockedThreadID = 0;
          base.unlock();
          this.unlockNotifier.signalEvent();
        }
      }
      threadNegotiator.debug("unlock: end");
    }

    private void debug(string message)
    {
    }

    /// <summary>
    /// Delivers queued notifications on the UI thread, then hands control back: it signals a non-UI
    /// holder, or itself releases a lock held by the UI thread.
    /// </summary>
    private void processTipOffMessage()
    {
      UIThreadNegotiator threadNegotiator = this;
      threadNegotiator.debug("processTipOffMessage: begin");
      if (this.isTipOffValid)
      {
        this.isTipOffValid = false;
        // The loop's step clears isNotifyFrame after each notification; a failing observer is
        // reported and delivery continues with the next one.
        for (; !this.notificationQueue.isEmpty(); this.isNotifyFrame = false)
        {
          UIThreadNegotiator.ClientNotification clientNotification = (UIThreadNegotiator.ClientNotification) this.notificationQueue.pop();
          this.isNotifyFrame = true;
          try
          {
            threadNegotiator.debug("processTipOffMessage: update");
            clientNotification.update();
          }
          catch (System.Exception ex)
          {
            Throwable throwable = ThrowableWrapper.wrapThrowable(ex);
            ApplicationContext.report(throwable, false, false);
          }
        }
        if (this.lockedThreadID != 0)
        {
          if (this.lockedThreadID != this.producer.uiThreadID)
          {
            threadNegotiator.debug("processTipOffMessage: signalEvent");
            this.threadNotifier.signalEvent();
          }
          else
          {
            // Finishes the release that unlock left to this method for a lock held by the UI
            // thread.
            threadNegotiator.debug("processTipOffMessage: unlock");
            this.lockedThreadID = this.lockLevel = 0;
            base.unlock();
          }
        }
      }
      threadNegotiator.debug("processTipOffMessage: end");
    }

    public class Producer : ThreadNegotiatorFactory.IProducer, IUIThreadMarshaller.ICustomHandler
    {
      public readonly int tipOffMessageID;
      public readonly int uiThreadID;
      private readonly IUIThreadMarshaller uiThreadMarshaller;
      private readonly com.fenvovio.jgl.HashMap negotiatorMap;

      public Producer(IUIThreadMarshaller uiThreadMarshaller)
      {
        // Registering the same name always gives the same message ID, which is how the marshaller
        // and waitForMessage recognise tip-offs.
        this.tipOffMessageID = User32.RegisterWindowMessage("UIThreadNegotiator.TipOff");
        this.negotiatorMap = new com.fenvovio.jgl.HashMap();
        this.uiThreadMarshaller = uiThreadMarshaller;
        this.uiThreadID = uiThreadMarshaller.getThreadID();
        uiThreadMarshaller.registerCustomHandler(this.tipOffMessageID, this);
      }

      public virtual IThreadNegotiator newNegotiator()
      {
        UIThreadNegotiator threadNegotiator = new UIThreadNegotiator(this);
        // A weak reference is stored so the map does not keep negotiators alive; dispatch skips
        // ones already collected.
        this.negotiatorMap.put(new Integer(threadNegotiator.identifier), new com.ms.vm.WeakReference(threadNegotiator));
        return threadNegotiator;
      }

      /// <summary>
      /// Called by the marshaller for the tip-off message, with wparam carrying the negotiator
      /// identifier.
      /// </summary>
      public virtual void execute(int customMessageID, int wparam, int lparam)
      {
        UIThreadNegotiator.Producer threadNegotiator = this;
        threadNegotiator.dispatch(wparam);
      }

      public virtual void postTipOff(UIThreadNegotiator negotiator)
      {
        this.uiThreadMarshaller.issueUIThreadMarshallingTipOff(negotiator.identifier, 0);
      }

      public virtual void waitForMessage()
      {
        UIThreadNegotiator.Producer producer = this;
        MSG msg = new MSG();
        // The filter accepts only the tip-off message, so other messages stay queued; with hWnd
        // -1, GetMessage reads only thread messages, and if it returns false (on WM_QUIT) nothing
        // is dispatched.
        if (!User32.GetMessage(msg, -1, this.tipOffMessageID, this.tipOffMessageID))
          return;
        producer.dispatch(msg.wParam);
      }

      private void debug(string message)
      {
      }

      /// <summary>
      /// Unknown identifiers and collected negotiators are ignored.
      /// </summary>
      private void dispatch(int identifier)
      {
        com.ms.vm.WeakReference weakReference = (com.ms.vm.WeakReference) this.negotiatorMap.get(new Integer(identifier));
        if (weakReference == null)
          return;
        UIThreadNegotiator referent = (UIThreadNegotiator) weakReference.getReferent();
        if (referent == null)
          return;
        referent.processTipOffMessage();
      }
    }

    /// <summary>
    /// One deferred observer call, kept until processTipOffMessage runs it on the UI thread.
    /// </summary>
    private class ClientNotification
    {
      public readonly IRemoteObserver observer;
      public readonly IRemoteObservable observable;
      public readonly object argument;

      public ClientNotification(IRemoteObserver observer, IRemoteObservable observable, object argument)
      {
        this.observer = observer;
        this.observable = observable;
        this.argument = argument;
      }

      public override string ToString()
      {
        return new StringBuffer().append("argument=").append(this.argument).append(",observable=").append((object) this.observable).append(",observer=").append((object) this.observer).ToString();
      }

      public virtual void update()
      {
        this.observer.update(this.observable, this.argument);
      }
    }
  }
}
