/*
 * A projected silhouette edge described by mesh, face and adjacent-edge indices plus its figure
 * and member. The clipping region id is its only setter, so it is the one value a caller can
 * change.
 */
namespace com.renvonix.drawing
{
	public interface IProjectedFHLSilhouetteEdge : IProjectedObject
	{
		com.renvonix.topology.ISilhouetteEdge getSilhouetteEdge();
		com.renvonix.topology.IFace getSilhouetteFace();
		int getIdentifierIndex();
		int getMeshHandle();
		int getSilhouetteFaceIndex();
		int getPrimaryAdjacentEdgeIndex();
		int getSecondaryAdjacentEdgeIndex();
        com.renvonix.geometry.FigureUV getFigure();
		com.renvonix.design.IDesignMember getMember();
		int getClippingRegionId();
		void  setClippingRegionId(int targetRegionId);
	}
}
