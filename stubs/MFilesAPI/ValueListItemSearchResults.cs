// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
using System.Collections;
using System.Collections.Generic;

namespace MFilesAPI
{
	/// <summary>The value list items a search found.</summary>
	public class ValueListItemSearchResults : IEnumerable
	{
		private readonly List<ValueListItem> items;

		internal ValueListItemSearchResults(List<ValueListItem> items)
		{
			this.items = items;
		}

		public int Count
		{
			get { return items.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
