namespace com.renvonix.automation
{
	/// <summary>
	/// The rest of EventManagerInternal: what one observation note tells an OnSessionChange
	/// subscriber.
	/// </summary>
	public partial class EventManagerInternal
	{
		/// <summary>
		/// The change type is the note's type (0 added, 1 modified, 2 removed, 3 selected) and the
		/// item is the session's automation wrapper of the changed object. An object the session
		/// has no wrapper (or no sponsor) for leaves both slots as they are (-1 and null).
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(2)]
		private void getChangeInformationFromObservationNote(com.renvonix.utils.ObservationNote observationNote, ValreVo.IADSession session, ref int changeType, ref object item)
		{
			RenvonixSession renvonixSession = session as RenvonixSession;
			if (renvonixSession == null || observationNote.getObject() == null)
			{
				return;
			}
			try
			{
				item = renvonixSession.getAutomationWrapper(observationNote.getObject());
				changeType = observationNote.type;
			}
			catch (com.renvonix.utils.AdapterSelector.AdapterNotFoundException)
			{
			}
			catch (com.renvonix.utils.SponsoredFactory.SponsorNotRegisteredException)
			{
			}
		}
	}
}
