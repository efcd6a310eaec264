/*
 * Fans client notifications out to the singleton contexts for repositories, collaboration
 * sessions, the mailbox and user status. The constructor registers one nested connector per event
 * class with the Router base. execute accepts an array of ClientEvent and hands each element to
 * the base Router's execute. Each connector casts the object it receives to its event class,
 * switches on the event's type code where there is one, and calls a private router method. That
 * method forwards to the matching context only while ApplicationContext.isClassInitialized()
 * returns true.
 */
namespace com.renvonix.client
{
	using CollaborationSessionContext = com.renvonix.admin.client.CollaborationSessionContext;
	using UserStatusContext = com.renvonix.admin.client.UserStatusContext;
	using RepositoryContext = com.renvonix.repository.client.RepositoryContext;
	using MailboxContext = com.renvonix.messaging.client.MailboxContext;
	using Router = com.renvonix.utils.Router;
	using IRouteConnector = com.renvonix.utils.IRouteConnector;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	
	/// <summary>
	/// Sealed router whose nested connectors reach its private handlers through the reference each
	/// one holds.
	/// </summary>
	public sealed class ClientNotificationRouter:Router
	{
		/// <summary>
		/// Registers eight connectors, each keyed by the same class its execute casts to, so the
		/// key and the cast must stay in step. A new event kind needs both a connector class and a
		/// registration here.
		/// </summary>
		public ClientNotificationRouter()
		{
			
			registerConnector(java.lang.Class.FromType(typeof(com.renvonix.admin.ClientRepositoryEvent)), new RepositoryEventConnector(this));
			
			registerConnector(java.lang.Class.FromType(typeof(com.renvonix.admin.ClientCollaborationSessionEvent)), new CollaborationSessionEventConnector(this));
			
			registerConnector(java.lang.Class.FromType(typeof(com.renvonix.messaging.UserMessageReceivedEvent)), new UserMessageConnector(this));
			
			registerConnector(java.lang.Class.FromType(typeof(com.renvonix.messaging.RepositoryMessageReceivedEvent)), new RepositoryMessageConnector(this));
			
			registerConnector(java.lang.Class.FromType(typeof(com.renvonix.admin.UserStatusEvent)), new UserStatusConnector(this));
			
			registerConnector(java.lang.Class.FromType(typeof(com.renvonix.admin.ClientCalendarEvent)), new CalendarEventConnector(this));
			
			registerConnector(java.lang.Class.FromType(typeof(com.renvonix.admin.ClientRenvonixAssistantEvent)), new AssistantEventConnector(this));
			
			registerConnector(java.lang.Class.FromType(typeof(com.renvonix.admin.ClientInitializationEvent)), new InitializationEventConnector(this));
		}
		
		/// <summary>
		/// Unwraps a batch: for a ClientEvent array, each element is passed to the base execute one
		/// at a time, in array order. An empty array routes nothing.
		/// </summary>
		public override bool execute(System.Object @event)
		{
			
			if (@event is com.renvonix.admin.ClientEvent[])
			{
				
				com.renvonix.admin.ClientEvent[] events = (com.renvonix.admin.ClientEvent[]) @event;
				
				for (int i = 0; i < events.Length; i++)
				{
					base.execute(events[i]);
				}
				
				return true;
			}
			
			// Anything that is not a ClientEvent array is not routed, including null, which fails
			// the is-test. The result is true either way, so callers cannot tell the two paths
			// apart by it.
			return true;
		}
		
		private void  onAddCollaborationSession(com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, bool isInitializationEvent)
		{
			
			// Every handler in this class has this guard: when isClassInitialized() returns false,
			// the notification is dropped here, with no queueing or retry.
			if (ApplicationContext.isClassInitialized())
			{
				CollaborationSessionContext.getSingleton().onAddCollaborationSession(thumbnail, isInitializationEvent);
			}
		}
		
