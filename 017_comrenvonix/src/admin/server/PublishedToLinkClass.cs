/*
 * Defines link class 4, "Published To", by passing name and id to the WebLinkClass base
 * constructor, which is declared to throw ObjectWebException. Cloning and ToString use the
 * ObjectImpl runtime helpers.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;


using WebLinkClass = com.renvonix.objectWeb.WebLinkClass;

namespace com.renvonix.admin.server{
	public sealed class PublishedToLinkClass:WebLinkClass
	{
		
		[JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		/*package*/public PublishedToLinkClass():base(LINK_CLASS_NAME, LINK_CLASS_ID)
		{
		}
		/*package*/ 
		public static readonly System.String LINK_CLASS_NAME = "Published To";
		/// <summary>
		/// Other link ids here are Member 0, Owner 1 and Monitored 5.
		/// </summary>
		public static readonly int LINK_CLASS_ID = 4;
		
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
