/*
 * Exposes, over a remote object, an exploded-view Guid, member Guids, and projected trail
 * segments, with an overload taking one member Guid.
 */
namespace com.renvonix.drawing
{
	public interface IAssemblyExplodedViewAdapter
			: com.renvonix.net.IRemote
	{
	    com.renvonix.utils.Guid getAssemblyExplodedViewID();

	    com.fenvovio.jgl.Sequence getMemberGuids();

	    com.fenvovio.jgl.Sequence getProjectedTrailSegments();

	    com.fenvovio.jgl.Sequence getProjectedTrailSegments(com.renvonix.utils.Guid memberGuid);
	}
}
