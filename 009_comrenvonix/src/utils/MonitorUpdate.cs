/*
 * A serializable bundle of data keyed by provider identifier, tagged with a sequence number given
 * at construction. setData appends pairs and never replaces them, and getData scans from the front
 * and returns the first match, or null when there is none.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.utils
{
	[Serializable]
	public class MonitorUpdate
	{
		private const long serialVersionUID = 5;

		public readonly long sequence;
		private readonly com.fenvovio.jgl.Array providerDataPairs;

		public MonitorUpdate(long sequence)
		{
			this.providerDataPairs = new com.fenvovio.jgl.Array();
			this.sequence = sequence;
		}

		public virtual object getData(string providerIdentifier)
		{
			int i = 0;
			while (i < this.providerDataPairs.size())
			{
				Pair pair = (Pair)this.providerDataPairs.at(i);
				if (pair.first.Equals(providerIdentifier))
				{
					return pair.second;
				}
				i++;
			}
			return null;
		}

		public virtual void setData(string providerIdentifier, object data)
		{
			this.providerDataPairs.add(new Pair(providerIdentifier, data));
		}
	}
}
