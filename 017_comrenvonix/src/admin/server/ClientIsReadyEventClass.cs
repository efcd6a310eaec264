namespace com.renvonix.admin.server
{
	
	/// <summary>
	/// Event raised when a client is ready; the base takes the name and id of the two constants
	/// below.
	/// </summary>
	public class ClientIsReadyEventClass : com.renvonix.objectWeb.WebEventClass
	{
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const System.String EVENT_CLASS_NAME = "Client is ready";
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int EVENT_CLASS_ID = 102;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ClientIsReadyEventClass() : base(EVENT_CLASS_NAME, EVENT_CLASS_ID)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			System.Object temp_ojb;
			temp_ojb = com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String temp_string;
			temp_string = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return temp_string;
		}
	}
}
