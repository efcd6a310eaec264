/*
 * Represents one member of an object web: a class, a component array and a bit-field qualifier,
 * plus a set of ObjectLink records shared with peers. Each link is stored in the linkSet of both
 * endpoints. For a given object, the link's direction is 0 when that object is objectA and 1
 * otherwise. setLink, removeLink and setLinkQualifier update the shared link and fire a mirrored
 * event on each end. fireEvent hands events to the owning WebObjectClass, which passes them to its
 * web. runEvent and runSpider walk the links recursively, the first guided by an event tree and
 * the second by a spider's answers.
 */
using System;
using com.ms.vjsharp.lang;
namespace  com.renvonix.objectWeb
{
   public sealed class WebObject : ObjectWebComponent 
   {
      
      public  readonly WebObjectClass objectClass;
      public  readonly System.Object[] components;
      
      /// <summary>
      /// Counts constructions across all threads. It is raised under a lock on the type but read in
      /// getInstanceCount without one, and nothing lowers it.
      /// </summary>
      private static  int instanceCount = 0;
      /// <summary>
      /// Holds every ObjectLink touching this object. The same link instance also sits in the
      /// peer's linkSet, so adding or dropping a link is done on both sides.
      /// </summary>
      private readonly com.fenvovio.jgl.SList linkSet = new com.fenvovio.jgl.SList();
      /// <summary>
      /// Bit field, changed only through setQualifier's masked update.
      /// </summary>
      private  int qualifier;
      
      public  WebObject(WebObjectClass objectClass, System.Object[] components, int qualifier) : base()
      {
         lock(typeof(com.renvonix.objectWeb.WebObject))
         {
            com.renvonix.objectWeb.WebObject.instanceCount++;
         }
         this.objectClass = objectClass;
         this.components = components;
         this.qualifier = qualifier;
      } //WebObject
      
      public static  int getInstanceCount()
      {
         int result;
         result = com.renvonix.objectWeb.WebObject.instanceCount;
         return result;
      } //getInstanceCount
      
      /// <summary>
      /// Answers for one link class in this object's own direction on the shared link: 0 when this
      /// is objectA, 1 otherwise. So A and B asking about the same class can get different answers.
      /// </summary>
      public  bool doesLinkExist(com.renvonix.objectWeb.WebObject toObject, int linkClassID)
      {
         bool result;
         {
            com.renvonix.objectWeb.ObjectLink link = this.findLink(toObject, true);
            if (link == null)
               result = false;
            else
            {
               int direction;
               if (link.objectA.Equals(this))
                  direction = 0;
               else
                  direction = 1;
               result = link.doesLinkExist(linkClassID, direction);
            } //
         }
         return result;
      } //doesLinkExist
      
      public  void  fireEvent(int eventClassID, com.renvonix.objectWeb.WebObject peer, int peerLinkClassID, int peerLinkDirection, int peerLinkQualifier, System.Object eventData)
      {
         
         // When the web has events disabled, the event is dropped, not queued. getEventsEnabled
         // reads the class's web, so the class must have been given one first.
         if (!this.objectClass.getEventsEnabled())
            ;
         else
         {
            {
               com.renvonix.objectWeb.WebEvent @event = new com.renvonix.objectWeb.WebEvent(eventClassID, this, peer, peerLinkClassID, peerLinkDirection, peerLinkQualifier, eventData);
               this.objectClass.runEvent(@event);
            }
         }
      } //fireEvent
      
      public  void  fireEvent(int eventClassID, com.renvonix.objectWeb.WebObject peer, int peerLinkClassID, int peerLinkDirection, int peerLinkQualifier)
      {
         this.fireEvent(eventClassID, peer, peerLinkClassID, peerLinkDirection, peerLinkQualifier, null);
      } //fireEvent
      
      public  void  fireEvent(int eventClassID, System.Object eventData)
      {
         // Events with no peer carry null and -1 for each link field.
         this.fireEvent(eventClassID, null, -1, - 1, - 1, eventData);
      } //fireEvent
      
      public  void  fireEvent(int eventClassID)
      {
         this.fireEvent(eventClassID, null, -1, - 1, - 1, null);
      } //fireEvent
      
      public  int getQualifier()
      {
         int result;
         result = this.qualifier;
         return result;
      } //getQualifier
      
