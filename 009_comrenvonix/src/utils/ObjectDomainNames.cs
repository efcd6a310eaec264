/*
 * Keeps a list of generated names and makes new ones from a MessageFormat pattern with a {0} slot.
 * It picks a number that no existing name built from the same pattern already uses. Both the
 * stored list and a caller's list of INameProducer objects are scanned with getLowestUniqueIndex.
 * getNewDomainName records each name it returns, so later calls move on to higher numbers.
 */
namespace com.renvonix.utils
{
	using System;
	using com.renvonix.executive.locale;
	using java.text;
	using com.fenvovio.jgl;
	
	[Serializable]
	public partial class ObjectDomainNames
	{
		private const System.String TOKEN_STRING = "{0}";
		private com.fenvovio.jgl.Sequence domainNames;
		
		public ObjectDomainNames()
		{
			domainNames = new com.fenvovio.jgl.Array();
		}
		
		/// <summary>
		/// Copies the given names into a new Array, so adding to or removing from the argument
		/// later does not change this instance.
		/// </summary>
		public ObjectDomainNames(com.fenvovio.jgl.Sequence domainNames)
		{
			this.domainNames = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.algorithms.Copying.copy(domainNames, this.domainNames);
		}
		
		/// <summary>
		/// Starts at the list size plus one and raises the index past each producer name that
		/// matches the pattern. For example, pattern "Param{0}" with names "Param1" and "Param5"
		/// starts at 3, stays at 3 for Param1 and moves to 6 for Param5, giving "Param6". Because
		/// the index only rises, the result's number is above every matched name's number. Any item
		/// that is not an INameProducer throws LRuntimeException.
		/// </summary>
		public static System.String createUniqueIndexedName(com.fenvovio.jgl.Sequence currentNameProducers, System.String format)
		{
			int lowestIndex = currentNameProducers.size() + 1;
			for (int i = 0; i < currentNameProducers.size(); i++)
			{
				System.Object item = currentNameProducers.at(i);
				if (item is INameProducer)
				{
					INameProducer producer = (item as INameProducer);
					lowestIndex = getLowestUniqueIndex(producer.getName(), format, lowestIndex);
				}
				else
				{
					throw new LRuntimeException("ObjectDomainNames Exception: Item is not a name producer.", false);
				}
			}
			return java.text.MessageFormat.format(format, new System.Object[]{Convert.ToString(lowestIndex)});
		}
		
		/// <summary>
		/// When the name is the format filled with a number at or above lowestIndex, the index
		/// moves past that number; any other name leaves it as it is.
		/// </summary>
		private static int getLowestUniqueIndex(System.String name, System.String format, int lowestIndex)
		{
			int token = format.IndexOf("{0}");
			if (name == null || token < 0)
			{
				return lowestIndex;
			}
			System.String prefix = format.Substring(0, token);
			System.String suffix = format.Substring(token + 3);
			// A name that lacks the prefix or the suffix, or has nothing between them, is not
			// counted.
			if (name.Length <= prefix.Length + suffix.Length || !name.StartsWith(prefix) || !name.EndsWith(suffix))
			{
				return lowestIndex;
			}
			int index;
			// A name whose middle part is not an integer is ignored.
			if (System.Int32.TryParse(name.Substring(prefix.Length, name.Length - prefix.Length - suffix.Length), out index) && index >= lowestIndex)
			{
				return index + 1;
			}
			return lowestIndex;
		}

		/// <summary>
		/// The argument is used as the pattern. Because the result is stored, two calls with "X{0}"
		/// on an empty list yield "X1" and then "X2".
		/// </summary>
		public virtual System.String getNewDomainName(System.String prefix)
		{
			ObjectDomainNames objectDomainNames = this;
			System.String uniqueString = objectDomainNames.createUniqueParameterName(prefix);
			domainNames.add(uniqueString);
			System.String tempString = uniqueString;
			System.String result = tempString;
			uniqueString = null;
			return result;
		}
		
		public virtual com.fenvovio.jgl.Sequence getDomainNames()
		{
			// Returns a memberwise clone of the sequence object rather than the field itself.
			com.fenvovio.jgl.Sequence namesCopy = (com.fenvovio.jgl.Sequence) domainNames.MemberwiseClone();
			com.fenvovio.jgl.Sequence newArray = namesCopy;
			namesCopy = null;
			return newArray;
		}
		
		/// <summary>
		/// After this, numbering restarts from 1, because the list size is 0.
		/// </summary>
		public virtual void  eraseDomainNames()
		{
			domainNames.clear();
		}
		
		private System.String createUniqueParameterName(System.String format)
		{
			int lowestIndex = domainNames.size() + 1;
			for (int i = 0; i < domainNames.size(); i++)
			{
				lowestIndex = getLowestUniqueIndex((System.String) domainNames.at(i), format, lowestIndex);
			}
			return java.text.MessageFormat.format(format, new System.Object[]{Convert.ToString(lowestIndex)});
		}
	}
}
