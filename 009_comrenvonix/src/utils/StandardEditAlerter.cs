using com.renvonix.executive;
using com.fenvovio.jgl;
using System;

namespace com.renvonix.utils
{
	/// <summary>Sponsor for StandardEditHandler instances. The editable's UI queries the edit alerter to determine the status of editing commands.
	/// The edit alerter publishes the current state of cut, copy, paste and delete commands. Also available are other facilities applications normally
	/// implement in standard cut, copy, and paste commands. Standard editing also supports the filtering of input and output objects in
	/// cut, copy, delete, and paste commands. The purpose of having the standard edit alerter is to simplify the implementation of cut,
	/// copy, paste, and delete commands by offering a standard set of facitilies to handle UI pick or selected objects in standard editing commands.
	/// Some specific uses of the standard edit processing support in the edit alerter are found in the Sketcher and Part Modeler.
	/// @see SketchElementFilter
	/// @see SketchElementProxy
	/// @see StandardEditAlerter
	/// @see SketchElementDecorator
	/// Filters Objects for standard editing operations</summary>
	public sealed class StandardEditAlerter:Alerter
	{
		#region AlerterImpl implementation

		/// <summary>
		/// Maps UI objects to their data face before the type checks. An object with no sponsor is
		/// passed through unchanged.
		/// </summary>
		private SponsoredFactory filter; // the object has two faces: UI and data
		private SponsoredFactory sketchFilter; // special filtering for sketcher delete, not applied to cut & copy
		/// <summary>
		/// Null until a lock sponsor is registered; while it is null nothing is treated as locked.
		/// </summary>
		private SponsoredFactory lockFilter; // special filtering: eliminates locked objects from input forget cut, copy, delete
		private Selection selection; // UI selection tracked candidate UI faces of objects
		private Selection rollover; // UI rollover selection source for additional delete tracking
		private IStandardEditHandler handler; // handler that implements cut, copy, paste, & delete
		private java.lang.Class[] cutCopyTypes; // simple filter class in cutting/copying (ignore instances not assignable from me)
		private java.lang.Class[] deleteTypes; // simple filter class in deleting (ignore instances not assignable from me)
		private java.lang.Class[] sketchDeleteTypes; // simple filter class in deleting (ignore instances not assignable from me)
		private System.String[] pasteFormats; // pasting compatibility

		/// <summary>
		/// Counts elements rejected by the lock filter. It only accumulates;
		/// tryingToDeleteLockedElements resets it to zero.
		/// </summary>
		private int lockedOut = 0;

		private SelectionRebroadcaster cutCopyRebroadcaster;
        // a version of the UI selection delete tracking unedited data face out filtering handling
        private SelectionRebroadcaster deleteRebroadcaster;
        // a version of the UI rollover and selection delete tracking unedited data face out filtering handling
        private SelectionRebroadcaster sketchDeleteRebroadcaster;

