using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADTorus interface
    /// IADTorus provides access to the methods to query the members of a torus.
    /// </summary>
    [ComVisible(true), Guid("2F003E24-9404-4357-94F3-CEF9BAEE831B"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADTorus interface")]
    public interface IADTorus : IADSurface
    {
        /// <summary>
        /// Gets center point of Torus
        /// </summary>

        [DispId(1)]
        IADPoint Center { [Description("Gets center point of Torus")] get; }

        /// <summary>
        /// Gets normal of the Torus
        /// </summary>

        [DispId(2)]
        IADVector Axis { [Description("Gets normal of the Torus")] get; }

        /// <summary>
        /// Gets radius of Torus
        /// </summary>

        [DispId(3)]
        double MajorRadius { [Description("Gets radius of Torus")] get; }

        /// <summary>
        /// Gets radius of circular cross section used to create Torus
        /// </summary>

        [DispId(4)]
        double MinorRadius { [Description("Gets radius of circular cross section used to create Torus")] get; }
    }
}
