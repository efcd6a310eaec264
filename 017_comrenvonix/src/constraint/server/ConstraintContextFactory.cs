/*
 * Keeps one process-wide factory in a static field. Startup code passes a concrete subclass to
 * initializeClass, and later callers fetch it with getSingleton to create new UV or XYZ constraint
 * contexts.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.constraint.server
{
	public abstract class ConstraintContextFactory	
	{
		private static ConstraintContextFactory singleton;
		
		public abstract ConstraintContextUV newInstanceUV();
		
		public abstract ConstraintContextXYZ newInstanceXYZ();
		
		[JavaFlags(4)]
		public ConstraintContextFactory()
		{
		}
		
		/// <summary>
		/// Returns null until initializeClass has run, and each later call to initializeClass
		/// replaces the stored instance.
		/// </summary>
		public static  ConstraintContextFactory getSingleton()
		{
			ConstraintContextFactory instance = ConstraintContextFactory.singleton;
			return instance;
		}
		
		[JavaFlags(12)]
		public static  void  initializeClass(ConstraintContextFactory singleton)
		{
			ConstraintContextFactory.singleton = singleton;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)] public virtual Object MemberwiseClone() 
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)] public override String ToString()
		{
			String text = ObjectImpl.jloToString(this);
			return text;
		}
	}
}
