// Stand-in for the J# runtime (com.ms.com), written for this project.
namespace com.ms.com
{
	/// <summary>The COM enumerator of Variants.</summary>
	public interface IEnumVariant : IUnknown
	{
		void Next(int celt, Variant[] rgvar, int[] pceltFetched);

		void Skip(int celt);

		void Reset();

		IEnumVariant Clone();
	}
}
