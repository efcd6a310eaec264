/*
 * Builds DwgSpace and DwgInsert objects, pairing a block handle with a drafting session obtained
 * from the drawing's DWG session. Paper space gets its session from a layout name and a user
 * context. Model space uses the database's model-space handle with either a new session or a
 * caller-supplied one plus viewport settings. Inserts get an insert session and a parent space.
 */
namespace com.renvonix.dwg
{
	using TransformUV = com.renvonix.geometry.TransformUV;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using IDWGPlaceHolder = DWGUTILSLib.IDWGPlaceHolder;
	using DWGPlaceHolder = DWGUTILSLib.DWGPlaceHolder;

	/**
	Handles the construction of a DwgModelSpace and DwgPaperSpace.
	*/
	public class DwgSpaceFactory : DwgAdapter
	{
		/** Construst a <code> DwgSpaceFactory </code> object.*/
		public DwgSpaceFactory()
		{
		}

		public static DwgSpace createPaperSpace(DwgDrawing dwgDrawing, IDWGPlaceHolder spaceBlockID, string layoutName, com.renvonix.admin.UserContext userContext)
		{
			IDwgDraftingSession draftingSession = dwgDrawing.getDwgSession().createPaperSpaceDraftingSession(layoutName, userContext);
			return new DwgSpace(dwgDrawing, spaceBlockID, draftingSession);
		}

		public static DwgSpace createModelSpace(DwgDrawing dwgDrawing)
		{
			IDWGPlaceHolder acadModelSpaceID = getDatabase().getModelSpaceObjHandle();
			com.renvonix.dwg.IDwgDraftingSession draftingSession = dwgDrawing.getDwgSession().createModelSpaceDraftingSession();
			return new DwgSpace(dwgDrawing, acadModelSpaceID, draftingSession);
		}

		/// <summary>
		/// Reuses the caller's session. It then sets the viewport transform, projection plane and
		/// scale, which otherwise stay at identity, the XY plane and 1.0.
		/// </summary>
		public static DwgSpace createModelSpace(DwgDrawing dwgDrawing, com.renvonix.dwg.IDwgDraftingSession draftingSession, TransformUV viewportTransform, PlaneXYZ viewportProjectionPlane, double viewportScale)
		{
			IDWGPlaceHolder acadModelSpaceID = getDatabase().getModelSpaceObjHandle();
			DwgSpace dwgModelSpace = new DwgSpace(dwgDrawing, acadModelSpaceID, draftingSession);
			dwgModelSpace.setViewportTransform(viewportTransform);
			dwgModelSpace.setViewportProjectionPlane(viewportProjectionPlane);
			dwgModelSpace.setViewportScale(viewportScale);
			return dwgModelSpace;
		}

		/// <summary>
		/// Calls the four-argument overload with accessedBy set to 0.
		/// </summary>
		public static DwgInsert createInsert(DwgDrawing dwgDrawing, IDWGPlaceHolder spaceBlockID, DwgSpace parentSpace)
		{
			return createInsert(dwgDrawing, spaceBlockID, parentSpace, 0);
		}

		public static DwgInsert createInsert(DwgDrawing dwgDrawing, IDWGPlaceHolder spaceBlockID, DwgSpace parentSpace, int accessedBy)
		{
			IDwgDraftingSession draftingSession = dwgDrawing.getDwgSession().createInsertDraftingSession();
			return new DwgInsert(dwgDrawing, spaceBlockID, draftingSession, parentSpace, accessedBy);
		}
	}
}
