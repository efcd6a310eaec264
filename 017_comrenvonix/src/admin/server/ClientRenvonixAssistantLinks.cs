/*
 * Holds one client's assistant links: a status int and two sets of RenvonixAssistant, one filled
 * by setAvailableRenvonixAssistant and one by setUserIsRenvonixAssistant. Each getter copies its
 * set into a new array, so callers can change that array without touching the set.
 */
namespace com.renvonix.admin.server
{
	
	public class ClientRenvonixAssistantLinks
	{
		private readonly com.fenvovio.jgl.HashSet availableRenvonixAssistantSet;
		private readonly com.fenvovio.jgl.HashSet userIsRenvonixAssistantSet;
		/// <summary>
		/// Starts at 0 and is stored and returned as given, with no range check.
		/// </summary>
		private int renvonixAssistantStatus;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual int getRenvonixAssistantStatus()
		{
			int temp_int;
			temp_int = renvonixAssistantStatus;
			return temp_int;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual RenvonixAssistant[] getAvailableRenvonixAssistants()
		{
			RenvonixAssistant[] temp_RenvonixAssistantArr;
			RenvonixAssistant[] retArray;
			java.util.Enumeration e;
			int i;
			
			int count = availableRenvonixAssistantSet.size();
			// size() gives the array length; a negative count throws the Java
			// NegativeArraySizeException instead of the error that .NET array creation would
			// raise.
			if (count < 0)
				throw new java.lang.NegativeArraySizeException();
			retArray = new RenvonixAssistant[count];
			
			e = availableRenvonixAssistantSet.elements();
			// Reads exactly count elements from the set's enumeration; an empty set gives a
			// zero-length array, not null.
			for (i = 0; i < retArray.Length; i++)
				retArray[i] = (RenvonixAssistant) e.nextElement();
			
			temp_RenvonixAssistantArr = retArray;
			return temp_RenvonixAssistantArr;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual RenvonixAssistant[] getUserIsRenvonixAssistants()
		{
			RenvonixAssistant[] temp_RenvonixAssistantArr;
			RenvonixAssistant[] retArray;
			java.util.Enumeration e;
			int i;
			
			// Same copy as in getAvailableRenvonixAssistants, made from the set that
			// setUserIsRenvonixAssistant fills.
			int count = userIsRenvonixAssistantSet.size();
			if (count < 0)
				throw new java.lang.NegativeArraySizeException();
			retArray = new RenvonixAssistant[count];
			
			e = userIsRenvonixAssistantSet.elements();
			for (i = 0; i < retArray.Length; i++)
				retArray[i] = (RenvonixAssistant) e.nextElement();
			
			temp_RenvonixAssistantArr = retArray;
			return temp_RenvonixAssistantArr;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void setRenvonixAssistantStatus(int status)
		{
			renvonixAssistantStatus = status;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setAvailableRenvonixAssistant(RenvonixAssistant renvonixAssistant)
		{
			availableRenvonixAssistantSet.put(renvonixAssistant);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setUserIsRenvonixAssistant(RenvonixAssistant renvonixAssistant)
		{
			userIsRenvonixAssistantSet.put(renvonixAssistant);
		}
		/// <summary>
		/// Both sets are made here and the readonly fields are not reassigned, so neither getter
		/// finds a null set.
		/// </summary>
		public ClientRenvonixAssistantLinks()
		{
			availableRenvonixAssistantSet = new com.fenvovio.jgl.HashSet();
			userIsRenvonixAssistantSet = new com.fenvovio.jgl.HashSet();
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			System.Object temp_ojb;
			temp_ojb = com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String temp_string;
			temp_string = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return temp_string;
		}
	}
}
