/*
 * Callbacks for audio playback progress per segment and for stream completion, and for each
 * recorded segment.
 */
using com.ms.vjsharp.lang;

namespace com.renvonix.audio
{
	public interface IPlayTrackCallback
	{
		void onPlayedSegment( java.lang.Long streamID, AudioSegment segment );

		void onDone( java.lang.Long streamID );
	}

	public interface IRecordedSegmentCallback 
	{
		void onRecordedSegment( AudioSegment segment );
	}
}
