using System;

using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.renvonix.executive.locale;

namespace com.renvonix.utils {	
	/// <summary>
	/// convenient static interface to progress management, can be used in place of a callback for classes that allow for it
	/// </summary>
	public class BusyBodyManager {
		/// <summary>
		/// Only static members are used; the private constructor keeps callers from creating
		/// instances.
		/// </summary>
		private  BusyBodyManager() {
		}

		/// <summary>
		/// shows or hides the animation
		/// </summary>
		public static void showAnimation( IBusyBodyContextObject  busyBodyContextObject,  bool  value) {
			/*
			 * check to see whether the step handler for this component has been initialized, delegate work to BusyBodyItem
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = null;
			
			if (busyBodyContextObject != null) {
				// Looks up the registered item directly, without the default fallback, so a
				// context with no item of its own never changes the default's animation.
				busyBodyItem = ( (BusyBodyItem) BusyBodyManager.busyBodyLookup.get(busyBodyContextObject));
				if (busyBodyItem != null) {
					busyBodyItem.setShowAnimation(value);
				}
			}
			return;
		}

		public static BusyBodyItem get( IBusyBodyContextObject  busyBodyContextObject) {
		    // This overload falls back to the default item, so every static call below acts on the
		    // default when the context has no item registered.
		    return get(busyBodyContextObject, true);
		}
		
		/// <summary>
		/// gets the currently registered step handler for this container
		/// </summary>
		public static BusyBodyItem get( IBusyBodyContextObject  busyBodyContextObject, bool UseDefault) {
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = null;
			
			// A null context skips the lookup and goes straight to the default rule.
			if (busyBodyContextObject != null) {
				busyBodyItem = ( (BusyBodyItem) BusyBodyManager.busyBodyLookup.get(busyBodyContextObject));
			}
			
			if (busyBodyItem == null) {
				if (UseDefault) {
					busyBodyItem = BusyBodyManager.defaultBusyBodyItem;
				}
			}
			return busyBodyItem;
		}
		
		/// <summary>
		/// registers the step handler for this container; get finds it until remove is called
		/// </summary>
		public static void add( IBusyBodyContextObject  busyBodyContextObject,  BusyBodyItem  busyBodyItem) {
			BusyBodyManager.busyBodyLookup.put(busyBodyContextObject, busyBodyItem);
		}
		
		public static BusyBodyItem remove( IBusyBodyContextObject  busyBodyContextObject) {
			BusyBodyItem  busyBodyItem;
			
			// Removes only the per-context entry; the default item stays in place even when it is
			// the one get would have returned.
			busyBodyItem = (BusyBodyItem) BusyBodyManager.busyBodyLookup.remove(busyBodyContextObject);
			return busyBodyItem;
		}
		
		public static void addOnCancelCallbackStatic( IBusyBodyContextObject  busyBodyContextObject,  BinaryFunction  function) {
			/*
			 * check to see whether the progress handler for this context object has been initialized, delegate work to BusyBody
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = BusyBodyManager.get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.addOnCancelCallback(function);
			}
		}
		
		public static void calculateTimeLeft( IBusyBodyContextObject  busyBodyContextObject,  long  workDone,  long  totalWork,  long  elapsedTime,  String  postfixText) {
			/*
			 * check to see whether a progress handler has been registered for this component, delegate work to it if it has been
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.calculateTimeLeft(workDone, totalWork, elapsedTime, postfixText);
			}
		}
		
		public static void consume( IBusyBodyContextObject  busyBodyContextObject) {
			/*
			 * check to see whether a progress handler has been registered for this component, delegate work to it if it has been
			 */
			BusyBodyItem busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.consume(1);
			}
		}
		
