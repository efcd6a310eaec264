using com.fenvovio.jgl;
using com.renvonix.topology;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.rose;
using com.renvonix.engineering;
using com.renvonix.server;

namespace com.renvonix.design.ops
{
	/**
	 * ITappedOperation is the interface used to provide a "Tapped" operation
	 * that is actually used as an API - no such operation actually exists
	 * internally.
	 */
    [com.ms.vjsharp.cor.JavaInterface("com/renvonix/design/ops/ITappedOperation")]
    public interface ITappedOperation
	{
		/// <summary>
		/// The face must belong to this operation; the index is looked up per member configuration,
		/// so one face can map to different nodes in different configurations.
		/// </summary>
		int getHoleCenterNodeIndexForFace(IFace face, java.lang.Integer memberConfigId);
		NodeUV getHoleCenterNodeForFace(IFace face, TransformXYZ transform, Sequence nodes);

		TappedThread getTappedThread();
		/// <summary>
		/// Centre nodes differ by configuration; pair them with the length vector for the same id.
		/// </summary>
		Sequence getThreadCenterNodes(java.lang.Integer configurationId);
		VectorXYZ getThreadLengthVector(java.lang.Integer configurationId);
		PlaneXYZ getThreadStartPlane();
		AngleUV getThreadTaper();

		bool isFaceTapped(IFace face);
	}

}
