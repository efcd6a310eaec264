/*
 * Exposes an assembly mating as a COM mate constraint and adds only an Offset property to the base
 * assembly constraint wrapper.
 */
namespace com.renvonix.automation
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using ValreVo;
    using com.renvonix.automation;
    using com.renvonix.design;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using java.lang;
    using java.util;
    [ClassInterface(ClassInterfaceType.None), ComVisible(true), JavaInterfaces("2;com/renvonix/utils/IAdapter;ValreVo/IADMateConstraint;")]
    public class RenvonixMateConstraint : RenvonixAssemblyConstraint, IAdapter, IADMateConstraint
    {
        public RenvonixMateConstraint(RenvonixRoot root, RenvonixAssemblySession session, IDesignMating dsnMating) : base(root, session, dsnMating)
        {
        }

        /// <summary>
        /// Whatever the base getParameter returns is passed through unchanged as the offset.
        /// </summary>
        public virtual IADParameter get_Offset()
        {
            return base.getParameter();
        }
        /// <summary>
        /// COM reads of Offset land in get_Offset.
        /// </summary>
        ValreVo.IADParameter ValreVo.IADMateConstraint.Offset { get { return get_Offset(); } }
    }
}
