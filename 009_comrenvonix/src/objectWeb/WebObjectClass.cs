/*
 * Manages all objects of one class. Each object holds a fixed list of components described by
 * componentClasses, and every component with a key producer gets a HashMap from its key to the
 * owning WebObject. addObject, setObjectComponent and removeObject keep those maps in step with
 * the components and report each change to the optional classEventHandler. Lookups turn a raw key
 * into a WebObjectKey through the component's producer and read the matching map. Events from
 * objects pass through runEvent to the ObjectWeb, which must be set through setObjectWeb before
 * events run or their enabled state is read, and any event hooks must be set before that.
 */
using System;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
namespace  com.renvonix.objectWeb
{
   public class WebObjectClass : ObjectWebComponent 
   {
      
      public  readonly string name;
      public  readonly int objectClassID;
      
      /// <summary>
      /// Raised under a type lock on each construction and never lowered.
      /// </summary>
      private static  int instanceCount = 0;
      private readonly com.renvonix.objectWeb.WebObjectComponentClass[] componentClasses;
      /// <summary>
      /// Parallel to componentClasses: entry i is a map only when component i has a key producer,
      /// and null otherwise.
      /// </summary>
      private readonly com.fenvovio.jgl.HashMap[] keyMaps;
      private readonly com.renvonix.objectWeb.WebClassEventHandler classEventHandler;
      /// <summary>
      /// Set at most once, and only before the web is assigned.
      /// </summary>
      private com.renvonix.objectWeb.WebEventHook[] eventHooks;
      /// <summary>
      /// Null until setObjectWeb runs; getEventsEnabled and runEvent dereference it.
      /// </summary>
      private com.renvonix.objectWeb.ObjectWeb objectWeb = null;
      
      public  WebObjectClass(string name, int objectClassID, com.renvonix.objectWeb.WebObjectComponentClass[] componentClasses, com.renvonix.objectWeb.WebClassEventHandler classEventHandler) : base()
      {
         
         lock(typeof(com.renvonix.objectWeb.WebObjectClass))
         {
            com.renvonix.objectWeb.WebObjectClass.instanceCount++;
         }
         this.name = name;
         this.objectClassID = objectClassID;
         this.componentClasses = componentClasses;
         this.classEventHandler = classEventHandler;
         {
            com.fenvovio.jgl.HashSet keyIDSet = new com.fenvovio.jgl.HashSet();
            com.fenvovio.jgl.HashSet keyClassSet = new com.fenvovio.jgl.HashSet();
            this.keyMaps = new com.fenvovio.jgl.HashMap[componentClasses.Length];
            int i;
            for (i = 0; i < componentClasses.Length; i++)
            {
               com.renvonix.objectWeb.WebObjectComponentClass componentClass = componentClasses[i];
               {
                  java.lang.Integer key = new java.lang.Integer(componentClass.componentID);
                  // Asserts each componentID occurs once, since getComponentIndex returns the
                  // first match and a duplicate ID could never be found.
                  this.assert((keyIDSet.@get(key) == null), "<init>", 11, key);
                  keyIDSet.put(key);
                  if (componentClass.keyProducer != null)
                  {
                     keyClassSet.put(componentClass.keyProducer.keyClass);
                     // Only keyed components get a map; every other keyMaps entry stays null.
                     this.keyMaps[i] = new com.fenvovio.jgl.HashMap();
                  }
               }
            }
         }
      } //WebObjectClass
      
      public static  int getInstanceCount()
      {
         int result;
         result = com.renvonix.objectWeb.WebObjectClass.instanceCount;
         return result;
      } //getInstanceCount
      
      public  void  setEventHooks(com.renvonix.objectWeb.WebEventHook[] eventHooks)
      {
         this.assert((this.eventHooks == null), "setEventHooks", 23);
         this.assert((this.objectWeb == null), "setEventHooks", 24);
         this.eventHooks = eventHooks;
      } //setEventHooks
      
