namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to access information about State nodes in design trees
   /// </summary>
	

	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("3;com/renvonix/design/IDesignComponent;com/renvonix/design/IDesignDeletable;com/renvonix/utils/IRemoteNameProducer;")]
	 public interface IDesignState:IDesignComponent, IDesignDeletable, com.renvonix.utils.IRemoteNameProducer
	 {
	 /// <summary>
	/// returns true if this state can be deleted from the design
	/// </summary>
	bool canDelete();

	 /// <summary>
	/// returns true if this state can be suppressed
	/// <returns>boolean</returns>
	/// </summary>
	bool canSuppress();

	 /// <summary>
	/// returns true if this state defines a sketch
	/// </summary>
	bool definesSketch();

	 /// <summary>
	/// true if this state defines a XYZ Sketch
	/// </summary>
	/// <returns></returns>
	bool definesSketchXYZ();

	 /// <summary>
	/// true if this state defines Reference Geometry
	/// </summary>
	/// <returns></returns>
	bool definesRefGeometry();

	 /// <summary>
	/// get the sketch defined by this state
	/// </summary>
	/// <returns>IDesignSketch</returns>
	IDesignSketch getDefinedSketch();

	 /// <summary>
	/// get the sketch defined by this state
	/// </summary>
	/// <returns>IDesignSketchXYZ</returns>
	renvonix.design.sketchXYZ.IDesignSketchXYZ getDefinedSketchXYZ();

	 /// <summary>
	/// Returns a sequence containing sketch errors associated with this state
	/// </summary>
	/// <returns>com.fenvovio.jgl.Sequence</returns>
	com.fenvovio.jgl.Sequence getErrors();

	 /// <summary>
	/// get the next IDesignState in the graph, or null if this is the last state
	/// </summary>
	/// <returns>IDesignState</returns>
	IDesignState getNext();

	 /// <summary>
	/// get the IDesignOperation associated with this state
	/// </summary>
	/// <returns>IDesignOperation</returns>
	IDesignOperation getOperation();

	 /// <summary>
	/// get the previous IDesignState in the graph, or null if this is the first state
	/// </summary>
	/// <returns>IDesignState</returns>
	IDesignState getPrevious();

	 /// <summary>
	/// Returns a sequence of scrap Topology objects associated with this state
	/// </summary>
	/// <returns>com.fenvovio.jgl.Sequence</returns>
	com.fenvovio.jgl.Sequence getScrap();

	 /// <summary>
	/// Returns the stateID for this IDesignState
	/// </summary>
	/// <returns>int</returns>
	int getStateID();

	 /// <summary>
	/// Returns a sequence containing sketch messages associated with this state
	/// </summary>
	/// <returns>com.fenvovio.jgl.Sequence</returns>
	com.fenvovio.jgl.Sequence getWarnings();

	 /// <summary>
	/// true if this state has Errors
	/// </summary>
	/// <returns>boolean</returns>
	bool hasErrors();

	 /// <summary>
	/// true if this state has Scrap associated with it
	/// </summary>
	/// <returns>boolean</returns>
	bool hasScrap();

	 /// <summary>
	/// true if this state has Warnings
	/// </summary>
	/// <returns>boolean</returns>
	bool hasWarnings();

	 /// <summary>
	/// Returns true if this state has been applied (not Suppressed)
	/// </summary>
	/// <returns>boolean</returns>
	bool isApplied();

	 /// <summary>
	/// returns true if this state is the current state
	/// <returns>boolean</returns>
	/// </summary>
	bool isCurrent();

	 /// <summary>
	/// returns true if this state is the first state
	/// <returns>boolean</returns>
	/// </summary>
	bool isFirst();

	 /// <summary>
	/// Returns true if this state is in a pattern
	/// </summary>
	/// <returns>boolean</returns>
	bool isInPattern();

	 /// <summary>
	/// returns true if this state is the last state
	/// <returns>boolean</returns>
	/// </summary>
	bool isLast();

	 /// <summary>
	/// returns true if this state is pending
	/// <returns>boolean</returns>
	/// </summary>
	bool isPending();

	 /// <summary>
	/// Returns true if the specified sketch is visible to this state
	/// </summary>
	/// <param name="sketch">IDesignSketch</param>
	/// <returns>boolean</returns>
	bool isSketchAvailable(IDesignSketch sketch);

	 /// <summary>
	 /// Returns true if the specified sketchXYZ is visible to this state
	 /// </summary>
	 /// <param name="sketch">IDesignSketchXYZ</param>
	 /// <returns>boolean</returns>
	 bool isSketchAvailable(com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketch);

	 /// <summary>
	/// returns true if this state is valid
	/// <returns>boolean</returns>
	/// </summary>
	bool isValidated();

	 /// <summary>
	/// get the client version that corresponds to this state
	/// <returns>ProductVersion</returns>
	/// </summary>
	com.renvonix.utils.ProductVersion getVersion();

	 //is state has child states the following fuctions return true/false and relevant information

	 /// <summary>
	 /// For states that are inside a group.
	 /// returns all the child states inside that group.
	 /// </summary>
	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getChildStates();
	
	 /// <summary>
	 /// returns true if the state contains child states.
	 /// States like FlattenPattern, ScaleByFactor and GroupOperation
	 /// contain child states.
	 /// </summary>
	/// <returns>boolean</returns>
	bool hasChildStates();
	
	 /// <summary>
	 /// states that are inside a parent state.
	 /// states like FlattenPattern, ScaleByFactor or GroupOperation furnishes child states.
	 /// states that exists inside a parent will return true to this inquiry.
	 /// note that if a state "has" child states, that does not mean it "is" a child state.
	 /// For example: FlattenPatternState will return true to hasChildStates(),
	 /// however, it will return false to isChildState() because it is not a child state
	 /// of a parent, it has its own children.
	 /// </summary>
	/// <returns>boolean</returns>
	bool isChildState();

	 /// <summary>
	 /// returns the parent of this state
	 /// </summary>
	/// <returns>IDesignState</returns>
	IDesignState getParent();

	 /// <summary>
	 /// Find a state in the child states collection that correspons with the id
	 /// </summary>
	 /// <param name="id">the id of the child state being searched for</param>
	/// <returns>IDesignState</returns>
	IDesignState getChildStateWithID(int id);

	 /// <summary>
	 /// returns true if all the child states it contains are applied
	 /// </summary>
	/// <returns>boolean</returns>
	bool areChildStatesApplied();

   }
}
