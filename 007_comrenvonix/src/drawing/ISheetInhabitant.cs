/*
 * Declares what an item on a sheet reports: its sheet, source version, transforms, visibility,
 * dependents, and its reprojection and version-update state.
 */
using com.renvonix.geometry;
using com.renvonix.repository;
using com.fenvovio.jgl;
namespace com.renvonix.drawing
{
	public interface ISheetInhabitant:IDraftingComponent
	{
		bool canOffsetWithParent();
		void  commitPendingVersionUpdate();
		com.fenvovio.jgl.Sequence getAllRecursiveDependentViews();
		/// <summary>
		/// Returns void, so aligned dependent views come back only through the Sequence the caller
		/// passes.
		/// </summary>
		void getAllAlignedRecursiveDependentViews(Sequence alignedDependentViews);
		bool getCandidateForReprojection();
		bool getHasObsoleteConstituentRvr();
		RepositoryVersionReference getSourceVersion();
		com.fenvovio.jgl.Sequence getDependentInhabitants();
		bool getHasMissingConfiguration();
		VectorUV getMovementVector(VectorUV RawMovement);
		PointUV getProjectedWorldOrigin();
		com.renvonix.drawing.ISheetInhabitant getReferenceInhabitant();
		TransformXYZ getViewTransform();
		IDrawingSheet getSheet();
		TransformUV viewToSheet();
		bool getVisible();
		bool isMarkupOnly();
		bool wasDefaultUpdateChosen();
	}
}
