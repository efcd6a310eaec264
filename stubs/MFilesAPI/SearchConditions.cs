// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
using System.Collections.Generic;

namespace MFilesAPI
{
	/// <summary>The conditions of a search, all of which must hold.</summary>
	public class SearchConditions
	{
		internal readonly List<SearchCondition> items = new List<SearchCondition>();

		public int Count
		{
			get { return items.Count; }
		}

		/// <summary>
		/// Keeps a copy of the condition, so the caller may reuse its objects for the next one.
		/// </summary>
		public void Add(int index, SearchCondition condition)
		{
			if (index < 0 || index > items.Count)
				items.Add(condition.copy());
			else
				items.Insert(index, condition.copy());
		}
	}
}
