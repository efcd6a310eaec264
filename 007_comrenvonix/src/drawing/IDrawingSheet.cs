/*
 * Gives read access to a drawing sheet: its size, template and blank-sheet settings, owning
 * drawing and design version, and the views, tables, BOM views, images, callouts and annotations
 * on it as untyped Sequences. Apart from prepareDistanceMeasurementFormat, which takes a format
 * object, every member is a query.
 */
using System;
using com.renvonix.repository;
namespace com.renvonix.drawing
{
	public interface IDrawingSheet:IDraftingComponent
	{
		com.renvonix.geometry.ExtentUV getDrawingSheetSize();
		/// <summary>
		/// getBlankSheetIndex and getUseBlankSheet match the blankSheetIndex and useBlankSheet pair
		/// that newEmptySheet and modifySheet take.
		/// </summary>
		int getBlankSheetIndex();
		com.fenvovio.jgl.Sequence getAllAnnotationHolders();
		com.fenvovio.jgl.Sequence getAllDimensions();
		com.fenvovio.jgl.Sequence getBOMViews();
		RepositoryVersionReference getDesignVersion();
		/// <summary>
		/// A java.lang.Integer rather than an int, the same type loadDesignForDrawings takes as
		/// configID.
		/// </summary>
		java.lang.Integer getDesignVersionConfigID();
		com.fenvovio.jgl.Sequence getDrawingViews();
		com.fenvovio.jgl.Sequence getCallouts();
		com.renvonix.geometry.ExtentUV getExtents(bool includeReferenceGeometry, bool includeTaggedInstances);
		String getName();
		com.fenvovio.jgl.Sequence getInhabitants();
		com.fenvovio.jgl.Sequence getInhabitantsForVersion(RepositoryVersionReference version);
		com.renvonix.drawing.IDrawing getOwner();
		com.fenvovio.jgl.Sequence getImageViews();
		com.fenvovio.jgl.Sequence getTables();
		String getTemplateStringReference();
		bool getUseBlankSheet();
		bool hasFHLViews();
		bool hasPHLViewWithVisibleHiddenLines();
		void  prepareDistanceMeasurementFormat(com.renvonix.engineering.MeasurementFormat destinationFormat);
	}
}
