using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADTangentOutsideConstraint interface
    /// IADTangentOutsideConstraint provides access to members of a Tangent Outside constraint obtained from 
    /// ValreVo.IADConstraintFactory.CreateTangentOutside.
    /// </summary>
    [ComVisible(true), Guid("8C43DC51-7F39-49f3-A62D-1EECAAEEEBD2"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADTangentOutsideConstraint interface")]
    public interface IADTangentOutsideConstraint : IADAssemblyConstraint
    {
        /// <summary>
        /// Gets the Offset Parameter if it exists
        /// </summary>

        [DispId(1)]
        ValreVo.IADParameter Offset { [Description("Gets the Offset Parameter if it exists")] get; }
    }
}
