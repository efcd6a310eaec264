using System;
using com.ms.win32;
using com.ms.dll;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
namespace com.renvonix.audio {
[com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
public class Player:com.ms.dll.Callback, java.lang.Runnable {
private readonly PlayerObservable observable;
private int idleCount = 0;
public virtual void run() {
try {
// Get the current event ID and then loop waiting for event signaling.
// We occasionally time-out waiting - no biggy.
int eventMarker = this.notifier.getEventMarker();
while (this.hWaveOutDevice != 0) {
// Remove as many buffers from the available queue as possible to exhaust the
// available buffer queue.
WAVEHDR playWaveHeader;
while (!this.availablePlayBuffers.isEmpty()) {
lock (this.availablePlayBuffers) {
playWaveHeader = (WAVEHDR) this.availablePlayBuffers.popFront();
}
if (playWaveHeader == null) {
break;
}
// Get the bytes of mixed data we want to send to the driver.  Put back
// the playWaveHeader on the queue if we couldn't get any bytes.
sbyte[] mixedPlayBuffer = this.mixSegmentBuffers();
if (mixedPlayBuffer == null) {
lock (this.availablePlayBuffers) {
// Putting the header back at the front keeps the buffer order, and the break waits for the next
// event instead of spinning.
this.availablePlayBuffers.pushFront(playWaveHeader);
}
break;
}
// Add the playWaveHeader to the inUse queue.
this.addToInUseQueue(playWaveHeader);
// Unprepare the buffer if necessary.
this.unprepareBufferIfNecessary(playWaveHeader);
// Copy mixed data bytes to the buffer.
this.copyMixedBytesToBuffer(mixedPlayBuffer, playWaveHeader);
// Send the buffer to the driver.
this.sendBufferToDriver(playWaveHeader);
// Notify of the new level.
int level = AudioProcessor.getRecordingLevel(mixedPlayBuffer);
this.observable.noteChanges(new MonitorEvent(level));
}
// Wait for an event - timeout 92ms.
int newEventMarker = this.notifier.waitForEvent(eventMarker, PLAY_TIMEOUT);
// A result of -1 means the wait timed out with no signal, so the level is reported as 0.
if (newEventMarker == -1) {
this.observable.noteChanges(new MonitorEvent(0));
// IdleEvent fires only on the fifth timeout in a row. It does not repeat until a signal resets the
// count.
if (++this.idleCount == 5) {
this.observable.noteChanges(new IdleEvent());
}
}
else {
this.idleCount = 0;
eventMarker = newEventMarker;
}
}
} catch (Exception ex) {
java.lang.Throwable e;
e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
ApplicationContext.getSingleton().getProblemReporter().logException(e);
}
// Runs whether the loop ended normally or by an exception. The handle check in terminate makes a
// second call do nothing.
this.terminate();
// The thread has exited.
}

public virtual void callback(int hWaveDevice, int message, int instanceData, int param1, int param2) {
switch (message) {
case MM_WOM_DONE:
try {
// Get a litte classy with the buffer retrieved.
WAVEHDR doneWaveHeader = (WAVEHDR) com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(com.ms.win32.WAVEHDR)), param1);
// The driver calls back on its own thread. The lock on availablePlayBuffers guards both buffer
// collections against the run loop.
lock (this.availablePlayBuffers) {
WAVEHDR unusedWaveHeader = this.removeFromInUseQueue(doneWaveHeader);
if (unusedWaveHeader != null) {
this.availablePlayBuffers.pushBack(unusedWaveHeader);
}
}
// Wakes the run loop so it can refill the buffer just returned.
this.notifier.signalEvent();
} catch (Exception ex) {
java.lang.Throwable e;
e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
ApplicationContext.getSingleton().getProblemReporter().logException(e);
}
break;
}
}
/// <summary>
/// Dropping the queue discards its unplayed segments without sending a TrackDoneEvent.
/// </summary>
public virtual void stopPlaying(java.lang.Long streamID) {
lock (this.streamToQueueMap) {
this.streamToQueueMap.remove(streamID);
}
}
private void addToInUseQueue(WAVEHDR waveHeader) {
// Headers are keyed by their data pointer. ptrToStruct in the callback builds a new WAVEHDR
// object, so only the pointer, not the object identity, matches the stored header.
java.lang.Integer key = new java.lang.Integer(waveHeader.lpData);
lock (this.availablePlayBuffers) {
this.inUsePlayBuffers.put(key, waveHeader);
}
}
private WAVEHDR removeFromInUseQueue(WAVEHDR waveHeader) {
java.lang.Integer key = new java.lang.Integer(waveHeader.lpData);
lock (this.availablePlayBuffers) {
return (WAVEHDR) this.inUsePlayBuffers.remove(key);
}
}
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/audio/AudioException;")]
private void unprepareBufferIfNecessary(WAVEHDR waveHeader) {
// If the WHDR_PREPARED bit is not clear, unprepare the buffer.
if ((waveHeader.dwFlags & WHDR_PREPARED) == WHDR_PREPARED) {
int status = Win32.waveOutUnprepareHeader(this.hWaveOutDevice, waveHeader, Audio.SIZEOF_WAVEHDR);
if (status != MMSYSERR_NOERROR) {
throw new AudioException(new java.lang.StringBuffer("AudioProcessor.Player.run: waveOutUnprepareHeader failed, error = ").append(status).ToString(), false);
}
}
}
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/audio/AudioException;")]
private void copyMixedBytesToBuffer(sbyte[] buffer, WAVEHDR waveHeader) {
// Copy the mixed bytes to the buffer.
com.ms.dll.DllLib.copy(buffer, 0, waveHeader.lpData, buffer.Length);
// Set relevant wave header fields.
waveHeader.dwBufferLength = buffer.Length;
// Clears the flags left from the previous use before the header is prepared again.
waveHeader.dwFlags = 0;
waveHeader.dwUser = 0;
int status = Win32.waveOutPrepareHeader(this.hWaveOutDevice, waveHeader, Audio.SIZEOF_WAVEHDR);
if (status != MMSYSERR_NOERROR) {
throw new AudioException("AudioProcessor.Player.run: waveOutPrepareHeader failed", false);
}
}
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/audio/AudioException;")]
private void sendBufferToDriver(WAVEHDR waveHeader) {
int status = Win32.waveOutWrite(this.hWaveOutDevice, waveHeader, Audio.SIZEOF_WAVEHDR);
if (status != MMSYSERR_NOERROR) {
throw new AudioException(new java.lang.StringBuffer("AudioProcessor.Player.run: waveOutWrite failed, error = ").append(status).ToString(), false);
}
}
[com.ms.vjsharp.cor.JavaFlags(0)]
public virtual void feed(java.lang.Long streamID, AudioSegment segment) {
PlayQueue playQueue = null;
lock (this.streamToQueueMap) {
playQueue = (PlayQueue) this.streamToQueueMap.get(streamID);
// A stream's queue is created by its first segment.
if (playQueue == null) {
playQueue = new PlayQueue(streamID);
this.streamToQueueMap.put(streamID, playQueue);
}
}
playQueue.addSegment(segment);
// Wakes the run loop so the new data can be mixed without waiting for the timeout.
this.notifier.signalEvent();
}
public virtual void terminate() {
// Locking makes sure only one caller resets and closes the device.
lock (this) {
if (this.hWaveOutDevice != 0) {
// Reset makes the driver return every queued buffer through MM_WOM_DONE callbacks, which push them
// onto the available queue.
Win32.waveOutReset(this.hWaveOutDevice);
int eventMarker = this.notifier.getEventMarker();
// Waits until all 4 play buffers are back, because a buffer still held by the driver must not be
// unprepared or freed.
while (this.availablePlayBuffers.size() != 4) {
eventMarker = this.notifier.waitForEvent(eventMarker);
}
while (!this.availablePlayBuffers.isEmpty()) {
WAVEHDR playWaveHeader = (WAVEHDR) this.availablePlayBuffers.popFront();
int status = Win32.waveOutUnprepareHeader(this.hWaveOutDevice, playWaveHeader, Audio.SIZEOF_WAVEHDR);
if (status != MMSYSERR_NOERROR) {
ApplicationContext.advise(new java.lang.StringBuffer("waveOutUnprepareHeader failed, error = ").append(Win32.GetLastError()).ToString());
}
com.ms.dll.DllLib.freeHGlobal(playWaveHeader.lpData);
}
int loseStatus = Win32.waveOutClose(this.hWaveOutDevice);
if (loseStatus != MMSYSERR_NOERROR) {
ApplicationContext.advise(new java.lang.StringBuffer("AudioProcessor.closePlay: waveOutClose failed, error = ").append(loseStatus).ToString());
}
// A zero handle ends the run loop. The following signal wakes it if it is waiting.
this.hWaveOutDevice = 0;
this.notifier.signalEvent();
this.observable.noteChanges(new TerminatedEvent());
}
}
}
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/audio/AudioException;")]
private sbyte[] mixSegmentBuffers() {
lock (this.streamToQueueMap) {
// Takes a snapshot of the queues so mixing runs without holding the map lock, while feed and
// stopPlaying may change the map at the same time.
if (this.streamToQueueMap.size() > 0) {
this.mixingPlayQueues.clear();
java.util.Enumeration elements = this.streamToQueueMap.elements();
while (elements.hasMoreElements()) {
this.mixingPlayQueues.add(elements.nextElement());
}
} else {
// With no streams there is nothing to mix. The run loop then returns the header to the front of
// the available queue.
return null;
}
}
int queueCount = this.mixingPlayQueues.size();
// A segment may hold more data than one mixed buffer, so a segment can be spread
// over several mixes.
for (int t = 0; t < this.mixedBuffer.Length; ++t) {
int cumulativeMix = 0;
int nonEmptyQueueCount = 0;
for (int q = 0; q < queueCount; ++q) {
PlayQueue queue = (PlayQueue) this.mixingPlayQueues.at(q);
// Each queue gives at most one byte per output sample. Finished segments are skipped (reported and
// popped) until a byte is taken, the track ends or the queue has nothing ready.
for (QueuedSegment queuedSegment = queue.front(); queuedSegment != null; ) {
// See whether we're at the end of the track.
if (queuedSegment.isEndOfTrack()) {
if (!this.donePlayQueues.contains(queue)) {
this.donePlayQueues.add(queue);
}
break;
}
// See whether we're at the end of a segment.
if (queuedSegment.isDone()) {
this.observable.noteChanges(new PlayedSegmentEvent(queue.streamID, queuedSegment.segment));
queue.pop();
queuedSegment = queue.front();
continue;
}
// We are in the middle of a segment, get the next segment value - convert to a -128 to 127 range.
int value = (queuedSegment.nextByte() & 0xff) - 128;
cumulativeMix += value;
++nonEmptyQueueCount;
break;
}
}
// See whether all of the queues were empty (or terminated).
if (nonEmptyQueueCount == 0) {
// Fills every remaining position from t onward with zeroBuffer bytes and stops mixing, so a partly
// filled buffer is still sent at full length.
java.lang.System.arraycopy(Player.zeroBuffer, 0, this.mixedBuffer, t, 1024 - t);
break;
}
// Adjust the cumulative strength.
if (cumulativeMix > 127) {
cumulativeMix = 127;
}
else if (cumulativeMix < -128) {
cumulativeMix = -128;
}
// Converts back to the unsigned form the driver plays, so -128..127 maps to 0..255.
this.mixedBuffer[t] = (sbyte) (cumulativeMix + 128);
}
// Finished streams are removed only after the whole buffer is mixed, so the snapshot stays
// consistent during the loop.
while (!this.donePlayQueues.isEmpty()) {
PlayQueue donePlayQueue = (PlayQueue) this.donePlayQueues.popFront();
lock (this.streamToQueueMap) {
this.streamToQueueMap.remove(donePlayQueue.streamID);
}
this.observable.noteChanges(new TrackDoneEvent(donePlayQueue.streamID));
}
return this.mixedBuffer;
}

private const long PLAY_TIMEOUT = 92L;
private const int MM_WOM_DONE = 957;
private const int MMSYSERR_NOERROR = 0;
private const int WHDR_PREPARED = 2;
private static readonly sbyte[] zeroBuffer = new sbyte[1024];
private readonly com.fenvovio.jgl.Array mixingPlayQueues;
private readonly com.fenvovio.jgl.SList donePlayQueues;
private readonly sbyte[] mixedBuffer;
private readonly com.fenvovio.jgl.SList availablePlayBuffers;
private readonly com.fenvovio.jgl.HashMap inUsePlayBuffers;
private readonly com.fenvovio.jgl.HashMap streamToQueueMap;
private readonly com.fenvovio.jgl.HashMap mixerMap;
private readonly com.fenvovio.jgl.SList playedMixers;
private readonly EventNotifier notifier;
[com.ms.vjsharp.cor.JavaFlags(66)]
private volatile int hWaveOutDevice;
private int averageVolumeInPercent;
/// <summary>
/// Opens the default wave output device with this object as its callback, makes BUFFER_COUNT
/// play buffers and starts the playing thread. Fails with an AudioException when the device
/// cannot be opened.
/// </summary>
public Player(com.renvonix.utils.ThreadPool threadPool, AudioProcessor audioProcessor) {
mixingPlayQueues = new com.fenvovio.jgl.Array();
donePlayQueues = new com.fenvovio.jgl.SList();
mixedBuffer = new sbyte[Audio.WAVE_BLOCK_SIZE];
availablePlayBuffers = new com.fenvovio.jgl.SList();
inUsePlayBuffers = new com.fenvovio.jgl.HashMap();
streamToQueueMap = new com.fenvovio.jgl.HashMap();
mixerMap = new com.fenvovio.jgl.HashMap();
playedMixers = new com.fenvovio.jgl.SList();
notifier = new EventNotifier();
observable = new PlayerObservable(threadPool, this);
observable.addObserver(audioProcessor);
callbackDelegate = createCallbackHelper();
int[] handle = new int[1];
int status = Win32.waveOutOpen(handle, Win32.WAVE_MAPPER, Audio.WAVE_FORMAT, System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(callbackDelegate).ToInt32(), 0, Win32.CALLBACK_FUNCTION);
if (status != MMSYSERR_NOERROR) {
throw new AudioException("waveOutOpen failed, error = " + status, false);
}
hWaveOutDevice = handle[0];
for (int i = 0; i < Audio.BUFFER_COUNT; i++) {
WAVEHDR header = new WAVEHDR();
header.lpData = com.ms.dll.DllLib.allocHGlobal(Audio.WAVE_BLOCK_SIZE);
header.dwBufferLength = Audio.WAVE_BLOCK_SIZE;
availablePlayBuffers.pushBack(header);
}
threadPool.assignThreadTo(this, "Player");
}
// Kept so the delegate that the driver calls is not collected while the device is open.
private System.Delegate callbackDelegate;
public static void forceClassInitialization() {
}

[com.ms.vjsharp.cor.JavaFlags(42)]
private class PlayQueue {
[com.ms.vjsharp.cor.JavaFlags(16)]
public readonly java.lang.Long streamID;
private com.fenvovio.jgl.SList segmentQueue = new com.fenvovio.jgl.SList();
private readonly long creationTime = java.lang.System.currentTimeMillis();
private long lastSegmentArrivalTime;
private long totalTimeBetweenSegments;
private long maxTimeBetweenSegments;
private bool isPlaying;
[com.ms.vjsharp.cor.JavaFlags(0)]
public PlayQueue(java.lang.Long streamID) {
this.streamID = streamID;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual void addSegment(AudioSegment segment) {
QueuedSegment oldSegment = null;
if (segmentQueue.size() > 0) {
oldSegment = (QueuedSegment) this.segmentQueue.back();
}
QueuedSegment newSegment = new QueuedSegment(segment);
this.segmentQueue.pushBack(newSegment);
// An end-of-track marker forces playback, so whatever is buffered drains even if the start
// thresholds were never met.
if (segment.isEndOfTrack()) {
this.isPlaying = true;
return;
}
if (oldSegment != null) {
long timeBetweenSegments = newSegment.arrivalTime - oldSegment.arrivalTime;
this.totalTimeBetweenSegments += timeBetweenSegments;
if (timeBetweenSegments > this.maxTimeBetweenSegments) {
this.maxTimeBetweenSegments = timeBetweenSegments;
}
}
// Stop playing if the queue has run dry; start once more than five seconds of audio are buffered.
if (this.isPlaying && this.segmentQueue.size() <= 1) {
this.isPlaying = false;
} else if (!this.isPlaying && this.segmentQueue.size() * 0.37151927437641724 > 5.0) {
this.isPlaying = true;
} else if (!this.isPlaying && this.segmentQueue.size() > 1) {
// The average gap is in seconds. For example, 600 ms spread over 3 queued segments gives 0.2.
double avgTime = 0.001 * this.totalTimeBetweenSegments / this.segmentQueue.size();
// Start playback if the average time between receiving segments is less than the length of a segment.
if (avgTime < 0.37151927437641724) {
this.isPlaying = true;
}
}
// Not set by an end-of-track marker, so the five-second timeouts in front measure from the last
// real segment.
this.lastSegmentArrivalTime = newSegment.arrivalTime;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual QueuedSegment front() {
// Segments can only be consumed through front, so the timeout checks run each time the mixer asks
// for data.
long timeNow = java.lang.System.currentTimeMillis();
// If we're not playing check whether it's time to playback.
if (!this.isPlaying) {
// Abort playing this queue if we didn't even get a single segment in a five second interval since first added.
if (this.segmentQueue.isEmpty() && (timeNow - this.creationTime > 5000L)) {
return QueuedSegment.END_OF_TRACK;
} else
// If no segment has arrived for over five seconds we'll play back what we have.
if (!this.segmentQueue.isEmpty() && (timeNow - this.lastSegmentArrivalTime > 5000L)) {
this.isPlaying = true;
}
}
if (!this.isPlaying) {
return null;
}
if (this.segmentQueue.isEmpty()) {
// Abort playing this queue if we didn't get a segment arrive in a five second interval since a segment arrived.
if (timeNow - this.lastSegmentArrivalTime > 5000L) {
return QueuedSegment.END_OF_TRACK;
}
return null;
}
return (QueuedSegment) this.segmentQueue.front();
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual QueuedSegment pop() {
return (QueuedSegment) this.segmentQueue.popFront();
}
}

[com.ms.vjsharp.cor.JavaFlags(42)]
private class QueuedSegment {
[com.ms.vjsharp.cor.JavaFlags(24)]
public static readonly QueuedSegment END_OF_TRACK = new QueuedSegment(AudioSegment.END_OF_TRACK);
[com.ms.vjsharp.cor.JavaFlags(16)]
public readonly AudioSegment segment;
[com.ms.vjsharp.cor.JavaFlags(16)]
public readonly long arrivalTime = java.lang.System.currentTimeMillis();
[com.ms.vjsharp.cor.JavaFlags(0)]
public int currentPosition;
[com.ms.vjsharp.cor.JavaFlags(0)]
public QueuedSegment(AudioSegment segment) {
this.currentPosition = 0;
this.segment = segment;
}
[com.ms.vjsharp.cor.JavaFlags(0)]
public virtual bool isDone() {
// Position counts bytes consumed against the recorded count, so a segment with a recorded count of
// zero is done straight away.
return this.currentPosition >= this.segment.getRecordedCount();
}
[com.ms.vjsharp.cor.JavaFlags(0)]
public virtual bool isEndOfTrack() {
return this.segment.isEndOfTrack();
}
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/audio/AudioException;")]
[com.ms.vjsharp.cor.JavaFlags(0)]
public virtual sbyte nextByte() {
// Past the end, nextByte returns 0 rather than reading beyond the buffer.
if (this.isDone()) {
return 0;
}
sbyte ret = this.segment.getUncompressedSegmentBuffer()[this.currentPosition];
this.currentPosition++;
return ret;
}
}

[com.ms.vjsharp.cor.JavaFlags(32772)]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public override System.Delegate createCallbackHelper() {
return new Player_callbackDelegate(this.callback);
}

[com.ms.vjsharp.cor.InnerAttribute]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
[com.ms.vjsharp.cor.JavaFlags(32818)]
private delegate void Player_callbackDelegate(int hWaveDevice, int message, int instanceData, int param1, int param2);
[com.ms.vjsharp.cor.JavaFlags(40)]
public class PlayerObservable:com.renvonix.utils.ExtendedObservable {
[com.ms.vjsharp.cor.JavaFlags(16)]
public readonly Player player;
[com.ms.vjsharp.cor.JavaFlags(0)]
public PlayerObservable(com.renvonix.utils.ThreadPool threadPool, Player player):base(threadPool) {
this.player = player;
}
}
[com.ms.vjsharp.cor.JavaFlags(40)]
public class IdleEvent {
[com.ms.vjsharp.cor.JavaFlags(0)]
public IdleEvent() {
}
}
[com.ms.vjsharp.cor.JavaFlags(40)]
public class TerminatedEvent {
[com.ms.vjsharp.cor.JavaFlags(0)]
public TerminatedEvent() {
}
}
[com.ms.vjsharp.cor.JavaFlags(40)]
public class TrackDoneEvent {
[com.ms.vjsharp.cor.JavaFlags(16)]
public readonly java.lang.Long streamID;
[com.ms.vjsharp.cor.JavaFlags(0)]
public TrackDoneEvent(java.lang.Long streamID) {
this.streamID = streamID;
}
}
[com.ms.vjsharp.cor.JavaFlags(40)]
public class MonitorEvent {
[com.ms.vjsharp.cor.JavaFlags(16)]
public readonly int level;
[com.ms.vjsharp.cor.JavaFlags(0)]
public MonitorEvent(int level) {
this.level = level;
}
}
[com.ms.vjsharp.cor.JavaFlags(40)]
public class PlayedSegmentEvent {
[com.ms.vjsharp.cor.JavaFlags(16)]
public readonly java.lang.Long streamID;
[com.ms.vjsharp.cor.JavaFlags(16)]
public readonly AudioSegment audioSegment;
[com.ms.vjsharp.cor.JavaFlags(0)]
public PlayedSegmentEvent(java.lang.Long streamID, AudioSegment audioSegment) {
this.streamID = streamID;
this.audioSegment = audioSegment;
}
}
}
}
