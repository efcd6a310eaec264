using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADSphere interface
    /// IADSphere provides access to the methods to query the members of a sphere.
    /// </summary>
    [ComVisible(true), Guid("A16D828E-DB24-4452-A6F5-6CA1368AEBE8"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSphere interface")]
    public interface IADSphere : IADSurface
    {
        /// <summary>
        /// Gets the center point of the Sphere
        /// </summary>

        [DispId(1)]
        IADPoint Center { [Description("Gets the center point of the Sphere")] get; }

        /// <summary>
        /// Gets the radius of the Sphere
        /// </summary>

        [DispId(2)]
        double Radius { [Description("Gets the radius of the Sphere")] get; }
    }
}
