/*
 * Declares adding and modifying reference geometry under IReplicatedMethods; modifying takes back
 * the geometry that adding returns.
 */
using com.renvonix.net.collaboration;

namespace com.renvonix.design
{
    public interface IDesignSketchSessionReplicated : IReplicatedMethods
    {
        IDesignAssociatedGeometry addReferenceGeometry(IGeometryProducer geometryProducer);
        void modifyReferenceGeometry(IDesignAssociatedGeometry geometry, IGeometryProducer geometryProducer);
    }
}
