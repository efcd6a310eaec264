/*
 * Declares a boundary condition that can judge whether it is valid against a given boolean
 * operator.
 */
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IBoundaryCondition;"), com.ms.vjsharp.cor.JavaInterface]
	public interface IToNextEndCondition : IBoundaryCondition
	{
		bool isValid(com.renvonix.topology.BooleanOperator booleanOperator);
	}
}