		public static void consume( IBusyBodyContextObject  busyBodyContextObject,  int  units) {
			/*
			 * check to see whether a progress handler has been registered for this component, delegate work to it if it has been
			 */
			BusyBodyItem busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.consume(units);
			}
		}
		
		public static void consume( IBusyBodyContextObject  busyBodyContextObject,  long  units) {
			/*
			 * check to see whether a progress handler has been registered for this component, delegate work to it if it has been
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.consume(units);
			}
		}
		
		public static void disable( IBusyBodyContextObject  busyBodyContextObject) {
			/*
			 * check to see whether a progress handler has been registered for this component, delegate work to it if it has been
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.disable();
			}
		}
		
		public static void enable( IBusyBodyContextObject  busyBodyContextObject) {
			/*
			 * check to see whether a progress handler has been registered for this component, delegate work to it if it has been
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.enable();
			}
		}
		
		public static int getPercentConsumed( IBusyBodyContextObject  busyBodyContextObject) {
			/*
			 * check to see whether a progress handler has been registered for this component, delegate work to it if it has been
			 */
			BusyBodyItem  busyBodyItem;
			int  percentConsumed = 0;
			
			busyBodyItem = get(busyBodyContextObject);
			// With no item registered and no default, this reports 100 so a caller polling until
			// completion stops rather than waiting forever.
			percentConsumed = busyBodyItem == null ? 100 : busyBodyItem.getPercentConsumed();
			
			return percentConsumed;
		}
		
		public static void removeOnCancelCallbackStatic( IBusyBodyContextObject  busyBodyContextObject,  BinaryFunction  function) {
			/*
			 * check to see whether a progress handler has been registered for this component, delegate work to it if it has been
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.removeOnCancelCallback(function);
			}
		}
		
		public static void reset( IBusyBodyContextObject  busyBodyContextObject) {
			/*
			 * check to see whether a progress handler has been registered for this component, delegate work to it if it has been
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.reset();
			}
		}
		
		public static void setProgressText( IBusyBodyContextObject  busyBodyContextObject,  String  text) {
			/*
			 * check to see whether the step handler for this container has been initialized, delegate work to BusyBodyItem
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.setProgressText(text);
			}
		}
		
		public static String getProgressText(IBusyBodyContextObject busyBodyContextObject)
		{
			/*
			 * check to see whether the step handler for this container has been initialized, delegate work to BusyBodyItem
			 */
			BusyBodyItem busyBodyItem = get(busyBodyContextObject);
			if (busyBodyItem == null)
				return null;
			return busyBodyItem.getProgressText();
		}

		
		public static void setSecondaryText( IBusyBodyContextObject  busyBodyContextObject,  String  text) {
			/*
			 * check to see whether the step handler for this container has been initialized, delegate work to BusyBodyItem
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.setSecondaryText(text);
			}
		}
		
		public static void setAllowCancel( IBusyBodyContextObject  busyBodyContextObject,  bool  allowCancel) {
			/*
			 * check to see whether the progress handler for this context object has been initialized, delegate work to BusyBody
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.setAllowCancel(allowCancel);
			}
		}
		
		public static void setCanceled( IBusyBodyContextObject  busyBodyContextObject) {
			/*
			 * check to see whether the progress handler for this context object has been initialized, 
			 * delegate work to BusyBody
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.setCanceled();
			}
		}
		
		public static bool getCanceled( IBusyBodyContextObject  busyBodyContextObject) {
			/*
			 * check to see whether the progress handler for this context object has been initialized, delegate work to BusyBodyItem
			 */
			BusyBodyItem busyBodyItem;
			
			bool canceled;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				canceled = busyBodyItem.getCanceled();
			} else {
				// With no item to ask, the operation counts as not canceled so callers keep
				// working.
				canceled = false;
			}

			return canceled;
		}
		
		public static void setDefaultProgress( BusyBodyItem  busyBodyItem) {
			// Passing null turns off the fallback, and all calls for unregistered contexts then do
			// nothing.
			BusyBodyManager.defaultBusyBodyItem = busyBodyItem;
		}

		public static void start( IBusyBodyContextObject  busyBodyContextObject,  long  maxUnits) {
			/*
			 * check to see whether the progress handler for this context object has been initialized, delegate work to BusyBody
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.start(maxUnits);
			}
		}
		
		public static void start( IBusyBodyContextObject  busyBodyContextObject,  int[]  percentIncrements) {
			BusyBodyManager.start(busyBodyContextObject, percentIncrements, false);
		}

		public static void start( IBusyBodyContextObject  busyBodyContextObject,  int[]  percentIncrements, bool backgroundProcess) {
			/*
			 * check to see whether the progress handler for this context object has been initialized, delegate work to BusyBody
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			if (busyBodyItem != null) {
				// The background flag has to be set before start, so the item starts already
				// knowing which mode it is in.
				busyBodyItem.setIsBackgroundProcess(backgroundProcess);
				busyBodyItem.start(percentIncrements);
			}
		}
		
		public static void delayedStart( IBusyBodyContextObject  context,  long  maxUnits) {
			BusyBodyItem busyBodyItem = get(context);
			if (busyBodyItem != null) {
				busyBodyItem.delayedStart(maxUnits);
			}
		}
		
		public static void delayedStart( IBusyBodyContextObject  context,  int[]  percentIncrements) {
			BusyBodyItem busyBodyItem = get(context);
			if (busyBodyItem != null) {
				busyBodyItem.delayedStart(percentIncrements);
			}
		}
		
		public static void stop( IBusyBodyContextObject  busyBodyContextObject) {
			/*
			 * check to see whether the progress handler for this context object has been initialized, delegate work to BusyBody
			 */
			BusyBodyItem  busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);

			if (busyBodyItem != null) {
				// doEvents runs after stop so that paint messages posted while the item was active
				// are handled before control returns.
				busyBodyItem.stop();
				
				// need to process all the pending paint messages, even the ones that we
				// ourselves generate as a result of tracking messages posted during
				// the lifetime of the busy body
				com.ms.wfc.app.Application.doEvents(BusyBodyManager.graphicsTrackingMessage);
			}
		}
		
		public static void terminate( IBusyBodyContextObject  busyBodyContextObject) {
			/*
			 * check to see whether the progress handler for this context object has been initialized, delegate work to BusyBody
			 */
			BusyBodyItem busyBodyItem;
			
			busyBodyItem = get(busyBodyContextObject);
			
			if (busyBodyItem != null) {
				busyBodyItem.terminate();
			}
		}

		public static void debugDump(String prefix, IBusyBodyContextObject busyBodyContextObject) {
			System.Console.WriteLine("BusyBodyManager.debugDump ( " + ApplicationContext.getShortClassNameAndHash(busyBodyContextObject) + ")");
			if (prefix == null)
				prefix = "";
			prefix = prefix + "   ";
			BusyBodyItem busyBodyItem = get(busyBodyContextObject);
			// Also reached when nothing is registered for the context and no default is set.
			if (busyBodyItem == null)
				System.Console.WriteLine(prefix + " BusyBodyItem NOT FOUNT");
			else {
				busyBodyItem.debugDump(prefix);
			}
		}

		/// <summary>
		/// This table is static and shared by all contexts, so an entry lasts until remove is
		/// called for it.
		/// </summary>
		private static java.util.Hashtable busyBodyLookup = new java.util.Hashtable();
		
		private static readonly int graphicsTrackingMessage = com.ms.win32.Constants.WM_PAINT;
		
		private static  BusyBodyItem defaultBusyBodyItem;
	}
}
