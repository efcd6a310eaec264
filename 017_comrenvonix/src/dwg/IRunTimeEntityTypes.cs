/*
 * Returns integer type codes for lightweight polylines and hatches through methods, so
 * implementations supply the values.
 */
namespace com.renvonix.dwg
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IRunTimeEntityTypes
	{
		System.Int32 getLightWeightPolyLineType();
		System.Int32 getHatchType();
	}
}
