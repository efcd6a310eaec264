/*
 * A serializable set of data keyed by provider identifier, stored as a list of pairs. setData
 * appends without replacing, so getData, which scans from the front comparing with Equals, returns
 * the first value set for an identifier, or null if there is none.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.utils
{
	[Serializable]
	public class MonitorExtendedQueryInfo
	{
		private readonly com.fenvovio.jgl.Array providerDataPairs;

		private const long serialVersionUID = 5;

		public MonitorExtendedQueryInfo()
		{
			this.providerDataPairs = new com.fenvovio.jgl.Array();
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
