/*
 * Serializable holder for a version string that ToString returns unchanged. Custom serialization
 * stores it under the key currentVer, and the deserializing constructor reads it back.
 */
using System;
using java;

namespace com.renvonix.executive.setup
{
	
	[Serializable]
	public class VersionObject:System.Runtime.Serialization.ISerializable
	{
		public System.String currentVer;
		
		public VersionObject()
		{
			// Starts as an empty string rather than null.
			currentVer = "";
		}
		
		public VersionObject(System.String version)
		{
			currentVer = version;
		}
		
		public  virtual void  GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			info.AddValue("currentVer", currentVer);
		}
		
		public VersionObject(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Must use the same key GetObjectData writes, or deserialization cannot find the
			// value.
			currentVer = info.GetString("currentVer");
		}
		
		public override System.String ToString()
		{
			return currentVer;
		}
		
		public new virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
