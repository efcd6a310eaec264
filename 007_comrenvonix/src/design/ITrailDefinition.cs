/*
 * Remote trail definition made of a sequence of segments, a visibility flag and a transform, with
 * an exploded-view info holder as its parent.
 */
namespace com.renvonix.design
{
	using com.renvonix.net;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ITrailDefinition : com.renvonix.net.IRemote
	{
		com.fenvovio.jgl.Sequence getSegments();
		
		bool getVisible();
		
		IDesignMemberExplodedViewInfoHolder getParent();
		
		com.renvonix.geometry.TransformXYZ getTransform();
	}
}
