using System;
using System.Runtime.CompilerServices;

        using com.ms.vjsharp.lang;
namespace com.renvonix.utils{
	
	/// <summary> An instance of BaseSelectionRebroadcaster is an object that listens for
	/// selection change notifications, then rebrodcasts a selection (which may have different
	/// selected objects) reflecting the change.
	/// 
	/// </summary>
	/// <version>  $Revision: 4 $ $Date: 8/28/06 9:32a $
	/// </version>
	/// <date>  02 December 1999
	/// </date>
	public abstract class BaseSelectionRebroadcaster : SelectionObserver
	{
		private Selection rebroadcastSelection;
		private Notable rebroadcastingHost;
		
		/// <summary> Constructor</summary>
		/// <param name="rebroadcastingHost">host</param>
		/// 
		public BaseSelectionRebroadcaster(Notable rebroadcastingHost):base()
		{
			
			rebroadcastSelection = new Selection();
			this.rebroadcastingHost = rebroadcastingHost;
		}
		
		/// <summary> Accessor method returning the rebroadcast selection.
		/// 
		/// </summary>
		/// <returns>
		/// </returns>
		public virtual Selection getRebroadcastSelection()
		{
			return rebroadcastSelection;
		}
		
		/// <summary> Overrideable hook. A subclass must override this method to provide the object 
		/// "corresponding" to the one in the actual selection.
		/// 
		/// Subclasses with different "levels" of data typically override this method.
		/// 
		/// </summary>
		/// <param name="candidate">candidate</param>
		/// 
		/// <returns>
		/// </returns>
		
		public virtual System.Object rebroadcastObject(System.Object candidate)
		{
			return candidate;
		}
		
		/// <summary> (non-Javadoc)
		/// 
		/// </summary>
		/// <see cref="SelectionObserver">#reset</see>
		public sealed override void  reset(Selection selection)
		{
			synchronizeSelections(selection, true);
		}
		
		/// <summary> (non-Javadoc)
		/// 
		/// </summary>
		/// <see cref="SelectionObserver">#update</see>
		public sealed override void  updateSelectionObserver(Selection selection, System.Object argument)
		{
			synchronizeSelections(selection, false);
		}
		
		/// <summary>
		/// Mirrors the incoming selection into rebroadcastSelection inside one
		/// startSelecting/stopSelecting bracket, and notifies the host only if the mirror reports a
		/// change.
		/// </summary>
		private void  synchronizeSelections(Selection selection, bool reset)
		{
			rebroadcastSelection.startSelecting();
			
			// An empty source always empties the mirror, whether this is a reset or an update.
			if (selection.isEmpty())
			{
				rebroadcastSelection.clear();
			}
			else
			{
				
				// clear is OK now that rebroadcast selection is separate from things like sketches
				if (reset)
				{
					// Only a reset clears first; an update hands over the new element array
					// without clearing beforehand.
					rebroadcastSelection.clear();
				}
				// get selection array
				{
					
					com.fenvovio.jgl.Array selArray = new com.fenvovio.jgl.Array();
					
					// rebroadcast each selected element
					com.fenvovio.jgl.ForwardIterator enum_ = selection.getSelectedElements().start();
					while (!enum_.atEnd())
					{
						// Subclasses may map an element to another object, or return null to leave
						// it out of the rebroadcast selection.
						System.Object current = rebroadcastObject(enum_.nextElement());
						if (current != null)
						{
							selArray.add(current);
						}
					}
					rebroadcastSelection.setSelectedElements(selArray);
				}
			}			
			// hasChanged is read while the selecting bracket is still open, before stopSelecting
			// runs.
			bool changed = rebroadcastSelection.hasChanged();
			
			rebroadcastSelection.stopSelecting();
			
			if (changed)
			{
				// The host receives the mirror object itself rather than the incoming selection.
				rebroadcastingHost.noteChanges(rebroadcastSelection);
			}
		}
	}
}
