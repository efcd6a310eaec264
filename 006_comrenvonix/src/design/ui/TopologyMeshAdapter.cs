/*
 * Mesh adapter for one time-stamped topology item, built from its producer and vertex mesh type,
 * given the passed mesh ID and marked as primary wrapper.
 */
using System.Windows.Forms;

using com.ms.wfc.ui;
using com.renvonix.ui.directX;

namespace com.renvonix.design.ui
{
    public class TopologyMeshAdapter : MeshAdapter
    {
        public TopologyMeshAdapter(TimeStampedTopology topology, int meshID, GeometryCanvas geometryCanvas) :
        base(geometryCanvas, topology, topology.producer, topology.vertexMeshType)
        {
            setID(meshID);
            setPrimaryWrapper(true);
        }

        public virtual void setSheetMetal(bool isSheetMetal)
        {
        }
    }
}