      /// <summary>
      /// Clears every link by calling removeLink from each endpoint for each sublink class, so each
      /// removal fires its events on both objects. The loop walks a MemberwiseClone of linkSet
      /// rather than linkSet itself, because removeLink takes entries out of linkSet when the last
      /// sublink of a link goes.
      /// </summary>
      public  void  removeAllLinks()
      {
         {
            com.fenvovio.jgl.SList linkSetClone = (com.fenvovio.jgl.SList)linkSet.MemberwiseClone();
            while (!linkSetClone.isEmpty())
            {
               com.renvonix.objectWeb.ObjectLink link = (com.renvonix.objectWeb.ObjectLink)linkSetClone.popFront();
               {
                  // A->B classes are removed from objectA's side and B->A classes from objectB's,
                  // matching the direction each removeLink call computes for its caller.
                  int[] linkClassIDs = link.getABLinkClassIDs();
                  {
                     int i;
                     for (i = 0; i < linkClassIDs.Length; i++)
                        link.objectA.removeLink(link.objectB, linkClassIDs[i]);
                  }
               }
               {
                  int[] linkClassIDs2 = link.getBALinkClassIDs();
                  {
                     int i;
                     for (i = 0; i < linkClassIDs2.Length; i++)
                        link.objectB.removeLink(link.objectA, linkClassIDs2[i]);
                  }
               }
            } //while
         }
      } //removeAllLinks
      
      /// <summary>
      /// Does nothing and fires no event when no link to toObject exists.
      /// </summary>
      public  void  removeLink(com.renvonix.objectWeb.WebObject toObject, int linkClassID)
      {
         {
            com.renvonix.objectWeb.ObjectLink link = this.findLink(toObject, true);
            if (link != null)
            {
               int direction;
               if (link.objectA.Equals(this))
                  direction = 0;
               else
                  direction = 1;
               // Returns the qualifier the removed sublink had, which is reported in both events.
               int linkQualifier = link.removeLink(linkClassID, direction);
               // The shared link stays in both linkSets while any sublink remains. Only when the
               // count reaches 0 is it dropped from both.
               if (link.getSublinkCount() == 0)
               {
                  this.linkSet.@remove(link);
                  toObject.linkSet.@remove(link);
               }
               fireEvent(1, toObject, linkClassID, direction, linkQualifier);
               // Flips 0 to 1 and 1 to 0, so the peer's event states the direction from its own
               // side. For example, this as objectA reports 0 and toObject reports 1.
               direction = (direction != 0)?0:1;
               toObject.fireEvent(1, this, linkClassID, direction, linkQualifier);
            }
         }
      } //removeLink
      
      /// <summary>
      /// Matches on the objectClassID of the other endpoint, whichever end this object is. Matching
      /// links are dropped from this object's linkSet, and no events are fired.
      /// </summary>
      public  void  removeLinksToClass(int linkClassID)
      {
         {
            com.fenvovio.jgl.Sequence linkSetClone = (com.fenvovio.jgl.Sequence)linkSet.MemberwiseClone();
            {
               java.util.Enumeration iterator;

               for (iterator = linkSetClone.elements(); iterator.hasMoreElements(); )
               {
                  com.renvonix.objectWeb.ObjectLink link = (com.renvonix.objectWeb.ObjectLink)iterator.nextElement();
                  if ((link.objectA.Equals(this) && (link.objectB.objectClass.objectClassID == linkClassID)) || (link.objectB.Equals(this) && (link.objectA.objectClass.objectClassID == linkClassID)))
                     this.linkSet.@remove(link);
               }
            }
         }
      } //removeLinksToClass
      
