/*
 * Base for client-side wrappers of a topology object that belongs to a part instance, optionally
 * tied to a surface instance and carrying display text. Both getSource and getTarget return the
 * object from getTopology, which subclasses provide together with updateSiblings. update caches
 * the topology's current state ID, and getStateID returns that value until the next update.
 * Visibility follows the owning part.
 */
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using com.renvonix.server;
using com.renvonix.topology;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

/// <summary>
/// TopologyInstance
/// </summary>
/// 
namespace com.renvonix.design.client
{
    public abstract class TopologyInstance : MatingInstance
    {

        public TopologyInstance(PartInstance part, string text)
            : base(part, text)
        {
            this.part = part;
            this.text = text;
        }

        public TopologyInstance(PartInstance part, SurfaceInstance surface, string text)
            : base(part, text)
        {
            this.part = part;
            this.surface = surface;
            this.text = text;
        }

        public abstract ITopologyObject getTopology();

        public abstract bool updateSiblings();

        public override object getSource()
        {
            return getTopology();
        }

        public override string getText()
        {
            return text;
        }

        /// <summary>
        /// No properties by default, so an empty array is returned.
        /// </summary>
        public virtual string[] getProperties()
        {
            int i = 0;
            return new string[i];
        }

        public virtual bool isVisible()
        {
            return getPart().isVisible();
        }

        public virtual PartInstance getPart()
        {
            return part;
        }

        public virtual SurfaceInstance getSurface()
        {
            return surface;
        }

        /// <summary>
        /// This stays 0 until update is first called.
        /// </summary>
        public virtual int getStateID()
        {
            return stateID;
        }

        public override IRemote getTarget()
        {
            return getTopology();
        }

        public virtual void update()
        {
            stateID = getTopology().getStateID();
        }

        [JavaFlags(0)]
        public override void terminate()
        {
            part = null;
            base.terminate();
        }

        private PartInstance part;
        private SurfaceInstance surface;
        private string text;
        private int stateID;
    }
}
