/*
 * Coordinates recording and playback, owning at most one Recorder and one Player at a time; the
 * player is created when a play request finds none, and a recorder is created by each successful
 * recordSegments call. Wave device presence is probed on a pool thread in run, and every device
 * check blocks until that probe finishes. Recorder and Player events arrive through update, where
 * eventRouter picks a connector by event class and the connector calls the matching private
 * handler. The handlers clear the recorder or player on termination, publish level changes to
 * observers as AudioMonitorEvent, and drive the per-track callbacks held in playTrackCallbackMap.
 */
#pragma warning disable 108
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.lang;
using com.ms.win32;
using java.lang;
using java.util;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.ms.vjsharp.cor;

namespace com.renvonix.audio
{

    [JavaInterfaces(
         "2;java/lang/Runnable;com/renvonix/utils/IExtendedObserver;")]
    public sealed class AudioProcessor : ExtendedObservable, Runnable, IExtendedObserver
    {
        /// <summary>
        /// Class object used as the lock around nextTrackStreamID, shared by every AudioProcessor
        /// instance.
        /// </summary>
        private static java.lang.Class classLock = java.lang.Class.FromType(typeof(AudioProcessor));

        /// <summary>
        /// Counter behind track stream IDs; it is static, so IDs stay distinct across processors.
        /// </summary>
        private static long nextTrackStreamID;

        /// <summary>
        /// Maps each Recorder and Player event class to the connector that forwards it; filled in
        /// the constructor and used by update.
        /// </summary>
        private readonly Router eventRouter;

        /// <summary>
        /// Signalled by run once the device flags are set; waitUntilInitialized waits on it.
        /// </summary>
        private readonly EventNotifier notifier;

        private readonly ThreadPool threadPool;

        /// <summary>
        /// Maps a track stream ID to its IPlayTrackCallback. playTrack adds an entry only when a
        /// callback is given, and the entry is removed when that track's TrackDoneEvent arrives.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap playTrackCallbackMap;

        /// <summary>
        /// Written once in run on the pool thread and read only after waitUntilInitialized returns.
        /// </summary>
        private bool isWaveOutputDevicePresent;

        private bool isWaveInputDevicePresent;

        /// <summary>
        /// Set after both device flags, so seeing it true means the flags are final.
        /// </summary>
        private bool isInitialized;

        /// <summary>
        /// Non-null from recordSegments until the recorder's TerminatedEvent is handled;
        /// stopRecording alone does not clear it.
        /// </summary>
        private Recorder recorder;

        /// <summary>
        /// Created on demand by playSegment or playTrack and shared by every stream until its
        /// TerminatedEvent clears it.
        /// </summary>
        private Player player;

        /// <summary>
        /// Last reported record level, or INACTIVE after the recorder terminated; it is sent
        /// together with playLevel in every AudioMonitorEvent.
        /// </summary>
        private int recordLevel;

        /// <summary>
        /// Last reported play level, or INACTIVE after the player terminated.
        /// </summary>
        private int playLevel;

        public AudioProcessor(ThreadPool threadPool)
        {
            // The fields are set before the connectors and the thread are created, because both
            // capture this.
            eventRouter = new Router();
            notifier = new EventNotifier();
            playTrackCallbackMap = new com.fenvovio.jgl.HashMap();
            this.threadPool = threadPool;
            
            // Each registration pairs one Recorder or Player event class with the connector that
            // calls the matching private handler below.
            eventRouter.registerConnector(
                Class.FromType(typeof(Recorder.TerminatedEvent)), 
                new AudioProcessor.RecorderTerminatedConnector(this));
            eventRouter.registerConnector(
                Class.FromType(typeof(Recorder.MonitorEvent)), 
                new AudioProcessor.RecorderMonitorConnector(this));
            eventRouter.registerConnector(
                Class.FromType(typeof(Player.IdleEvent)), 
                new AudioProcessor.PlayerIdleConnector(this));
            eventRouter.registerConnector(
                Class.FromType(typeof(Player.TerminatedEvent)), 
                new AudioProcessor.PlayerTerminatedConnector(this));
            eventRouter.registerConnector(
                Class.FromType(typeof(Player.TrackDoneEvent)), 
                new AudioProcessor.PlayerTrackDoneConnector(this));
            eventRouter.registerConnector(
                Class.FromType(typeof(Player.MonitorEvent)), 
                new AudioProcessor.PlayerMonitorConnector(this));
            eventRouter.registerConnector(
                Class.FromType(typeof(Player.PlayedSegmentEvent)), 
                new AudioProcessor.PlayedSegmentConnector(this));

            // Handing this Runnable to the pool schedules run on another thread. This step comes
            // last so every field is set before run can start, and device queries block until run
            // completes.
            threadPool.assignThreadTo(this, "AudioProcessor");
            
            return ;
        }

