/*
 * Sends MimeEmail messages over SMTP, either at once on the caller's thread or through a queue
 * drained by a pool thread. queueEmail hands the connection to the thread pool only when the queue
 * goes from empty to one item. run sends from the front and pops each email only after sending, so
 * the queue stays non-empty while a send is running and no second worker is started. doSendEmail,
 * the pipe close in run and setCredentials all lock on this connection, so their work never
 * overlaps.
 */
using System;
using System.Threading;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.utils;
using com.renvonix.os;
using com.renvonix.email.mime;
using StringBuffer = java.lang.StringBuffer;


namespace com.renvonix.email.smtp {
   [JavaInterfaces("1;java/lang/Runnable;")]
   
   public class SmtpConnection : java.lang.Runnable {
      private readonly String host;
      private readonly int port;
      /// <summary>
      /// Every access locks on the queue object itself; it holds emails waiting for the worker.
      /// </summary>
      private readonly com.fenvovio.jgl.Queue queue;
      private bool login;
      private String userName;
      private String password;
      /// <summary>
      /// Null when no SMTP session is open; doSendEmail reuses a pipe that is already open and
      /// leaves it open.
      /// </summary>
      private SmtpPipe pipe;
      
      public SmtpConnection(String host) : this(host, 25) {
      }
      
      public SmtpConnection(String host, int port) : this(host, port, null, null) {
      }
      
      public SmtpConnection(String host, int port, String userName, String password) {
         this.queue = new com.fenvovio.jgl.Queue();
         this.host = host;
         this.port = port;
         this.userName = userName;
         this.password = password;
         // Login on connect is enabled only when a user name was given; setCredentials turns it on
         // regardless.
         this.login = userName != null;
      }
      
      public virtual void run() {
         while (!this.queue.isEmpty()) {
            java.lang.Thread.@yield();
            MimeEmail mimeEmail = null;
            Object queueLock = this.queue;
            Monitor.Enter(queueLock);
            try {
               // The front item is only read here, not removed, so a concurrent queueEmail still
               // sees a non-empty queue and does not start another worker.
               mimeEmail = (MimeEmail) this.queue.front();
            }
            finally {
               Monitor.Exit(queueLock);
            }
            // A failed send is logged and the email is still popped below, so it is dropped rather
            // than retried.
            if (mimeEmail != null)
               try {
                  this.doSendEmail(mimeEmail);
               }
               catch (System.Exception exception1) {
                  
                  java.lang.Throwable throwable;
                  
                  java.lang.Throwable throwable2 = throwable = ThrowableWrapper.wrapThrowable(exception1);
                  
                  ApplicationContext.logException(throwable2);
               }
            Object popLock = this.queue;
            Monitor.Enter(popLock);
            try {
               this.queue.pop();
               // The empty check and the return happen under the queue lock, so an email pushed
               // afterwards brings the size to 1 and schedules a new run.
               if (this.queue.isEmpty()) {
                  Object connectionLock = this;
                  Monitor.Enter(connectionLock);
                  try {
                     try {
                        // Closes any pipe left open while locking on the connection, so this
                        // cannot overlap a doSendEmail call; close errors are only logged, and the
                        // field is cleared either way.
                        if (this.pipe != null)
                           this.pipe.close();
                     }
                     catch (System.Exception exception2) {
                        
                        java.lang.Throwable throwable;
                        
                        java.lang.Throwable throwable2 = throwable = ThrowableWrapper.wrapThrowable(exception2);
                        
                        ApplicationContext.logException(throwable2);
                     }
                     this.pipe = null;
                  }
                  finally {
                     Monitor.Exit(connectionLock);
                  }
                  return;
               }
            }
            finally {
               Monitor.Exit(popLock);
            }
         }
      }
      
      public virtual void queueEmail(MimeEmail email) {
         Object queueLock = this.queue;
         Monitor.Enter(queueLock);
         try {
            this.queue.push(email);
            // Only the push that takes the queue from empty to one item assigns a thread; later
            // pushes are picked up by the loop that is already running.
            if (this.queue.size() == 1)
               ApplicationContext.getSingleton().getThreadPool().assignThreadTo(this, new StringBuffer().append("Smtp Connection to ").append(this.host).ToString());
         }
         finally {
            Monitor.Exit(queueLock);
         }
      }
      
      [JavaThrownExceptions("1;com/renvonix/os/EmailException;")]
      
      public virtual void sendEmailImmediately(MimeEmail email) {
         try {
            // Runs on the caller's thread and bypasses the queue, but doSendEmail's lock still
            // keeps it from overlapping the worker's sends. Any failure becomes an EmailException
            // of type SEND_FAILED that wraps the cause.
            this.doSendEmail(email);
         }
         catch (System.Exception exception1) {
            java.lang.Throwable throwable;
            
            java.lang.Throwable throwable2 = throwable = ThrowableWrapper.wrapThrowable(exception1);
            throw new EmailException(EmailException.ErrorType.SEND_FAILED, throwable2);
         }
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      
      public virtual void setCredentials(String userName, String password) {
         this.userName = userName;
         this.password = password;
         // Login is enabled even when userName is null; the new values take effect the next time
         // doSendEmail opens a pipe.
         this.login = true;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      
      [JavaThrownExceptions("1;java/lang/Exception;")]
      [JavaFlags(36)]
      
      public virtual void doSendEmail(MimeEmail email) {
         // Records whether this call created the pipe, so only a pipe opened here is closed here;
         // a pipe that was already open is reused and left open.
         bool openedHere = false;
         try {
            if (this.pipe == null) {
               openedHere = true;
               this.pipe = new SmtpPipe(this.host, this.port);
               // Credentials are sent once for each new pipe, before the email.
               if (this.login)
                  this.pipe.login(this.userName, this.password);
            }
            this.pipe.send(email);
         }
         finally {
            // Runs on success and failure alike. Close errors are swallowed so they do not hide an
            // exception from send, and the field is reset so the next call reconnects.
            if (openedHere && this.pipe != null) {
               try {
                  this.pipe.close();
               }
               catch (System.Exception) {
               }
               this.pipe = null;
            }
         }
      }
      
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      
      public virtual Object MemberwiseClone() {
         ObjectImpl.clone(this);
         Object shallowCopy = base.MemberwiseClone();
         
         return shallowCopy;
      }
      
      [JavaFlags(4227073)]
      
      public override String ToString() {
         String description = ObjectImpl.jloToString(this);
         
         return description;
      }
   }
}
