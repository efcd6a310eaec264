/*
 * Passes application and session events on to the matching Internal fire methods of this partial
 * class, mostly one for one. fireOnSessionChange differs: it unpacks an ObservationSummary and
 * keeps only notes of types 0 to 3. Each kept note becomes a change type and a changed item
 * through getChangeInformationFromObservationNote. The event fires only when at least one note
 * survives the filter.
 */
#pragma warning disable 1591

namespace com.renvonix.automation
{
	
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public partial class EventManagerInternal : ValreVo.EventManager
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public EventManagerInternal()
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void fireOnInitialize()
		{
			fireOnInitializeInternal();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void fireOnTerminate()
		{
			fireOnTerminateInternal();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void fireOnSessionOpen(ValreVo.IADSession session)
		{
			fireOnSessionOpenInternal(session);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void fireOnSessionClose(ValreVo.IADSession session)
		{
			fireOnSessionCloseInternal(session);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void fireOnSessionChange(ValreVo.IADSession session, object eventSummary)
		{
			EventManagerInternal eventManagerInternal = this;
			object[] changedItems = null;
			int[] changeTypes = null;
			bool hasEventSummary = eventSummary != null;
			if (hasEventSummary)
			{
				com.renvonix.utils.ObservationSummary observationSummary = null;
				// A non-null summary of any other type throws InvalidCastException here.
				observationSummary = (com.renvonix.utils.ObservationSummary) eventSummary;
				bool hasObservationSummary = observationSummary != null;
				if (hasObservationSummary)
				{
					int noteCount = 0;
					noteCount = observationSummary.countNotes();
					bool hasNotes = noteCount > 0;
					if (hasNotes)
					{
						com.fenvovio.jgl.Array forwardedNotes = null;
						forwardedNotes = new com.fenvovio.jgl.Array();
						com.renvonix.utils.ObservationNote observationNote = null;
						for (int i = 0; i < noteCount; i++)
						{
							observationNote = observationSummary.getNote(i);
							// Notes of other types are dropped; if none remain, both arrays stay
							// null and no event fires.
							bool isForwardedType = observationNote.type == 0 || observationNote.type == 1 || observationNote.type == 3 || observationNote.type == 2;
							if (isForwardedType)
							{
								forwardedNotes.add(observationNote);
							}
						}
						
						bool hasForwardedNotes = forwardedNotes != null && forwardedNotes.size() > 0;
						if (hasForwardedNotes)
						{
							int forwardedCount = 0;
							forwardedCount = forwardedNotes.size();
							// changedItems and changeTypes are parallel arrays: index j of both
							// describes the j-th kept note, so three kept notes give two arrays of
							// length 3.
							changedItems = new object[forwardedCount];
							changeTypes = new int[forwardedCount];
							for (int j = 0; j < forwardedCount; j++)
							{
								observationNote = null;
								observationNote = (com.renvonix.utils.ObservationNote) forwardedNotes.at(j);
								// The defaults of -1 and null stay in place for any slot that the
								// helper does not fill through its ref arguments.
								changeTypes[j] = -1;
								changedItems[j] = null;
								bool hasNote = observationNote != null;
								if (hasNote)
								{
									eventManagerInternal.getChangeInformationFromObservationNote(observationNote, session, ref changeTypes[j], ref changedItems[j]);
								}
							}
						}
					}
				}
			}
			
			// A null eventSummary, zero notes or no kept notes all skip
			// fireOnSessionChangeInternal.
			bool hasChanges = changedItems != null && changeTypes != null;
			if (hasChanges)
			{
				fireOnSessionChangeInternal(session, changedItems, changeTypes);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void fireOnSessionLoadComplete(ValreVo.IADSession session)
		{
			fireOnSessionLoadCompleteInternal(session);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void terminate()
		{
			terminateInternal();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
