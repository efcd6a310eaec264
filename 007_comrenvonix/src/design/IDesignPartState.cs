/*
 * Extends a design state with queries on whether the solid body changed and whether the state can
 * roll over.
 */
using com.ms.vjsharp;
namespace com.renvonix.design
{
    [com.ms.vjsharp.cor.JavaInterface()]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignState;")]
	public interface IDesignPartState : com.renvonix.design.IDesignState
	{
		
		bool getIsSolidBodyChanged();
		
		bool canRollover();
	}
}
