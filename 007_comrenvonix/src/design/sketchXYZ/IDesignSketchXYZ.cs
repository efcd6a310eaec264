/*
 * A 3D sketch as a design component that is also deletable, nameable and loftable. It hands out
 * its sketch, its figure, all its proxies, the operation it belongs to, its defining operation and
 * an integer sketch ID. getFigureXYZ has an overload that takes a flag for updating the signature.
 */
namespace com.renvonix.design.sketchXYZ
{
	using com.renvonix.engineering;
	using com.renvonix.net;
	using com.renvonix.topology;
	
	
	
	[com.ms.vjsharp.cor.JavaInterfaces("4;com/renvonix/design/IDesignComponent;com/renvonix/design/IDesignDeletable;com/renvonix/utils/IRemoteNameProducer;com/renvonix/topology/ILoftable;"), com.ms.vjsharp.cor.JavaInterface]
	public interface IDesignSketchXYZ : IDesignComponent, IDesignDeletable, com.renvonix.utils.IRemoteNameProducer, com.renvonix.topology.ILoftable
	{
		void debugDump();
		
		com.fenvovio.jgl.Sequence getAllProxies();
		
		ISketchXYZ getSketchXYZ();
		
		com.renvonix.geometry.FigureXYZ getFigureXYZ();
		
		com.renvonix.geometry.FigureXYZ getFigureXYZ(bool updateSignature);
		
		ITopologyOperation getOperation();
		
		int getSketchID();
		
		IDefineSketchXYZOperation getDefineSketchOperation();
		
		/// <exception cref="com.renvonix.topology.TopologyException">
		/// </exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		void updateDependencies(ITopologyOperation operation);
	}
}
