/*
 * Base for design parts that are remote, suppressible and owned by an IDesignWorkspace.
 */
namespace com.renvonix.design
{
	public interface IDesignComponent : com.renvonix.net.IRemote, com.renvonix.engineering.ISuppressible
	{
		IDesignWorkspace getOwner();
		
		bool isOwnedBy(IDesignWorkspace workspace);
	}
}
