using System;

using com.ms.win32;

using com.fenvovio.jgl;

using com.renvonix.utils;
using com.renvonix.executive;

namespace com.renvonix.ui
{
	public class TreeAdapter
		: ITreeAdapter, IPropertyAdapter
	{
		private AdapterSelector adapterSelector;
		private Object source;
		private String text;
		private int standardIconIndex;
		private int selectedIconIndex;
		/// <summary>
		/// There is no setter for the state icon, so it stays -1 unless a subclass overrides
		/// getStateIconIndex.
		/// </summary>
		private int stateIconIndex = -1;
        private bool multiSelectable;
		private bool expanded;

		/**
		 * Constructor method for TreeAdapter
		 * @param source treeNode object
		 * @param text node text
		 * @param iconIndex node icon
		 * @param selectedIconIndex icon show when node selected
		 * @param isMultiSelectable true if multiple children can be selected
		 */
		public TreeAdapter(AdapterSelector adapterSelector, Object source, String text, 
			int standardIconIndex, int selectedIconIndex, bool isMultiSelectable)
		{
			this.adapterSelector = adapterSelector;
			this.source = source;
			this.text = text;
			this.standardIconIndex = standardIconIndex;
			this.selectedIconIndex = selectedIconIndex;
			this.multiSelectable = isMultiSelectable;
			// This constructor always creates the node expanded.
			this.expanded = true;
		}

		public TreeAdapter(AdapterSelector adapterSelector, Object source, String text, 
			int standardIconIndex, int selectedIconIndex, bool isMultiSelectable, bool isExpanded)
		{
			this.adapterSelector = adapterSelector;
			this.source = source;
			this.text = text;
			this.standardIconIndex = standardIconIndex;
			this.selectedIconIndex = selectedIconIndex;
			this.multiSelectable = isMultiSelectable;
			this.expanded = isExpanded;
		}

		/**
		 * Action method indicating action to take when this object belongs to a selected node
		 */
		public virtual void executeOnClick()
		{
		}

		public virtual void executeOnSelected()
		{
		}

		/**
		 * Gets the source
		 * @return the source
		 */
		public virtual Object getSource()
		{
			return source;
		}

		/**
		 * Gets adaptees text
		 * @return adaptees text
		 */
		public virtual String getText()
		{
			// A null text falls back to the source's own string. Calling setText(null) therefore
			// makes the node show source.ToString() again.
			return (text == null ? source.ToString() : text);
		}

		/**
		 * Determines if the specified object is "equal to" this object.
		 * @param that another object.
		 * @return true if and only if the specified object is "equal to" this object.
		 */
		public override bool Equals(Object that)
		{
			if (!(that is ITreeAdapter))
				return false;

			// Two adapters are equal whenever their sources are equal, even if the adapter classes
			// or texts differ. getSource is virtual, so subclasses decide what is compared.
			return getSource().Equals(((ITreeAdapter)that).getSource());
		}

		/**
		 * Obtain the errors of the node
		 * @return errors, or null if there are none
		 */
		public virtual ErrorState[] getErrors()
		{
			// null, not an empty array, means the node has no errors.
			return null;
		}
        public virtual String[] getProperties()
        {
            return null;
        }

        /**
         * Obtain font for node
         * @return nodes font
         */
        public virtual com.ms.wfc.ui.Font getFont()
        {
            return com.ms.wfc.ui.Font.DEFAULT_GUI;
        }

		/**
		 * Obtain nodes icon
		 * @return icon index
		 */
        public virtual int getIconIndex()
        {
            return standardIconIndex;
        }

		/**
		 * Obtain nodes selected icon
		 * @return selected icon index
		 */
      	public virtual int getSelectedIconIndex()
        {
            return selectedIconIndex;
        }

		/**
		 * Obtain color for text
		 * @return nodes text color
		 */
        public virtual com.ms.wfc.ui.Color getTextColor()
        {
            // The colour is read from the style sheet on every call rather than stored.
            return StyleSheet.getSingleton().getStandardTextColor();
        }

		/**
		 * Indicates if multiple children may be selected
		 * @return true if treenode has multi selection capabilities
		 */
        public virtual bool isMultiSelectable()
        {
            return multiSelectable;
        }

        /**
         * Obtain the adapters of the node's sub sources
         * @return child adapters, or null if there are no sub sources
         */
        public virtual Container getDescendants()
        {
        	// Returns null rather than an empty container when there are no sub-sources, so
        	// callers must check for null. Every child is passed through the selector in iteration
        	// order.
        	Container theDescendants = new com.fenvovio.jgl.Array();
        	Container theMembers = getSubSources();
			if (theMembers == null)
				return null;

			for (ForwardIterator it = theMembers.start(); !it.atEnd(); it.advance())
			{
				theDescendants.add(adapterSelector.getAdapter(it.get()));
			}

			return theDescendants;
        }

        public virtual AdapterSelector getSelector()
        {
        	return adapterSelector;
        }
        
        public virtual bool hasDescendants(AdaptedTreeNode parentNode)
        {
        	// Returns false regardless of getSubSources, so subclasses must override both to keep
        	// them consistent.
        	return false;
        }
        
        /**
         * Indicates if node is expanded
         * @return true if node is expanded
         */
        public virtual bool isExpanded()
        {
            return expanded;
        }

        public virtual void copy()
        {
            // The source object itself is placed on the clipboard, not its text.
            com.ms.wfc.app.Clipboard.setDataObject(source, false);
        }

        /**
         * Obtain state icon
         * @return state icon index
         */
        public virtual int getStateIconIndex()
        {
            return stateIconIndex;
        }

        /// <summary>
        /// null means the node has no children. Subclasses override this to supply them.
        /// </summary>
        public virtual Container getSubSources()
        {
        	return null;
        }
        
        public virtual void setStandardIconIndex(int standardIconIndex)
        {
        	this.standardIconIndex = standardIconIndex;
        }
        
        public virtual void setExpanded(bool isExpanded)
        {
            this.expanded = isExpanded;
		}
		
		public virtual void setText(String text)
		{
			this.text = text;
		}
		
        /**
         * Returns the string representation of associated text for node
         * @return adaptees text value
         */
        public override String ToString()
        {
            return (getText());
        }
	}

/**
 * Client-side implementation of the UI Thread Broker. Handles possible delay (because of
 * substantial graphics processing and/or thread swapping) that might occur during an attempt
 * to cross threads with a method call.
 * <p/>
 * Asynchronous requests are queued and processed by the run method on a pooled thread.
 */
public partial class UIThreadBroker
	: com.renvonix.utils.IThreadBroker, java.lang.Runnable
{
	private const int MAX_REQUESTS_TO_HANDLE = 10;
	private const int WAIT_TIME = 250;

	private static readonly SList invokerQueue = new SList();

	/// <summary>
	/// -1 means the message has not been registered yet.
	/// </summary>
	private static int tipOffMessageID = -1;
	private static IUIThreadMarshaller threadMarshaller = null;

	/**
	 * Get the "TipOff Message ID" which the main program is supposed to respond to when it gets this
	 * message. When the program receives a TipOff message it should then call
	 * UIThreadMarshaller. processUIThreadMarshallingRequest.  This message gets sent
	 * every time a thread requests marshalling to the main thread of the main program from within a
	 * thread other than the main thread of the main program.
	 * @return an int specifying the registered "TipOff Message ID".
	 */
	public static int getTipOffMessageID()
	{
		lock ( typeof(UIThreadBroker) )
		{
			if ( tipOffMessageID == -1 )
			{
				// The ID is registered lazily and only once, under the type lock. Registering the
				// same name always yields the same message ID, so every caller gets the same
				// value.
				tipOffMessageID = User32.RegisterWindowMessage( "UIThreadBroker.TipOff" );
			}

			return tipOffMessageID;
		}
	}

	/**
	 * *** INTERNAL USE ONLY ***
	 * Gets the id for the UI thread.*
	 * @return the thread id int for the UI thread. -1 if unavailable.
	 */
	public static int getUIThreadID()
	{
		// This is read without the type lock and returns -1 until setMarshaller has been called.
		return ( threadMarshaller != null ? threadMarshaller.getThreadID() : -1 );
	}

	public static void  processUIThreadMarshallingRequest()
	{
		/*
		  * Pick off no more than a specified max each time that way
		  * if there is a gratuitous amount of work requested nothing
		  * gets into a runaway
		*/

		bool specialOnly = SplashForm.getSingleton().areApplicationWindowsDisabled();

		// At most ten invokers run per tip-off message. Whatever remains waits for the next
		// message.
		for (int i = 0; i < MAX_REQUESTS_TO_HANDLE; i++)
		{
			Invoker invoker = popInvoker( specialOnly );

			if ( invoker == null )
			{
				break; // Nothing left to do!
			}

			invoker.execute();
		}
	}

	/**
	 * Sets the marshaller for the UI thread.
	 * @param marshaller the marshaller for the UI thread.
	 */
	public static void  setMarshaller( IUIThreadMarshaller marshaller )
	{
		lock ( typeof(UIThreadBroker) )
		{
		  if ( threadMarshaller == null )
		  {
			  // The first marshaller set wins. Later calls are ignored without any error.
			  threadMarshaller = marshaller; // Call once only!
		  }
		}
	}

	private readonly com.fenvovio.jgl.Queue asyncQueue = new com.fenvovio.jgl.Queue();

	public virtual void execute( Object target, com.fenvovio.jgl.BinaryFunction function, Object argument1, Object argument2, bool isSpecial )
	{
		executeInternal( target, false, function, argument1, argument2, isSpecial );
	}

	public virtual void execute( Object target, com.fenvovio.jgl.BinaryFunction function, Object argument1, Object argument2 )
	{
		execute(target, function, argument1, argument2, false);
	}

	public virtual void executeAsync( Object target, com.fenvovio.jgl.BinaryFunction function, Object argument1, Object argument2, bool isStatus )
	{
		// Throws before anything is queued if no marshaller has been set.
		assertThreadMarshallerSet();

		lock ( asyncQueue )
		{
			// The emptiness check and the push share one lock, so only the call that finds the
			// queue empty hands this broker to the pool. Later calls rely on that running worker
			// draining the queue.
			bool isFirst = asyncQueue.isEmpty();

			asyncQueue.push( new AsyncInvocation( this, target, function, argument1, argument2, isStatus ) );

			if (isFirst)
			{
				// A worker is requested only when the queue goes from empty to non-empty. run
				// keeps popping until the queue is empty, so each broker has at most one worker
				// started per batch.
				com.renvonix.utils.ApplicationContext.getSingleton().getThreadPool().assignThreadTo(this);
			}
		}
	}

	public virtual void executeAsync( Object target, com.fenvovio.jgl.BinaryFunction function, Object argument1, Object argument2 )
	{
		executeAsync(target, function, argument1, argument2, false);
	}

	//==============================================================================
	//===  Thread Method
	//==============================================================================

	public virtual void  run()
	{
		while (true)
		{
			UnaryFunction f = null;

			// Only the pop happens under the lock. The call itself runs outside it, so other
			// threads can keep queuing while a request executes.
			lock ( asyncQueue )
			{
				// Leaving here while still holding the lock means a new push sees an empty queue
				// and starts a fresh worker.
				if ( asyncQueue.isEmpty() ) {
					break;
				}

				f = ( UnaryFunction ) asyncQueue.pop();
			}

			try
			{
				f.execute( null );
			}
			catch (System.Exception th)
			{
				// A failing request is reported and the loop goes on to the next one, so one error
				// does not strand the rest of the queue.
				com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(th), false, false);
			}
		}
	}

