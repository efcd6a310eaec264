/*
 * Names three ObservationAdjective values, for UI display begin, UI display end and client update
 * completed, and exposes the event's ObservationSummary.
 */
using com.ms.vjsharp.cor;
using java.lang;
using com.renvonix.utils;

namespace com.renvonix.engineering.client
{
	/// <summary>
	///  Class: com.renvonix.engineering.client.IClientUpdateEvent
	/// </summary>

	[JavaInterface]
	public interface IClientUpdateEvent
	{
		// Interface Fields

		public static readonly ObservationAdjective UI_DISPLAY_BEGIN;
		public static readonly ObservationAdjective UI_DISPLAY_END;
		public static readonly ObservationAdjective CLIENT_UPDATE_COMPLETED;

		ObservationSummary getObservations ();
	}
}
