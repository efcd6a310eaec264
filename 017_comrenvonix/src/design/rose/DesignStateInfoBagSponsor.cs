/*
 * Translates a DesignStateInfoBag to and from a RoseObject entity for STEP conversion.
 * exportObject writes each filled field of the bag under a named attribute and skips null fields,
 * so those attributes stay unset. The reference geometry and its display are each wrapped in a
 * union object. importObject reads the same attribute names back, treats absent objects and
 * aggregates as null, and passes every value to the bag's constructor. The attribute names in the
 * two methods must match for a round trip to work.
 */
using System;

using com.ms.com;
using com.fenvovio.jgl;
using com.ms.win32;

using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.executive;
using com.renvonix.design.server;
using static com.renvonix.design.server.DesignConfiguration;

using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.rose
{
	public class DesignStateInfoBagSponsor : ConversionSponsor
	{
		/// <summary>
		/// Registers this sponsor for the DesignStateInfoBag class under the entity type name
		/// "DesignStateInfoBag".
		/// </summary>
		public DesignStateInfoBagSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DesignStateInfoBag)), "DesignStateInfoBag"){}

		public override void exportObject(RoseObject entity, Object source)
		{
			DesignStateInfoBag bag = (DesignStateInfoBag)source;
			// Only the first error and the first warning are written. A bag with three errors
			// exports one error, and import rebuilds a list that holds just that one.
			if(bag.errors.size() > 0){
				entity.putObject(getExportObject((ErrorState)bag.errors.at(0)), "error");
			}
			if(bag.warnings.size() > 0){
				entity.putObject(getExportObject((ErrorState)bag.warnings.at(0)), "warning");
			}
			if(bag.refGeometry != null){
				//create a union type defined "GeometryXYZ", use default UV
				RoseObject geomUnion = getConverter().getRoseDesign().newInstance("GeometryXYZ", null);
				if (bag.refGeometry is PlaneXYZ)
					geomUnion.putUnionObject(getExportObject(bag.refGeometry),"_plane");
				else if (bag.refGeometry is AxisXYZ)
					geomUnion.putUnionObject(getExportObject(bag.refGeometry),"_axis1_placement");
				else if (bag.refGeometry is PointXYZ)
					geomUnion.putUnionObject(getExportObject(bag.refGeometry),"_cartesian_point");
				entity.putObject(geomUnion,"refGeometry");
			}
			if(bag.refGeometryDisplay != null){
				RoseObject geomDisplayUnion = getConverter().getRoseDesign().newInstance("GeometryXYZDisplay", null);
				// Follows the same union pattern as refGeometry. ExtentUV and LineXYZ each get
				// their own member name, and any other type gives an empty union.
				if (bag.refGeometryDisplay is ExtentUV)
					geomDisplayUnion.putUnionObject(getExportObject(bag.refGeometryDisplay),"_ExtentUV");
				else if (bag.refGeometryDisplay is LineXYZ)
					geomDisplayUnion.putUnionObject(getExportObject(bag.refGeometryDisplay),"_LineXYZ");
				entity.putObject(geomDisplayUnion,"refGeometryDisplay");
			}
			if(bag.sketchPlane != null)
			{
				entity.putObject(getExportObject(bag.sketchPlane), "sketchPlane");
			}
			if(bag.sketchDisplayFigure != null)
			{
				entity.putObject(getExportObject(bag.sketchDisplayFigure), "sketchDisplayFigure");
			}
			if(bag.sketchXYZDisplayFigure != null)
			{
				entity.putObject(getExportObject(bag.sketchXYZDisplayFigure),"sketchXYZDisplayFigure");
			}
			if(bag.sketchDimensions != null)
			{
				// Each aggregate is typed by the entity name of its elements. A null sequence is
				// skipped, while an empty one is written as an empty aggregate and imports as an
				// empty Array, not null.
				entity.putAggregate(newExportAggregate("DesignDimension",bag.sketchDimensions),"sketchDimensions");
			}
			if(bag.holeCenterNodes != null)
			{
				entity.putAggregate(newExportAggregate("NodeUV",bag.holeCenterNodes),"holeCenterNodes");
			}
			if(bag.holeLengthVector != null)
			{
				entity.putObject(getExportObject(bag.holeLengthVector), "holeLengthVector");
			}
			if(bag.threadLengthVector != null)
			{
				entity.putObject(getExportObject(bag.threadLengthVector), "threadLengthVector");
			}
			if(bag.designDimensions != null)
			{
				entity.putAggregate(newExportAggregate("DesignDimension",bag.designDimensions),"designDimensions");
			}
			if(bag.threadInfoBag != null)
			{
				entity.putObject(getExportObject(bag.threadInfoBag), "threadInfoBag");
			}
		}

		public override Object importObject(RoseObject entity)
		{
			Array errors = new Array();

			// The null check means an error that imports as null counts as no error, and the list
			// stays empty.
			ErrorState error = (ErrorState)getImportObject(entity.getObject("error"));
			if (error != null)
				errors.add(error);

			Array warnings = new Array();
			ErrorState warning = (ErrorState)getImportObject(entity.getObject("warning"));
			if (warning != null)
				warnings.add(warning);

			IGeometryXYZ refGeometry = null;
			RoseObject refGeomUnion = entity.getObject("refGeometry");
			if (refGeomUnion != null){
				// getAttribute names the union member that was set on export, for example
				// "_plane". Reading that same name returns the wrapped object, whatever its type.
				String objName = refGeomUnion.getAttribute();
				RoseObject refGeomObject = refGeomUnion.getObject(objName);
				refGeometry = (IGeometryXYZ)getImportObject(refGeomObject);
			}

			// Held as a plain Object because the display member may be either ExtentUV or LineXYZ.
			System.Object refGeomDisplay = null;
			RoseObject refGeomDisplayUnion = entity.getObject("refGeometryDisplay");
			if (refGeomDisplayUnion != null){
				String objName = refGeomDisplayUnion.getAttribute();
				RoseObject refGeomDisplayObject = refGeomDisplayUnion.getObject(objName);
				refGeomDisplay = getImportObject(refGeomDisplayObject);
			}
			PlaneXYZ sketchPlane = null;
			// Single-object fields are cast directly. A null result stays null, so the field is
			// left null.
			sketchPlane = (PlaneXYZ)getImportObject(entity.getObject("sketchPlane"));
			FigureUV sketchDisplayFigure = null;
			sketchDisplayFigure = (FigureUV)getImportObject(entity.getObject("sketchDisplayFigure"));
			FigureXYZ sketchXYZDisplayFigure = null;
			sketchXYZDisplayFigure = (FigureXYZ)getImportObject(entity.getObject("sketchXYZDisplayFigure"));
			Sequence sketchDimensions = null;
			RoseAggregate sketchDimensionsAgg = entity.getAggregate("sketchDimensions");
			if (sketchDimensionsAgg != null) {
				// A new Array is made only when the aggregate exists, which keeps null distinct
				// from empty. Elements are read in index order, so the exported order is kept.
				sketchDimensions = new Array();
				int count = sketchDimensionsAgg.getCount();
				for (int i = 0; i < count; ++i)
				{
					RoseObject dimensionObject = sketchDimensionsAgg.getObject(i);
					DesignDimension dim = (DesignDimension)getImportObject(dimensionObject);
					sketchDimensions.add(dim);
				}
			}
			Sequence holeCenterNodes = null;
			RoseAggregate holeCenterNodesAgg = entity.getAggregate("holeCenterNodes");
			if (holeCenterNodesAgg != null) {
				holeCenterNodes = new Array();
				int count = holeCenterNodesAgg.getCount();
				for (int i = 0; i < count; ++i)
				{
					RoseObject nodeObject = holeCenterNodesAgg.getObject(i);
					NodeUV node = (NodeUV)getImportObject(nodeObject);
					holeCenterNodes.add(node);
				}
			}
			VectorXYZ holeLengthVector = null;
			holeLengthVector = (VectorXYZ)getImportObject(entity.getObject("holeLengthVector"));
			VectorXYZ threadLengthVector = null;
			threadLengthVector = (VectorXYZ)getImportObject(entity.getObject("threadLengthVector"));
			Sequence designDimensions = null;
			RoseAggregate designDimensionsAgg = entity.getAggregate("designDimensions");
			if (designDimensionsAgg != null) {
				designDimensions = new Array();
				int count = designDimensionsAgg.getCount();
				for (int i = 0; i < count; ++i)
				{
					RoseObject dimensionObject = designDimensionsAgg.getObject(i);
					DesignDimension dim = (DesignDimension)getImportObject(dimensionObject);
					designDimensions.add(dim);
				}
			}
			ExternalCosmeticThreadInfoBag threadInfoBag = null;
			threadInfoBag = (ExternalCosmeticThreadInfoBag)getImportObject(entity.getObject("threadInfoBag"));

			// The argument order must match the DesignStateInfoBag constructor. Fields whose
			// attributes were never written are passed as null.
			DesignStateInfoBag designStateInfoBag = new DesignStateInfoBag(errors, warnings, refGeometry, refGeomDisplay, sketchPlane, sketchDisplayFigure, sketchXYZDisplayFigure, sketchDimensions, holeCenterNodes, holeLengthVector, threadLengthVector, designDimensions, threadInfoBag);
			return designStateInfoBag;
		}
	}
}
