/*
 * Abstract base for topology errors, forwarding each constructor unchanged to LRuntimeException.
 */
using com.renvonix.executive.locale;

namespace com.renvonix.topology
{
	
	public abstract class TopologyException : LRuntimeException
	{
		/// <summary>
		/// isResourceID selects whether the string is treated as a resource ID or as literal
		/// message text.
		/// </summary>
		public TopologyException(System.String messageOrResourceID, bool isResourceID) : 
				base(messageOrResourceID, isResourceID)
		{
		}
		
		/// <summary>
		/// Resource ID with one positional argument.
		/// </summary>
		public TopologyException(System.String resourceID, System.Object positionalArgument) : 
				base(resourceID, positionalArgument)
		{
		}
		
		public TopologyException(System.Exception exception) : base(exception)
		{
		}
		
		public TopologyException(java.lang.Throwable exception) : base(exception)
		{
		}
		
		/// <throws>  CloneNotSupportedException  </throws>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
