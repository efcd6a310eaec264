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
				result = StringImpl.equals(thatPuid.puidString, puidString);
			}
			return result;
		}

		public override int GetHashCode()
		{
			return StringImpl.hashCode((String)(object)puidString);
		}

		public bool isNullPuid()
		{
			return StringImpl.length(puidString) == 0?true:false;
		}

		public override string ToString()
		{
			return this.puidString;
		}


		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public new object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
