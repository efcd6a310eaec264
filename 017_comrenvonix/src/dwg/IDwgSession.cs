/*
 * Declares the DWG session contract. It exposes measurement factories for distance and angle, a
 * key-value property store, workspace property setters, the layer manager and annotation options.
 * It creates drafting sessions for paper space, model space or inserts.
 */
using com.renvonix.admin;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dwg
{
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaFlags(1544)]
	public interface IDwgSession
	{
		com.renvonix.engineering.MeasurementFactory getAngleFactory();
		System.Object getProperty(System.String key);
		void setProperty(System.String key, System.Object value);
		void setWorkspaceProperties(com.renvonix.utils.Profile tempProfile);
		void setWorkspaceDistanceProperties(System.String defaultDistanceUnitString, System.Int32 displayDistanceExternalUnitIndex);
		com.renvonix.engineering.MeasurementFactory getDistanceFactory();
		com.renvonix.engineering.EntityLayerManager getEntityLayerManager();
		/// <summary>
		/// Only the paper-space form takes a layout name and a user context; the model-space and
		/// insert forms take no arguments.
		/// </summary>
		IDwgDraftingSession createPaperSpaceDraftingSession(System.String layoutName, UserContext userContext);
		IDwgDraftingSession createModelSpaceDraftingSession();
		IDwgDraftingSession createInsertDraftingSession();
		com.renvonix.engineering.AnnotationOptions getAnnotationOptions();
	}
}
