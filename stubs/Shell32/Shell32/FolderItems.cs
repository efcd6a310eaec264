// Stand-in for the Windows shell's COM interop library (Shell32), written for this project.
using System.Collections;
using System.Collections.Generic;

namespace Shell32
{
	/// <summary>The items of a shell folder.</summary>
	public class FolderItems : IEnumerable
	{
		private readonly List<FolderItem> items;

		internal FolderItems(List<FolderItem> items)
		{
			this.items = items;
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
