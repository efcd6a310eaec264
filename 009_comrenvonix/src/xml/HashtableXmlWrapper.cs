/*
 * Presents a Hashtable to XML serialization as an array of PairXmlWrapper entries and rebuilds the
 * table from such an array; toWrappedObject hands the table back.
 */
using System;
using com.ms.vjsharp.lang;
using java.util;
using System.Xml.Serialization;
using com.fenvovio.jgl;


namespace com.renvonix.xml
{
	public class HashtableXmlWrapper : XmlWrapperBase
	{
		private Hashtable hashtable;

		public HashtableXmlWrapper()
		{
		}

    public HashtableXmlWrapper(Hashtable hashtable)
    {
      this.hashtable = hashtable;
    }

		public virtual PairXmlWrapper[] Pairs
		{
			get
			{
        // Needs hashtable set by the constructor or the setter first; the array is sized from the
        // table and filled one key at a time, each with its value.
        PairXmlWrapper[] pairs = new PairXmlWrapper[hashtable.size()];
        Enumeration keys = hashtable.keys();
        for (int i = 0; i < pairs.Length; i++)
        {
          Object key = keys.nextElement();
          pairs[i] = new PairXmlWrapper(new Pair(key, hashtable.get(key)));
        }
        return pairs;
			}
			set
			{
				// Replaces the table instead of merging, so after the setter only the given pairs
				// remain.
				hashtable = new Hashtable();
				for ( int i = 0; i < value.Length; i++ )
				{
          Pair pair = value[i].toWrappedObject();
          hashtable.put(pair.first, pair.second);
				}
			}
		}

    public virtual Hashtable toWrappedObject()
    {
      return hashtable;
    }

  }
}