      /// <summary>
      /// Validates everything before changing anything. Component count, nulls, key class and
      /// duplicate keys are all checked in a first pass. Keys are stored in the maps only after all
      /// checks pass, and then class event 0 is sent.
      /// </summary>
      public virtual void addObject(System.Object[] components, int qualifier)
      {
         this.assert(components.Length == componentClasses.Length, "addObject", 13, new java.lang.Integer(components.Length));
         com.renvonix.objectWeb.WebObjectKey[] keys;
         {
            int i;
            keys = new com.renvonix.objectWeb.WebObjectKey[componentClasses.Length];
            for (i = 0; i < componentClasses.Length; i++)
            {
               this.assert((((componentClasses[i].attributes & com.renvonix.objectWeb.WebObjectComponentClass.ATTRIBUTE_CAN_BE_NULL) != 0) || (components[i] != null)), "setObjectComponent", 14);
               com.renvonix.objectWeb.WebObjectComponentClass wcClass = componentClasses[i];
               System.Object component = components[i];
               // A null component in a nullable keyed slot gets no key, so the object is absent
               // from that map.
               if (component != null && wcClass.keyProducer != null)
               {
                  this.assert(wcClass.keyProducer.keyClass.isInstance(component), "addObject", 15);
                  keys[i] = wcClass.keyProducer.makeKeyFor(component);
                  // A key already mapped, to any object, counts as a duplicate.
                  this.assert((keyMaps[i].@get(keys[i]) == null), "setObjectComponent", 16);
               }
            }
         }
         {
            com.renvonix.objectWeb.WebObject webObject = new com.renvonix.objectWeb.WebObject(this, components, qualifier);
            int i;
            for (i = 0; i < componentClasses.Length; i++)
            {
               // keys[i] is null for unkeyed and null components, which are skipped.
               if (keys[i] != null)
                  keyMaps[i].put(keys[i], webObject);
            }
            onAddObject(webObject);
         }
      } //addObject
      
      /// <summary>
      /// Unlike getObject, a missing object gives false rather than failing an assert. The
      /// component used for lookup must still be keyed.
      /// </summary>
      public virtual bool doesObjectExist(int keyComponentID, System.Object key)
      {
         bool result;
         {
            int componentIndex = getComponentIndex(keyComponentID);
            com.renvonix.objectWeb.WebObjectKeyProducer keyProducer = componentClasses[componentIndex].keyProducer;
            this.assert((keyProducer != null), "exists", 17);
            com.renvonix.objectWeb.WebObjectKey wcKey = keyProducer.makeKeyFor(key);
            com.renvonix.objectWeb.WebObject webObject = (com.renvonix.objectWeb.WebObject)keyMaps[componentIndex].@get(wcKey);
            result = webObject != null;
         }
         return result;
      } //doesObjectExist
      
      /// <summary>
      /// A keyed component that can be null may leave an object out of its map. An object that
      /// appears in more than one map is fired only once.
      /// </summary>
      public virtual void fireEventToAll(int eventClassID, System.Object eventData)
      {
         {
            com.fenvovio.jgl.HashSet firedSet = new com.fenvovio.jgl.HashSet();
            int i;
            for (i = 0; i < keyMaps.Length; i++)
            {
               com.fenvovio.jgl.HashMap objIDMap = keyMaps[i];
               if (objIDMap != null)
               {
                  java.util.Enumeration iterator;
                  for (iterator = objIDMap.elements(); iterator.hasMoreElements(); )
                  {
                     com.renvonix.objectWeb.WebObject webObject = (com.renvonix.objectWeb.WebObject)iterator.nextElement();
                     if (firedSet.@get(webObject) == null)
                     {
                        firedSet.put(webObject);
                        webObject.fireEvent(eventClassID, eventData);
                     }
                  }
               }
            }
         }
      } //fireEventToAll
      
      /// <summary>
      /// Linear search that returns the first index whose componentID matches; an unknown ID fails
      /// the assert.
      /// </summary>
      public virtual int getComponentIndex(int componentID)
      {
         int result;
         {
            int comIndex = - 1;
            int i;
            for (i = 0; (comIndex == - 1) && (i < componentClasses.Length); i++)
            {
               if (componentClasses[i].componentID == componentID)
                  comIndex = i;
            }
            this.assert((comIndex != - 1), "getComponentIndex", 18, componentID);
            result = comIndex;
         }
         return result;
      } //getComponentIndex
      
      public virtual bool getEventsEnabled()
      {
         bool result;
         result = this.objectWeb.getEventsEnabled();
         return result;
      } //getEventsEnabled
      
      public virtual com.renvonix.objectWeb.WebObject getObject(int keyComponentID, System.Object key)
      {
         com.renvonix.objectWeb.WebObject result;
         {
            int componentIndex = getComponentIndex(keyComponentID);
            com.renvonix.objectWeb.WebObjectKeyProducer keyProducer = componentClasses[componentIndex].keyProducer;
            this.assert((keyProducer != null), "getObject", 17, key);
            com.renvonix.objectWeb.WebObjectKey wcKey = keyProducer.makeKeyFor(key);
            com.renvonix.objectWeb.WebObject webObject = (com.renvonix.objectWeb.WebObject)keyMaps[componentIndex].@get(wcKey);
            this.assert((webObject != null), "getObject", 1);
            result = webObject;
         }
         return result;
      } //getObject
      
