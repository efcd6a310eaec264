/*
 * Wraps one System.Array so it can pass through .NET serialization. GetObjectData writes it under
 * the key "array", and the deserialization constructor reads it back from that same key, so the
 * two key strings must stay identical.
 */
#pragma warning disable 108

namespace com.renvonix.executive.setup
{
	using System;
	using System.Runtime.Serialization;
	
	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;System/Runtime/Serialization/ISerializable;")]
	public class ArrayObject : System.Runtime.Serialization.ISerializable
	{
		public System.Array array;
		
		public ArrayObject()
		{
			array = null;
		}
		
		public ArrayObject(System.Array s)
		{
			array = s;
		}
		
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			info.AddValue("array", array);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public ArrayObject(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// A stored null comes back as null, and any other non-array value makes this cast
			// throw InvalidCastException.
			array = (System.Array) info.GetValue("array", typeof(System.Array));
		}
		
		/// <summary>
		/// Returns the wrapped reference itself, so changes made through it are visible in this
		/// object.
		/// </summary>
		public virtual System.Array @get()
		{
			return array;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
#pragma warning restore 108
