/*
 * Times methods per thread. pushMethod records a start entry on the calling thread's stack, and
 * popMethod closes it and adds the elapsed milliseconds to two totals per method ID: one including
 * nested timed calls and one excluding them. A method is timed only while profiling is enabled and
 * its ID has a registry value beginning with T or Y; otherwise pushMethod returns null and
 * popMethod(null) does nothing, so callers can pass the token straight back. All shared state is
 * static and touched only under the lock on profilingClass, and a thread's stack leaves threadMap
 * once its last entry is popped.
 */
using System;
using System.ComponentModel;
using com.ms.win32;
using com.ms.wfc.app;
using java.lang;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;

namespace com.renvonix.utils {
    
    public partial class Profiling {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32778)]
        private static java.lang.Class profilingClass = java.lang.Class.FromType(typeof(Profiling));
        private static bool isProfilingEnabled;
        private static RegistryKey profilingKey;
        /// <summary>
        /// The token popMethod() passes for the top entry, whatever method it is.
        /// </summary>
        public static readonly System.Object DEFAULT_PLACE_HOLDER = new System.Object();
        private static System.String PROFILING_KEY = "Profiling";
        private static System.String PROFILING_STATUS_KEY = "Status";
        /// <summary>
        /// Maps each thread to its MethodStack; an entry exists only while that thread has timed
        /// calls not yet popped.
        /// </summary>
        private static HashMap threadMap = new HashMap();
        /// <summary>
        /// Method ID to accumulated exclusive time in milliseconds, stored as java.lang.Long.
        /// </summary>
        private static HashMap methodTotalTimeMap = new HashMap();
        /// <summary>
        /// Method ID to accumulated time including nested timed calls. Recursive calls of the same
        /// ID count their overlapping spans more than once: outer A from 0 to 100 around inner A
        /// from 10 to 40 adds 130 here but 100 to the exclusive total.
        /// </summary>
        private static HashMap methodAndDescendantTotalTimeMap = new HashMap();
        /// <summary>
        /// The lock on profilingClass is re-entrant, so taking it here and again in
        /// popMethod(Object) does not block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static void popMethod() {
            System.Object lockObject = profilingClass;
            System.Threading.Monitor.Enter(lockObject);
            try {
                Profiling.popMethod(DEFAULT_PLACE_HOLDER);
            }
            finally {
                System.Threading.Monitor.Exit(lockObject);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static void popMethod(System.Object placeHolder) {
            System.Object lockObject = profilingClass;
            System.Threading.Monitor.Enter(lockObject);
            try {
                if (!isProfilingEnabled)
                    return;
                // A null token is what pushMethod returns for an untimed method, so the matching
                // pop is skipped.
                if (placeHolder == null)
                    return;
                Profiling.MethodStack stack = (Profiling.MethodStack) threadMap.get(Thread.currentThread());
                if (stack == null) {
                    ApplicationContext.logProfiling("Profiling.popMethod: error, stack not found for current thread");
                    return;
                }
                // When the pop empties the stack, the thread's entry is removed, so a later push
                // starts a fresh stack.
                bool allDone = stack.popMethod(placeHolder);
                if (allDone == true)
                    threadMap.remove(Thread.currentThread());
            }
            finally {
                System.Threading.Monitor.Exit(lockObject);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static System.Object pushMethod(System.String methodID) {
            System.Object lockObject = profilingClass;
            System.Threading.Monitor.Enter(lockObject);
            try {
                if (!Profiling.isMethodRegistered(methodID))
                    return null;
                Profiling.MethodStack stack = (Profiling.MethodStack) threadMap.get(Thread.currentThread());
                // The first timed call on a thread creates that thread's stack.
                if (stack == null) {
                    stack = new Profiling.MethodStack();
                    threadMap.put(Thread.currentThread(), stack);
                }
                return stack.pushMethod(methodID);
            }
            finally {
                System.Threading.Monitor.Exit(lockObject);
            }
        }
        
        /// <summary>
        /// Opens the Profiling subkey under the application's current-user key; any failure is
        /// swallowed and gives null.
        /// </summary>
        private static RegistryKey getProfilingKey() {
            RegistryKey renvonixProfilingKeyCU;
            try {
                renvonixProfilingKeyCU = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(true);
                return renvonixProfilingKeyCU.getSubKey(Profiling.PROFILING_KEY);
            }
            catch (System.Exception exception) {
                com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
            }
            return null;
        }
        
        /// <summary>
        /// A value counts as on when, upper-cased, it starts with T or Y, so "true", "yes" and "y"
        /// all enable timing. A missing value, any other text, or any exception while reading it
        /// (which is logged) means off.
        /// </summary>
        public static bool isMethodRegistered(System.String methodString) {
            try {
                if (!isProfilingEnabled)
                    return false;
                System.String profilingString = (System.String) profilingKey.getValue(methodString);
                if (profilingString != null) {
                    int result = StringImpl.toUpperCase(profilingString).StartsWith("T") || StringImpl.toUpperCase(profilingString).StartsWith("Y") ? 1 : 0;
                    return result != 0;
                }
                return false;
            }
            catch (System.Exception exception) {
                Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ApplicationContext.logException(throwable);
                return false;
            }
        }
        public Profiling() {
        }
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual System.Object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override System.String ToString() {
            return ObjectImpl.jloToString(this);
        }
        [JavaFlags(42)]
        private class MethodStack {
            private readonly Stack stack;
            /// <summary>
            /// Pops the top entry only if the token is that entry or DEFAULT_PLACE_HOLDER; any
            /// other token leaves the stack untouched. The return value tells the caller whether
            /// the stack is now empty.
            /// </summary>
            [JavaFlags(0)]
            public virtual bool popMethod(System.Object inputMethodInfo) {
                if (stack.isEmpty()) {
                    ApplicationContext.logProfiling("Profiling.popMethod: error, stack is empty");
                    return stack.isEmpty();
                }
                Profiling.MethodInfo methodInfo = (Profiling.MethodInfo) stack.top();
                if (!inputMethodInfo.Equals(Profiling.DEFAULT_PLACE_HOLDER) && !inputMethodInfo.Equals(methodInfo))
                    return stack.isEmpty();
                methodInfo = (Profiling.MethodInfo) stack.pop();
                // Worked example: outer pushed at 0 ms and inner at 10, then inner popped at 40,
                // gives inner 30 ms both ways and adds 30 to the outer entry's descendantTime.
                // Outer popped at 100 then adds 100 to its inclusive total and 100 - 30 = 70 to
                // its exclusive total.
                long timeDelta = java.lang.System.currentTimeMillis() - methodInfo.startTime;
                Long methodMJasL = (Long) methodAndDescendantTotalTimeMap.get(methodInfo.methodID);
                long methodMJ = methodMJasL != null ? methodMJasL.longValue() : 0L;
                long newMethodMD = methodMJ + timeDelta;
                methodAndDescendantTotalTimeMap.put(methodInfo.methodID, new Long(newMethodMD));
                long methodM = timeDelta - methodInfo.descendantTime;
                methodMJasL = (Long) methodTotalTimeMap.get(methodInfo.methodID);
                long methodMJ2 = methodMJasL != null ? methodMJasL.longValue() : 0L;
                long newMethodM = methodMJ2 + methodM;
                methodTotalTimeMap.put(methodInfo.methodID, new Long(newMethodM));
                // Charging the whole inclusive span to the new top is what lets the parent later
                // subtract its children's time.
                if (!stack.isEmpty()) {
                    Profiling.MethodInfo parentMethodInfo = (Profiling.MethodInfo) stack.top();
                    parentMethodInfo.descendantTime = parentMethodInfo.descendantTime + timeDelta;
                }
                int currentThreadID = Kernel32.GetCurrentThreadId();
                // The depth shown is the stack size before popping, which matches the number
                // logged by the push of the same entry.
                ApplicationContext.logProfiling(new System.Text.StringBuilder().Append("PROFILING[").Append(currentThreadID).Append("]: POP[").Append(stack.size() + 1).Append("] ").Append(methodInfo.methodID).Append("  M+D(C) = ").Append(timeDelta).Append("  M(C) = ").Append(methodM).Append("  M+D(T) = ").Append(newMethodMD).Append("  M(T) = ").Append(newMethodM).ToString());
                return stack.isEmpty();
            }
            /// <summary>
            /// Returns the new entry itself as the token that popMethod later compares against the
            /// top.
            /// </summary>
            [JavaFlags(0)]
            public virtual System.Object pushMethod(System.String methodID) {
                Profiling.MethodInfo methodInfo = new Profiling.MethodInfo(methodID);
                stack.push(methodInfo);
                int currentThreadID = Kernel32.GetCurrentThreadId();
                ApplicationContext.logProfiling(new System.Text.StringBuilder().Append("PROFILING[").Append(currentThreadID).Append("]: PUSH[").Append(stack.size()).Append("] ").Append(methodID).ToString());
                return methodInfo;
            }
            [JavaFlags(2)]
            public MethodStack() {
                stack = new Stack();
            }
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString() {
                return ObjectImpl.jloToString(this);
            }
        }
        [JavaFlags(42)]
        private class MethodInfo {
            [JavaFlags(16)]
            public readonly System.String methodID;
            /// <summary>
            /// Wall-clock start in milliseconds, taken when the entry is created.
            /// </summary>
            [JavaFlags(16)]
            public readonly long startTime;
            /// <summary>
            /// Sum of the inclusive times of timed calls popped while this entry was on top;
            /// subtracted from this entry's own span to give its exclusive time.
            /// </summary>
            [JavaFlags(0)]
            public long descendantTime;
            [JavaFlags(0)]
            public MethodInfo(System.String methodID) {
                this.methodID = methodID;
                startTime = java.lang.System.currentTimeMillis();
            }
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString() {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
