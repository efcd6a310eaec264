/*
 * Holds the registered object, link and event classes of one web and serves as its locked entry
 * point. The constructor indexes each class array by integer ID in its own HashMap, refusing
 * duplicate IDs, and places the caller's event classes after WebEventClass.WELL_KNOWN_EVENTS. Each
 * public operation turns class IDs into class objects through getObjectClass or getLinkClass,
 * finds the WebObjects by key component and key, and hands the work to them, so an unknown class
 * ID surfaces as ObjectWebException. runEvent logs a one-line description of an event and then
 * dispatches it through the event tree that registerEventHooks fills.
 */
namespace com.renvonix.objectWeb
{
	
	//----- PACKAGE "com.renvonix.objectWeb" ------------------------------
	public class ObjectWeb:ObjectWebComponent
	{
		/// <summary>
		/// The top eight bits of a qualifier are reserved: addObject and setLink reject a
		/// qualifier, and setLinkQualifier and setObjectQualifier reject a mask, that touches them,
		/// with error 7. Example: 0x01000001 fails because bit 24 is set, while 0x00FFFFFF passes.
		/// </summary>
		public const int QUALIFIER_RESERVED_MASK = unchecked((int) (0xFF000000));
		/// <summary>
		/// Receives the text built by runEvent for each event; when the constructor is given null,
		/// it is a handler bound by name to onDefaultLog, which ignores the message.
		/// </summary>
		private readonly WebLogEventHandler logEventHandler;
		private readonly WebObjectClass[] objectClasses;
		private readonly WebLinkClass[] linkClasses;
		private readonly WebEventClass[] eventClasses;
		/// <summary>
		/// The three maps key class objects by their ID wrapped in java.lang.Integer and are filled
		/// only by the constructor.
		/// </summary>
		private readonly com.fenvovio.jgl.HashMap classIDToObjectClassMap;
		private readonly com.fenvovio.jgl.HashMap classIDToLinkClassMap;
		private readonly com.fenvovio.jgl.HashMap classIDToEventClassMap;
		/// <summary>
		/// Holds the registered event hooks and supplies the root node that runEvent starts
		/// dispatch from.
		/// </summary>
		private readonly WebEventTree eventTree;
		/// <summary>
		/// Starts false; this class only stores it through setEventsEnabled and reports it through
		/// getEventsEnabled.
		/// </summary>
		private bool areEventsEnabled;

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public ObjectWeb(WebObjectClass[] objectClasses, WebLinkClass[] linkClasses, WebEventClass[] eventClasses, WebLogEventHandler logEventHandler)
		{
			classIDToObjectClassMap = new com.fenvovio.jgl.HashMap();
			classIDToLinkClassMap = new com.fenvovio.jgl.HashMap();
			classIDToEventClassMap = new com.fenvovio.jgl.HashMap();
			eventTree = new WebEventTree();
			
				// The caller's array is kept as given, and its classes are registered in array
				// order.
				this.objectClasses = objectClasses;
			for (int i = 0; i < objectClasses.Length; i++)
			{
				WebObjectClass webObjectClass = objectClasses[i];
				java.lang.Integer integerObjectClassID = new java.lang.Integer(webObjectClass.objectClassID);
				// A second object class with the same ID fails with error 4, carrying the ID as
				// the extended value.
				assert(classIDToObjectClassMap.get(integerObjectClassID) == null, "<init>", 4, integerObjectClassID);
				classIDToObjectClassMap.put(integerObjectClassID, webObjectClass);
				// Each object class receives a reference back to this web while construction is
				// still running.
				webObjectClass.setObjectWeb(this);
			}
			this.linkClasses = linkClasses;
			for (int i = 0; i < linkClasses.Length; i++)
			{
				WebLinkClass linkClass = linkClasses[i];
				java.lang.Integer integerLinkClassID = new java.lang.Integer(linkClass.linkClassID);
				// Duplicate link class IDs fail with error 5, carrying the ID.
				assert(classIDToLinkClassMap.get(integerLinkClassID) == null, "<init>", 5, integerLinkClassID);
				classIDToLinkClassMap.put(integerLinkClassID, linkClass);
			}
			// Well-known events come first, so a caller event class that reuses one of their IDs
			// fails the duplicate check below with error 6.
			com.fenvovio.jgl.Array allEventClasses = new com.fenvovio.jgl.Array(WebEventClass.WELL_KNOWN_EVENTS);
			for (int i = 0; i < eventClasses.Length; i++)
			{
				allEventClasses.add(eventClasses[i]);
			}
			int length = allEventClasses.size();
			if (length < 0)
				throw new java.lang.NegativeArraySizeException();
			// Copies the combined list into an array of exactly its size.
			this.eventClasses = new WebEventClass[length];
			allEventClasses.copyTo(this.eventClasses);
			for (int i = 0; i < this.eventClasses.Length; i++)
			{
				WebEventClass webEventClass = this.eventClasses[i];
				java.lang.Integer integerEventClassID = new java.lang.Integer(webEventClass.eventClassID);
				assert(classIDToEventClassMap.get(integerEventClassID) == null, "<init>", 6, integerEventClassID);
				classIDToEventClassMap.put(integerEventClassID, webEventClass);
			}
			this.logEventHandler = (logEventHandler == null ? new WebLogEventHandler(this, "onDefaultLog") : logEventHandler);
		}
		/// <summary>
		/// Writes each class's static instance counter to standard output, one line per class.
		/// </summary>
		public static void printProfilingInfo()
		{
			java.lang.System.@out.println("***** ObjectWeb Profiling ***************************************");
			java.lang.System.@out.println("WebObjectClass instance count            = " + WebObjectClass.getInstanceCount());
			java.lang.System.@out.println("WebObject instance count                 = " + WebObject.getInstanceCount());
			java.lang.System.@out.println("ObjectLink instance count                = " + ObjectLink.getInstanceCount());
			java.lang.System.@out.println("WebEvent instance count                  = " + WebEvent.getInstanceCount());
			java.lang.System.@out.println("WebEventPath instance count              = " + WebEventPath.getInstanceCount());
			java.lang.System.@out.println("WebEventClass instance count             = " + WebEventClass.getInstanceCount());
			java.lang.System.@out.println("WebObjectKey instance count              = " + WebObjectKey.getInstanceCount());
			java.lang.System.@out.println("WebObjectComponentClass instance count   = " + WebObjectComponentClass.getInstanceCount());
			java.lang.System.@out.println("WebEventPathNode instance count          = " + WebEventPathNode.getInstanceCount());
			java.lang.System.@out.println("WebLinkClass instance count              = " + WebLinkClass.getInstanceCount());
			java.lang.System.@out.println("WebObjectKeyProducer instance count      = " + WebObjectKeyProducer.getInstanceCount());
			java.lang.System.@out.println("WebEventTree instance count              = " + WebEventTree.getInstanceCount());
			java.lang.System.@out.println("*****************************************************************");
		}
		/// <summary>
		/// MethodImplOptions.Synchronized locks this instance for the whole call, so the public
		/// operations marked with it run one at a time per web; the lookup helpers from
		/// getEventClass on lack the attribute.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void addObject(int objectClassID, System.Object[] components, int qualifier)
		{
			// A qualifier with any reserved top-byte bit set fails with error 7 before the class
			// is looked up.
			assert((qualifier & unchecked(unchecked(QUALIFIER_RESERVED_MASK))) == 0, "addObject", 7);
			WebObjectClass webObjectClass = getObjectClass(objectClassID);
			webObjectClass.addObject(components, qualifier);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual bool doesObjectExist(int objectClassID, int keyComponentID, System.Object key)
		{
			WebObjectClass objectClass = getObjectClass(objectClassID);
			bool objectExists = objectClass.doesObjectExist(keyComponentID, key);
			return objectExists;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual bool doesLinkExist(int fromObjectClassID, int fromKeyComponentID, System.Object fromKey, int toObjectClassID, int toKeyComponentID, System.Object toKey, int linkClassID)
		{
			// Both classes are resolved before either key lookup, so an unknown class ID fails
			// with error 8 first.
			WebObjectClass fromObjectClass = getObjectClass(fromObjectClassID);
			WebObjectClass toObjectClass = getObjectClass(toObjectClassID);
			WebObject fromObject = fromObjectClass.getObject(fromKeyComponentID, fromKey);
			WebObject toObject = toObjectClass.getObject(toKeyComponentID, toKey);
			bool linkExists = fromObject.doesLinkExist(toObject, linkClassID);
			return linkExists;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void fireEvent(int fromObjectClassID, int fromKeyComponentID, System.Object fromKey, int eventClassID, System.Object eventData)
		{
			WebObjectClass fromObjectClass = getObjectClass(fromObjectClassID);
			WebObject fromObject = fromObjectClass.getObject(fromKeyComponentID, fromKey);
			// The event starts at this one object with a null peer.
			fromObject.fireEvent(eventClassID, null, -1, -1, 0, eventData);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void fireEventToAll(int fromObjectClassID, int eventClassID, System.Object eventData)
		{
			WebObjectClass fromObjectClass = getObjectClass(fromObjectClassID);
			fromObjectClass.fireEventToAll(eventClassID, eventData);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual System.Object getObjectComponent(int objectClassID, int keyComponentID, System.Object key, int componentID)
		{
			WebObjectClass objectClass = getObjectClass(objectClassID);
			System.Object componentValue = objectClass.getObjectComponent(keyComponentID, key, componentID);
			return componentValue;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual System.Object[] getObjectComponents(int objectClassID, int componentID)
		{
			WebObjectClass objectClass = getObjectClass(objectClassID);
			System.Object[] componentValues = objectClass.getObectComponents(componentID);
			return componentValues;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual int getObjectCount(int objectClassID)
		{
			WebObjectClass objectClass = getObjectClass(objectClassID);
			int objectCount = objectClass.getObjectCount();
			return objectCount;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual int getObjectQualifier(int objectClassID, int keyComponentID, System.Object key)
		{
			WebObjectClass objectClass = getObjectClass(objectClassID);
			WebObject webObject = objectClass.getObject(keyComponentID, key);
			int objectQualifier = webObject.getQualifier();
			return objectQualifier;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void removeLink(int fromObjectClassID, int fromKeyComponentID, System.Object fromKey, int toObjectClassID, int toKeyComponentID, System.Object toKey, int linkClassID)
		{
			WebObjectClass fromObjectClass = getObjectClass(fromObjectClassID);
			// Both classes and both objects are resolved, then the source object is asked to drop
			// its link of that class to the target.
			WebObjectClass toObjectClass = getObjectClass(toObjectClassID);
			WebObject fromObject = fromObjectClass.getObject(fromKeyComponentID, fromKey);
			WebObject toObject = toObjectClass.getObject(toKeyComponentID, toKey);
			fromObject.removeLink(toObject, linkClassID);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void removeLinksToClass(int fromObjectClassID, int fromKeyComponentID, System.Object fromKey, int toObjectClassID)
		{
			WebObjectClass fromObjectClass = getObjectClass(fromObjectClassID);
			// The target class is resolved only so an unknown toObjectClassID fails with error 8;
			// the removal itself works from the source object and the class ID.
			WebObjectClass toObjectClass = getObjectClass(toObjectClassID);
			WebObject fromObject = fromObjectClass.getObject(fromKeyComponentID, fromKey);
			fromObject.removeLinksToClass(toObjectClassID);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void removeObject(int objectClassID, int keyComponentID, System.Object key)
		{
			WebObjectClass objectClass = getObjectClass(objectClassID);
			objectClass.removeObject(keyComponentID, key);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void runSpider(int objectClassID, int keyComponentID, System.Object key, WebSpider spider)
		{
			WebObjectClass objectClass = getObjectClass(objectClassID);
			WebObject webObject = objectClass.getObject(keyComponentID, key);
			webObject.runSpider(spider);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  setEventsEnabled(bool enable)
		{
			areEventsEnabled = enable;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void setLink(int fromObjectClassID, int fromKeyComponentID, System.Object fromKey, int toObjectClassID, int toKeyComponentID, System.Object toKey, int linkClassID, int linkQualifier)
		{
			assert((linkQualifier & unchecked(unchecked(QUALIFIER_RESERVED_MASK))) == 0, "setLink", 7);
			// Resolving the link class first makes an unknown linkClassID fail with error 9 before
			// any object lookup.
			WebLinkClass linkClass = getLinkClass(linkClassID);
			WebObjectClass fromObjectClass = getObjectClass(fromObjectClassID);
			WebObjectClass toObjectClass = getObjectClass(toObjectClassID);
			WebObject fromObject = fromObjectClass.getObject(fromKeyComponentID, fromKey);
			WebObject toObject = toObjectClass.getObject(toKeyComponentID, toKey);
			fromObject.setLink(toObject, linkClassID, linkQualifier);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void setLinkQualifier(int fromObjectClassID, int fromKeyComponentID, System.Object fromKey, int toObjectClassID, int toKeyComponentID, System.Object toKey, int linkClassID, int mask, int value)
		{
			// Only the mask is checked against the reserved bits here; value is passed on
			// unchanged.
			assert((mask & unchecked(unchecked(QUALIFIER_RESERVED_MASK))) == 0, "setLinkQualifier", 7);
			WebObjectClass fromObjectClass = getObjectClass(fromObjectClassID);
			WebObjectClass toObjectClass = getObjectClass(toObjectClassID);
			WebObject fromObject = fromObjectClass.getObject(fromKeyComponentID, fromKey);
			WebObject toObject = toObjectClass.getObject(toKeyComponentID, toKey);
			fromObject.setLinkQualifier(toObject, linkClassID, mask, value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void setObjectComponent(int objectClassID, int keyComponentID, System.Object key, int componentID, System.Object component)
		{
			WebObjectClass objectClass = getObjectClass(objectClassID);
			objectClass.setObjectComponent(keyComponentID, key, componentID, component);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void setObjectQualifier(int objectClassID, int keyComponentID, System.Object key, int mask, int value)
		{
			// As with links, the reserved check applies to the mask, and the update goes through
			// the object's setQualifier.
			assert((mask & unchecked(unchecked(QUALIFIER_RESERVED_MASK))) == 0, "setObjectQualifier", 7);
			WebObjectClass objectClass = getObjectClass(objectClassID);
			WebObject webObject = objectClass.getObject(keyComponentID, key);
			webObject.setQualifier(mask, value);
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual WebEventClass getEventClass(int eventClassID)
		{
			// A missing event class ID fails with error 10, carrying the ID.
			java.lang.Integer integerEventClassID = new java.lang.Integer(eventClassID);
			WebEventClass eventClass = (WebEventClass) classIDToEventClassMap.get(integerEventClassID);
			assert(eventClass != null, "getEventClass", 10, integerEventClassID);
			return eventClass;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool getEventsEnabled()
		{
			bool eventsEnabled = areEventsEnabled;
			return eventsEnabled;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual WebLinkClass getLinkClass(int linkClassID)
		{
			// A missing link class ID fails with error 9, carrying the ID.
			java.lang.Integer integerLinkClassID = new java.lang.Integer(linkClassID);
			WebLinkClass linkClass = (WebLinkClass) classIDToLinkClassMap.get(integerLinkClassID);
			assert(linkClass != null, "getLinkClass", 9, integerLinkClassID);
			return linkClass;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual WebObjectClass getObjectClass(int objectClassID)
		{
			// A missing object class ID fails with error 8; every public operation reaches its
			// classes through here.
			java.lang.Integer integerObjectClassID = new java.lang.Integer(objectClassID);
			WebObjectClass objectClass = (WebObjectClass) classIDToObjectClassMap.get(integerObjectClassID);
			assert(objectClass != null, "getObjectClass", 8, integerObjectClassID);
			return objectClass;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void registerEventHooks(WebObjectClass objectClass, WebEventHook[] eventHooks)
		{
			// Each hook is added, in array order, to the one event tree this web holds for all
			// object classes.
			for (int i = 0; i < eventHooks.Length; i++)
			{
				WebEventHook hook = eventHooks[i];
				eventTree.registerEventHook(hook);
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void runEvent(WebEvent event_Renamed)
		{
			// Builds a line such as "WebEvent: Type=A,Origin=B", followed by
			// ",Peer=C,Link=D,Direction=TO" when the event has a peer.
			java.lang.StringBuffer logEvent = new java.lang.StringBuffer("WebEvent: ");
			try
			{
				WebEventClass eventClass = getEventClass(event_Renamed.eventClassID);
				logEvent.append("Type=");
				logEvent.append(eventClass.name);
				logEvent.append(",");
				logEvent.append("Origin=");
				logEvent.append(event_Renamed.originator.objectClass.name);
				if (event_Renamed.peer != null)
				{
					logEvent.append(",");
					logEvent.append("Peer=");
					logEvent.append(event_Renamed.peer.objectClass.name);
					logEvent.append(",");
					logEvent.append("Link=");
					WebLinkClass linkClass = getLinkClass(event_Renamed.peerLinkClassID);
					logEvent.append(linkClass.name);
					logEvent.append(",");
					logEvent.append("Direction=");
					// Any direction other than ObjectLink.FROM is printed as TO.
					logEvent.append(event_Renamed.peerLinkDirection != ObjectLink.FROM?"TO":"FROM");
				}
			}
			catch (System.Exception tryEx)
			{
				{
					java.lang.Throwable thrown = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(tryEx);
					logEvent.append(thrown);
				}
			}
			logEventHandler.invoke(logEvent.ToString());
			// The root node is chosen by event class, originator class, peer class (-1 when there
			// is no peer), link class and direction; a null result ends the call after logging.
			WebEventPathNode rootNode = eventTree.getRootNode(event_Renamed.eventClassID, event_Renamed.originator.objectClass.objectClassID, event_Renamed.peer != null?event_Renamed.peer.objectClass.objectClassID:- 1, event_Renamed.peerLinkClassID, event_Renamed.peerLinkDirection);
			if (rootNode == null)
				return ;
			try
			{
				// Dispatch begins at the originator with a fresh SList; any exception is reported
				// through ApplicationContext.report and not passed to the caller.
				event_Renamed.originator.runEvent(eventTree, new com.fenvovio.jgl.SList(), event_Renamed, rootNode);
			}
			catch (System.Exception tryEx)
			{
				{
					java.lang.Throwable thrown = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(tryEx);
					com.renvonix.utils.ApplicationContext.report(thrown, false, false);
				}
			}
		}
		/// <summary>
		/// Default log target: the message is discarded.
		/// </summary>
		private void  onDefaultLog(System.String message)
		{
		}
	}
}
