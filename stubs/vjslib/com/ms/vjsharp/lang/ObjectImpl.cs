// Stand-in for the J# runtime (vjslib), written for this project: the java.lang.Object methods that J#
// calls on any object.
namespace com.ms.vjsharp.lang
{
	public sealed class ObjectImpl
	{
		private static readonly System.Reflection.MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

		private ObjectImpl()
		{
		}

		/// <summary>Object.clone(): a shallow copy of the object.</summary>
		public static object clone(object obj)
		{
			if (obj == null)
			{
				throw new java.lang.NullPointerException();
			}
			return memberwiseClone.Invoke(obj, null);
		}

		/// <summary>Object.toString(): the class name, '@' and the hash code in hex.</summary>
		public static string jloToString(object obj)
		{
			return getClass(obj).getName() + "@" + System.Convert.ToString(System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj), 16);
		}

		public static java.lang.Class getClass(object obj)
		{
			if (obj == null)
			{
				throw new java.lang.NullPointerException();
			}
			return java.lang.Class.FromType(obj.GetType());
		}

		/// <summary>Object.wait(): the caller holds obj's monitor (lock); waits until notified.</summary>
		public static void wait(object obj)
		{
			wait(obj, 0L);
		}

		/// <summary>Object.wait(timeout): as wait(), for at most timeout milliseconds (0 is no limit).</summary>
		public static void wait(object obj, long timeout)
		{
			if (timeout < 0)
			{
				throw new java.lang.IllegalArgumentException("timeout value is negative");
			}
			try
			{
				if (timeout == 0)
				{
					System.Threading.Monitor.Wait(obj);
				}
				else
				{
					System.Threading.Monitor.Wait(obj, System.TimeSpan.FromMilliseconds(timeout));
				}
			}
			catch (System.Threading.SynchronizationLockException)
			{
				throw new java.lang.IllegalMonitorStateException("current thread not owner");
			}
			catch (System.Threading.ThreadInterruptedException)
			{
				throw new java.lang.InterruptedException();
			}
		}

		public static void notify(object obj)
		{
			try
			{
				System.Threading.Monitor.Pulse(obj);
			}
			catch (System.Threading.SynchronizationLockException)
			{
				throw new java.lang.IllegalMonitorStateException("current thread not owner");
			}
		}

		public static void notifyAll(object obj)
		{
			try
			{
				System.Threading.Monitor.PulseAll(obj);
			}
			catch (System.Threading.SynchronizationLockException)
			{
				throw new java.lang.IllegalMonitorStateException("current thread not owner");
			}
		}

		/// <summary>The object whose monitor a J# synchronized block on obj takes: obj itself.</summary>
		public static object Lock(object obj)
		{
			return obj;
		}

		public static int hashCode(object obj)
		{
			return obj.GetHashCode();
		}
	}
}
