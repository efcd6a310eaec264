/*
 * Base contract for a design feature operation: dimensions, parameters, execution and edit flags,
 * its state, patternability, and int color, edge color and reflectivity with setters.
 */
namespace com.renvonix.design
{
	public interface IDesignOperation : IDesignComponent, com.renvonix.engineering.IVisible
	{
		com.fenvovio.jgl.Sequence getDimensions();
		
		com.fenvovio.jgl.Sequence getParameters();
		
		bool hasDimensions();
		
		bool hasParameters();
		
		bool wasExecuted();
		
		void setCurrentlyEditing(bool isInEditMode);
		
		bool isCurrentlyEditing();
		
		void debugDump();
		
		IDesignState getState();
		
		void setIsPatternable(bool isPatternable);
		
		bool getIsPatternable();
		
		/// <summary>
		/// Colors here are plain ints, unlike the boxed Integer member colors, so there is no null
		/// case.
		/// </summary>
		int getColor();
		
		void setColor(int newColor);
		
		int getReflectivity();
		
		void setReflectivity(int reflectivity);
		
		int getEdgeColor();
		
		void setEdgeColor(int newEdgeColor);
	}
}
