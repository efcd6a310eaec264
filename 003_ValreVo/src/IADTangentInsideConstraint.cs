using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADTangentInsideConstraint interface
    /// IADTangentInsideConstraint provides access to members of a Tangent Inside constraint obtained from 
    /// ValreVo.IADConstraintFactory.CreateTangentInside.
    /// </summary>
    [ComVisible(true), Guid("82E2103C-06F9-4d4b-A040-5656C111CFC4"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADTangentInsideConstraint interface")]
    public interface IADTangentInsideConstraint : IADAssemblyConstraint
    {
        /// <summary>
        /// Gets the Offset Parameter if it exists
        /// </summary>

        [DispId(1)]
        ValreVo.IADParameter Offset { [Description("Gets the Offset Parameter if it exists")] get; }
    }
}
