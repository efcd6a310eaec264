/*
 * Wraps a part's silhouette edge as a topology instance tied to that part's view instance;
 * ViewPartInstance creates and caches one for each silhouette edge.
 */
namespace com.renvonix.drawing.client
{
    public class ViewSilhouetteEdge:ViewTopologyInstance
    {
        private com.renvonix.topology.SilhouetteEdge edge;
        public  ViewSilhouetteEdge(com.renvonix.topology.SilhouetteEdge edge, ViewPartInstance part):base(part)
        {
            this.edge = edge;
        }
        
        virtual public com.renvonix.topology.SilhouetteEdge getEdge()
        {
            com.renvonix.topology.SilhouetteEdge result;
            result = edge;
            return result;
        }
    }
}
