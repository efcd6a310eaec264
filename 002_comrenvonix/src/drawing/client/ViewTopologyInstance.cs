/*
 * Base for edge-level instances of a part. The part is fixed at construction and also becomes the
 * mating owner, and a clipping region ID can be set and read.
 */
namespace com.renvonix.drawing.client
{
    public abstract class ViewTopologyInstance:ViewMatingInstance
    {
        private ViewPartInstance part;
        /// <summary>
        /// Never initialised, so it reads 0 until setClippingRegionId is called.
        /// </summary>
        private int clippingRegionId;
        public  ViewTopologyInstance(ViewPartInstance part):base(part)
        {
            this.part = part;
        }
        
        virtual public ViewPartInstance getPart()
        {
            ViewPartInstance result;
            result = part;
            return result;
        }
        
        virtual public void  setClippingRegionId(int targetRegionId)
        {
            this.clippingRegionId = targetRegionId;
        }
        
        virtual public int getClippingRegionId()
        {
            return this.clippingRegionId;
        }
    }
}
