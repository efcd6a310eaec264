/*
 * Abstract base for instances tied to an owning design instance, which is fixed at construction
 * and read through getOwner.
 */
namespace com.renvonix.drawing.client
{
    public abstract class ViewMatingInstance
    {
        private ViewDesignInstance owner;
        public  ViewMatingInstance(ViewDesignInstance owner)
        {
            this.owner = owner;
        }
        
        virtual public ViewDesignInstance getOwner()
        {
            ViewDesignInstance result;
            result = owner;
            return result;
        }
    }
}
