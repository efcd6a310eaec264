using System;
namespace com.renvonix.design.server
{

    /// <summary>An equivelent class of <see cref="com.renvonix.design.DesignSlaveCache">DesignSlaveCache</see>, 
    /// but accessible to the <b>Renvonix Design</b> server.</summary>
    /// <remarks>In this class' state are all the information needed to calculate the size of a 
    /// <see cref="com.renvonix.design.DesignSlave">DesignSlave</see>.</remarks>
    [Serializable]
    public class DesignSlaveCache
    {
        private com.renvonix.geometry.ExtentXYZ extent;

        /// <summary>
        /// The owner is not serialized, so a deserialized cache has a null owner until setOwner is
        /// called, and compare reports a change until then.
        /// </summary>
        [NonSerialized]
        //CAUTION old java attributes transient are marked with NonSerialized statements.
        // These variables are not serializable types.
        private DesignSlave owner;

        public DesignSlaveCache(com.renvonix.geometry.ExtentXYZ newExtent)
        {
            extent = newExtent;
        }

        public DesignSlaveCache(DesignSlave owningSlave)
        {
            owner = owningSlave;
        }

        public DesignSlaveCache(DesignSlave owningSlave, com.renvonix.geometry.ExtentXYZ newExtent)
        {
            owner = owningSlave;
            extent = newExtent;
        }

        ///<summary>Returns true if the transformed extent of the target equals the stored extent.  Return 
        /// false if the target cannot provide this geometry data.</summary>
        /// <param name="masterTarget">The <code>com.renvonix.net.IRemote</code> against which <code>this.getOwner()</code> should 
        /// compare.  This instance does not report data about this target.</param>
        /// <returns><code>true</code> if the target geometry data is unchanged; <code>false</code> if it has changed or the <code>target</code> 
        /// cannot provide this data.</returns>
        public virtual Boolean compare(com.renvonix.net.IRemote masterTarget, DesignConfiguration.DesignSlaveInfoBag slaveInfoBag)
        {

            // Without an owner no transform is available, so the result is treated as changed.
            if (getOwner() == null) return false;

            com.renvonix.geometry.ExtentXYZ altExtent =
                                masterTarget is com.renvonix.topology.ITopologyObject
                                    ? ((com.renvonix.topology.ITopologyObject)masterTarget).getExtents()
                                    : null;

            if (altExtent == null) return false;


            // The target extent is moved into the owner's frame before comparing, matching how
            // update stores it.
            altExtent = getOwner().getTransform().transform(altExtent);

            com.renvonix.geometry.ExtentXYZ oldExtent = null;
            if (slaveInfoBag == null)
            {
                oldExtent = extent;
            }
            else
            {
                oldExtent = slaveInfoBag.extent;
            }
            // A null baseline never equals the transformed extent, so the first comparison always
            // reports a change.
            if (altExtent.Equals(oldExtent))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        ///<summary>Returns state representing geometry extent.</summary>
        public virtual com.renvonix.geometry.ExtentXYZ getExtent()
        {
            return extent;
        }

        ///<summary>Returns state representing the <code>DesignSlave</code> who owns data stored in this instance.</summary>
        public virtual DesignSlave getOwner()
        {
            return owner;
        }

        ///<summary>Sets state which describes geometry extent directly to match <code>newExtent</code>.</summary>
        public virtual void setExtent(com.renvonix.geometry.ExtentXYZ newExtent)
        {
            extent = newExtent;
        }

        ///<summary>Sets state in this instance to match the <code>newOwner</code>.  06/19/2005:  This message should 
        /// be deprecated; there is no reason for state in a <code>DesignSlaveCache</code> to be modified after 
        /// construction.</summary>
        public virtual void setOwner(DesignSlave newOwner)
        {
            owner = newOwner;
        }

        ///<summary>Update geometry data values stored in the return values of <code>this.getExtent()</code> to match 
        /// the next values set in <code>target</code>.</summary>
        /// <param name="target"></param>
        public virtual void update(com.renvonix.net.IRemote target)
        {
            com.renvonix.geometry.ExtentXYZ newExtent = target is com.renvonix.topology.ITopologyObject ? ((com.renvonix.topology.ITopologyObject)target).getExtents() : null;
            // Missing extents or a missing owner leave the stored extent untouched rather than
            // cleared.
            if (newExtent != null && getOwner() != null)
            {
                extent = getOwner().getTransform().transform(newExtent);
            }
        }
    }


}
