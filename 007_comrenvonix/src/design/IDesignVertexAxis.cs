namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to identify DesignVertexAxis objects
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignAxis;")]
	 public interface IDesignVertexAxis:IDesignAxis
	 {
	 /// <summary>
	 /// Gets the first vertex member for this vertex axis.
	 /// Applicable value: Any type of topology: Body, Face Edge, or Vertex
	 /// </summary>
	/// <returns>IDesignMember</returns>
	IDesignMember getFirstVertexMember();

	 /// <summary>
	 /// Gets the vertex target for the first vertex member.
	 /// </summary>
	/// <returns>IVertex</returns>
	renvonix.topology.IVertex getFirstVertexTarget();

	 /// <summary>
	 /// Gets the second vertex member for this vertex axis.
	 /// Applicable values: Edge or Vertex
	 /// </summary>
	/// <returns>IDesignMember</returns>
	IDesignMember getSecondVertexMember();

	 /// <summary>
	 /// Gets the vertex target for the second vertex member.
	 /// </summary>
	/// <returns>IVertex</returns>
	renvonix.topology.IVertex getSecondVertexTarget();

   }
}