	//==============================================================================
	//===  Internal Helper Methods
	//==============================================================================

	private static void  assertThreadMarshallerSet()
	{
		lock ( typeof(UIThreadBroker) )
		{
		  if ( threadMarshaller == null )
		  {
			 throw new java.lang.RuntimeException("UIThreadBroker.assertThreadMarshallerSet: threadMarshaller has not been set");
		  }
		}
	}
	
	private static Invoker popInvoker( bool specialOnly )
	{
		// The same type lock guards invokerQueue, the tip-off ID and the marshaller.
		lock ( typeof(UIThreadBroker) )
		{
		  if ( invokerQueue.isEmpty() )
		  {
			 return null;
		  }
		  
		  Invoker invoker = null;

		  if (!specialOnly)
		  {
			 invoker = (Invoker) invokerQueue.popFront();
		  }
		  else
		  {
			 /* Search for the first one of "special" persuasion */
			 java.util.Enumeration e = invokerQueue.elements();
			 while ( e.hasMoreElements() )
			 {
				 invoker = (Invoker) e.nextElement();

				// The first special invoker is removed from the middle of the queue. Non-special
				// ones ahead of it keep their place.
				if ( invoker.isSpecial )
				{
				    invokerQueue.remove( invoker );
					break;
				}

				// This is reset on every non-special entry, so the method returns null when no
				// special invoker is queued.
				invoker = null;
			 }
		  }

		  return invoker;
		}
	}
	