      /// <summary>
      /// componentID picks the slot to return, while keyComponentID and key find the object, so the
      /// two can name different components.
      /// </summary>
      public virtual System.Object getObjectComponent(int keyComponentID, System.Object key, int componentID)
      {
         System.Object result;
         {
            int componentIndex = getComponentIndex(componentID);
            com.renvonix.objectWeb.WebObject webObject = getObject(keyComponentID, key);
            this.assert((webObject != null), "getObectComponent", 1, key);
            result = webObject.components[componentIndex];
         }
         return result;
      } //getObjectComponent
      
      /// <summary>
      /// Returns the chosen component of every object reachable through any key map, each object
      /// once, in the set's enumeration order. Objects with no key entries are not included.
      /// </summary>
      public virtual System.Object[] getObectComponents(int componentID)
      {
         System.Object[] result;
         {
            int index = getComponentIndex(componentID);
            System.Object[] comList;
            {
               int i;
               // Objects are gathered from every key map, each object once.
               com.fenvovio.jgl.HashSet objSet = new com.fenvovio.jgl.HashSet();
               int m;
               for (m = 0; m < keyMaps.Length; m++)
               {
                  if (keyMaps[m] != null)
                  {
                     java.util.Enumeration mapIterator;
                     for (mapIterator = keyMaps[m].elements(); mapIterator.hasMoreElements(); )
                        objSet.put(mapIterator.nextElement());
                  }
               }
               comList = new System.Object[objSet.size()];
               java.util.Enumeration iterator = objSet.elements();
               i = 0;
               while (iterator.hasMoreElements())
               {
                  {
                     com.renvonix.objectWeb.WebObject webObject = (com.renvonix.objectWeb.WebObject)iterator.nextElement();
                     comList[i] = webObject.components[index];
                  }
                  i++;
               }
            }
            result = comList;
         } //getObjectComponents
         return result;
      } //getObectComponents
      
      /// <summary>
      /// Counts through the first keyed component that cannot be null, since every object has
      /// exactly one entry in that map. Example: components [nullable keyed, non-null keyed] use
      /// map 1. If no keyed component is non-nullable, it returns 0 whatever objects exist.
      /// </summary>
      public virtual int getObjectCount()
      {
         {
            int i;
            for (i = 0; i < keyMaps.Length; i++)
            {
               if (keyMaps[i] != null && (componentClasses[i].attributes & com.renvonix.objectWeb.WebObjectComponentClass.ATTRIBUTE_CAN_BE_NULL) == 0)
                  return keyMaps[i].size();
            }
         }
         return 0;
      } //getObjectCount
      
      public virtual void removeObject(int keyComponentID, System.Object key)
      {
         {
            com.renvonix.objectWeb.WebObject webObject = getObject(keyComponentID, key);
            this.assert((webObject != null), "removeObject", 1, key);
            removeObject(webObject);
         }
      } //removeObject
      
      /// <summary>
      /// Links are removed first, so their events fire while the object is still indexed. Each key
      /// is then rebuilt from the current component and removed, and class event 1 follows, whose
      /// count already excludes this object.
      /// </summary>
      public virtual void removeObject(com.renvonix.objectWeb.WebObject obj)
      {
         obj.removeAllLinks();
         {
            int i;
            for (i = 0; i < componentClasses.Length; i++)
            {
               com.renvonix.objectWeb.WebObjectComponentClass cc = componentClasses[i];
               // A null keyed component has no key entry, so it is skipped here.
               if (cc.keyProducer != null && obj.components[i] != null)
               {
                  System.Object component = obj.components[i];
                  com.renvonix.objectWeb.WebObjectKey wcKey = cc.keyProducer.makeKeyFor(component);
                  keyMaps[i].@remove(wcKey);
               }
            }
         }
         onRemoveObject(obj);
      } //removeObject
      
      public virtual void runEvent(com.renvonix.objectWeb.WebEvent @event)
      {
         this.objectWeb.runEvent(@event);
      } //runEvent
      
