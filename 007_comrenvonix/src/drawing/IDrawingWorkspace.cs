/*
 * Declares a drawing workspace's option getters, its owned drawing, the BOM views on the active
 * sheet, and export, save and terminate operations.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.repository;
using com.renvonix.utils;
namespace com.renvonix.drawing
{
	public interface IDrawingWorkspace:IEngineeringWorkspace
	{
		/// <summary>
		/// A string name, not a height; the numeric maximum that applyBOMViewSplits takes is a
		/// double.
		/// </summary>
		public const String BOM_VIEW_MAX_HEIGHT = "BOM View Max Height";
		com.fenvovio.jgl.Sequence getBOMViewsOnActiveSheet();
		com.renvonix.geometry.CenterLineBundle getDefaultCenterLineBundle();
		com.renvonix.engineering.DetailingOptions getDetailingOptions();
		DrawingDisplayOptions getDrawingDisplayOptions();
		ThreadRepresentationOptions getThreadRepresentationOptions();
		bool getEnableFHL();
		IDrawing getOwnedDrawing();
		/// <summary>
		/// Returns signed bytes ranging from -128 to 127. Reinterpret them rather than range-check
		/// when moving to byte[], since 0xFF arrives as -1.
		/// </summary>
		SByte[] exportToByteArray();
		void  exportToAutoCadFile(String filename, int version, int type, bool isShowingAnnotations, IBusyBodyContextObject key);
		bool isLightLoadCapable();
		void  saveToSTEP(String filename);
		void  terminate();
	}
}