	private static void  pushInvoker( Invoker invoker )
	{
		lock ( typeof(UIThreadBroker) )
		{
		  invokerQueue.pushBack( invoker );
		}
	}

	public virtual void  executeInternal( Object target, bool isAsync, com.fenvovio.jgl.BinaryFunction function, Object argument1, Object argument2, bool isSpecial )
	{
		assertThreadMarshallerSet();

		int tid = Kernel32.GetCurrentThreadId();

		//See if we are already on the UI thread.
		if (tid == threadMarshaller.getThreadID())
		{
			// Here target and isSpecial are not used. Only the function and its two arguments
			// matter.
			function.execute(argument1, argument2);
		}
		else 
		{
			// Locking on the broker lets only one thread at a time wait on a cross-thread call
			// through this instance.
			lock ( this )
			{
				Invoker invoker = new Invoker( target, isAsync, function, argument1, argument2, isSpecial );

				invoker.invokeAndWait();
			}
		}
	}
	
	private partial class Invoker
	{
		private readonly System.Object target;
		private readonly bool isAsync;
		private readonly com.fenvovio.jgl.BinaryFunction function;
		private readonly System.Object argument1;
		private readonly System.Object argument2;
		public readonly bool isSpecial;
		
		private volatile bool isInvokeDone;
		private volatile java.lang.Error errorException;
		private volatile java.lang.RuntimeException runtimeException;
		
