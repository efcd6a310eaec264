namespace com.renvonix.utils
{
	using System;
	using System.IO;
	using com.ms.wfc.core;
	using com.ms.wfc.io;
	
	
	public class ProfileStream : IPersistable
	{
		public ProfileStream(Profile profile)
		{
			this.profile = profile;
		}
		
		public virtual System.String getExtension()
		{
			// Returns null, so no file extension is applied.
			return null;
		}
		
		public virtual void  save(IDataStream stream)
		{
			// A null profile writes nothing to the stream.
			if ((System.Object) this.profile != null)
			{
				System.IO.MemoryStream memoryStream = null;
				try
				{
					memoryStream = new System.IO.MemoryStream();
					System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = null;
					formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					// The profile is serialized into memory first, so the stream receives bytes
					// only after serialization completes. Any failure leaves the stream untouched,
					// and the exception is passed on to the caller.
					formatter.Serialize(memoryStream, this.profile);
					stream.writeBytes(FileHelper.ubyteToByte(memoryStream.ToArray()));
				}
				finally
				{
					FileHelper.closeStream(memoryStream);
				}
			}
		}
		
		public virtual Profile getProfile()
		{
			Profile profile = this.profile;
			
			return profile;
		}
		private Profile profile;
	}
}
