/*
 * Extends the replicated session calls with access to the exploded view and three
 * WithoutReplication calls. moveMemberWithoutReplication takes a generateNote flag that moveMember
 * lacks. The exploded restore also takes trail-step pairs.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;


using com.renvonix.net.collaboration;
using com.renvonix.geometry;

[JavaInterfaces("1;com/renvonix/design/IAssemblyExplodedViewSessionReplicated;")]
[JavaInterface()]
public interface IAssemblyExplodedViewSession : IAssemblyExplodedViewSessionReplicated
{
	IAssemblyExplodedView getAssemblyExplodedView();


	void restorePartsToDefaultPositionsWithoutReplication(Sequence memberList);


	void restorePartsToExplodedPositionsWithoutReplication(Sequence memberList, Sequence trailStepPairs);


	void moveMemberWithoutReplication(Sequence memberList, VectorXYZ moveVector, bool generateNote);
}
} //end of namespace com.renvonix.design
