namespace com.renvonix.utils
{
	using com.renvonix.executive.locale;

	/**
	* The class ApplicationTerminatedException is an exception that serves only for
	* controlled shut down of an application. It is an extension to the class
	* LRuntimeException and has no additional characteristics. Unless the client
	* is selectively ignoring this class of exception for desired continued
	* execution, any exception from this class should result in immediate reclaimation
	* of all allocated resources and termination of the application.
	* 
	* @date Aug 2002
	*/
	public class ApplicationTerminatedException : LRuntimeException
	{

		/// <summary>
		/// The flag tells the base class whether the text is a resource identifier or a literal
		/// message.
		/// </summary>
		public ApplicationTerminatedException(string messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
		{
			return;
		}

		/// <summary>
		/// The default constructor supplies a literal message rather than a resource identifier.
		/// </summary>
		public ApplicationTerminatedException() : base("Normal termination", false)
		{
			return;
		}

		/// <summary>
		/// The resource identifier is resolved by the base class, with one positional argument
		/// substituted into it.
		/// </summary>
		public ApplicationTerminatedException(string resourceID, object positionalArgument) : base(resourceID, positionalArgument)
		{
			return;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			// This runs the Java clone check before the shallow copy is made.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

	} // ApplicationTerminatedException

} // com.renvonix.utils
