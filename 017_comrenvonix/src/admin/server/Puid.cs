#if NET
using System.Runtime.CompilerServices;
#endif
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;

namespace com.renvonix.admin.server
{
	/// 
	/// <summary> * PUID - Principal Unique Identifier
	/// 
	/// </summary>
	[System.Serializable]
	public sealed class Puid
	{
		public static readonly Puid NULL_PUID = new Puid(null);
		private readonly string puidString;

		public Puid(string puidString)
			
		{
			if (puidString == null)
			{
				puidString = "";
			}
			else
			{
				puidString = StringImpl.trim(puidString);
			}
			this.puidString = puidString;
		}

		public override bool Equals(object that)
		{
			bool result;
			if (!(that is Puid))
			{
				result = false;
			}
			else
			{
				Puid thatPuid = (Puid) that;
				result = StringImpl.equals(thatPuid.puidString, (object) puidString);
			}
			return result;
		}

		public override int GetHashCode()
		{
			int __temp_object_1 = StringImpl.hashCode((String)(object)puidString);
			return __temp_object_1;
		}

		public bool isNullPuid()
		{
			bool result = StringImpl.length(puidString) == 0?true:false;
			return result;
		}

		public override string ToString()
		{
			string __temp_object_1 = this.puidString;
			return __temp_object_1;
		}


		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public new object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			object clone = base.MemberwiseClone();
			return clone;
		}
	}
}
