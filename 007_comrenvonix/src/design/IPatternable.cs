/*
 * Declares a remote object reporting an element count, a seed inclusion, the inclusions for the
 * active configuration, a reference set and an array of transforms.
 */
using System;
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IPatternable : IRemote
    {
        int getNumberOfElements();
        IDesignInclusion getSeedInclusion();
        com.fenvovio.jgl.Sequence getInclusionsForActiveConfig();
        com.renvonix.constraint.IReferenceSetXYZ getReferenceSet();
        com.fenvovio.jgl.Array getTransforms();
        /// <summary>
        /// Listeners are added and removed through this pair, and both methods take the same
        /// transform listener type.
        /// </summary>
        void registerTransformListener(com.renvonix.geometry.ITransformListenerXYZ listener);
        void unRegisterTransformListener(com.renvonix.geometry.ITransformListenerXYZ listener);
    }
}
