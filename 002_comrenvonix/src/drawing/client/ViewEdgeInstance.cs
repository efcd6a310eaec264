/*
 * Wraps a part's topological edge as a topology instance tied to that part's view instance;
 * ViewPartInstance creates and caches one for each edge.
 */
namespace com.renvonix.drawing.client
{
    public class ViewEdgeInstance:ViewTopologyInstance
    {
        private com.renvonix.topology.IEdge edge;
        public  ViewEdgeInstance(com.renvonix.topology.IEdge edge, ViewPartInstance part):base(part)
        {
            this.edge = edge;
        }
        
        virtual public com.renvonix.topology.IEdge getEdge()
        {
            com.renvonix.topology.IEdge result;
            result = edge;
            return result;
        }
    }
}
