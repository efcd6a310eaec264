/*
 * Remote explosion handle: automatic explosion, per-member transforms, and a stepped explosion
 * over parts, subassemblies and axes by a distance.
 */
namespace com.renvonix.design
{
	public interface IDesignExplosion : com.renvonix.net.IRemote
	{
		bool autoExplode();
		
		com.renvonix.geometry.TransformXYZ getMemberTransform(IDesignMember member);
		
		void stepExecutedExplosion(com.fenvovio.jgl.Sequence parts, com.fenvovio.jgl.Sequence subAssemblies, com.fenvovio.jgl.Sequence axes, double distance);
	}
}
