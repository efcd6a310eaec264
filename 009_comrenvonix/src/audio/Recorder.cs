/*
 * Records from the default Windows wave input device through a fixed pool of native buffers and
 * turns the sound into AudioSegment objects. When the driver fills a buffer, it calls callback.
 * callback moves that buffer's header from the in-use map back to the available list and signals
 * the notifier. The run thread wakes on that signal and copies each returned buffer into the
 * current segment. It passes full segments on, prepares the buffer again, queues it with the
 * driver and reports the peak level. terminate resets the device, frees the buffers and closes the
 * device, and clearing the handle ends the run loop.
 */
using System;

namespace com.renvonix.audio {
	/// <summary>
	/// callback runs on a driver thread and run on a pool thread, and both change the two buffer
	/// collections only under the availableRecordBuffers lock.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
	public class Recorder : com.ms.dll.Callback, java.lang.Runnable {
		private const int MMSYSERR_NOERROR = 0;
		private const int WHDR_DONE = 1;
		private const int WHDR_PREPARED = 2;
		private const int WIM_DATA = 0x3C0;
		
		/// <summary>
		/// Loops until the device handle is 0 or a step throws. Either way it then sends
		/// END_OF_TRACK, reports level 0 and calls terminate, which does nothing once the handle is
		/// 0.
		/// </summary>
		public virtual void  run()
		{
			Recorder self = this;
			try
			{
				int eventMarker = notifier.getEventMarker();
				
				while (true)
				{
					System.Object tempObject;
					tempObject = this;
					com.ms.vjsharp.lang.__n3dd5e814ad6b667eca28007b.Enter(tempObject);
					try
					{
						
						// terminate clears the handle and then signals, so this check is how the
						// loop learns to stop.
						if (hWaveInDevice == 0)
							break;
						// The first pass finds the constructor's empty buffers, so it only
						// prepares and queues them; later passes find buffers that callback
						// returned.
						if (!availableRecordBuffers.isEmpty())
						{
							int level = 0;
							while (!availableRecordBuffers.isEmpty())
							{
								com.ms.win32.WAVEHDR waveHeader;
								lock (availableRecordBuffers)
									waveHeader = ((com.ms.win32.WAVEHDR) availableRecordBuffers.popFront());
								// level keeps the peak over every buffer drained in this pass:
								// buffers at 40 and 75 give 75.
								level = java.lang.Math.max(level, self.processRecordedBuffer(waveHeader));
								// The header is in the map before the driver gets it, so a
								// WIM_DATA that arrives at once can still find it by its lpData
								// key.
								self.addBufferToInUseQueue(waveHeader);
								try
								{
									self.prepareBufferForRecording(waveHeader);
									self.sendBufferToAudioDriver(waveHeader);
								}
								catch (System.Exception)
								{
									// A buffer the driver did not take goes back to the available list.
									lock (availableRecordBuffers)
									{
										inUseRecordBuffers.remove(new java.lang.Integer(waveHeader.lpData));
										availableRecordBuffers.pushBack(waveHeader);
									}
									// Rethrowing ends the loop through the outer catch, which logs
									// the error and then shuts the recorder down.
									throw;
								}
							}
							observable.noteChanges(new Recorder.MonitorEvent(level));
						}
					}
					finally
					{
						System.Threading.Monitor.Exit(tempObject);
					}
					// The wait happens after the monitor is released, so the synchronized
					// terminate can run while this thread sleeps.
					eventMarker = notifier.waitForEvent(eventMarker);
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().logException(t);
			}
			// "this" mutex has been unlocked
			recordedSegmentCallback.onRecordedSegment(AudioSegment.END_OF_TRACK);
			observable.noteChanges(new Recorder.MonitorEvent(0));
			terminate();
		}
		
		/// <summary> Run in the context of the single AudioProcessor Recorder.Run thread.</summary>
		/// <returns> return the maximum level in the just recorded buffer.</returns>
		private int processRecordedBuffer(com.ms.win32.WAVEHDR waveHeader)
		{
			// An empty buffer adds nothing to any segment and counts as level 0.
			if (waveHeader.dwBytesRecorded <= 0)
				return 0;
			int numberBytes = waveHeader.dwBytesRecorded;
			sbyte[] bytes = new sbyte[numberBytes];
			com.ms.dll.DllLib.copy(waveHeader.lpData, bytes, 0, bytes.Length);
			
			// Each record call gets the bytes not yet stored and returns how many it took. With
			// 1000 bytes, a segment that takes 300 and fills is sent on, and a new segment gets
			// the other 700.
			int bytesRecordedToSegments = 0;
			do 
			{
				sbyte[] remainingBytes = new sbyte[bytes.Length - bytesRecordedToSegments];
				System.Array.Copy(bytes, bytesRecordedToSegments, remainingBytes, 0, remainingBytes.Length);
				bytesRecordedToSegments += currentSegment.record(remainingBytes);
				if (currentSegment.isFull())
				{
					recordedSegmentCallback.onRecordedSegment(currentSegment);
					currentSegment = new AudioSegment();
				}
			}
			while (bytesRecordedToSegments < bytes.Length);
			
			// The level is measured over the whole buffer, not over each segment.
			return AudioProcessor.getRecordingLevel(bytes);
		}
		
		
		/// <summary> Run in the context of the single AudioProcessor Recorder.Run thread.</summary>
		private void  addBufferToInUseQueue(com.ms.win32.WAVEHDR waveHeader)
		{
			// lpData, the native buffer address, is the key callback uses to find this same header
			// object.
			java.lang.Integer key = new java.lang.Integer(waveHeader.lpData);
			lock (availableRecordBuffers)
				inUseRecordBuffers.put(key, waveHeader);
		}
		
		
		/// <summary> Run in the context of the single AudioProcessor Recorder.Run thread.</summary>
		/// <throws>  AudioException </throws>
		private void  sendBufferToAudioDriver(com.ms.win32.WAVEHDR waveHeader)
		{
			int result = Win32.waveInAddBuffer(hWaveInDevice, waveHeader, com.renvonix.audio.Audio.SIZEOF_WAVEHDR);
			if (result != MMSYSERR_NOERROR)
				throw new AudioException("AudioProcessor.Recorder.run: waveInAddBuffer failed, error = " + result, false);
		}
		
		
		/// <summary> Run in the context of the single AudioProcessor Recorder.Run thread.</summary>
		/// <throws>  AudioException </throws>
		private void  prepareBufferForRecording(com.ms.win32.WAVEHDR waveHeader)
		{
			// A header back from the driver is still prepared and is unprepared first; a new
			// header skips this.
			if ((waveHeader.dwFlags & WHDR_PREPARED) == WHDR_PREPARED)
			{
				int result = Win32.waveInUnprepareHeader(hWaveInDevice, waveHeader, Audio.SIZEOF_WAVEHDR);
				if (result != MMSYSERR_NOERROR)
					throw new AudioException("AudioProcessor.Recorder.run: waveInUnprepareHeader failed, error = " + result, false);
			}
			// Clearing the flags drops WHDR_DONE, so the next WIM_DATA check sees only the
			// driver's new mark.
			waveHeader.dwFlags = 0;
			waveHeader.dwBytesRecorded = 0;
			
			int result2 = Win32.waveInPrepareHeader(hWaveInDevice, waveHeader, com.renvonix.audio.Audio.SIZEOF_WAVEHDR);
			if (result2 != MMSYSERR_NOERROR)
				throw new AudioException("AudioProcessor.Recorder.run: waveInPrepareHeader failed, error = " + result2, false);
		}
		
		/// <summary>
		/// Called by the driver, not by run. It only moves the header back and signals, and it logs
		/// errors instead of throwing them into the driver.
		/// </summary>
		public virtual void  callback(int hWaveDevice, int message, int instanceData, int param1, int param2)
		{
			switch (message)
			{
				
				case WIM_DATA: 
					try
					{
						// The structure read from param1 supplies only the flags and lpData; the
						// header kept in the in-use map is what goes back to the list.
						com.ms.win32.WAVEHDR waveHeader = (com.ms.win32.WAVEHDR) com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(com.ms.win32.WAVEHDR)), param1);
						if ((waveHeader.dwFlags & WHDR_DONE) == WHDR_DONE)
						{
							java.lang.Integer key = new java.lang.Integer(waveHeader.lpData);
							
							lock (availableRecordBuffers)
							{
								com.ms.win32.WAVEHDR alreadyDoneWaveHeader = (com.ms.win32.WAVEHDR) inUseRecordBuffers.remove(key);
								// A key that is not in the map adds nothing, but the notifier is
								// still signalled.
								if (alreadyDoneWaveHeader != null)
									availableRecordBuffers.pushBack(alreadyDoneWaveHeader);
							}
							
							notifier.signalEvent();
						}
					}
					catch (System.Exception e)
					{
						java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().logException(t);
					}
					
					break;
				
				default: 
					break;
				
			}
		}
		
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  terminate()
		{
			if (hWaveInDevice != 0)
			{
				// Resetting the device makes the driver return its queued buffers through WIM_DATA
				// callbacks, and each callback wakes the wait below.
				Win32.waveInReset(hWaveInDevice);
				
				int eventMarker = notifier.getEventMarker();
				// No buffer is freed until four headers are back in the available list.
				while (availableRecordBuffers.size() != 4)
				{
					eventMarker = notifier.waitForEvent(eventMarker);
				}
				
				while (!availableRecordBuffers.isEmpty())
				{
					com.ms.win32.WAVEHDR waveHeader = ((com.ms.win32.WAVEHDR) availableRecordBuffers.popFront());
					int result = Win32.waveInUnprepareHeader(hWaveInDevice, waveHeader, Audio.SIZEOF_WAVEHDR);
					if (result != MMSYSERR_NOERROR)
						com.renvonix.utils.ApplicationContext.advise("AudioProcessor.Recorder.terminate: waveInUnprepareHeader failed, error = " + result);
					// A failed unprepare is only reported; the memory from allocHGlobal is freed
					// anyway.
					com.ms.dll.DllLib.freeHGlobal(waveHeader.lpData);
				}
				
				Win32.waveInClose(hWaveInDevice);
				hWaveInDevice = 0;
				
				notifier.signalEvent(); // wake up record thread so it can terminate.
				observable.noteChanges(new com.renvonix.audio.Recorder.TerminatedEvent());
			}
		}
		
