using System.Runtime.CompilerServices;
using com;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;

namespace com.renvonix.admin.server
{
	/// <summary>
	/// Bridges one repository service to a callback. It forwards the service's events, and when run
	/// it reports the repositories that already exist.
	/// </summary>
	[JavaInterfaces("2;com/renvonix/net/IRemoteObserver;java/lang/Runnable;")]
	public class RepositoryServiceShell : IRemoteObserver, Runnable
	{
		[JavaFlags(16)]
		public readonly IRepositoryService service;
		[JavaFlags(16)]
		public readonly bool isServerService;
		private readonly RepositoryServiceShell_ICallback callback;
		private bool isTerminated;

		[JavaFlags(0)]
		public RepositoryServiceShell(IRepositoryService service, bool isServerService, RepositoryServiceShell_ICallback callback)
		{
			this.service = service;
			this.isServerService = isServerService;
			this.callback = callback;
		}

		
		/// 
		/// <summary> * This function transfers events received from the repository service to the callback interface.
		/// 
		/// </summary>
		/// <roseuid>4233F07E0000</roseuid>

		public virtual void  update(IRemoteObservable observable, object argument)
		{
			// Arguments of any other type are ignored. Event types other than 0, 1 and 3 are
			// skipped without notice.
			if (argument is RepositoryServiceEvent[])
			{
				RepositoryServiceEvent[] events = (RepositoryServiceEvent[]) argument;
				RepositoryServiceEvent[] eventList = events;
				int eventCount = eventList.Length;
				for (int index = 0; index < eventCount; index++)
				{
					RepositoryServiceEvent e = eventList[index];
					switch (e.type)
					{
						
						case RepositoryServiceEvent.TYPE_ADD_REPOSITORY:  {
								callback.onAddRepository(this, e.thumbnail);
								break;
							}
						
						case RepositoryServiceEvent.TYPE_REMOVE_REPOSITORY:  {
								callback.onRemoveRepository(this, e.thumbnail);
								break;
							}
						
						case RepositoryServiceEvent.TYPE_ADD_ITEM:  {
								// For an added item, the item is the first element of the event
								// arguments.
								ItemThumbnail itemThumbnail = (ItemThumbnail)e.arguments[0];
								callback.onAddItem(this, e.thumbnail, itemThumbnail);
								break;
							}
					}
				}
			}
		}

		/// 
		/// <summary> * This is a thread that can run on the server.
		/// * It registers for change notification with the service and sends the current repositories to the client.
		/// 
		/// </summary>
		/// <roseuid>4233F07F0228</roseuid>

		public virtual void  run()
		{
			int trace = Tracer.setThreadExtra("RepositoryServiceShell.run");
			try
			{
				// The shell registers as an observer before reading the current list. A repository
				// added in between therefore still reaches the callback, though it may be reported
				// twice.
				service.addObserver(this);
				Tracer.setThreadExtra(trace, "RepositoryServiceShell.run:getRepositoryThumbnails");
				Enumeration thumbnails = service.getRepositoryThumbnails(false).elements();
				Tracer.setThreadExtra(trace, "RepositoryServiceShell.run:while");
				while (thumbnails.hasMoreElements())
				{
					DesignRepositoryThumbnail thumbnail = (DesignRepositoryThumbnail) thumbnails.nextElement();
					callback.onAddRepository(this, thumbnail);
				}
			}
			finally
			{
				// Restores the thread trace even if a service call throws.
				Tracer.removeThreadExtra(trace);
			}
		}

		/// 
		/// <summary> * This function initializes the thread the shell runs in.
		/// * It should be called only once after the shell was constructed.
		/// 
		/// </summary>
		/// <roseuid>4233F07F0306</roseuid>
		[JavaFlags(0)]
		public virtual void  initialize()
		{
			// Makes sure the application context exists before the thread is assigned.
			ApplicationContext.getSingleton();
			ApplicationContext.assignThreadTo(this, "RepositoryServiceShell");
		}

		/// 
		/// <summary> * This function terminates the shell.
		/// 
		/// </summary>
		/// <param name="isNormalTermination">True to mean this is a normal termination of the service shell.
		/// This should happen when a user disconnects from the service.
		/// The other option is when the Server terminates in an ungraceful manner.
		/// </param>
		/// <roseuid>4233F07F0334</roseuid>
		[JavaFlags(32), MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  terminate(bool isNormalTermination)
		{
			// The flag ensures onTerminate is reported only once. The lock stops two concurrent
			// callers from both passing the check. isNormalTermination is not used here.
			if (!isTerminated)
			{
				isTerminated = true;
				callback.onTerminate(this);
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}


		[JavaInterface, JavaFlags(1544)]
		public interface RepositoryServiceShell_ICallback
		{
			void  onAddItem(RepositoryServiceShell shell, DesignRepositoryThumbnail thumbnail, ItemThumbnail itemThumbnail);
			
			void  onAddRepository(RepositoryServiceShell shell, DesignRepositoryThumbnail thumbnail);
			
			void  onRemoveRepository(RepositoryServiceShell shell, DesignRepositoryThumbnail thumbnail);
			
			void  onTerminate(RepositoryServiceShell shell);
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

	}
}
