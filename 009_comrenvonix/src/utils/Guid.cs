using System;
using com.renvonix.xml;
using com.ms.com;
using com.ms.wfc.ui;
using com.ms.vjsharp;
namespace com.renvonix.utils
{
	/// <summary>  A simple Guid class for Java sending Guid's back and forth to a COM
	/// interface.
	/// 
	/// should really be a COM interface.
	/// </summary>
	[Serializable]
	public class Guid:IXmlSerializable
	{
		/// <summary>
		/// Length of a GUID in bytes.
		/// </summary>
		public const int GUIDSIZE = 16;
		
		public static readonly Guid NULL_GUID = new Guid(new sbyte[16]);
		
		private const long serialVersionUID = 4494730941597045102L;
		
		
		private sbyte[] guidBytes;
		
		/// <summary>  Constructs a new Guid.
		/// </summary>
		
		public Guid()
		{
			com.ms.com._Guid newGuid = new com.ms.com._Guid();
			this.guidBytes = newGuid.toByteArray();
		}
		
		/// <summary>  Constructs from a byte array.  The byte array must be of
		/// length 16.
		/// </summary>
		public Guid(sbyte[] guidBytes)
		{
			// The array is stored without a copy or length check, so later changes to it show
			// through.
			this.guidBytes = guidBytes;
		}
		
		/// <summary>  Constructs from a string.  The string must consist of hyphens
		/// and lower or upper case hexidecimal character (0-9 and a or A - f or F)
		/// Passing null to this constructor will construct a NULL_GUID.
		/// </summary>
		public Guid(System.String guidString)
		{
			if (guidString == null)
			{
				// A null string produces the null GUID through its formatted text.
				guidString = NULL_GUID.ToString();
			}
			
			com.ms.com._Guid g = new com.ms.com._Guid(guidString);
			guidBytes = g.toByteArray();
		}
		
		public virtual void  onXmlSerializedClassRegistration()
		{
			// ignore
		}
		
		/// <summary>  Indicates whether two Guids are the same Guid by value comparison.
		/// </summary>
		public override bool Equals(System.Object that)
		{
			bool retVal;
			
			if (!(that is Guid))
			{
				retVal = false;
			}
			else
			{
				Guid rhs = (Guid) that;
				
				retVal = true;
				
				// Loops over this GUID's length; a shorter rhs array throws an out-of-range error.
				for (int i = 0; retVal && i < this.guidBytes.Length; i++)
				{
					if (guidBytes[i] != rhs.guidBytes[i])
					{
						retVal = false;
					}
				}
			}
			
			return retVal;
		}
		
		/// <summary>  Gets the unformatted string of this Guid.
		/// </summary>
		public virtual System.String getUnformattedString()
		{
			System.String unformattedString = System.String.Empty;
			
			for (int i = 0; i < this.guidBytes.Length; i++)
			{
				// Each signed byte is appended as a decimal, with no separators; for example bytes
				// 1, -2 give "1-2".
				unformattedString = unformattedString + (System.Int32) guidBytes[i];
			}
			
			return unformattedString;
		}
		
		/// <summary>  Gets a hash code made from the bytes of this Guid.
		/// </summary>
		
		public override int GetHashCode()
		{
			int precode = 0;
			
			// for default hashCode, we just use the sum of the bytes
			for (int i = 0; i < this.guidBytes.Length; i++)
			{
				// Sum of signed bytes, so byte order does not change the hash; it matches Equals
				// because equal bytes give equal sums.
				precode = precode + this.guidBytes[i];
			}
			
			return precode;
		}
		
		/// <summary>  Gets whether this Guid has a null guid.
		/// </summary>
		public virtual bool isNullGuid()
		{
			return NULL_GUID.Equals(this);
		}
		
		/// <summary>  Gets the formatted string of this Guid (in upper case)
		/// </summary>
		public override System.String ToString()
		{
			com.ms.com._Guid guid = new com.ms.com._Guid(guidBytes);
			
			return guid.ToString().ToUpper();
		}
		
		/// <summary>  Gets the unformatted, upper-case hexidecimal string of this Guid.
		/// </summary>
		public virtual System.String getUnformattedHexString()
		{
			System.String hexString = System.String.Empty;
			
			for (int i = 0; i < this.guidBytes.Length; i++)
			{
				
				// Negative bytes become 8-digit two's-complement hex; for example -1 gives
				// "ffffffff", trimmed to "ff".
				System.String hexStr = System.Convert.ToString((System.Int32) guidBytes[i], 16);
				
				// must take only the rightmost two digits of the string-converted
				// value.
				int strLength = hexStr.Length;
				
				if (strLength > 2)
				{
					hexString = hexString + hexStr.Substring(strLength - 2);
				}
				else
				{
					// Values below 16 give one digit with no leading zero, so the output length
					// can vary.
					hexString = hexString + hexStr;
				}
			}
			
			return hexString.ToUpper();
		}
		
		/// <summary>  Constructs an XmlWrapper.
		/// </summary>
		
		public virtual GuidXmlWrapper toXmlWrapper()
		{
			return new GuidXmlWrapper(this);
		}
	}
}
