/*
 * Collects ObservationNote objects into batches. startObserving and stopObserving nest through a
 * depth counter: the outermost start gets a new summary from newSummary, and the outermost stop
 * hands it to noteSummary when it holds notes. Each note helper builds a note and passes it to
 * makeObservation, which opens and closes a level itself. A note made outside any batch is
 * therefore delivered at once as a summary of one. Subclasses decide how summaries are created and
 * delivered.
 */
namespace com.renvonix.utils
{
	using System;
	using com.fenvovio.jgl;
	
	public abstract class ObservationContext
	{
		/// <summary>
		/// The summary being filled. It is set at the outermost start and cleared at the outermost
		/// stop.
		/// </summary>
		private ObservationSummary summary = null;
		private int depth = 0;
		
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract ObservationSummary newSummary();

        [com.ms.vjsharp.cor.JavaFlags(1028)]
        public abstract void noteSummary(ObservationSummary summary);

        /// <summary>
        /// Copies every note of another summary into the current batch. If no batch is open, this
        /// call opens one, so the notes are delivered together.
        /// </summary>
        public  virtual void  appendSummary(ObservationSummary summary)
		{
			startObserving();
			if (summary == null)
			{
				java.lang.System.@out.println("summary is null");
			}
			
			// Reads the notes through getAllNotes, which returns a clone, rather than through the
			// live sequence.
			ForwardIterator iter = summary.getAllNotes().start();
			while (!iter.atEnd())
			{
				makeObservation((ObservationNote)iter.nextElement());
			}
			stopObserving();
		}
		
		public  virtual void  newAddNote(System.Object @object, System.Object parent)
		{
			makeObservation(ObservationNote.newAddNote(@object, parent));
		}
		
		public  virtual void  newAddNote(System.Object @object, System.Object parent, ObservationAdjective adjective)
		{
			makeObservation(ObservationNote.newAddNote(@object, parent, adjective));
		}
		
		public  virtual void  newModifyNote(System.Object @object, System.Object parent)
		{
			newModifyNote(@object, parent, ObservationNote.NO_ADJECTIVE);
		}
		
		public  virtual void  newModifyNote(System.Object @object, System.Object parent, ObservationAdjective adjective)
		{
			makeObservation(ObservationNote.newModifyNote(@object, parent, adjective));
		}
		
		public  virtual void  newRemoveNote(System.Object @object, System.Object parent)
		{
			makeObservation(ObservationNote.newRemoveNote(@object, parent));
		}
		
		public  virtual void  newRemoveNote(System.Object @object, System.Object parent, ObservationAdjective adjective)
		{
			makeObservation(ObservationNote.newRemoveNote(@object, parent, adjective));
		}
		
		public  virtual void  newSelectNote(System.Object @object)
		{
			newSelectNote(@object, ObservationNote.NO_ADJECTIVE);
		}
		
		public  virtual void  newSelectNote(System.Object @object, ObservationAdjective adjective)
		{
			makeObservation(ObservationNote.newSelectNote(@object, adjective));
		}
		
		public  virtual void  makeObservation(ObservationNote note)
		{
			startObserving();
			// Null notes are dropped.
			if (summary != null && note != null)
			{
				summary.addNote(note);
			}
			stopObserving();
		}
		
		public  virtual void  startChangeNote(System.Object @object, System.Object parent)
		{
			makeObservation(ObservationNote.startChangeNote(@object, parent));
		}
		
		public  virtual void  stopChangeNote(System.Object @object, System.Object parent)
		{
			makeObservation(ObservationNote.stopChangeNote(@object, parent));
		}
		
		/// <summary>
		/// Loading notes made here carry a null parent.
		/// </summary>
		public  virtual void  loadingCompleteNote(System.Object @object)
		{
			makeObservation(ObservationNote.loadingCompleteNote(@object, null, ObservationNote.NO_ADJECTIVE));
		}
		
		public  virtual void  loadingCompleteNote(System.Object @object, ObservationAdjective adjective)
		{
			makeObservation(ObservationNote.loadingCompleteNote(@object, null, adjective));
		}
		
		public  virtual void  loadingCompleteNote(System.Object @object, System.Object parent, ObservationAdjective adjective)
		{
			makeObservation(ObservationNote.loadingCompleteNote(@object, parent, adjective));
		}

		public  virtual void  partLoadedNote(System.Object @object, ObservationAdjective adjective)
		{
			makeObservation(ObservationNote.partLoadedNote(@object, null, adjective));
		}

        /// <summary>
        /// Trace: startObserving (depth 0 to 1, new summary), then makeObservation (1 to 2, note
        /// added, back to 1), then stopObserving (1 to 0, noteSummary called with one note).
        /// </summary>
        public  virtual void  startObserving()
		{
            if ((depth++) == 0)
			{
				summary = newSummary();
			}
		}
		
		public  virtual void  stopObserving()
		{
			stopObserving(true);
		}
		
		/// <summary>
		/// Passing false discards the batch at the outermost level without delivering it. Inner
		/// levels ignore the flag.
		/// </summary>
		public  virtual void  stopObserving(bool noteSummary)
		{
			if ((--depth) == 0)
			{
				if (summary == null)
				{
					java.lang.System.@out.println("Summary is null - stop observing ");
				}
				else
				{
					// An empty batch is never delivered.
					if (noteSummary && summary.countNotes() > 0)
					{
						this.noteSummary(summary);
					}
					// Cleared so that the next outermost start creates a new summary.
					summary = null;
				}
			}
		}
		
		/// <summary>
		/// Returns the current nesting count; 0 means no batch is open.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  virtual int getDepth()
		{
            int temp;
		    return temp = depth;
		}
		
		public ObservationContext()
		{
		}
	}
}
