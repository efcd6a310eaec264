namespace com.renvonix.net
{
	using System;
	using ObjectReference = com.renvonix.net.dom.ObjectReference;
	
	/// <summary> The InvocationTargetNotFoundException is thrown when an
	/// attempt is made to invoke a method through an Orb and the
	/// local ObjectReference for the target object is not contained
	/// within the ObjectReference →Object table maintained by the Orb.
	/// 
	/// </summary>
	/// <seealso cref="com.renvonix.net.dom.ObjectReference">
	/// </seealso>
	/// <seealso cref="Orb">
	/// </seealso>
	/// <seealso cref="NetException">
	/// </seealso>
	public class InvocationTargetNotFoundException:NetException
	{
		/// <summary> Creates a new InvocationTargetNotFoundException for the
		/// specified ObjectReference.
		/// 
		/// </summary>
		public InvocationTargetNotFoundException(com.renvonix.net.dom.ObjectReference objectReference):base(objectReference.ToString(), false)
		{
		}
	}
}