        /// <summary>
        /// Peak level over the whole buffer.
        /// </summary>
        public static int getRecordingLevel(sbyte[] buffer)
        {
            return AudioProcessor.getRecordingLevel(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Treats bytes as unsigned samples centred on 128 and returns the peak distance from the
        /// centre, scaled to 0..100. Byte 0x00 gives 128 → 100.5 → 100, 0xFF gives 127 → 99.7 → 99,
        /// 0xC0 gives 64 → 50.5 → 50, and 0x80 gives 0.
        /// </summary>
        public static int getRecordingLevel(sbyte[] buffer, int offset, int length)
        {
            // Clamping to the buffer length lets callers pass a length that runs past the end; an
            // offset at or past the end returns 0.
            int endIndex = java.lang.Math.min(buffer.Length, offset + length);
            int peakLevel = 0;
            
            for (int index = offset; index < endIndex; ++index)
            {
                int sampleOffset = (buffer[index] & 0xff) - 128;
                int sampleLevel = com.ms.vjsharp.util.Utilities.floatToInt(
                             (100f * java.lang.Math.abs(sampleOffset) / 128f) + 0.5f);
                peakLevel = java.lang.Math.max(peakLevel, sampleLevel);
            }
            
            return peakLevel;
        }

        /// <summary>
        /// Runs on the pool thread: it counts wave output and input devices, then sets
        /// isInitialized and signals the notifier so that callers blocked in waitUntilInitialized
        /// resume.
        /// </summary>
        public void  run()
        {
            isWaveOutputDevicePresent = Win32.waveOutGetNumDevs() > 0;
            isWaveInputDevicePresent = Win32.waveInGetNumDevs() > 0;
            isInitialized = true;
            notifier.signalEvent();
            return ;
        }

        /// <summary>
        /// Observer callback from a Recorder or Player. The event object arrives as argument, and
        /// the router chooses the connector by its class, passing the observable so the connector
        /// can recover the source.
        /// </summary>
        public void  update(ExtendedObservable observable, object argument)
        {
            eventRouter.execute(argument, observable);
            return ;
        }

        public bool  wantUpdate(ExtendedObservable observable, object argument)
        {
            return true;
        }

        /// <summary>
        /// Blocks until run has probed the devices, then reports whether any wave input device
        /// exists.
        /// </summary>
        public bool  isInputDevicePresent()
        {
            {
                waitUntilInitialized();
                
                return isWaveInputDevicePresent;
            }
        }

        /// <summary>
        /// Same wait as isInputDevicePresent, for wave output.
        /// </summary>
        public bool  isOutputDevicePresent()
        {
            {
                waitUntilInitialized();
                
                return isWaveOutputDevicePresent;
            }
        }

        /// <summary>
        /// True from the first play request until the player's TerminatedEvent is handled, so it
        /// can stay true briefly after stopPlaying.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool  isPlaying()
        {
            {
                return player != null;
            }
        }

        /// <summary>
        /// True between recordSegments and the recorder's TerminatedEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool  isRecording()
        {
            {
                return recorder != null;
            }
        }

        /// <summary>
        /// Feeds one segment under a caller-chosen int stream ID. It registers no callback and adds
        /// no END_OF_TRACK, and unlike playTrack it does not call uncompressIfNecessary.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [JavaThrownExceptions("1;com/renvonix/audio/AudioException;")]
        public void  playSegment(int streamID, AudioSegment segment)
        {
            // Blocks until device probing has finished, then fails with a resource ID when no
            // output device exists.
            if (!isOutputDevicePresent())
            {
                throw new AudioException("CORE_NO_WAVE_OUTPUT", true);
            }
            
            // Reuses the current player so that all streams share one output. A player that has
            // been asked to terminate is reused until its TerminatedEvent clears the field.
            if (player == null)
            {
                player = new Player(threadPool, this);
            }
            
            // Track IDs from getNextTrackStreamID have bit 32 set, so while the counter is below
            // 2^32 they cannot equal an int ID boxed here.
            player.feed(new java.lang.Long(streamID), segment);
            return ;
        }

        /// <summary>
        /// Gives the track a fresh stream ID, registers the optional callback, then feeds every
        /// segment followed by END_OF_TRACK. The returned ID can be passed to stopPlaying(Long).
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [JavaThrownExceptions("1;com/renvonix/audio/AudioException;")]
        public java.lang.Long playTrack(
            AudioTrack audioTrack, IPlayTrackCallback playTrackCallback)
        {
            if (!isOutputDevicePresent())
            {
                throw new AudioException("CORE_NO_WAVE_OUTPUT", true);
            }
            
            if (player == null)
            {
                player = new Player(threadPool, this);
            }
            
            java.lang.Long trackStreamID = AudioProcessor.getNextTrackStreamID();
            
            // The callback is stored before any segment is fed, so played-segment and track-done
            // events for this ID already find it.
            if (playTrackCallback != null)
            {
                playTrackCallbackMap.put(trackStreamID, playTrackCallback);
            }
            
            for (java.util.Enumeration segmentEnum = audioTrack.getSegments();
                segmentEnum.hasMoreElements(); )
            {
                AudioSegment trackSegment = ((AudioSegment) segmentEnum.nextElement());
                // Segments are uncompressed here, on the caller's thread and under this object's
                // lock, before they are queued.
                trackSegment.uncompressIfNecessary();
                player.feed(trackStreamID, trackSegment);
            }
            
            // END_OF_TRACK marks the end of this stream's segments.
            player.feed(trackStreamID, AudioSegment.END_OF_TRACK);
            return trackStreamID;
        }

        /// <summary>
        /// Starts a new Recorder when an input device exists and no recorder is active; a second
        /// call while recording throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [JavaThrownExceptions("1;com/renvonix/audio/AudioException;")]
        public void  recordSegments(
            IRecordedSegmentCallback recordedSegmentCallback)
        
        {
            if (!isInputDevicePresent())
            {
                throw new AudioException("CORE_NO_WAVE_INPUT", true);
            }
            
            // The field is cleared only after the old recorder's TerminatedEvent, so a call made
            // right after stopRecording can still fail here.
            if (recorder != null)
            {
                throw new AudioException("CORE_ALREADY_RECORDING", true);
            }
            
            recorder = new Recorder(threadPool, recordedSegmentCallback, this);
            // Observers immediately receive a record level of 0 in place of INACTIVE.
            recordLevel = 0;
            noteChanges(new AudioMonitorEvent(recordLevel, playLevel), 1);
            return ;
        }

        /// <summary>
        /// Not synchronized itself, because recordSegments takes the lock. The wrapper appends
        /// every recorded segment to audioTrack before forwarding it to the optional callback.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/audio/AudioException;")]
        public void  recordTrack(AudioTrack audioTrack, IRecordedSegmentCallback 
                                                 recordedSegmentCallback)
        {
            this.recordSegments(new AudioProcessor.TrackRecordingCallback(this, audioTrack, recordedSegmentCallback));
            return ;
        }

        /// <summary>
        /// Only asks the player to terminate; the player field stays set until
        /// onPlayerTerminatedEvent clears it. Does nothing when no player exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void  stopPlaying()
        {
            if (player != null)
            {
                player.terminate();
            }
            
            return ;
        }

        /// <summary>
        /// Passes the stream ID to the shared player; does nothing when no player exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void  stopPlaying(java.lang.Long streamID)
        {
            if (player != null)
            {
                player.stopPlaying(streamID);
            }
            
            return ;
        }

        /// <summary>
        /// Asks the recorder to terminate; the field is cleared later by onRecorderTerminatedEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void  stopRecording()
        {
            if (recorder != null)
            {
                recorder.terminate();
            }
            
            return ;
        }

        /// <summary>
        /// Stops recording first, then playback; each call takes the lock separately.
        /// </summary>
        public void  terminate()
        {
            this.stopRecording();
            this.stopPlaying();
            return ;
        }

        /// <summary>
        /// Locks both this method's own lock and the class object classLock, so concurrent processors
        /// never hand out the same ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static java.lang.Long getNextTrackStreamID()
        {
            long counterValue;
            lock (AudioProcessor.classLock)
            {
                // The value before the increment becomes the ID: the first call yields 0x100000000
                // | 0 = 4294967296, and the sixth yields 4294967301.
                counterValue = AudioProcessor.nextTrackStreamID;
                
                // After wrapping past Long.MaxValue, the counter skips -1 and restarts at 0.
                if (++AudioProcessor.nextTrackStreamID == -1)
                {
                    AudioProcessor.nextTrackStreamID = 0;
                }
                
                return new java.lang.Long(0x100000000L | counterValue);
            }
        }

        /// <summary>
        /// Looks the callback up without removing it, so it is called for each played segment until
        /// the track is done. Streams started by playSegment have no entry and are skipped. Runs
        /// without this object's lock.
        /// </summary>
        private void  onPlayedSegmentEvent(Player player, 
                                                    Player.PlayedSegmentEvent 
                                                        @event)
        
        {
            IPlayTrackCallback trackCallback = 
                ((IPlayTrackCallback) playTrackCallbackMap.get(@event.streamID));
            
            if (trackCallback != null)
            {
                trackCallback.onPlayedSegment(
                    @event.streamID, @event.audioSegment);
            }
            
            return ;
        }

        /// <summary>
        /// An idle player is stopped entirely; the next play request creates a new one once its
        /// TerminatedEvent has cleared the field.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void  onPlayerIdleEvent(Player player, 
                                                 Player.IdleEvent @event)
        {
            this.stopPlaying();
            return ;
        }

        /// <summary>
        /// Stores the player's level and republishes it along with the current record level; runs
        /// without this object's lock.
        /// </summary>
        private void  onPlayerMonitorEvent(Player player, 
                                                    Player.MonitorEvent @event)
        {
            playLevel = @event.level;
            AudioMonitorEvent monitorEvent = new AudioMonitorEvent(
                                                       recordLevel, playLevel);
            noteChanges(monitorEvent, 1);
            return ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void  onPlayerTerminatedEvent(Player player, 
                                                       Player.TerminatedEvent 
                                                           @event)
        
        {
            // Only the current player's termination clears the field; an event from any other
            // Player leaves it in place.
            if (this.player == player)
            {
                this.player = null;
            }
            
            // Marks playback as inactive for monitors.
            playLevel = AudioMonitorEvent.INACTIVE;
            noteChanges(new AudioMonitorEvent(recordLevel, playLevel), 1);
            return ;
        }

        /// <summary>
        /// Removing the entry means onDone runs at most once per registered track, and the map does
        /// not keep finished callbacks.
        /// </summary>
        private void  onPlayerTrackDoneEvent(Player player, 
                                                      Player.TrackDoneEvent 
                                                          @event)
        {
            IPlayTrackCallback trackCallback = 
                                   ((IPlayTrackCallback) 
                                        playTrackCallbackMap.remove(
                                            @event.streamID));
            
            if (trackCallback != null)
            {
                trackCallback.onDone(@event.streamID);
            }
            
            return ;
        }

        /// <summary>
        /// Mirrors onPlayerMonitorEvent for the record level.
        /// </summary>
        private void  onRecorderMonitorEvent(Recorder recorder, 
                                                      Recorder.MonitorEvent 
                                                          @event)
        {
            recordLevel = @event.level;
            AudioMonitorEvent monitorEvent = new AudioMonitorEvent(
                                                       recordLevel, playLevel);
            noteChanges(monitorEvent, 1);
            return ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void  onRecorderTerminatedEvent(Recorder recorder, 
                                                         Recorder.
                                                             TerminatedEvent 
                                                             @event)
        
        {
            // Same guard as onPlayerTerminatedEvent: a TerminatedEvent from a Recorder other than
            // the current one leaves the field set.
            if (this.recorder == recorder)
            {
                this.recorder = null;
            }
            
            recordLevel = AudioMonitorEvent.INACTIVE;
            noteChanges(new AudioMonitorEvent(recordLevel, playLevel), 1);
            return ;
        }

        /// <summary>
        /// Blocks the caller until run has stored the device flags. The loop rechecks isInitialized
        /// each time waitForEvent returns, passing back the marker it returned.
        /// </summary>
        private void  waitUntilInitialized()
        {
            int eventMarker = notifier.getEventMarker();
            
            while (!isInitialized)
            {
                eventMarker = notifier.waitForEvent(eventMarker);
            }
            
            return ;
        }

        /// <summary>
        /// Forwards Recorder.TerminatedEvent to onRecorderTerminatedEvent, taking the Recorder from
        /// the RecorderObservable that raised it; events from any other kind of observable are
        /// ignored.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        public class RecorderTerminatedConnector : IRouteConnector
        {
            public RecorderTerminatedConnector(AudioProcessor paramc)
            {
                this.owner = paramc;
                
                // GetType on a null reference throws NullReferenceException, so a connector cannot
                // be built without an owner.
                if (paramc == null)
                {
                    System.Type type = paramc.GetType();
                }
                
                return ;
            }

            public virtual void  execute(object @event, object observable)
            {
                if (observable is Recorder.RecorderObservable)
                {
                    Recorder.RecorderObservable recorderObservable = 
                                                    ((Recorder.
                                                      RecorderObservable) 
                                                         observable);
                    // The cast relies on the router delivering only TerminatedEvent instances to
                    // this connector.
                    this.owner.onRecorderTerminatedEvent(
                        recorderObservable.recorder, 
                        ((Recorder.TerminatedEvent) @event));
                }
                
                return ;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
            
            private AudioProcessor owner;
        }

        /// <summary>
        /// Same pattern as RecorderTerminatedConnector, delivering Recorder.MonitorEvent to
        /// onRecorderMonitorEvent.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        public class RecorderMonitorConnector : IRouteConnector
        {
            public RecorderMonitorConnector(AudioProcessor paramc)
            {
                this.owner = paramc;
                
                if (paramc == null)
                {
                    System.Type type = paramc.GetType();
                }
                
                return ;
            }

            public virtual void  execute(object @event, object observable)
            {
                if (observable is Recorder.RecorderObservable)
                {
                    Recorder.RecorderObservable recorderObservable = 
                                                    ((Recorder.
                                                      RecorderObservable) 
                                                         observable);
                    this.owner.onRecorderMonitorEvent(
                        recorderObservable.recorder, 
                        ((Recorder.MonitorEvent) @event));
                }
                
                return ;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
            
            private AudioProcessor owner;
        }

        /// <summary>
        /// Forwards Player.IdleEvent to onPlayerIdleEvent, using the Player held by the
        /// PlayerObservable that raised it.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        public class PlayerIdleConnector : IRouteConnector
        {
            public PlayerIdleConnector(AudioProcessor paramc)
            {
                this.owner = paramc;
                
                if (paramc == null)
                {
                    System.Type type = paramc.GetType();
                }
                
                return ;
            }

            public virtual void  execute(object @event, object observable)
            {
                if (observable is Player.PlayerObservable)
                {
                    Player.PlayerObservable playerObservable = 
                                                ((Player.PlayerObservable) 
                                                     observable);
                    this.owner.onPlayerIdleEvent(
                        playerObservable.player, ((Player.IdleEvent) @event));
                }
                
                return ;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
            
            private AudioProcessor owner;
        }

        /// <summary>
        /// Delivers Player.TerminatedEvent to onPlayerTerminatedEvent; the handler compares its
        /// Player argument against the current player.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        public class PlayerTerminatedConnector : IRouteConnector
        {
            public PlayerTerminatedConnector(AudioProcessor paramc)
            {
                this.owner = paramc;
                
                if (paramc == null)
                {
                    System.Type type = paramc.GetType();
                }
                
                return ;
            }

            public virtual void  execute(object @event, object observable)
            {
                if (observable is Player.PlayerObservable)
                {
                    Player.PlayerObservable playerObservable = 
                                                ((Player.PlayerObservable) 
                                                     observable);
                    this.owner.onPlayerTerminatedEvent(
                        playerObservable.player, 
                        ((Player.TerminatedEvent) @event));
                }
                
                return ;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
            
            private AudioProcessor owner;
        }

        /// <summary>
        /// Delivers Player.TrackDoneEvent to onPlayerTrackDoneEvent.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        public class PlayerTrackDoneConnector : IRouteConnector
        {
            public PlayerTrackDoneConnector(AudioProcessor paramc)
            {
                this.owner = paramc;
                
                if (paramc == null)
                {
                    System.Type type = paramc.GetType();
                }
                
                return ;
            }

            public virtual void  execute(object @event, object observable)
            {
                if (observable is Player.PlayerObservable)
                {
                    Player.PlayerObservable playerObservable = 
                                                ((Player.PlayerObservable) 
                                                     observable);
                    this.owner.onPlayerTrackDoneEvent(
                        playerObservable.player, 
                        ((Player.TrackDoneEvent) @event));
                }
                
                return ;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
            
            private AudioProcessor owner;
        }

        /// <summary>
        /// Delivers Player.MonitorEvent to onPlayerMonitorEvent.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        public class PlayerMonitorConnector : IRouteConnector
        {
            public PlayerMonitorConnector(AudioProcessor paramc)
            {
                this.owner = paramc;
                
                if (paramc == null)
                {
                    System.Type type = paramc.GetType();
                }
                
                return ;
            }

            public virtual void  execute(object @event, object observable)
            {
                if (observable is Player.PlayerObservable)
                {
                    Player.PlayerObservable playerObservable = 
                                                ((Player.PlayerObservable) 
                                                     observable);
                    this.owner.onPlayerMonitorEvent(
                        playerObservable.player, 
                        ((Player.MonitorEvent) @event));
                }
                
                return ;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
            
            private AudioProcessor owner;
        }

        /// <summary>
        /// Delivers Player.PlayedSegmentEvent to onPlayedSegmentEvent.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        public class PlayedSegmentConnector : IRouteConnector
        {
            public PlayedSegmentConnector(AudioProcessor paramc)
            {
                this.owner = paramc;
                
                if (paramc == null)
                {
                    System.Type type = paramc.GetType();
                }
                
                return ;
            }

            public virtual void  execute(object @event, object observable)
            {
                if (observable is Player.PlayerObservable)
                {
                    Player.PlayerObservable playerObservable = 
                                                ((Player.PlayerObservable) 
                                                     observable);
                    this.owner.onPlayedSegmentEvent(
                        playerObservable.player, 
                        ((Player.PlayedSegmentEvent) @event));
                }
                
                return ;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
            
            private AudioProcessor owner;
        }

        /// <summary>
        /// Recording callback used by recordTrack: it collects each recorded segment into
        /// audioTrack, then passes it on to the optional caller callback.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/audio/IRecordedSegmentCallback;")]
        public class TrackRecordingCallback : IRecordedSegmentCallback
        {
            public TrackRecordingCallback(AudioProcessor paramc, 
                                     AudioTrack audioTrack, 
                                     IRecordedSegmentCallback 
                                         recordedSegmentCallback)
            {
                this.owner = paramc;
                
                if (paramc == null)
                {
                    System.Type type = paramc.GetType();
                }
                
                this.audioTrack = audioTrack;
                this.recordedSegmentCallback = recordedSegmentCallback;
                return ;
            }

            public virtual void  onRecordedSegment(AudioSegment segment)
            {
                // The segment is added to the track before the caller's callback sees it, so the
                // track already contains it during that call.
                audioTrack.addSegment(segment);
                
                // A null caller callback is allowed; the segment is then only stored in the track.
                if (recordedSegmentCallback != null)
                {
                    recordedSegmentCallback.onRecordedSegment(segment);
                }
                
                return ;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
            
            private AudioProcessor owner;
            
            [JavaFlags(16)]
            public readonly AudioTrack audioTrack;
            
            [JavaFlags(16)]
            public readonly IRecordedSegmentCallback recordedSegmentCallback;
        }
    }
}
#pragma warning restore 108
