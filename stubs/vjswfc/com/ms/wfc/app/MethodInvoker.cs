// Stand-in for WFC (com.ms.wfc.app), written for this project.
namespace com.ms.wfc.app
{
	/// <summary>The J# delegate for a method with no arguments and no result: new MethodInvoker(target, "methodName").</summary>
	public sealed class MethodInvoker : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback();

		public MethodInvoker(object target, string method) : base(target, method, "()V")
		{
		}

		public void invoke()
		{
			((Callback)__sysDelegate).Invoke();
		}
	}
}