		/// <summary>Indicates whether the current state of the application permits a cut or copy operation</summary>
		/// <returns>True if cut or copy operations are possible, false if not</returns>
		public bool canCutOrCopy()
		{
			// This reads the cut/copy rebroadcast selection, which already holds only filtered
			// objects that passed canCutOrCopyObject.
			return cutCopyTypes == null ? false : (handler != null && cutCopyRebroadcaster.getRebroadcastSelection().countSelectedElements() > 0);
		}
		/// <summary>Performs an instanceOf test of the candidate object against the list of input types the edit alerter
		/// will transmit as valid deletable objects (the filtered object is examined, which is usually the real model data face
		/// of the Object).
		/// @param candidate original UI faceof object that is being tested for movable
		/// @param filteredCandidate filtered (original or decorated type) version of original object or null
		///</summary>
		public bool canCutOrCopyObject(object candidate, object filteredCandidate)
		{
			if (cutCopyTypes != null && filteredCandidate != null)
			{
				java.lang.Class candidateClass = com.ms.vjsharp.lang.ObjectImpl.getClass(filteredCandidate);
				for (int index = 0; index < cutCopyTypes.Length; index++)
				{
					if (cutCopyTypes[index].isAssignableFrom(candidateClass))
					{
						// A type match alone is not enough for ICopyable candidates, which must
						// also agree. If one declines, the loop goes on to the remaining types.
						if ((candidate is ICopyable))
						{
							if (((ICopyable) candidate).canCutorCopy())
							{
								return true;
							}
						}
						else
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		/// <summary>Indicates whether the current state of the application permits a delete operation</summary>
		/// <returns>True if delete operations are possible, false if not</returns>
		public bool canDelete()
		{
			if (handler == null)
				return false;
			// Lock filtering runs on each call and adds to lockedOut as a side effect.
			Sequence delectables = filterOutLockedObjects(deleteRebroadcaster.getRebroadcastSelection().getSelectedElements());
			Sequence sketchDeletables = filterOutLockedObjects(sketchDeleteRebroadcaster.getRebroadcastSelection().getSelectedElements());
			// Sketch deletables alone enable delete. Ordinary deletables also need the handler to
			// accept the first element.
			return (sketchDeletables.size() > 0 || (delectables.size() > 0 && handler.isDeletionValid(delectables.front())));
		}
		/// <summary>Performs an instanceOf test of the candidate object against the list of input types the edit alerter
		/// will transmit as valid deletable objects (the filtered object is examined, which is usually the real model data face
		/// of the Object).
		/// @param candidate original UI faceof object that is being tested for movable
		/// @param filteredCandidate filtered (original or decorated type) version of original object or null
		///</summary>
		public bool canDeleteObject(object candidate, object filteredCandidate)
		{
			if (handler != null && deleteTypes != null && filteredCandidate != null)
			{
				// must be A SketchElement, and the SketchElement must be deletable
				java.lang.Class candidateClass = com.ms.vjsharp.lang.ObjectImpl.getClass(filteredCandidate);
				for (int index = 0; index < deleteTypes.Length; index++)
				{
					if (deleteTypes[index].isAssignableFrom(candidateClass))
					{
						// The first matching type decides the result, and later types are not
						// checked.
						return !(candidate is IDeletable) || (((IDeletable) candidate).canDelete());
					}
				} // not both assignable
			}
			return false;
		}
		/// <summary>Indicates whether the current state of the application permits a paste operation</summary>
		/// <param name="format">the format of the paste buffer to test for paste compatability</param>
		/// <returns>True if a paste operation in the specified format is possible, false otherwise</returns>
		public bool canPaste(System.String format)
		{
			if (handler != null && pasteFormats != null && format != null)
			{
				for (int index = 0; index < pasteFormats.Length; index++)
				{
					// Formats are compared case-insensitively.
					if (System.String.Equals(format, pasteFormats[index], System.StringComparison.OrdinalIgnoreCase))
					{
						return true;
					}
				} // no format match found
			}
			return false;
		}
		/// <summary> Copies objects selected through the argument selection that pass the copy filter set up for this edit alerter.
		/// The preferred copy format is currently first (zero index) pasteFormat. No event is fired off when a copy operation
		/// is performed since a copy operation does not information that any interested party need know, such as what edit operations
		/// are available. Cut and copy have different commandability criteria. Certain objects can only be cut if they are deletable
		/// and possibly decorated to also implement the IDeletable marker. Copy formats mayl also be different based on the interested
		/// clients. The Sketcher, for example, allows entity copies that express relationshp data that will only be used by itself.
		/// @param format format of the clip data the destination paster expects and understands how to work with
		/// @return of objects selected
		///</summary>
        public com.fenvovio.jgl.Pair copy()
        {
            // Without at least one paste format there is no format to copy in, so the result is
            // null.
            if (handler == null || pasteFormats == null || pasteFormats.Length <= 0)
            {
                return null;
            }
			else
            {
                System.String format = pasteFormats[0]; // always copy using the preferred clip format
                // Copy leaves the selection unchanged, unlike cut.
                object data = handler.copyObjects(format, cutCopyRebroadcaster.getRebroadcastSelection().getSelectedElements());
                return (data == null) ? null : new com.fenvovio.jgl.Pair(format, data);
			}
		}
		/// <summary>Copys objects selected through the argument selection that pass the copy filter set up for this edit alerter.
		/// to the specified format. No event is fired off when a copy operation is performed since a copy operation does not
		/// information that any interested party need know, such as what edit operations are available.
		/// @param format format of the clip data for the destination receiver to use.
		/// @return the objects selected
		///</summary>
        public com.fenvovio.jgl.Pair cut()
        {
            if (handler == null || pasteFormats == null || pasteFormats.Length <= 0)
            {
                return null;
            }
			else
            {
                Sequence elements = cutCopyRebroadcaster.getRebroadcastSelection().getSelectedElements();
                System.String format = pasteFormats[0]; // always cut using the preferred clip format
                object data = handler.cutObjects(format, elements);
                if (data == null)
                {
                    return null;
                }
				else
                {
                    // The selection is cleared only after the handler returns data; a null result
                    // leaves it intact.
                    selection.clear();
                    return new com.fenvovio.jgl.Pair(format, data);
				}
			}
		}
		/// <summary> Deletes objects selected through the argument selection that pass the delete filter set up for this edit alerter.
		/// No event is fired off when a delete tells handler operation is performed since a delete operation does not information
		/// that any interested party need know, such as what edit operations are available.
		///</summary>
		public void  delete()
		{
			delete(null);
		}
		/// <summary> Deletes objects selected through the argument selection that pass the delete filter set up for this edit alerter.
		/// No event is fired off when a delete tells handler operation is performed since a delete operation does not information
		/// that any interested party need know, such as what edit operations are available.
		/// @param busyBodyContextObj optional general purpose and extensible object given to the delete handler. The
		/// IBusyBodyContextObject persists, allowing the IStandardEditHandler to share information from within the delete operation
		/// to notify clients or itself after the delete operation has occurred. For example, the PartModlAlerter application
		/// uses IBusyBodyContextObject's broadcast capability to inform clients what busy bodies and FaceIDs were deleted and what busyBodies
		/// and FACEIds were created from the delete. That way the standard edit handler doesn't need to know what clients want.
		///</summary>
		public void  delete(IBusyBodyContextObject busyBodyContextObj)
		{
			if (handler != null)
			{
				// Locked objects are dropped before the selection is cleared, because the elements
				// come from the rebroadcast of that selection.
				com.fenvovio.jgl.Sequence elements = filterOutLockedObjects(deleteRebroadcaster.getRebroadcastSelection().getSelectedElements());
				// Clear selection before deleting minimizes unresolved rendering effects
				// of the object being drawn after it is deleted.
	 			selection.clear();
				// Only the rollover selection is checked for null; the main selection is assumed
				// set whenever a handler is.
				if (rollover != null)
					rollover.clear();
				handler.deleteObjects(elements, busyBodyContextObj);
			}
		}
		/// <summary>Gets the deletable objects</summary>
		/// <returns>the deletable object collection</returns>
		public com.fenvovio.jgl.Sequence getDeletableObjects()
		{
			if (handler == null)
			{
				return null; // nothing to get from
			}
			else
			{
				Sequence deletables = filterOutLockedObjects(deleteRebroadcaster.getRebroadcastSelection().getSelectedElements());
				// An empty result becomes null, so callers test for null rather than for size.
				return (deletables.size() > 0) ? deletables : null;
			}
		}
		
		public bool tryingToDeleteLockedElements()
		{
			// Both selections are filtered only to count locked elements; the filtered results are
			// discarded.
			lockedOut = 0; // do a filter cycle to find out the # of files locked
			filterOutLockedObjects(deleteRebroadcaster.getRebroadcastSelection().getSelectedElements());
			filterOutLockedObjects(sketchDeleteRebroadcaster.getRebroadcastSelection().getSelectedElements());
			return (lockedOut > 0);
		}
		
		/// <summary>Gets sketch elements for delete commands, before any filtering has occurred</summary>
		/// <returns>the sketch deletables collection</returns>
		public com.fenvovio.jgl.Sequence getSketchDeletableObjects()
		{
			// Unlike getDeletableObjects, this does not require a handler and never returns null.
			return filterOutLockedObjects(sketchDeleteRebroadcaster.getRebroadcastSelection().getSelectedElements());
		}
		/// <summary> Pastes objects to clipBoard that pass the paste filter and that are paste format compatible
		/// with data sent by the argument paste client. Only the first such client object is handled and should be a
		/// KeyObjectPair of paste format to a Smartable C2 Object's StringTransferable tell handler.
		/// @param data compatible with the internal paste requirements of the Standard Edit Handler class that handles it
		///</summary>
		public void  paste(System.Object data)
		{
			if (handler != null && data != null)
			{
				handler.pasteObject(data);
			}
		}
		/// <summary> Registers a filter sponsor with the filter objects that have been sent out for cutting (to clip board), copying (to clipboard) or deleting.
		/// @param sponsor a new sponsor
		///</summary>
		public void  registerFilterSponsor(FactorySponsor sponsor)
		{
			filter.registerSponsor(sponsor);
		}
		/// <summary>Removes a filter sponsor from the filters for cutting (to clip board), copying (to clipboard) or deleting.</summary>
		/// <param name="sponsor">the sponser to remove</param>
		public void  removeFilterSponsor(FactorySponsor sponsor)
		{
			filter.removeSponsor(sponsor);
		}
		/// <summary>Installs special sketch filter sponsor for sketch delete tell handler. Using this enables one to exclude sketch entities in an overidding sketch element filter sponsor
		/// and allow all objects to pass through it.
		/// @param sponsor standard factory sponsor
		///</summary>
		public void  registerSketchFilterSponsor(FactorySponsor sponsor)
		{
			sketchFilter.registerSponsor(sponsor);
		}

		/// <summary>Removed a sponsor from the invisible copy classification filter sponsor</summary>
		public void  removeSketchFilterSponsor(FactorySponsor sponsor)
		{
			sketchFilter.removeSponsor(sponsor);
		}
		
		/// <summary>
		/// Registers a lock filter sponsor with the application that has locked down element editing operations. This is used in the
		/// application to keep track of lock down state and disqualify individual elements from cut (copy), delete and paste operations.
		/// </summary>
		/// <param name="sponsor">a new sponsor</param>
		public void registerLockFilterSponsor(FactorySponsor sponsor)
		{
			if (lockFilter == null)
			{
				// Created lazily, so lock filtering starts only after the first lock sponsor is
				// registered.
				lockFilter = new SponsoredFactory();
			}

			lockFilter.registerSponsor(sponsor);
		}
		/// <summary> Removes a lock filter sponsor from the application to restore flexible cut, copy, and copy operations.</summary>
		public void  removeLockFilterSponsor(FactorySponsor sponsor)
		{
			if (lockFilter != null)
			{
				lockFilter.removeSponsor(sponsor);
			}
		}
		/// <summary> Sets up the standard edit alerter with its standard edit handler->selection object. After using this method, the developer should
		/// register various filter sponsors for cut, copy, paste, and delete. Filter sponsors are usually applied locally to the Selection
		/// object to measure which features are potentially applies from input selection objects. For example, in the Part Modeler's
		/// case, the candidate selection objects for a delete command may be sketcher elements or vector like features.
		/// @param selection A selection object tracked by the Standard Edit Alerter in cut, copy, paste, and delete commands
		/// @param handler This standard edit handler gets selection input data from the alerter for these standard editing
		/// operations. For example, the sketcher has a standard edit handler that handles sketch deletion commands and enforces undo
		/// and history semantics.
		/// </summary>
		public void  setup(Selection selection, IStandardEditHandler handler)
		{
			setup(selection, null, handler);
		}
		/// <summary>
		/// Sets up the standard edit alerter with its standard edit handler->selection object. After using this method, the developer should
		/// register various filter sponsors for cut, copy, paste, and delete. Filter sponsors are usually applied locally to the Selection
		/// object to measure which features are potentially applies from input selection objects. For example, in the Part Modeler's
		/// case, the candidate selection objects for a delete command may be sketcher elements or vector like features.
		/// </summary>
		/// <param name="selection">A selection object tracked by the Standard Edit Alerter in cut, copy, paste, and delete commands</param>
		/// <param name="rollover">Another special selection parameter that is delete source tracking. This selection handles the optional
		/// case of one doing deletes on rollover (ito accomodate some deletes in Part Modeler's sketcher - which is sensitivity and geometrically
		/// selected separately). Rollover and clickOn have seperate selection objects.</param>
		/// <param name="handler">This standard edit handler gets selection input data from the alerter for these standard editing
		/// operations. For example, the sketcher has a standard edit handler that handles sketch deletion commands and enforces undo
		/// and history semantics.</param>
		public void setup(Selection selection, Selection rollover, IStandardEditHandler handler)
		{
			// The rebroadcasters are detached from the previous selection first, so it stops
			// feeding them.
			if (this.selection != null)
			{
                this.selection.deleteObserver(cutCopyRebroadcaster);
                this.selection.deleteObserver(deleteRebroadcaster);
                this.selection.deleteObserver(sketchDeleteRebroadcaster);
			}

			this.selection = selection;
			this.rollover = rollover;
			this.handler = handler;
			
			// With a null selection or handler, the previous type and format arrays stay and no
			// observers are attached.
			if (selection != null && handler != null)
			{
				cutCopyTypes = handler.getCutCopyTypes();
				deleteTypes = handler.getDeleteTypes();
				pasteFormats = handler.getPasteFormats();
				
				selection.addObserver(cutCopyRebroadcaster);
				// Each reset rebuilds its rebroadcast from the new selection's current contents,
				// so the can* checks reflect that selection at once.
				cutCopyRebroadcaster.reset(selection);
				
				selection.addObserver(deleteRebroadcaster);
				deleteRebroadcaster.reset(selection);
				
				selection.addObserver(sketchDeleteRebroadcaster);
				sketchDeleteRebroadcaster.reset(selection);
			}
			// Observers are notified even when nothing was attached.
			noteChanges();
		}

		private System.Object filterObject(System.Object original)
		{
			System.Object filtered = filter.newPossibleInstance(original);
			// An unsponsored object is returned as itself, so type checks then apply to the raw
			// object.
			return (filtered == null) ? original : filtered;
		}

		private System.Object filterOutLocked(System.Object original)
		{
			if (lockFilter == null)
				return original;

			System.Object filteredObject = lockFilter.newPossibleInstance(original);
			// Null input is not counted as locked.
			if (original != null && filteredObject == null)
				lockedOut++;
			return filteredObject;
		}

		private Sequence filterOutLockedObjects(Sequence original)
		{
			Sequence outputCollection = new com.fenvovio.jgl.Array();
			for (ForwardIterator iteration = original.start(); !iteration.atEnd(); )
			{
				// The iterator is read through Enumeration.nextElement, which advances it; the
				// loop header has no advance step.
				System.Object element = iteration.nextElement();
				if (filterOutLocked(element) != null)
				{
					outputCollection.add(element);
				}
			}
			return outputCollection;
		}

		private System.Object filterSketchDeletableObject(System.Object original)
		{
			// Unlike filterObject, a missing sponsor yields null, so only sponsored types become
			// sketch deletables.
			return sketchFilter.newPossibleInstance(original);
		}
		#endregion

		/// <summary>Default constructor</summary>
		public StandardEditAlerter()
		{
			filter = new SponsoredFactory();
			sketchFilter = new SponsoredFactory();
			lockFilter = null;
			// Rebroadcasters are created here, so setup can attach them to any selection.
			cutCopyRebroadcaster = new CutCopySelectionRebroadcaster(this, this);
			deleteRebroadcaster = new DeleteSelectionRebroadcaster(this, this);
			sketchDeleteRebroadcaster = new SketchDeleteSelectionRebroadcaster(this, this);
		}

		public class CutCopySelectionRebroadcaster:SelectionRebroadcaster
		{
			private void  InitBlock(StandardEditAlerter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			public override object rebroadcastObject(System.Object candidate)
			{
				System.Object filteredCandidate = enclosingInstance.filterObject(candidate);
				// The filtered face is what gets rebroadcast, or null to exclude the candidate.
				return (enclosingInstance.canCutOrCopyObject(candidate, filteredCandidate)) ? filteredCandidate : null;
			}
			
			public CutCopySelectionRebroadcaster(StandardEditAlerter enclosingInstance, Notable host):base(host)
			{
				InitBlock(enclosingInstance);
			}
			private StandardEditAlerter enclosingInstance;
		}
		public class DeleteSelectionRebroadcaster:SelectionRebroadcaster
		{
			private void  InitBlock(StandardEditAlerter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			public override object rebroadcastObject(System.Object candidate)
			{
				System.Object filteredCandidate = enclosingInstance.filterObject(candidate);
				return (enclosingInstance.canDeleteObject(candidate, filteredCandidate)) ? filteredCandidate : null;
			}
			
			public DeleteSelectionRebroadcaster(StandardEditAlerter enclosingInstance, Notable host):base(host)
			{
				InitBlock(enclosingInstance);
			}
			private StandardEditAlerter enclosingInstance;
		}
		public class SketchDeleteSelectionRebroadcaster:SelectionRebroadcaster
		{
			private void  InitBlock(StandardEditAlerter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			public override object rebroadcastObject(System.Object candidate)
			{
                object returnObject = enclosingInstance.filterSketchDeletableObject(candidate);
				return returnObject;
			}
			
			public SketchDeleteSelectionRebroadcaster(StandardEditAlerter enclosingInstance, Notable host):base(host)
			{
				InitBlock(enclosingInstance);
			}
			private StandardEditAlerter enclosingInstance;
		}
	}
}
