namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to represent LightWeight Part Workspaces, which are typically used in Autograph
   /// </summary>
	   [com.ms.vjsharp.cor.JavaInterface]
	   public interface ILightPartWorkspace
	   {
	   /// <summary>
	   /// Load states are numbered 0 to 2, one value per state returned by getLoadState.
	   /// </summary>
	   public const int UNLOADED_STATE = 0;

	   /// <summary>
	   /// Only the body is loaded in this state, as opposed to the full part.
	   /// </summary>
	   public const int BODY_LOADED_STATE = 1;

	   /// <summary>
	   /// The highest of the three load state values, with the full part loaded.
	   /// </summary>
	   public const int PART_LOADED_STATE = 2;

	   /// <summary>
	   /// Returns an integer representing the stateload for this Light Part
	   /// </summary>
	   /// <returns>integer</returns>
	   int getLoadState();

	   /// <summary>
	   /// Given a sourcetopology and the associated body in which it lies, returns its mapping in this workspace.
	   /// </summary>
	   /// <param name="sourceTopology">the original topology</param>
	   /// <param name="findInBody">the body in which to search for this topology</param>
	   /// <returns>ILightTopology</returns>
	   renvonix.topology.ILightTopology getMappedLightTopology(renvonix.topology.ITopologyObject sourceTopology, renvonix.topology.ISolidBody findInBody);

   } // end interface
}
