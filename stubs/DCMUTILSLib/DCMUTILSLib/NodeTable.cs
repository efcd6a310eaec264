// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: the nodes that a dimension system holds,
// each under the reference that the system hands it, with the references it was linked to when added.
using System.Collections.Generic;

namespace DCMUTILSLib
{
	internal class NodeTable
	{
		private readonly Dictionary<int, object> nodes = new Dictionary<int, object>();
		private readonly Dictionary<int, int[]> links = new Dictionary<int, int[]>();
		private int lastReference;

		public int add(object node, params int[] linked)
		{
			int reference = ++lastReference;
			nodes[reference] = node;
			links[reference] = linked;
			return reference;
		}

		public void remove(int reference)
		{
			nodes.Remove(reference);
			links.Remove(reference);
		}

		public object get(int reference)
		{
			object node;
			nodes.TryGetValue(reference, out node);
			return node;
		}

		/// <summary>The references that the node was linked to, without empty ones.</summary>
		public int[] linksOf(int reference)
		{
			int[] linked;
			return links.TryGetValue(reference, out linked) ? System.Array.FindAll(linked, r => r != 0) : new int[0];
		}

		/// <summary>The nodes that were linked to the given reference.</summary>
		public int[] linkedTo(int reference)
		{
			List<int> result = new List<int>();
			foreach (KeyValuePair<int, int[]> entry in links)
				if (reference != 0 && System.Array.IndexOf(entry.Value, reference) >= 0)
					result.Add(entry.Key);
			return result.ToArray();
		}
	}
}
