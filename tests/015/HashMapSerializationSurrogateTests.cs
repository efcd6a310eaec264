using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using com.fenvovio.jgl;
using Xunit;

namespace tests.p015
{
	public class HashMapSerializationSurrogateTests
	{
		/// <summary>A binary formatter set up as the program's SerializationSurrogateManager sets it up.</summary>
		private static BinaryFormatter formatter()
		{
			StreamingContext context = new StreamingContext(StreamingContextStates.All);
			SurrogateSelector selector = new SurrogateSelector();
			selector.AddSurrogate(typeof(HashMap), context, new HashMapSerializationSurrogate());
			return new BinaryFormatter { SurrogateSelector = selector, Context = context };
		}

		[Fact]
		public void HashMapSurvivesARoundTripThroughTheSurrogate()
		{
			HashMap map = new HashMap(true);
			map.add("width", "10 mm");
			map.add("width", "12 mm");
			map.add("depth", "3 mm");
			MemoryStream stream = new MemoryStream();
			formatter().Serialize(stream, map);
			stream.Position = 0;

			HashMap copy = (HashMap)formatter().Deserialize(stream);

			Assert.Equal(3, copy.size());
			Assert.True(copy.allowsDuplicates());
			Assert.Equal(2, copy.count("width"));
			Assert.Equal("3 mm", copy.get("depth"));
			Assert.IsType<com.fenvovio.jgl.predicates.EqualTo>(copy.getComparator());
			Assert.True(copy.equals(map));
		}

		[Fact]
		public void AComparatorTypeThatIsNoBinaryPredicateIsRefused()
		{
			SerializationInfo info = new SerializationInfo(typeof(HashMap), new FormatterConverter());
			info.AddValue("AllowDups", false);
			info.AddValue("ComparatorType", typeof(string).AssemblyQualifiedName);
			info.AddValue("Comparator", "not a predicate");

			SerializationException refused = null;
			try
			{
				new HashMapSerializationSurrogate().SetObjectData(new HashMap(), info, new StreamingContext(), null);
			}
			catch (SerializationException e)
			{
				refused = e;
			}

			Assert.NotNull(refused);
		}
	}
}
