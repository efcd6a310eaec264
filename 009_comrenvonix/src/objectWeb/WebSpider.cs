/*
 * Base for walkers over a web of WebObjects: subclasses override onArrival, onDeparture and
 * onPeer, which by default do nothing or return CONTINUE. Two stacks hold the walk state, one for
 * current objects and one for peer objects. The class never pushes or pops them itself, so a
 * caller must push an object before any hook reads its components and pop it afterwards.
 * getObjectComponent and getPeerComponent read from the top of each stack, and getExploreDepth is
 * the size of the current stack, so it counts nested visits.
 */
namespace com.renvonix.objectWeb {
    using System;
    using System.Collections;

abstract public class WebSpider : ObjectWebComponent {

		/// <summary>
		/// Values onPeer hands back to its caller; the default onPeer returns CONTINUE.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(28)]
public const int CONTINUE = 0;
		[com.ms.vjsharp.cor.JavaFlags(28)]
public const int EXPLORE = 1;
		[com.ms.vjsharp.cor.JavaFlags(28)]
public const int STOP = 2;

		/// <summary>
		/// The linkDirection that onPeer gets: OUT when the current object is the link's A side,
		/// OUT_UP when it is the B side, so that the walk goes back up the link.
		/// </summary>
		public const int LINK_DIRECTION_OUT = 0;
		public const int LINK_DIRECTION_OUT_UP = 1;

    /// <summary>
    /// The top entry is the object getObjectComponent reads, and the stack's size is the explore
    /// depth. The peer stack below works the same way for getPeerComponent.
    /// </summary>
    private readonly com.fenvovio.jgl.Stack currentObjectStack;
    private readonly com.fenvovio.jgl.Stack peerObjectStack;
    
    [com.ms.vjsharp.cor.JavaFlags(20)]
    public int getExploreDepth()
        {
            // For example, after two pushCurrentObject calls and one popCurrentObject the depth is
            // 1.
            return currentObjectStack.size();
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public System.Object getObjectComponent(int componentID)
        {
            // Asserts first that a current object has been pushed.
            WebObject currObj = this.getCurrentObject();
            // The componentID is turned into a position through the object's class, and that
            // position is then used as an index into the object's components array.
            int componentIndex = currObj.objectClass.getComponentIndex(componentID);
            return currObj.components[componentIndex];
        }
        
        [com.ms.vjsharp.cor.JavaFlags(20)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
        public System.Object getPeerComponent(int componentID)
        {
            WebObject peerObj = this.getPeerObject();
            int componentIndex = peerObj.objectClass.getComponentIndex(componentID);
            return peerObj.components[componentIndex];
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        virtual public void onArrival(int currentObjectClassID, int currentObjectQualifier)
        {
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        virtual public void onDeparture(int currentObjectClassID, int currentObjectQualifier)
        {
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
        virtual public int onPeer(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
        {
            return CONTINUE;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(16)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
        public void popCurrentObject()
        {
            // isEmpty() ^ true negates isEmpty, so the assertion holds only while the stack has an
            // entry; popping an empty stack is caught here before pop runs.
            this.assert((this.currentObjectStack.isEmpty() ^ true), "popCurrentObject", 0);
            this.currentObjectStack.pop();
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
        [com.ms.vjsharp.cor.JavaFlags(16)]
        public void popPeerObject()
        {
            this.assert((this.peerObjectStack.isEmpty() ^ true), "popPeerObject", 0);
            this.peerObjectStack.pop();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(16)]
public void pushCurrentObject(WebObject currentObject)
        {
            this.currentObjectStack.push(currentObject);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(16)]
public void pushPeerObject(WebObject peerObject)
        {
            // Must be balanced by popPeerObject once the peer is done, or getPeerComponent keeps
            // reading this object from the top.
            this.peerObjectStack.push(peerObject);
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
        private WebObject getCurrentObject()
        {
            this.assert((this.currentObjectStack.isEmpty() ^ true), "getCurrentObject", 0);
            return ((WebObject)this.currentObjectStack.top());
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
        private WebObject getPeerObject()
        {
            this.assert((this.peerObjectStack.isEmpty() ^ true), "getPeerObject", 0);
            return ((WebObject)this.peerObjectStack.top());
        }
    	public WebSpider()
    	{
            this.currentObjectStack = new com.fenvovio.jgl.Stack();
            this.peerObjectStack = new com.fenvovio.jgl.Stack();
    	}
}
}
