/*
 * Wraps an assembly mating as an orient constraint; all behaviour comes from
 * RenvonixAssemblyConstraint, which receives the constructor arguments unchanged.
 */
using System.Runtime.InteropServices;

namespace com.renvonix.automation
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class RenvonixOrientConstraint : RenvonixAssemblyConstraint, ValreVo.IADOrientConstraint
    {
        public RenvonixOrientConstraint(RenvonixRoot root,
                RenvonixAssemblySession session, com.renvonix.design.IDesignMating dsnMating) : base(root, session, dsnMating)
        {
        }
    }
}
