namespace com.renvonix.design
{
   /// <summary>
   /// Defines the common interface for all state producers that produce a plane at the end of a body
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/design/IGeometryProducer;com/renvonix/geometry/IRemotePlaneProducerXYZ;")]
	 [com.ms.vjsharp.cor.JavaInterface]
	 public interface IEdgeEndPlaneProducer:IGeometryProducer, renvonix.geometry.IRemotePlaneProducerXYZ
	 {
	 /// <summary>
	/// Returns the Axis producer for this Edge End Plane Producer.  This IRemoteAxisProducerXYZ corresponds to
	 /// an edge on the face
	 /// </summary>
	/// <returns>IRemoteAxisProducerXYZ</returns>
	renvonix.geometry.IRemoteAxisProducerXYZ getSourceAxis();

	 /// <summary>
	 /// Gets the DesignMember that corresponds to the specified axis
	 /// </summary>
	/// <returns>IMember</returns>
	IMember getAxisMember();

	 /// <summary>
	 /// Returns the face for this Edge End Plane Producer.
	 /// </summary>
	/// <returns>IFace</returns>
	renvonix.topology.IFace getSourceFace();

	 /// <summary>
	 /// Returns the DesignMember that corresponds to ths specified source face
	 /// </summary>
	/// <returns>IMember</returns>
	IMember getFaceMember();

	 /// <summary>
	 /// Returns whether this plane producer was reversed
	 /// </summary>
	/// <returns>boolean</returns>
	bool isReversed();

   }
}
