// Stand-in for the J# runtime (com.ms.util) written for this project: the order that ArraySort sorts by.
namespace com.ms.util
{
	public interface Comparison
	{
		/// <summary>Negative, zero or positive as obj1 goes before, with or after obj2.</summary>
		int compare(object obj1, object obj2);
	}
}
