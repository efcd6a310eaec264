/*
 * Defines the link class named "Member" with id 0 by passing both to the WebLinkClass base
 * constructor, which is declared to throw ObjectWebException. Cloning and ToString go through the
 * ObjectImpl runtime helpers.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;


using WebLinkClass = com.renvonix.objectWeb.WebLinkClass;
namespace com.renvonix.admin.server{
	public sealed class MemberLinkClass:WebLinkClass
	{
		
		[JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		/*package*/public MemberLinkClass():base(LINK_CLASS_NAME, LINK_CLASS_ID)
		{
		}
		
		/*package*/ 
		public static readonly System.String LINK_CLASS_NAME = "Member";
		public static readonly int LINK_CLASS_ID = 0;
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			// The result of ObjectImpl.clone is not used; the copy returned comes from the base
			// shallow copy.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
