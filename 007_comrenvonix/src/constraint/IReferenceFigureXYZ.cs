/*
 * Base contract for 3D reference figures: extends IRemote with fix and unfix, including in or
 * removing from the solution, status and constraint checks, and equality with another 3D figure.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;


using com.renvonix.net;


[JavaInterfaces("1;com/renvonix/net/IRemote;")]
[JavaInterface()]
public interface IReferenceFigureXYZ : IRemote
{
	void fix();

	void fix(bool forceInSolution);

	int getStatus();

	void includeInSolution();

	bool isConstrained();

	bool isEqual(IReferenceFigureXYZ other);

	bool isForcedInSolution();

	bool isFixed();

	void removeFromSolution();

	void unfix();
}
} //end of namespace com.renvonix.constraint
