// Stand-in for the J# runtime (com.ms.dll, com.ms.com, com.ms.util), written for this project.
namespace com.ms.com.JCW
{
	/// <summary>J#'s QueryInterface helper: an object as a com.ms.com.IUnknown (or its .NET-callable wrapper's object), null when it is neither.</summary>
	public sealed class __IUnknown_Helper
	{
		private __IUnknown_Helper()
		{
		}

		public static global::com.ms.com.IUnknown AttemptQI(object obj)
		{
			global::com.ms.vjsharp.com.INETCallableWrapper w = obj as global::com.ms.vjsharp.com.INETCallableWrapper;
			if (w != null)
			{
				obj = w.getWrappedObject();
			}
			return obj as global::com.ms.com.IUnknown;
		}
	}
}
