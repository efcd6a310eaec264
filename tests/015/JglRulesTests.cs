using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.fenvovio.jgl.predicates;
using Xunit;
using Array = com.fenvovio.jgl.Array;

namespace tests.p015
{
	/// <summary>The JGL rules that the parts rest on.</summary>
	public class JglRulesTests
	{
		[Fact]
		public void OrderedMapKeepsItsKeysInTheComparatorsOrder()
		{
			// As PropertyTree (009) keeps its properties.
			OrderedMap map = new OrderedMap(new LessString());
			map.add("units", "mm");
			map.add("author", "ann");
			map.add("name", "bracket");
			Assert.Equal("ann", map.add("author", "bob"));
			map.put("units", "inch");

			Assert.Equal(new object[] { "author", "name", "units" }, list(map.keys()));
			Assert.Equal(new object[] { "ann", "bracket", "inch" }, list(map.elements()));
		}

		[Fact]
		public void SortingSortsAnyKindOfSequenceWithThePredicate()
		{
			// As the string editor (006) sorts its strings.
			Array array = new Array(new object[] { "pear", "apple", "fig", "apple" });
			SList chain = new SList();
			Copying.copy(array, chain);

			Sorting.sort(array, new LessString());
			Sorting.sort(chain, new LessString());

			object[] sorted = { "apple", "apple", "fig", "pear" };
			Assert.Equal(sorted, list(array.elements()));
			Assert.Equal(sorted, list(chain.elements()));
		}

		[Fact]
		public void RemovingAtAnIteratorLeavesTheWalkGoing()
		{
			// As Fillet2DMediator (002) drops map entries while it walks the map.
			HashMap map = new HashMap();
			for (int i = 0; i < 40; i++)
			{
				map.add("k" + i, i);
			}
			int visited = 0;
			for (HashMapIterator i = map.begin(); !i.atEnd(); i.advance())
			{
				visited++;
				if ((int)i.value() % 2 == 0)
				{
					map.remove(i.key());
				}
			}
			// As NoteHistory (007) and the repository views step past a removed list element.
			SList notes = new SList();
			Copying.copy(new Array(new object[] { "a", "b", "c" }), notes);
			SListIterator at = notes.begin();
			SListIterator next = new SListIterator(at);
			next.advance();
			notes.remove(at);

			Assert.Equal(40, visited);
			Assert.Equal(20, map.size());
			Assert.Equal("b", next.get());
			Assert.Equal(new object[] { "b", "c" }, list(notes.elements()));
		}

		private static object[] list(java.util.Enumeration e)
		{
			Array items = new Array();
			while (e.hasMoreElements())
			{
				items.add(e.nextElement());
			}
			object[] result = new object[items.size()];
			items.copyTo(result);
			return result;
		}
	}
}
