/*
 * Supplies faces, either all of them or for a caller-given sequence of state IDs.
 */
namespace com.renvonix.topology
{
	[com.ms.vjsharp.cor.JavaInterface]public interface IFaceSource
	{
		com.fenvovio.jgl.Sequence getFaces();
		
		com.fenvovio.jgl.Sequence getFacesForStateIDs(com.fenvovio.jgl.Sequence stateIDs);
	}
}