		public Invoker( Object target, bool isAsync, com.fenvovio.jgl.BinaryFunction function, Object argument1, Object argument2, bool isSpecial )
		{
			this.target = target;
			this.isAsync = isAsync;
			this.function = function;
			this.argument1 = argument1;
			this.argument2 = argument2;
			this.isSpecial = isSpecial;
		}

		/// <summary>
		/// Runs the function on the UI thread (from processUIThreadMarshallingRequest). What it throws
		/// is kept for the waiting caller, which then throws it on its own thread.
		/// </summary>
		public void execute()
		{
			try
			{
				function.execute(argument1, argument2);
			}
			catch (java.lang.Error e)
			{
				errorException = e;
			}
			catch (java.lang.RuntimeException e)
			{
				runtimeException = e;
			}
			finally
			{
				lock (this)
				{
					isInvokeDone = true;
					System.Threading.Monitor.PulseAll(this);
				}
			}
		}

		/// <summary>
		/// Queues the invoker and tips off the UI thread, then waits until the UI thread has run it and
		/// throws what it threw. An asynchronous one waits on its broker's own thread (AsyncInvocation),
		/// whose run reports the failure, so its caller has gone on.
		/// </summary>
		public void invokeAndWait()
		{
			pushInvoker(this);
			threadMarshaller.issueUIThreadMarshallingTipOff();
			lock (this)
			{
				while (!isInvokeDone)
				{
					// A tip-off taken while the splash page disables the application windows runs only
					// special invokers; each wait that times out tips the UI thread off again.
					if (!System.Threading.Monitor.Wait(this, WAIT_TIME))
					{
						threadMarshaller.issueUIThreadMarshallingTipOff();
					}
				}
			}
			if (errorException != null)
			{
				throw errorException;
			}
			if (runtimeException != null)
			{
				throw runtimeException;
			}
		}
	}

	public class AsyncInvocation : com.fenvovio.jgl.UnaryFunction
	{
		private UIThreadBroker broker;
		public readonly System.Object argument1;
		public readonly System.Object argument2;
		public readonly com.fenvovio.jgl.BinaryFunction function;
		public readonly bool isSpecial;
		public readonly System.Object target;
		public virtual object execute( object dummy )
		{
			// If the application context is not initialized, the queued request is dropped without
			// running or reporting.
			if (com.renvonix.utils.ApplicationContext.isClassInitialized())
			{
				broker.executeInternal(target, true, function, argument1, argument2, isSpecial);
			}

			return null;
		}

		public AsyncInvocation( UIThreadBroker broker, Object target, com.fenvovio.jgl.BinaryFunction function, Object argument1, Object argument2, bool isSpecial )
		{
		  this.broker = broker;
		  this.target = target;
		  this.function = function;
		  this.argument1 = argument1;
		  this.argument2 = argument2;
		  this.isSpecial = isSpecial;
		}
	}

} // End of class

}
