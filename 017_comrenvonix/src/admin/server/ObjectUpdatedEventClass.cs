/*
 * Defines event class 103, named "Object udpated", by passing the name and id to the WebEventClass
 * base constructor; it adds nothing else beyond the clone and ToString that go through ObjectImpl.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;


using WebEventClass = com.renvonix.objectWeb.WebEventClass;

namespace com.renvonix.admin.server

{
	public class ObjectUpdatedEventClass:WebEventClass
	{
		/*package*/public ObjectUpdatedEventClass():base(EVENT_CLASS_NAME, EVENT_CLASS_ID)
		{
		}
		/*package*/ 
		public static readonly System.String EVENT_CLASS_NAME = "Object udpated";
		public static readonly int EVENT_CLASS_ID = 103;
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]

		public override System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
