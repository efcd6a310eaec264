/*
 * An instance property adapter for sub-assembly members; each of the three constructors passes its
 * argument unchanged to DesignInstancePropertyAdapter.
 */
using com.renvonix.design;
using com.renvonix.design.server;

namespace com.renvonix.drawing.server
{
    /// <summary>
    /// Summary description for AssemblyInstancePropertyAdapter.
    /// </summary>
    public class AssemblyInstancePropertyAdapter : DesignInstancePropertyAdapter
    {
        public AssemblyInstancePropertyAdapter(DesignSubAssemblyMember subAssemblyMember) : base(subAssemblyMember)
        {
        }

        public AssemblyInstancePropertyAdapter(AssemblyInstancePropertyAdapter sourceAdapter) : base(sourceAdapter)
        {
        }

        public AssemblyInstancePropertyAdapter(MemberSlave memberSlave) : base(memberSlave)
        {
        }

        /// <summary>
        /// Looks up the member within the given assembly and casts it; a non-null member of another
        /// type makes the cast throw.
        /// </summary>
        public virtual IDesignSubAssemblyMember getSubAssemblyMember(IDesignAssembly designAssembly)
        {
            IDesignSubAssemblyMember returnValue = (IDesignSubAssemblyMember) getMember(designAssembly);

            return returnValue;
        }

    }
}
