/*
 * Runs as a service that keeps a list of live engineering sessions and reports them as thumbnails
 * carrying host, user, session, local endpoint and current version name. addSession and
 * removeSession update the list. For a session that is its own root, they also notify observers
 * with an event coded 0 for added or 1 for removed, and the event filter leaves out
 * ServicesMonitor observers. initializeService initializes the geometry packages once, registers a
 * file repository provider for the OS user, and drives an optional progress indicator through
 * three steps.
 */
namespace com.renvonix.engineering.server
{
	
	using com.fenvovio.jgl;
	using System;
	using com.renvonix.admin;
	using com.renvonix.engineering;
	using com.renvonix.net;
	using com.ms.vjsharp.lang;
	using com.renvonix.utils;
	using com.renvonix.repository;
	using System.Runtime.CompilerServices;
	
	public abstract class EngineeringSessionFactory : ServiceAdapter, IEngineeringSessionFactory
	{
		/// <summary>
		/// An empty parameter array falls back to "AllocationNone"; a null array throws.
		/// </summary>
		public EngineeringSessionFactory(System.String[] parameters):base((parameters.Length > 0?parameters[0]:"AllocationNone"))
		{
			
			sessions = new SList();
		}
		
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual Sequence getActiveSessions()
		{
			
			com.fenvovio.jgl.Array thumbnails = new com.fenvovio.jgl.Array();
			// While the thumbnails are built, the call holds both the instance monitor and the
			// list's own lock.
			lock (this.sessions)
			{
				for (ForwardIterator sessionsItr = sessions.start(); !sessionsItr.atEnd(); sessionsItr.advance())
				{
					IEngineeringSession session = (IEngineeringSession) sessionsItr.get();
					// Every listed session gets a thumbnail, root sessions and sub-sessions alike.
					EngineeringSessionThumbnail thumbnail = newThumbnail(session);
					
					thumbnails.add(thumbnail);
				}
			}
			return thumbnails;
		}
		
		
		public virtual void  addSession(EngineeringSession session)
		{
			
			sessions.add(session);
			// Sub-sessions are tracked silently, and only a session that is its own root is
			// announced.
			if (session.getRootSession() == session)
			{
				EngineeringSessionThumbnail thumbnail = newThumbnail(session);
				setChanged();
				notifyObservers(new EngineeringSessionFactoryEvent(0, thumbnail), false, 0, new SessionAddedObserverFilter(this));
			}
		}
		
		/// <summary>
		/// The session's thumbnail. A session without a workspace, which addSession accepts, is
		/// listed and announced with a null name instead of failing.
		/// </summary>
		private EngineeringSessionThumbnail newThumbnail(IEngineeringSession session)
		{
			IEngineeringWorkspace workspace = session.getEngineeringWorkspace();
			// A null workspace gives a null name, but a workspace whose current version is null
			// would throw here.
			System.String name = (workspace == null)?(null):workspace.getCurrentVersion().getName();
			return new EngineeringSessionThumbnail(getHostname(), session.getUserContext().getUser(), session, Orb.getSingleton().getLocalPeerEndPoint(), name);
		}
		
		public System.String getHostname()
		{
			return com.renvonix.os.OSAdapter.getSingleton().getHostname();
		}
		
		public override void  initializeService()
		{
			IBusyBodyContextObject busyBody = getBusyBodyContextObject();
			try
			{
				if (busyBody != null)
				{
					// Three step weights are set up here. The first is consumed right away, the
					// second after ACIS initialization, and the third only after everything
					// succeeds.
					BusyBodyManager.start(busyBody, new int[] { 34, 33, 33 });
					BusyBodyManager.consume(busyBody);
					BusyBodyManager.setProgressText(busyBody, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_INITIALIZI_DESIGN_ENGINE"));
				}
				// The isClassInitialized guards make repeated calls skip packages that are already
				// initialized.
				if (!com.renvonix.acis.ACISPackage.isClassInitialized())
				{
					com.renvonix.acis.ACISPackage.initializeClass();
				}
				if (busyBody != null)
				{
					BusyBodyManager.consume(busyBody);
				}
				if (!com.renvonix.dcm.DCMPackage.isClassInitialized())
				{
					com.renvonix.dcm.DCMPackage.initializeClass();
					// The calculators are registered only alongside the first-time DCM
					// initialization.
					CalculatorUV.initializeClass(new com.renvonix.dcm.DCMCalculatorUV());
					CalculatorXYZ.initializeClass(new com.renvonix.dcm.DCMCalculatorXYZ());
				}
				System.String userName = com.ms.wfc.app.SystemInformation.getUserName();
				RepositoryProviderManager.getSingleton().registerFileRepositoryProvider(new com.renvonix.repository.server.FileRepository.FileRepositoryProvider(userName));
			}
			catch (System.Exception)
			{
				// On failure the indicator is terminated rather than stopped, and `throw;`
				// rethrows the original exception with its stack intact.
				if (busyBody != null)
				{
					BusyBodyManager.terminate(busyBody);
				}
				throw;
			}
			if (busyBody != null)
			{
				BusyBodyManager.consume(busyBody);
				BusyBodyManager.stop(busyBody);
				BusyBodyManager.terminate(busyBody);
			}
		}
		
		
		public virtual void  removeSession(EngineeringSession session)
		{
			// The event fires only when remove reports exactly one entry removed, so an unlisted
			// session (count 0) or a sub-session produces no event.
			if (sessions.remove(session) == 1 && session.getRootSession() == session)
			{
				EngineeringSessionThumbnail thumbnail = newThumbnail(session);
				
				setChanged();
				// Event code 1 marks removal, matching code 0 in addSession.
				notifyObservers(new EngineeringSessionFactoryEvent(1, thumbnail), false, 0, new SessionRemovedObserverFilter(this));
			}
		}
		
		
		public virtual void  setUpdateThreadBroker(IThreadBroker updateThreadBroker)
		{
			
			this.updateThreadBroker = updateThreadBroker;
		}
		
		
		public override void  shutdownService()
		{
		}
		
		public override bool getPublic()
		{
			
			return false;
		}
		
		public virtual IThreadBroker getUpdateThreadBroker()
		{
			return (updateThreadBroker);
		}
		
		public virtual long getTotalTransferSize(RepositoryReference reference, UserContext userContext)
		{
			
			return 1L;
		}
		
		private readonly SList sessions;
		
		private PropertyTree sessionsPropertyTree;
		
		private IThreadBroker updateThreadBroker;
		
		public class SessionAddedObserverFilter:BinaryPredicate
		{
			public SessionAddedObserverFilter(EngineeringSessionFactory enclosing_ref)
			{
				enclosingFactory = enclosing_ref;
				if (enclosing_ref == null)
					ObjectImpl.getClass(enclosing_ref);
			}
			
			public virtual bool execute(System.Object observer, System.Object argument)
			{
				// Delivers to every observer except ServicesMonitor instances, and ignores the
				// argument.
				return !(observer is ServicesMonitor);
			}
			
			private EngineeringSessionFactory enclosingFactory;
		}
		
		
		public class SessionRemovedObserverFilter:BinaryPredicate
		{
			public SessionRemovedObserverFilter(EngineeringSessionFactory enclosing_ref)
			{
				enclosingFactory = enclosing_ref;
				if (enclosing_ref == null)
					ObjectImpl.getClass(enclosing_ref);
			}
			
			public virtual bool execute(System.Object observer, System.Object argument)
			{
				// Same rule as the added-session filter.
				return !(observer is ServicesMonitor);
			}
			
			private EngineeringSessionFactory enclosingFactory;
		}
	}
}
