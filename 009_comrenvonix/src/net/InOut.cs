namespace com.renvonix.net
{
	using com.renvonix.net;
	using com.renvonix.net.dom;
	
	/// <summary> When an argument is declared as an "InOut" the argument is serialized when
	/// given as the argument in an onInvoke. At the receiving end, the wrapper
	/// class is stripped off. The method is then invoked on the transfer-recepient.
	/// When the method returns, the argument is rewrapped in a InOut, serialized
	/// and sent back to the calling JRE (and the object unwrapped). This gives the
	/// illusion of the object "transfering state" as well as moving from one JRE
	/// to another.
	/// 
	/// When the InOut is serialized to the server, the argument is carried along,
	/// and returned back - recreating the objects state.
	/// 
	/// </summary>
	
	public class InOut:ArgumentHolder
	{
		/// <summary>
		/// The wrapper carries the argument out and back, so state changed at the receiving end is
		/// restored for the caller.
		/// </summary>
		public InOut(System.Object argument):base(argument)
		{
		}
	}
}