		public class RecorderObservable : com.renvonix.utils.ExtendedObservable {
			public readonly Recorder recorder;
			
			public RecorderObservable(com.renvonix.utils.ThreadPool threadPool, Recorder recorder):base(threadPool)
			{
				this.recorder = recorder;
			}
		}

        /// <summary>
        /// createCallbackHelper wraps callback in this delegate type, and the constructor passes
        /// its function pointer to waveInOpen.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute,
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32818)]
        private delegate void CallbackDelegate(int hWaveDevice, int message, int instanceData, int param1, int param2);

		
		/// <summary> Event object that notifies any Observers that the Recorder is done and its
		/// Run() method has finished.
		/// </summary>
		public class TerminatedEvent {
		}
		
		/// <summary>
		/// Opens the default wave input device with this object as its callback, hands it
		/// BUFFER_COUNT record buffers and starts the recording thread; each filled segment goes to
		/// the callback. Fails with an AudioException when the device cannot be opened.
		/// </summary>
		public Recorder(com.renvonix.utils.ThreadPool threadPool, IRecordedSegmentCallback recordedSegmentCallback, AudioProcessor audioProcessor)
		{
			notifier = new com.renvonix.utils.EventNotifier();
			availableRecordBuffers = new com.fenvovio.jgl.SList();
			inUseRecordBuffers = new com.fenvovio.jgl.HashMap();
			recordedSegments = new com.fenvovio.jgl.SList();
			currentSegment = new AudioSegment();
			this.recordedSegmentCallback = recordedSegmentCallback;
			observable = new Recorder.RecorderObservable(threadPool, this);
			observable.addObserver(audioProcessor);
			callbackDelegate = createCallbackHelper();
			// waveInOpen writes the opened device handle into this array's single slot.
			int[] handle = new int[1];
			int status = Win32.waveInOpen(handle, Win32.WAVE_MAPPER, Audio.WAVE_FORMAT, System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(callbackDelegate).ToInt32(), 0, Win32.CALLBACK_FUNCTION);
			if (status != MMSYSERR_NOERROR)
				throw new AudioException("waveInOpen failed, error = " + status, false);
			hWaveInDevice = handle[0];
			// Every buffer starts in the available list, so run's first pass prepares and queues
			// all of them.
			for (int i = 0; i < Audio.BUFFER_COUNT; i++)
			{
				com.ms.win32.WAVEHDR header = new com.ms.win32.WAVEHDR();
				header.lpData = com.ms.dll.DllLib.allocHGlobal(Audio.WAVE_BLOCK_SIZE);
				header.dwBufferLength = Audio.WAVE_BLOCK_SIZE;
				availableRecordBuffers.pushBack(header);
			}
			// The thread starts only after the handle and buffers exist, since run uses both at
			// once.
			threadPool.assignThreadTo(this, "Recorder");
		}

		// Kept so the delegate that the driver calls is not collected while the device is open.
		private System.Delegate callbackDelegate;

		// the device handle that is set to non-zero when we are recording
		private int hWaveInDevice;
		
		/// <summary>
		/// callback signals it when a buffer returns, and terminate signals it after closing.
		/// </summary>
		private readonly com.renvonix.utils.EventNotifier notifier;
		/// <summary>
		/// Headers waiting for run; its lock also guards inUseRecordBuffers.
		/// </summary>
		private readonly com.fenvovio.jgl.SList availableRecordBuffers;
		
		// Set of all buffers that are given to the Audio driver to be recorded into.
		private readonly com.fenvovio.jgl.HashMap inUseRecordBuffers;
		
		private readonly IRecordedSegmentCallback recordedSegmentCallback;
		
		private readonly Recorder.RecorderObservable observable;
		
		/// <summary>
		/// Receives recorded bytes and is replaced each time it fills.
		/// </summary>
		private AudioSegment currentSegment;
		private readonly com.fenvovio.jgl.SList recordedSegments;
		
		public class MonitorEvent {
			public readonly int level;
			public MonitorEvent(int level)
			{
				this.level = level;
			}
		}

        [com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/audio/IRecordedSegmentCallback;java/lang/Runnable;"),
		com.ms.vjsharp.cor.JavaFlags(42)]
        private class ThreadedRecordCallback : IRecordedSegmentCallback, java.lang.Runnable {
			public ThreadedRecordCallback(com.renvonix.utils.ThreadPool threadPool, IRecordedSegmentCallback recordedSegmentCallback):base()
			{
				notifier = new com.renvonix.utils.EventNotifier();
				segmentQueue = new com.fenvovio.jgl.SList();
				
				this.recordedSegmentCallback = recordedSegmentCallback;
				threadPool.assignThreadTo(this, "AudioProcessor.ThreadedRecordCallback");
			}
			public virtual void  onRecordedSegment(AudioSegment audioSegment)
			{
				lock (segmentQueue)
					segmentQueue.pushBack(audioSegment);
				notifier.signalEvent();
			}
			public virtual void  run()
			{
				int eventMarker = notifier.getEventMarker();
				
				while (true)
				{
					AudioSegment audioSegment = null;
					lock (segmentQueue)
					{
						if (!segmentQueue.isEmpty())
							audioSegment = (AudioSegment) segmentQueue.popFront();
					}
					if (audioSegment != null)
					{
						recordedSegmentCallback.onRecordedSegment(audioSegment);
						if (audioSegment.isEndOfTrack())
							break;
					}
					eventMarker = notifier.waitForEvent(eventMarker);
				}
			}
			private readonly com.renvonix.utils.EventNotifier notifier;
			private readonly com.fenvovio.jgl.SList segmentQueue;
			private readonly IRecordedSegmentCallback recordedSegmentCallback;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override System.Delegate createCallbackHelper()
		{
			return new Recorder.CallbackDelegate(callback);
		}
	}
}
