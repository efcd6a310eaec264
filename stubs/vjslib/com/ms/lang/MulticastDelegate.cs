// Stand-in for the J# runtime (vjslib), written for this project: com.ms.lang.MulticastDelegate, a J#
// delegate that combine() can chain.
namespace com.ms.lang
{
	public abstract class MulticastDelegate : Delegate
	{
		protected MulticastDelegate()
		{
		}

		protected MulticastDelegate(object target, string method, string signature) : base(target, method, signature)
		{
		}

		protected MulticastDelegate(System.Delegate bound) : base(bound)
		{
		}
	}
}
