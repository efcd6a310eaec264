namespace com.renvonix.design
{
   /// <summary>
   /// Used to represent DesignWorkspace states where Geometry is resolved
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")]
	 public interface IGeometryProducer:renvonix.net.IRemote
	 {
	 /// <summary>
	 /// Gets the Geometry for this workspace
	 /// </summary>
	/// <returns>IGeometryXYZ</returns>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
	renvonix.geometry.IGeometryXYZ calculateGeometry();

	 /// <summary>
	 /// Returns the Offset Parameter associated with this state producer.
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getOffset();

	 /// <summary>
	 /// Returns the angle associated with this state producer.
	 /// </summary>
	/// <returns>IAngleParameter</returns>
	renvonix.parametrics.IAngleParameter getAngle();

	 /// <summary>
	 /// Returns a collection of all the proxies within the wire geometry
	 /// </summary>
	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getAllProxies();

	 /// <summary>
	 /// Calculates a valid geometry for this state producer. If no valid geometry is found
	 /// then null is returned.
	 /// </summary>
	/// <returns>IGeometryXYZ</returns>
	renvonix.geometry.IGeometryXYZ calculateValidGeometry();

	 //this was added for geometry plotting purpose in the tracesketchconstraint
	 /// <summary>
	 /// Get the ExtentUV of the Geometry for this state producer object
	 /// </summary>
	/// <returns>ExtentUV</returns>
	renvonix.geometry.ExtentUV getExtents();

	 /// <summary>
	 /// Gets a line cloned from the actual profile in the geometry
	 /// </summary>
	/// <returns>LineXYZ</returns>
	renvonix.geometry.LineXYZ getLine();

	 /// <summary>
	 /// get all the parameters used in this geometry producer.
	 /// </summary>
   	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getParameters();

   }
}
