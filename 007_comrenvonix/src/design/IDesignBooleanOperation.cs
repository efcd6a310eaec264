/*
 * Topology operation that is also a Boolean producer, exposing its assembly workspace, tool
 * versions, tool info holders and a missing-tool check.
 */
namespace com.renvonix.design
{
	public interface IDesignBooleanOperation : ITopologyOperation, IBooleanProducer
	{
		const int DESIGNBOOLEAN_AUTOGRAPH = 2;
		
		IDesignWorkspace getAssemblyWorkspace();
		
		com.fenvovio.jgl.Container getAllToolVersions();
		
		com.fenvovio.jgl.Sequence getAllToolInfoHolders();
		
		bool areAnyToolsMissing();
	}
}
