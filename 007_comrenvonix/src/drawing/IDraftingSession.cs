/*
 * Declares a drafting session layered on IBlockDefinitionSession. It adds, moves and removes block
 * dimensions, and exposes the active drafting component, the sheet, the view plane and an owning
 * IDrawingSession.
 */
namespace com.renvonix.drawing
{
	/**
	 * Offers Drafting Level services that call for an extension of
	 * BlockDefinitionService.
	 */
	public interface IDraftingSession
	        : com.renvonix.engineering.IBlockDefinitionSession
	{
	    // METHODS
	    com.renvonix.engineering.IBlockDimension addDimension(
			com.renvonix.geometry.PlaneXYZ sourceViewPlane,
			object parameter,
			com.renvonix.engineering.DimensionUV oldDimension);

	    /// <summary>
	    /// One addDimension overload builds and returns a dimension from a view plane, a parameter
	    /// and an old DimensionUV. This one takes an existing IBlockDimension and returns nothing.
	    /// </summary>
	    void addDimension(com.renvonix.engineering.IBlockDimension shiftingDimension);

	    /// Returns true if all views are markup ONLY
	    bool isMarkupOnly();

	    // ATTRIBUTES
	    IDraftingComponent getActiveDraftingComponent();

	    IDrawingSession getDrawingSession();

	    IDrawingSheet getSheet();

	    com.renvonix.geometry.PlaneXYZ getViewPlane();

	    /// <summary>
	    /// The source session is passed explicitly, so two drafting sessions are involved in one
	    /// move.
	    /// </summary>
	    void moveDimension(com.renvonix.engineering.IBlockDimension shiftingDimension, IDraftingSession sourceSession);

	    void removeDimension(com.renvonix.engineering.IBlockDimension blockDimension);

		/// <summary>
		/// This overload adds isMoving. The one-argument form does not say which value it implies.
		/// </summary>
		void removeDimension(com.renvonix.engineering.IBlockDimension selectedDimension, bool isMoving);

		void removeOutdatedTopologyReferences(bool removeAssociatedDimensions);
	}
}
