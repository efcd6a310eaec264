// Stand-in for the J# runtime (vjslib), written for this project: com.ms.lang.Delegate, a J# delegate
// (an object bound to a method by name) over a System.Delegate.
namespace com.ms.lang
{
	public abstract class Delegate : System.ICloneable
	{
		/// <summary>The bound .NET delegate; a handler class casts it to its nested delegate type and invokes it.</summary>
		protected System.Delegate __sysDelegate;

		protected Delegate()
		{
		}

		/// <summary>Binds the method named <paramref name="method"/> of <paramref name="target"/>.</summary>
		protected Delegate(object target, string method, string signature)
		{
			if (target == null || method == null)
			{
				throw new java.lang.NullPointerException();
			}
			__sysDelegate = createDelegateHelper(target, method);
		}

		/// <summary>Wraps an already bound .NET delegate of the handler's nested delegate type.</summary>
		protected Delegate(System.Delegate bound)
		{
			__sysDelegate = bound;
		}

		/// <summary>Binds the method by name to the first nested delegate type of the handler class.</summary>
		public virtual System.Delegate createDelegateHelper(object target, string method)
		{
			foreach (System.Type t in GetType().GetNestedTypes(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
			{
				if (typeof(System.Delegate).IsAssignableFrom(t))
				{
					return System.Delegate.CreateDelegate(t, target, method);
				}
			}
			throw new java.lang.IllegalArgumentException(GetType().FullName);
		}

		public virtual object dynamicInvokeHelper(object[] args)
		{
			return __sysDelegate.DynamicInvoke(args);
		}

		public object dynamicInvoke(object[] args)
		{
			return dynamicInvokeHelper(args);
		}

		public static Delegate combine(Delegate a, Delegate b)
		{
			if (a == null)
			{
				return b;
			}
			if (b == null)
			{
				return a;
			}
			Delegate result = (Delegate)a.MemberwiseClone();
			result.__sysDelegate = System.Delegate.Combine(a.__sysDelegate, b.__sysDelegate);
			return result;
		}

		public static Delegate remove(Delegate source, Delegate value)
		{
			if (source == null || value == null)
			{
				return source;
			}
			System.Delegate rest = System.Delegate.Remove(source.__sysDelegate, value.__sysDelegate);
			if (rest == null)
			{
				return null;
			}
			Delegate result = (Delegate)source.MemberwiseClone();
			result.__sysDelegate = rest;
			return result;
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}

		public override bool Equals(object obj)
		{
			Delegate other = obj as Delegate;
			return other != null && System.Object.Equals(__sysDelegate, other.__sysDelegate);
		}

		public override int GetHashCode()
		{
			return __sysDelegate == null ? 0 : __sysDelegate.GetHashCode();
		}
	}
}
