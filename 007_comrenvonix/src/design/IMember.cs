/*
 * Declares a design component that exposes its inclusion, a Guid, a reference set and two
 * transforms, one of them the unit transform.
 */
using System;
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IMember : IDesignComponent
    {
        IDesignInclusion getInclusion();
        com.renvonix.utils.Guid getGuid();
        com.renvonix.constraint.IReferenceSetXYZ getReferenceSet();
        com.renvonix.geometry.TransformXYZ getTransform();
        com.renvonix.geometry.TransformXYZ getUnitTransform();
    }
}