      /// <summary>
      /// Finds the object by one key component and replaces another component. That component must
      /// carry ATTRIBUTE_CAN_REPLACE, and also ATTRIBUTE_CAN_BE_NULL when the new value is null.
      /// </summary>
      public virtual void setObjectComponent(int keyComponentID, System.Object key, int componentID, System.Object component)
      {
         {
            int keyComponentIndex = getComponentIndex(keyComponentID);
            int componentIndex = getComponentIndex(componentID);
            this.assert(((componentClasses[componentIndex].attributes & com.renvonix.objectWeb.WebObjectComponentClass.ATTRIBUTE_CAN_REPLACE) != 0), "setObjectComponent", 19);
            this.assert((((componentClasses[componentIndex].attributes & com.renvonix.objectWeb.WebObjectComponentClass.ATTRIBUTE_CAN_BE_NULL) != 0) || (component != null)), "setObjectComponent", 14);
            {
               com.renvonix.objectWeb.WebObjectKeyProducer keyProducer = componentClasses[keyComponentIndex].keyProducer;
               this.assert((keyProducer != null), "setObjectComponent", 17);
               {
                  com.renvonix.objectWeb.WebObjectKeyProducer keyProducer2 = componentClasses[componentIndex].keyProducer;
                  com.renvonix.objectWeb.WebObjectKey wcKey = keyProducer.makeKeyFor(key);
                  com.renvonix.objectWeb.WebObject webObject = (com.renvonix.objectWeb.WebObject)keyMaps[keyComponentIndex].@get(wcKey);
                  this.assert((webObject != null), "setObjectComponent", 1, key);
                  {
                     System.Object oldComponent = webObject.components[componentIndex];
                     if (keyProducer2 != null)
                     {
                        com.renvonix.objectWeb.WebObjectKey newWCKey = component != null ? keyProducer2.makeKeyFor(component) : null;
                        com.renvonix.objectWeb.WebObjectKey oldWCKey = oldComponent != null ? keyProducer2.makeKeyFor(oldComponent) : null;
                        // A duplicate needs a non-null new key that differs from the old key and
                        // is already in the map, so reusing an equal key is allowed. Example: old
                        // key 'a' and new key 'b', with 'b' owned by another object, fails; new
                        // key 'a' passes and is removed and put back.
                        bool dupesOldComponent = (newWCKey == null || newWCKey.Equals(oldWCKey) || keyMaps[componentIndex].@get(newWCKey) == null)?false:true;
                        this.assert(!dupesOldComponent, "setObjectComponent", 16);
                        // The old entry is removed before the new one is added, so an equal key
                        // ends up mapped to this object again.
                        if (oldWCKey != null)
                           keyMaps[componentIndex].@remove(oldWCKey);
                        if (newWCKey != null)
                           keyMaps[componentIndex].put(newWCKey, webObject);
                     }
                     webObject.components[componentIndex] = component;
                     this.onUpdateObject(webObject);
                  }
               }
            }
         }
      } //setObjectComponent
      
      /// <summary>
      /// When hooks exist, this must be called after setEventHooks, since setEventHooks asserts
      /// objectWeb is still null.
      /// </summary>
      public virtual void setObjectWeb(com.renvonix.objectWeb.ObjectWeb objectWeb)
      {
         this.objectWeb = objectWeb;
         if (eventHooks != null)
         {
            objectWeb.registerEventHooks(this, eventHooks);
         }
      } //setObjectWeb
      
      private void  onAddObject(com.renvonix.objectWeb.WebObject obj)
      {
         this.fireClassEvent(0, obj);
      } //onAddObject
      
      private void  onRemoveObject(com.renvonix.objectWeb.WebObject obj)
      {
         this.fireClassEvent(1, obj);
      } //onRemoveObject
      
      private void  onUpdateObject(com.renvonix.objectWeb.WebObject obj)
      {
         this.fireClassEvent(2, obj);
      } //onUpdateObject
      
      /// <summary>
      /// Gives the handler a new array holding the current component references, plus the object
      /// count at this moment: after an add it includes the new object, after a remove it excludes
      /// it. Any exception from the handler or the count is reported through
      /// ApplicationContext.report and swallowed. The add, remove or update that triggered the
      /// event has already been applied and stays.
      /// </summary>
      private void  fireClassEvent(int classEventID, com.renvonix.objectWeb.WebObject obj)
      {
         try
         {
            if (classEventHandler != null)
            {
               System.Object[] componentsCopy = new System.Object[componentClasses.Length];
               java.lang.System.arraycopy(obj.components, 0, componentsCopy, 0, componentClasses.Length);
               int objectCount = getObjectCount();
               classEventHandler.invoke(new com.renvonix.objectWeb.WebClassEvent(classEventID, this, componentsCopy, objectCount));
            }
         }
         catch (System.Exception e)
         {
            ApplicationContext.report(ThrowableWrapper.wrapThrowable(e), false, false);
         }
      } //fireClassEvent
   } //WebObjectClass
}
