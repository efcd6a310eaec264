// Stand-in for the J# runtime (com.ms.dll), written for this project: roots that keep an object alive (and in
// place for DllLib.addrOf) while native code holds it.
namespace com.ms.dll
{
	public sealed class Root
	{
		private static readonly System.Collections.Generic.Dictionary<int, object> roots = new System.Collections.Generic.Dictionary<int, object>();

		private static int next;

		public static int alloc(object o)
		{
			lock (roots)
			{
				roots[++next] = o;
				return next;
			}
		}

		public static object get(int root)
		{
			lock (roots)
			{
				object o;
				return roots.TryGetValue(root, out o) ? o : null;
			}
		}

		/// <summary>Roots <paramref name="o"/> in place of what the root held (a callback's delegate, once its address is taken).</summary>
		internal static void put(int root, object o)
		{
			lock (roots)
			{
				roots[root] = o;
			}
		}

		public static void free(int root)
		{
			lock (roots)
			{
				roots.Remove(root);
			}
		}
	}
}