		/// <summary>
		/// isInitializationEvent is passed through unchanged. Of the repository handlers, only the
		/// add path carries it.
		/// </summary>
		private void  onAddRepository(com.renvonix.repository.DesignRepositoryThumbnail thumbnail, bool isInitializationEvent)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				RepositoryContext.getSingleton().onAddRepository(thumbnail, isInitializationEvent);
			}
		}
		
		/// <summary>
		/// The three assistant handlers all forward to UserStatusContext, each with the event's
		/// availableGroups array.
		/// </summary>
		private void  onAssistantUpdate(com.renvonix.admin.RenvonixAssistant[] renvonixAssistants)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				UserStatusContext.getSingleton().onAssistantAvailability(renvonixAssistants);
			}
		}
		
		private void  onAssistantReset(com.renvonix.admin.RenvonixAssistant[] renvonixAssistants)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				UserStatusContext.getSingleton().onAssistantReset(renvonixAssistants);
			}
		}
		
		/// <summary>
		/// status is the raw int from the event and is not checked here.
		/// </summary>
		private void  onAssistantStatus(com.renvonix.admin.RenvonixAssistant[] renvonixAssistants, int status)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				UserStatusContext.getSingleton().onAssistantStatus(renvonixAssistants, status);
			}
		}
		
		/// <summary>
		/// Calendar notifications also go to UserStatusContext, not to a calendar-specific context.
		/// </summary>
		private void  onCalendar(com.renvonix.admin.UserCalendar calendar)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				UserStatusContext.getSingleton().onCalendar(calendar);
			}
		}
		
		private void  onCalendarEvent(com.renvonix.admin.CalendarEvent calendarEvent)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				UserStatusContext.getSingleton().onCalendarEvent(calendarEvent);
			}
		}
		
		/// <summary>
		/// reminderIndex is forwarded as received, with no range check against the event's
		/// reminders.
		/// </summary>
		private void  onCalendarReminder(com.renvonix.admin.CalendarEvent calendarEvent, int reminderIndex)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				UserStatusContext.getSingleton().onCalendarReminder(calendarEvent, reminderIndex);
			}
		}
		
		/// <summary>
		/// RepositoryContext is the only context this path notifies about client initialization.
		/// </summary>
		private void  onClientInitialized()
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				RepositoryContext.getSingleton().onClientInitialized();
			}
		}
		
		private void  onRemoveCollaborationSession(com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				CollaborationSessionContext.getSingleton().onRemoveCollaborationSession(thumbnail);
			}
		}
		
		private void  onRenameRepository(com.renvonix.repository.DesignRepositoryThumbnail thumbnail)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				RepositoryContext.getSingleton().onRenameRepository(thumbnail);
			}
		}
		
		/// <summary>
		/// Reached from ClientRepositoryEvent type 2, the only repository case whose argument is an
		/// ItemThumbnail rather than a DesignRepositoryThumbnail.
		/// </summary>
		private void  onRepositoryAddItem(com.renvonix.repository.ItemThumbnail itemThumbnail)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				RepositoryContext.getSingleton().onAddItem(itemThumbnail);
			}
		}
		
		private void  onUpdateCollaborationSession(com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				CollaborationSessionContext.getSingleton().onUpdateCollaborationSession(thumbnail);
			}
		}
		
		/// <summary>
		/// User messages and repository messages come in as separate event classes. Both end up in
		/// MailboxContext, but through different methods.
		/// </summary>
		private void  onUserMessageReceived(com.renvonix.messaging.Message message)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				MailboxContext.getSingleton().onUserMessageReceived(message);
			}
		}
		
		private void  onRepositoryMessageReceived(com.renvonix.messaging.Message message)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				MailboxContext.getSingleton().onRepositoryMessageReceived(message);
			}
		}
		
		private void  onRemoveRepository(com.renvonix.repository.DesignRepositoryThumbnail thumbnail)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				RepositoryContext.getSingleton().onRemoveRepository(thumbnail);
			}
		}
		
		/// <summary>
		/// The whole status array is forwarded as one call, not element by element.
		/// </summary>
		private void  onUserStatusUpdate(com.renvonix.admin.UserStatus[] userStatusList, bool isInitializationEvent)
		{
			
			if (ApplicationContext.isClassInitialized())
			{
				UserStatusContext.getSingleton().onUserStatusUpdate(userStatusList, isInitializationEvent);
			}
		}
		
		public class RepositoryEventConnector:IRouteConnector
		{
			/// <summary>
			/// Set once in the constructor. It gives this nested class access to the router's
			/// private handlers.
			/// </summary>
			private ClientNotificationRouter router;
			public virtual void  execute(System.Object @object, System.Object argument)
			{
				
				// An object of another class throws InvalidCastException here. The second execute
				// parameter is not read by any connector in this class.
				com.renvonix.admin.ClientRepositoryEvent clientRepositoryEvent = (com.renvonix.admin.ClientRepositoryEvent) @object;
				
				// Type codes: 0 adds, 1 removes, 2 adds an item, 3 renames. Any other value does
				// nothing.
				switch (clientRepositoryEvent.type)
				{
					
					case 0: 
						// argument is untyped, and its expected class depends on the type code. If
						// the wrong class arrives, this cast throws InvalidCastException instead
						// of routing.
						router.onAddRepository((com.renvonix.repository.DesignRepositoryThumbnail) clientRepositoryEvent.argument, clientRepositoryEvent.isInitializationEvent);
						break;
					
					case 1: 
						router.onRemoveRepository((com.renvonix.repository.DesignRepositoryThumbnail) clientRepositoryEvent.argument);
						break;
					
					case 2: 
						router.onRepositoryAddItem((com.renvonix.repository.ItemThumbnail) clientRepositoryEvent.argument);
						break;
					
					case 3: 
						router.onRenameRepository((com.renvonix.repository.DesignRepositoryThumbnail) clientRepositoryEvent.argument);
						break;
					}
			}
			
			public RepositoryEventConnector(ClientNotificationRouter enclosingInstance)
			{
				this.router = enclosingInstance;
			}
		}
		
		public class CollaborationSessionEventConnector:IRouteConnector
		{
			private ClientNotificationRouter router;
			public virtual void  execute(System.Object @object, System.Object argument)
			{
				
				com.renvonix.admin.ClientCollaborationSessionEvent clientCollaborationSessionEvent = (com.renvonix.admin.ClientCollaborationSessionEvent) @object;
				
				// Type codes: 0 adds, 1 removes, 2 updates, and other codes are ignored. thumbnail
				// is read directly without a cast, and only the add case passes
				// isInitializationEvent.
				switch (clientCollaborationSessionEvent.type)
				{
					
					case 0: 
						router.onAddCollaborationSession(clientCollaborationSessionEvent.thumbnail, clientCollaborationSessionEvent.isInitializationEvent);
						break;
					
					case 1: 
						router.onRemoveCollaborationSession(clientCollaborationSessionEvent.thumbnail);
						break;
					
					case 2: 
						router.onUpdateCollaborationSession(clientCollaborationSessionEvent.thumbnail);
						break;
					}
			}
			
			public CollaborationSessionEventConnector(ClientNotificationRouter enclosingInstance)
			{
				this.router = enclosingInstance;
			}
		}
		
		public class UserMessageConnector:IRouteConnector
		{
			private ClientNotificationRouter router;
			public virtual void  execute(System.Object @object, System.Object argument)
			{
				
				com.renvonix.messaging.UserMessageReceivedEvent userMessageReceivedEvent = (com.renvonix.messaging.UserMessageReceivedEvent) @object;
				
				// There is no type switch, so every UserMessageReceivedEvent reaches the mailbox,
				// subject to the initialization guard.
				router.onUserMessageReceived(userMessageReceivedEvent.message);
			}
			
			public UserMessageConnector(ClientNotificationRouter enclosingInstance)
			{
				this.router = enclosingInstance;
			}
		}
		
		public class RepositoryMessageConnector:IRouteConnector
		{
			private ClientNotificationRouter router;
			public virtual void  execute(System.Object @object, System.Object argument)
			{
				
				com.renvonix.messaging.RepositoryMessageReceivedEvent repositoryMessageReceivedEvent = (com.renvonix.messaging.RepositoryMessageReceivedEvent) @object;
				
				// Mirrors the user message connector but reaches MailboxContext through
				// onRepositoryMessageReceived.
				router.onRepositoryMessageReceived(repositoryMessageReceivedEvent.message);
			}
			
			public RepositoryMessageConnector(ClientNotificationRouter enclosingInstance)
			{
				this.router = enclosingInstance;
			}
		}
		
		public class UserStatusConnector:IRouteConnector
		{
			private ClientNotificationRouter router;
			public virtual void  execute(System.Object @object, System.Object argument)
			{
				
				com.renvonix.admin.UserStatusEvent userStatusEvent = (com.renvonix.admin.UserStatusEvent) @object;
				
				// Only type 0 is handled, so any other code is dropped without effect.
				switch (userStatusEvent.type)
				{
					
					case 0: 
						router.onUserStatusUpdate(userStatusEvent.userStatusList, userStatusEvent.isInitializationEvent);
						break;
					}
			}
			
			public UserStatusConnector(ClientNotificationRouter enclosingInstance)
			{
				this.router = enclosingInstance;
			}
		}
		
		public class CalendarEventConnector:IRouteConnector
		{
			private ClientNotificationRouter router;
			public virtual void  execute(System.Object @object, System.Object argument)
			{
				
				com.renvonix.admin.ClientCalendarEvent clientCalendarEvent = (com.renvonix.admin.ClientCalendarEvent) @object;
				
				// Type 0 forwards the calendar, type 1 a single calendar event, and type 2 that
				// event plus reminderIndex. Other codes are ignored.
				switch (clientCalendarEvent.type)
				{
					
					case 0: 
						router.onCalendar(clientCalendarEvent.calendar);
						break;
					
					case 1: 
						router.onCalendarEvent(clientCalendarEvent.calendarEvent);
						break;
					
					case 2: 
						router.onCalendarReminder(clientCalendarEvent.calendarEvent, clientCalendarEvent.reminderIndex);
						break;
					}
			}
			
			public CalendarEventConnector(ClientNotificationRouter enclosingInstance)
			{
				this.router = enclosingInstance;
			}
		}
		
		public class AssistantEventConnector:IRouteConnector
		{
			private ClientNotificationRouter router;
			public virtual void  execute(System.Object @object, System.Object argument)
			{
				
				com.renvonix.admin.ClientRenvonixAssistantEvent clientRenvonixAssistantEvent = (com.renvonix.admin.ClientRenvonixAssistantEvent) @object;
				
				// Codes start at 1: a type of 0, or anything above 3, reaches no handler. All
				// three cases pass availableGroups, and type 3 also passes status.
				switch (clientRenvonixAssistantEvent.type)
				{
					
					case 1: 
						router.onAssistantUpdate(clientRenvonixAssistantEvent.availableGroups);
						break;
					
					case 2: 
						router.onAssistantReset(clientRenvonixAssistantEvent.availableGroups);
						break;
					
					case 3: 
						router.onAssistantStatus(clientRenvonixAssistantEvent.availableGroups, clientRenvonixAssistantEvent.status);
						break;
					}
			}
			
			public AssistantEventConnector(ClientNotificationRouter enclosingInstance)
			{
				this.router = enclosingInstance;
			}
		}
		
		public class InitializationEventConnector:IRouteConnector
		{
			private ClientNotificationRouter router;
			public virtual void  execute(System.Object @object, System.Object argument)
			{
				
				// The incoming object is neither cast nor read, so any object routed here triggers
				// onClientInitialized.
				router.onClientInitialized();
			}
			
			public InitializationEventConnector(ClientNotificationRouter enclosingInstance)
			{
				this.router = enclosingInstance;
			}
		}
	} // end of class ClientNotificationRouter
} // end of namespace com.renvonix.client