      /// <summary>
      /// Propagates an event depth-first. The tree's handler for currentNode runs on this object,
      /// then each link class on each link is offered to eventTree.descend, and a non-null node
      /// leads into the peer with that node. objectStack holds only the objects on the current
      /// path: a cycle back to an object already on the path stops, but the same object can still
      /// be reached through another branch.
      /// </summary>
      public  void  runEvent(com.renvonix.objectWeb.WebEventTree eventTree, com.fenvovio.jgl.SList objectStack, com.renvonix.objectWeb.WebEvent @event, com.renvonix.objectWeb.WebEventPathNode currentNode)
      {
         
         if (objectStack.contains(this))
            ;
         else
         {
            objectStack.pushFront(this);
            try
            {
               eventTree.invoke(currentNode, this, @event);
               {
                  com.fenvovio.jgl.Sequence linkSetClone = (com.fenvovio.jgl.Sequence)linkSet.MemberwiseClone();
                  {
                     java.util.Enumeration iterator;

                     for (iterator = linkSetClone.elements(); iterator.hasMoreElements(); )
                     {
                        com.renvonix.objectWeb.ObjectLink link = (com.renvonix.objectWeb.ObjectLink)iterator.nextElement();
                        {
                           com.renvonix.objectWeb.WebObject peer = null;
                           // When this is objectA, A->B classes descend with 1 and B->A classes
                           // with 0. When this is objectB, A->B classes descend with 0 and B->A
                           // classes with 1.
                           int thisDirections = 0;
                           int peerDirections = 0;
                           if (link.objectA == this)
                           {
                              peer = link.objectB;
                              thisDirections = 1;
                              peerDirections = 0;
                           }
                           else
                           {
                              peer = link.objectA;
                              thisDirections = 0;
                              peerDirections = 1;
                           }
                           int peerClassID = peer.objectClass.objectClassID;
                           {
                              int[] linkClassIDs1 = link.getABLinkClassIDs();
                              {
                                 int j;
                                 for (j = 0; j < linkClassIDs1.Length; j++)
                                 {
                                    com.renvonix.objectWeb.WebEventPathNode cNode1 = eventTree.descend(currentNode, peerClassID, linkClassIDs1[j], thisDirections);
                                    if (cNode1 != null)
                                       peer.runEvent(eventTree, objectStack, @event, cNode1);
                                 }
                              }
                           }
                           {
                              int[] linkClassIDs2 = link.getBALinkClassIDs();
                              {
                                 int j;
                                 for (j = 0; j < linkClassIDs2.Length; j++)
                                 {
                                    com.renvonix.objectWeb.WebEventPathNode cNode2 = eventTree.descend(currentNode, peerClassID, linkClassIDs2[j], peerDirections);
                                    if (cNode2 != null)
                                       peer.runEvent(eventTree, objectStack, @event, cNode2);
                                 }
                              }
                           }
                        }
                     }
                  }
               }
            }
            finally
            {
               // Popped in finally, so an exception in a handler still leaves objectStack as the
               // caller had it.
               objectStack.popFront();
            }
         }
      } //runEvent
      
      /// <summary>
      /// Lets a spider walk the web from this object. It is told of arrival, then asked about each
      /// link class on each link. Its answer decides the next step: 1 recurses into the peer, 2
      /// stops this object's remaining links, and any other value moves on. No visited check is
      /// made here, so avoiding endless loops around a cycle rests on the spider's answers.
      /// </summary>
      public  void  runSpider(com.renvonix.objectWeb.WebSpider spider)
      {
         try
         {
            spider.pushCurrentObject(this);
            int thisClassID = this.objectClass.objectClassID;
            int thisQualifier = this.getQualifier();
            spider.onArrival(thisClassID, thisQualifier);
            {
               com.fenvovio.jgl.Sequence linkSetClone = (com.fenvovio.jgl.Sequence)linkSet.MemberwiseClone();
               {
                  java.util.Enumeration iterator = linkSetClone.elements();
                  // carryOn is local, so an answer of 2 ends only this object's walk of its links.
                  // The caller's loop continues with its own next link.
                  bool carryOn = true;
                  while (carryOn && iterator.hasMoreElements())
                  {
                     com.renvonix.objectWeb.ObjectLink link = (com.renvonix.objectWeb.ObjectLink)iterator.nextElement();
                     {
                        int thisDirection = 0;
                        int peerDirection = 0;
                        com.renvonix.objectWeb.WebObject peer = null;
                        if (link.objectA.Equals(this))
                        {
                           thisDirection = 0;
                           peerDirection = 1;
                           peer = link.objectB;
                        }
                        else
                        {
                           thisDirection = 1;
                           peerDirection = 0;
                           peer = link.objectA;
                        }
                        // The peer is pushed for the span of this link's callbacks and popped in
                        // finally, including across any recursion into it.
                        spider.pushPeerObject(peer);
                        try
                        {
                           int peerClassID = peer.objectClass.objectClassID;
                           int peerQualifier = peer.getQualifier();
                           {
                              int[] aLinkClassIDs = link.getABLinkClassIDs();
                              {
                                 int i;
                                 // A->B qualifiers are read with direction 0 and passed
                                 // thisDirection, which is 0 when this is objectA and 1 when it is
                                 // objectB.
                                 for (i = 0; carryOn && i < aLinkClassIDs.Length; i++)
                                 {
                                    int linkClassID = aLinkClassIDs[i];
                                    int linkQualifier = link.getLinkQualifier(linkClassID, 0);
                                    switch (spider.onPeer(thisClassID, thisQualifier, peerClassID, peerQualifier, linkClassID, thisDirection, linkQualifier))
                                    {
                                       
                                       case 1: 

                                          peer.runSpider(spider);
                                          break;

                                       case 2: 

                                          carryOn = false;
                                          break;
                                    }
                                 }
                              }
                           }
                           {
                              int[] bALinkClassIDs = link.getBALinkClassIDs();
                              {
                                 int i;
                                 for (i = 0; carryOn && i < bALinkClassIDs.Length; i++)
                                 {
                                    int linkClassID = bALinkClassIDs[i];
                                    // B->A qualifiers are read with direction 1 and passed
                                    // peerDirection, the opposite of thisDirection.
                                    int linkQualifier = link.getLinkQualifier(linkClassID, 1);
                                    switch (spider.onPeer(thisClassID, thisQualifier, peerClassID, peerQualifier, linkClassID, peerDirection, linkQualifier))
                                    {
                                       
                                       case 1: 

                                          peer.runSpider(spider);
                                          break;

                                       case 2: 

                                          carryOn = false;
                                          break;
                                    }
                                 }
                              }
                           }
                        }
                        finally
                        {
                           spider.popPeerObject();
                        }
                     }
                  }
               }
            }
            // Reached only when the link loop ends without an exception. popCurrentObject still
            // runs either way.
            spider.onDeparture(thisClassID, thisQualifier);
         }
         finally
         {
            spider.popCurrentObject();
         }
      } //runSpider
      
