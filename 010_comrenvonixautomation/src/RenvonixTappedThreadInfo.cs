/*
 * Exposes one TappedThread to COM clients as a read-only IADTappedThreadInfo. Each getter first
 * checks that the wrapped thread exists and reports itself valid, then forwards to the matching
 * TappedThread accessor. Otherwise it returns a fixed default: ADInvalidThread, null, 0 or false.
 * Exceptions thrown by the thread are wrapped and handed to the ExceptionMap singleton, and if
 * that call returns, the same default comes back. The explicit interface properties at the end
 * route COM property reads through these virtual getters.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.lang;
using ValreVo;
using com.fenvovio.jgl;
using com.renvonix.engineering;

namespace com.renvonix.automation {
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class RenvonixTappedThreadInfo : IUnknown, IADTappedThreadInfo {
		/// <summary>
		/// May be null when the constructor receives null; every getter except getTappedThread
		/// guards against that.
		/// </summary>
		private TappedThread threadInfo = null;

		public RenvonixTappedThreadInfo(TappedThread thread)
		{
			threadInfo = thread;
		}

		/// <summary>
		/// The thread's type value is cast straight to the COM enum, so its numbering must match
		/// ADTappedThreadType; an absent or invalid thread yields ADInvalidThread.
		/// </summary>
		public virtual ADTappedThreadType get_ThreadType() {
			try {
				if(threadInfo != null && threadInfo.isValidThread())
					return (ValreVo.ADTappedThreadType) threadInfo.getThreadType();
			} catch(Exception e) {
				// Wraps the .NET exception into the throwable form handleException takes; whether
				// control returns here depends on ExceptionMap.
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return ADTappedThreadType.ADInvalidThread;
		}

		public virtual string get_Name() {
			try {
				if(threadInfo != null && threadInfo.isValidThread())
					return threadInfo.getName();
			} catch(Exception e) {
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}

		public virtual string get_ThreadClass() {
			try {
				if(threadInfo != null && threadInfo.isValidThread())
					return threadInfo.getThreadClass();
			} catch(Exception e) {
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}

		/// <summary>
		/// The numeric getters return 0 both for an invalid thread and for a valid value of zero,
		/// so callers should read IsValidThread to tell them apart.
		/// </summary>
		public virtual double get_Pitch() {
			try {
				if(threadInfo != null && threadInfo.isValidThread())
					return threadInfo.getPitch();
			} catch(Exception e) {
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return 0;
		}

		public virtual double get_TapDrillDiameter() {
			try {
				if(threadInfo != null && threadInfo.isValidThread())
					return threadInfo.getTapDrillDiameter();
			} catch(Exception e) {
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return 0;
		}

		public virtual double get_MajorDiameter() {
			try {
				if(threadInfo != null && threadInfo.isValidThread())
					return threadInfo.getMajorDiameter();
			}  catch(Exception e) {
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return 0;
		}

		public virtual double get_MinorDiameter() {
			try {
				if(threadInfo != null && threadInfo.isValidThread())
					return threadInfo.getMinorDiameter();
			} catch(Exception e) {
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return 0;
		}

		public virtual double get_PitchDiameter() {
			try {
				if(threadInfo != null && threadInfo.isValidThread())
					return threadInfo.getPitchDiameter();
			} catch(Exception e) {
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return 0;
		}

		public virtual double get_ThreadLength() {
			try {
				if(threadInfo != null && threadInfo.isValidThread())
					return threadInfo.getThreadLength();
			} catch(Exception e) {
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return 0;
		}

		/// <summary>
		/// Here the validity test itself is the result: false for a null field or an invalid
		/// thread.
		/// </summary>
		public virtual bool get_IsValidThread() {
			try {
				return threadInfo != null && threadInfo.isValidThread();
			} catch(Exception e) {
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return false;
		}

		/// <summary>
		/// Returns the wrapped object without any validity check, so it may be null or an invalid
		/// thread.
		/// </summary>
		public virtual TappedThread getTappedThread() {
			return threadInfo;
		}
		/// <summary>
		/// These properties forward to the virtual get_ methods, so a subclass overriding one also
		/// changes what COM clients read.
		/// </summary>
		bool ValreVo.IADTappedThreadInfo.IsValidThread { get { return get_IsValidThread(); } }
		double ValreVo.IADTappedThreadInfo.MajorDiameter { get { return get_MajorDiameter(); } }
		double ValreVo.IADTappedThreadInfo.MinorDiameter { get { return get_MinorDiameter(); } }
		string ValreVo.IADTappedThreadInfo.Name { get { return get_Name(); } }
		double ValreVo.IADTappedThreadInfo.Pitch { get { return get_Pitch(); } }
		double ValreVo.IADTappedThreadInfo.PitchDiameter { get { return get_PitchDiameter(); } }
		double ValreVo.IADTappedThreadInfo.TapDrillDiameter { get { return get_TapDrillDiameter(); } }
		string ValreVo.IADTappedThreadInfo.ThreadClass { get { return get_ThreadClass(); } }
		double ValreVo.IADTappedThreadInfo.ThreadLength { get { return get_ThreadLength(); } }
		ValreVo.ADTappedThreadType ValreVo.IADTappedThreadInfo.ThreadType { get { return get_ThreadType(); } }
	}
}
