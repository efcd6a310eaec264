using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADUser provides access to member of a user obtained from ValreVo.IADUsers collection. The
    /// name of the user can be obtained from this interface.
    /// </summary>
    [ComVisible(true), Guid("C47AA15A-6B48-4a00-B8D8-4F3FD9E4674A"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADUser interface")]
    public interface IADUser
    {
        /// <summary>
        /// Returns a pre-defined constant that identifies the type of this object
        /// </summary>

        [DispId(1)]
        ValreVo.ADObjectType Type { [Description("Returns a pre-defined constant that identifies the type of this object")] get; }

        /// <summary>
        /// Returns this user's name
        /// </summary>

        [DispId(2)]
        string Name { [Description("Returns this user's name")] get; }

        /// <summary>
        /// Returns the automation root
        /// </summary>

        [DispId(3)]
        ValreVo.IADRoot Root { [Description("Returns the automation root")] get; }
    }
}
