/*
 * Integer codes for boolean operations: union 0, subtraction 1, intersection 2, NONREG union 3.
 */
using com.ms.vjsharp.cor;

namespace com.renvonix.topology
{
	[JavaInterface]
	public interface IBooleanOperator
	{
		public const int UNION_OPERATION_CODE = 0;

		public const int SUBTRACTION_OPERATION_CODE = 1;

		public const int INTERSECTION_OPERATION_CODE = 2;

		public const int NONREG_UNION_OPERATION_CODE = 3;
	}
}
