/*
 * Declares a design sketch, which through its base interfaces also serves as a remote plane
 * producer. It exposes the sketch's figures, primitive counts, dimensions, block definition, plane
 * and defining operation.
 */
using com.renvonix;
using com.renvonix.design;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using com.renvonix.repository;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.topology;

namespace com.renvonix.design
{
    public interface IDesignSketch : IDesignComponent, IDesignDeletable, ILoftable, IRemoteNameProducer, IRemotePlaneProducerXYZ
    {
        /// <summary> true if the sketch can be deleted from the design </summary>
        bool canDelete();
        int countDisplayPrimitives();
        int countGuidePrimitives();
        Sequence getAllProxies();
        Sequence getDimensions();
        IBlockDefinition getBlockDefinition();
        FigureUV getFigure();
        /// <summary>
        /// getFigureForSweep differs from getFigure only by taking the createSweepFigureSignitures
        /// switch; both return a FigureUV, as does getOffsetFigure.
        /// </summary>
        FigureUV getFigureForSweep(bool createSweepFigureSignitures);
        IRemoteVectorProducerXYZ getNormalProducer();
        HashMap getLoopIdMap();
        FigureUV getOffsetFigure(double offset);
        ITopologyOperation getOperation();  
        IDefineSketchOperation getDefineSketchOperation();
        PlaneXYZ getPlane();
        IDesignMember getPlaneMember();
        IRemotePlaneProducerXYZ getPlaneProducer();
        IRemotePointProducerXYZ getSketchCentroidProducer();
        Sequence getTaggedFieldDefinitions();
        int getSketchID();
        bool hasComplexFigures();
    }
}