      /// <summary>
      /// Creates the shared link on first use, with this object as objectA, and adds it to both
      /// linkSets. It then sets the sublink for the class in this object's direction. Both events
      /// fire even when the link and class already existed.
      /// </summary>
      public  void  setLink(com.renvonix.objectWeb.WebObject toObject, int linkClassID, int linkQualifier)
      {
         {
            com.renvonix.objectWeb.ObjectLink link = this.findLink(toObject, true);
            if (link == null)
            {
               link = new com.renvonix.objectWeb.ObjectLink(this, toObject);
               this.linkSet.@add(link);
               toObject.linkSet.@add(link);
            }
            int direction;
            if (link.objectA.Equals(this))
               direction = 0;
            else
               direction = 1;
            link.setLink(linkClassID, direction, linkQualifier);
            fireEvent(0, toObject, linkClassID, direction, linkQualifier);
            direction = (direction != 0)?0:1;
            toObject.fireEvent(0, this, linkClassID, direction, linkQualifier);
         }
      } //setLink
      
      public  void  setLinkQualifier(com.renvonix.objectWeb.WebObject toObject, int linkClassID, int mask, int value)
      {
         {
            com.renvonix.objectWeb.ObjectLink link = this.findLink(toObject, true);
            // Requires an existing link to toObject, checked before any direction is computed.
            this.assert((link != null), "setLinkQualifier", 3);
            {
               int direction;
               if (link.objectA.Equals(this))
                  direction = 0;
               else
                  direction = 1;
               // Returns the qualifier after the masked update, which both events carry.
               int newQualifier = link.setLinkQualifier(linkClassID, direction, mask, value);
               fireEvent(3, toObject, linkClassID, direction, newQualifier);
               direction = (direction != 0)?0:1;
               toObject.fireEvent(3, this, linkClassID, direction, newQualifier);
            }
         }
      } //setLinkQualifier
      
      /// <summary>
      /// Replaces only the bits set in mask: value is cut to mask, those bits are cleared (mask ^
      /// -1 is the bitwise complement), then value is ORed in. Example: qualifier 1010, mask 0110
      /// and value 0101 give value 0100 and cleared qualifier 1000, so the result is 1100. Event 2
      /// fires afterward, even when no bit changed.
      /// </summary>
      public  void  setQualifier(int mask, int value)
      {
         value &= mask;
         this.qualifier &= mask ^ - 1;
         this.qualifier |= value;
         this.fireEvent(2);
      } //setQualifier
      
      /// <summary>
      /// Returns the first link in linkSet with either end equal to toObject. When none is found
      /// and local is true, it asks toObject for a link back to this with local false, so the check
      /// runs once and does not recurse. It asserts that none is found there either, since a link
      /// must be present in both linkSets.
      /// </summary>
      private com.renvonix.objectWeb.ObjectLink findLink(com.renvonix.objectWeb.WebObject toObject, bool local)
      {
         {
            java.util.Enumeration iterator;

            for (iterator = linkSet.elements(); iterator.hasMoreElements(); )
            {
               com.renvonix.objectWeb.ObjectLink link = (com.renvonix.objectWeb.ObjectLink)iterator.nextElement();
               if (link.objectA.Equals(toObject) || link.objectB.Equals(toObject))
                  return link;
            }
         }
         if (local)
            this.assert(toObject.findLink(this, false) == null, "findLink", 0, "simplex link detected");
         return null;
      } //findLink
   } //WebObject
}
