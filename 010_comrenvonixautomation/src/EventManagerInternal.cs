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
			// Translates an ObservationSummary into parallel arrays of changed objects and change
			// codes before notifying COM subscribers.
			EventManagerInternal eventManagerInternal = this;
			object[] array = (object[]) null;
			int[] array2 = (int[]) null;
			bool flag = eventSummary != null;
			if (flag)
			{
				com.renvonix.utils.ObservationSummary observationSummary = (com.renvonix.utils.ObservationSummary) null;
				observationSummary = (com.renvonix.utils.ObservationSummary) eventSummary;
				bool flag2 = observationSummary != null;
				if (flag2)
				{
					int num = 0;
					num = observationSummary.countNotes();
					bool flag3 = num > 0;
					if (flag3)
					{
						com.fenvovio.jgl.Array array3 = (com.fenvovio.jgl.Array) null;
						array3 = new com.fenvovio.jgl.Array();
						com.renvonix.utils.ObservationNote observationNote = (com.renvonix.utils.ObservationNote) null;
						for (int i = 0; i < num; i++)
						{
							observationNote = observationSummary.getNote(i);
							// Only note types 0 to 3 are forwarded; other notes are dropped.
							bool flag4 = observationNote.type == 0 || observationNote.type == 1 || observationNote.type == 3 || observationNote.type == 2;
							if (flag4)
							{
								array3.add(observationNote);
							}
						}
						
						bool flag5 = array3 != null && array3.size() > 0;
						if (flag5)
						{
							int num2 = 0;
							num2 = array3.size();
							array = new object[num2];
							array2 = new int[num2];
							for (int j = 0; j < num2; j++)
							{
								observationNote = (com.renvonix.utils.ObservationNote) null;
								observationNote = (com.renvonix.utils.ObservationNote) array3.at(j);
								// Each slot defaults to -1 and null, so an entry the lookup leaves
								// unset still has a defined value.
								array2[j] = -1;
								array[j] = (object) null;
								bool flag6 = observationNote != null;
								if (flag6)
								{
									eventManagerInternal.getChangeInformationFromObservationNote(observationNote, session, ref array2[j], ref array[j]);
								}
							}
						}
					}
				}
			}
			
			// No event is fired when the summary is null or contains no qualifying notes.
			bool flag7 = array != null && array2 != null;
			if (flag7)
			{
				fireOnSessionChangeInternal(session, array, array2);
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
