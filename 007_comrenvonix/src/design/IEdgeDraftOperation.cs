using System;

namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to access the IEdgeDraftOperations within a DesignWorkspace
   /// </summary>
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDraftOperation;")]
	 public interface IEdgeDraftOperation:IDraftOperation
	 {
	 /// <summary>
	 /// Returns the Direction Plane for this draft operation
	 /// </summary>
	/// <returns>Object</returns>
	Object getDirectionPlane();

	 /// <summary>
	 /// Returns the collection of EdgeProxy Objects that define the boundary for this draft operation
	 /// </summary>
	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getEdgeProxies();

	 /// <summary>
	 /// Returns the collection of FaceProxy Objects that define the boundary for this draft operation
	 /// </summary>
	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getFaceProxies();
   }
}
