/*
 * Defines object class 5, "Permiscuous Repositories". It has a single component named "Singleton"
 * whose key comes from SingletonKeyProducer, and it passes null as the base constructor's last
 * argument. Apart from name and id, it is built the same way as the Permiscuous Users and Teams
 * classes.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;


using WebObjectClass = com.renvonix.objectWeb.WebObjectClass;
using com.renvonix.objectWeb;

namespace com.renvonix.admin.server{
	public class PermiscuousRepositoriesObjectClass:WebObjectClass
	{
		/*package*/public PermiscuousRepositoriesObjectClass():base(OBJECT_CLASS_NAME, OBJECT_CLASS_ID, new WebObjectComponentClass[] {
				new WebObjectComponentClass(COMPONENT_SINGLETON_NAME, COMPONENT_SINGLETON_ID, 0, new SingletonKeyProducer()) }, null)
		{
			// One object, keyed by the singleton key; the objects published to all hang off it.
		}
		/*package*/ 
		public static readonly System.String OBJECT_CLASS_NAME = "Permiscuous Repositories";
		/// <summary>
		/// Object class ids seen here are Permiscuous Users 4, Permiscuous Repositories 5,
		/// Permiscuous Teams 6 and Non-serviced repository 13.
		/// </summary>
		public static readonly int OBJECT_CLASS_ID = 5;
		
		/*package*/ 
		public static readonly System.String COMPONENT_SINGLETON_NAME = "Singleton";
		public static readonly int COMPONENT_SINGLETON_ID = 0;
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
