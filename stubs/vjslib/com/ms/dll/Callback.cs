// Stand-in for the J# runtime (com.ms.dll, com.ms.com, com.ms.util), written for this project.
namespace com.ms.dll
{
	/// <summary>
	/// A J# native callback: an object whose callback(...) method native code calls. createCallbackHelper
	/// gives the delegate that is handed to native code; J#'s compiler writes it in each subclass, and
	/// the default here binds the subclass's public method named "callback" to a matching delegate type
	/// nested in the subclass.
	/// </summary>
	public abstract class Callback
	{
		protected Callback()
		{
		}

		public virtual System.Delegate createCallbackHelper()
		{
			foreach (System.Type t in GetType().GetNestedTypes(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
			{
				if (typeof(System.Delegate).IsAssignableFrom(t))
				{
					System.Delegate d = System.Delegate.CreateDelegate(t, this, "callback", false, false);
					if (d != null)
					{
						return d;
					}
				}
			}
			throw new java.lang.IllegalArgumentException(GetType().FullName + " has no callback method with a delegate type");
		}

		private System.Delegate urtCallback;

		/// <summary>The delegate handed to native code, made once and kept as long as this callback lives.</summary>
		public virtual System.Delegate getUrtCallback()
		{
			if (urtCallback == null)
			{
				urtCallback = createCallbackHelper();
			}
			return urtCallback;
		}

		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();
	}
}
