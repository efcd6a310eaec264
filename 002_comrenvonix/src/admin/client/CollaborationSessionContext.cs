/*
 * Keeps the client's list of collaboration sessions as a map from each session thumbnail to its
 * live CollaborationContext, or to a marker object when no context exists. Session add, update and
 * remove calls and context creation edit the map and then call noteChanges. Contexts observed by
 * this object send updates, and the router passes context terminate events on to
 * onContextTerminateEvent. A CHAT orb event that arrives while the orb mode is 0 empties the map.
 * Callers reach one shared instance, created on first use, through getSingleton.
 */
namespace com.renvonix.admin.client
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;

	using com.renvonix.client;
	using com.renvonix.net;
	using com.renvonix.net.collaboration;
	using com.renvonix.collaboration;
	using com.renvonix.collaboration.client;
	using com.renvonix.utils;

	[JavaInterfaces("3;com/renvonix/utils/IAutoSingleton;com/renvonix/net/IOrbEventSubscriber;com/renvonix/utils/IExtendedObserver;")]
	public sealed class CollaborationSessionContext : ExtendedObservable, IAutoSingleton, IOrbEventSubscriber, IExtendedObserver
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x800A)]
		static private java.lang.Class classLock = java.lang.Class.FromType(typeof(CollaborationSessionContext));
		public const int ACTIVE = 1;
		public const int INACTIVE = 2;
		public const int LEADER = 4;
		public const int NOT_LEADER = 8;
		public const int CHAT = 16;
		public const int NOT_CHAT = 32;
		/// <summary>
		/// Equals 63, with every filter bit set, so getCollaborationSessions skips no thumbnail.
		/// </summary>
		public const int ALL_SESSIONS = 1|2|4|8|16|32;
		static CollaborationSessionContext singleton;
		/// <summary>
		/// Stored for a known session that has no context, so the map value is never null and the
		/// null checks in the add, remove and update methods still find the entry.
		/// </summary>
		static readonly System.Object CONTEXT_NOT_PRESENT = new System.Object();
		readonly Router updateRouter;
		readonly HashMap thumbnailToContextMap;

		private CollaborationSessionContext()
		{
			this.updateRouter = new Router();
			this.thumbnailToContextMap = new HashMap();
			ApplicationContext.getSingleton().registerAutoSingleton(this);
			Orb.getSingleton().subscribeToEvents(this, CHAT, null);
			// Terminate events that arrive through update are passed to ContextTerminateConnector,
			// which calls onContextTerminateEvent.
			updateRouter.registerConnector(java.lang.Class.FromType(typeof(ContextTerminateEvent)),
				new ContextTerminateConnector(this));
		}

		public void selfDestruct()
		{
			// Clearing the field lets the next getSingleton call build a fresh instance.
			CollaborationSessionContext.singleton = null;
		}

		public void onOrbEvent(OrbEvent event1)
		{
			int type = event1.type;
			if (type == CHAT)
			{
				if (Orb.getSingleton().getMode() == 0)
				{
					lock (this)
					{
						// Iterates over a copy because onRemoveCollaborationSession removes
						// entries from the map while the loop runs.
						HashMap clone = ((HashMap)(this.thumbnailToContextMap.MemberwiseClone()));
						java.util.Enumeration collectionIterator = clone.keys();
						while (collectionIterator.hasMoreElements())
						{
							CollaborationSessionThumbnail thumbnail = ((CollaborationSessionThumbnail)(collectionIterator.nextElement()));
							this.onRemoveCollaborationSession(thumbnail);
						}
					}
				}
			}
		}

		public void update(ExtendedObservable sender, System.Object argument)
		{
			this.updateRouter.execute(argument, sender);
		}


		public bool wantUpdate(ExtendedObservable sender, System.Object argument)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		static public CollaborationSessionContext getSingleton()
		{
			lock (classLock)
			{
				if (CollaborationSessionContext.singleton == null)
				{
					CollaborationSessionContext.singleton = new CollaborationSessionContext();
				}
				return CollaborationSessionContext.singleton;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		static public void initializeClass()
		{
			lock (classLock)
			{
				if (CollaborationSessionContext.singleton == null)
				{
					CollaborationSessionContext.singleton = new CollaborationSessionContext();
				}
			}
		}

		/// <summary>
		/// A thumbnail is kept only when the filter has the bit for each of its traits: ACTIVE or
		/// INACTIVE by whether it has a context, LEADER or NOT_LEADER by isLeader, and CHAT or
		/// NOT_CHAT by its IsChat property; for example, a filter of 1|4|16|32 = 53 returns only
		/// sessions whose context reports isLeader, chat or not.
		/// </summary>
		public Sequence getCollaborationSessions(int filter)
		{
			com.fenvovio.jgl.Array sessions = new com.fenvovio.jgl.Array();
			ForwardIterator iterator = this.thumbnailToContextMap.begin();
			while (!iterator.atEnd())
			{
				Pair pair = ((Pair)(iterator.get()));
				CollaborationSessionThumbnail thumbnail = ((CollaborationSessionThumbnail)(pair.first));
				CollaborationContext context = !(pair.second is CollaborationContext) ? null : ((CollaborationContext)(pair.second));
				// Each empty branch skips the thumbnail, and the final else adds it.
				if (context != null && ((filter & ACTIVE) == 0))
				{
				}
				else if (context == null && ((filter & INACTIVE) == 0))
				{
				}
				else if (context != null && context.isLeader() && ((filter & LEADER) == 0))
				{
				}
				else if ((context == null || !context.isLeader()) && ((filter & NOT_LEADER) == 0))
				{
				}
				else if (java.lang.Boolean.TRUE.Equals(thumbnail.properties.get("IsChat")) && ((filter & CHAT) == 0))
				{
				}
				else if (!java.lang.Boolean.TRUE.Equals(thumbnail.properties.get("IsChat")) && ((filter & NOT_CHAT) == 0))
				{
				}
				else
				{
					sessions.add(thumbnail);
				}
				iterator.advance();
			}
			return sessions;
		}

		public CollaborationContext getCollaborationContextForThumbnail(CollaborationSessionThumbnail thumbnail)
		{
			// For a session that has no context, get returns the marker object, and the type test
			// turns it into null.
			Object context = this.thumbnailToContextMap.get(thumbnail);
			return !(context is CollaborationContext) ? null : ((CollaborationContext)(context));
		}

		public void noteCollaborationContextCreated(CollaborationSessionThumbnail thumbnail, CollaborationContext collaborationContext)
		{
			// Observing the context lets its terminate event reach update.
			collaborationContext.addObserver(this);
			this.thumbnailToContextMap.put(thumbnail, collaborationContext);
			this.noteChanges(thumbnail);
		}

		public void onAddCollaborationSession(CollaborationSessionThumbnail thumbnail, bool isInitializationEvent)
		{
			// A repeated add for a thumbnail already in the map does nothing, and initialization
			// adds raise no alert.
			if (this.thumbnailToContextMap.get(thumbnail) == null)
			{
				this.thumbnailToContextMap.put(thumbnail, CollaborationSessionContext.CONTEXT_NOT_PRESENT);
				this.noteChanges(thumbnail);
				if (!isInitializationEvent)
				{
					ClientContext.getSingleton().issueClientAlert(new CollaborationAlert(thumbnail));
				}
			}
		}

		public void onRemoveCollaborationSession(CollaborationSessionThumbnail thumbnail)
		{
			if (this.thumbnailToContextMap.get(thumbnail) != null)
			{
				this.thumbnailToContextMap.remove(thumbnail);
				this.noteChanges(thumbnail);
			}
		}

		public void onUpdateCollaborationSession(CollaborationSessionThumbnail thumbnail)
		{
			if (this.thumbnailToContextMap.get(thumbnail) != null)
			{
				// Removing the entry and putting it back keeps its value, which is either the
				// context or the marker.
				System.Object context = this.thumbnailToContextMap.remove(thumbnail);
				this.thumbnailToContextMap.put(thumbnail, context);
				this.noteChanges(thumbnail);
			}
		}

		private void onContextTerminateEvent(CollaborationContext collaborationContext)
		{
			ForwardIterator iterator = this.thumbnailToContextMap.begin();
			while (!iterator.atEnd())
			{
				Pair pair = ((Pair)(iterator.get()));
				if (pair.second.Equals(collaborationContext))
				{
					CollaborationSessionThumbnail thumbnail = ((CollaborationSessionThumbnail)(pair.first));
					// When the current user leads the session, the entry is dropped; otherwise it
					// goes back to the marker and still shows as inactive.
					if (thumbnail.leaderUser.Equals(ClientContext.getSingleton().getUserContext().getUser()))
					{
						this.thumbnailToContextMap.remove(pair.first);
					}
					else
					{
						this.thumbnailToContextMap.put(pair.first, CollaborationSessionContext.CONTEXT_NOT_PRESENT);
					}
					this.noteChanges(pair.first);
					// Only the first entry that holds this context is handled, and the loop ends
					// right after the map changes.
					break;
				}
				iterator.advance();
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(0x408005)]
		public override System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(0x20)]
		[InnerAttribute]
		public class ContextTerminateConnector : IRouteConnector
		{
			[JavaFlags(0x8002)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private CollaborationSessionContext owner;

			public virtual void execute(System.Object @object, System.Object argument)
			{
				// The router's execute is called with the event first and the sender second, so
				// argument is the CollaborationContext that sent the terminate event.
				this.owner.onContextTerminateEvent(((CollaborationContext)argument));
			}

			public ContextTerminateConnector(CollaborationSessionContext context)
			{
				this.owner = context;
				if (context == null)
				{
					ObjectImpl.getClass(context);
				}
			}

			[JavaFlags(0x408005)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(0x408001)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
