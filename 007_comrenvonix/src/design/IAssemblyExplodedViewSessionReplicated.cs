/*
 * Exploded-view session calls that extend IReplicatedMethods, all returning void. They cover
 * explosion, member moves, trail visibility, part restore, scaling, step editing and merging, plus
 * four Internal calls for dirty state, undo, redo and reset.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;


using com.renvonix.net.collaboration;
using com.renvonix.geometry;

[JavaInterfaces("1;com/renvonix/net/collaboration/IReplicatedMethods;")]
[JavaInterface()]
public interface IAssemblyExplodedViewSessionReplicated : IReplicatedMethods
{
	void addExplosionToExplodedView();

	void moveMember(Sequence memberList, VectorXYZ moveVector);

	void setGlobalTrailVisibility(bool newVisibility);

	void setTrailVisibility(Sequence memberList, bool newVisibility);

	void restoreParts(Sequence memberList);

	void scaleExplosion(bool expandFlag);

	void modifyExplodedSteps(Sequence steps);

	void mergeSteps(string[] stepNames);


	void clearDirtyInternal();


	void redoChangeInternal();


	void resetChangesInternal();


	void undoChangeInternal();
}
} //end of namespace com.renvonix.design
