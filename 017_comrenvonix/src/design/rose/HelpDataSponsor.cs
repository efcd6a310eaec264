/*
 * Converts dimension help data, both 2D (UV) and 3D (XYZ), to and from STEP entities. Export
 * writes four attributes: the help parameter's value, the point, the reference figure and the
 * fixed flag. It substitutes 0 and false when there is no help parameter. Import does not recreate
 * the HelpData types; it reads the same four attributes into lightweight helper objects.
 */
using System;

using com.renvonix.rose;
using com.renvonix.constraint.server;
using com.renvonix.parametrics.server;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.dcm;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
	/// <summary>
	/// HelpDataHelper.
	/// </summary>
	public sealed class HelpDataHelper
	{
		/// <summary>
		/// Immutable snapshot of one imported help-data record; the fields are set only by the
		/// constructor.
		/// </summary>
		double parameter;
		PointUV point;
		ReferenceFigureUV referenceFigure;
		bool fixedParameter;

		public HelpDataHelper(double parameter, PointUV point, ReferenceFigureUV referenceFigure, bool fixedParameter) 
		{
			this.parameter = parameter;
			this.point = point;
			this.referenceFigure = referenceFigure;
			this.fixedParameter = fixedParameter;
		}

		public double getParameter() 
		{
			return parameter;
		}

		public PointUV getPoint() 
		{
			return point;
		}

		public bool getParameterFixed() 
		{
			return fixedParameter;
		}

		public ReferenceFigureUV getReferenceFigure() 
		{
			return referenceFigure;
		}
	}
		
	/// <summary>
	/// HelpDataSponsor
	/// </summary>
	public sealed class HelpDataSponsor : ConversionSponsor
	{
		public HelpDataSponsor(com.renvonix.rose.STEPConverter converter) 
			: base(converter, java.lang.Class.FromType(typeof(com.renvonix.dcm.ApplicationDimensionUV.HelpData)), "HelpData") 
		{
		}

		public override void exportObject(RoseObject entity, Object source) 
		{
			com.renvonix.dcm.ApplicationDimensionUV.HelpData helpdata = (com.renvonix.dcm.ApplicationDimensionUV.HelpData)source;

			// A missing help parameter is written as 0, which import then reads back exactly like
			// a stored value of 0.
			entity.putDouble((helpdata.getHelpParameter() != null ? helpdata.getHelpParameter().getValue() : 0), 
				"parameter");

			entity.putObject(
				getExportObject(helpdata.getHelpPoint()),
				"point");

			// The UV sponsor stores the geometry's reference figure, while the XYZ sponsor below
			// stores the geometry itself under the same attribute name.
			entity.putObject(
				getExportObject(helpdata.getGeometry().getReferenceFigure()),
				"referenceFigure");

			// The fixed flag falls back to false when no help parameter exists, matching the 0
			// fallback for the value.
			entity.putBoolean((helpdata.getHelpParameter() != null ? helpdata.getHelpParameter().isFixed() : false), 
				"fixedParameter");
		}

		public override Object importObject(RoseObject entity) 
		{
			// Returns a HelpDataHelper rather than the exported HelpData type; the attribute names
			// must match those written in exportObject.
			return new HelpDataHelper(entity.getDouble("parameter"), 
				(PointUV)this.getImportObject(entity.getObject("point")),
				(ReferenceFigureUV)this.getImportObject(entity.getObject("referenceFigure")),
				entity.getBoolean("fixedParameter"));
		}
	}


	/// <summary>
	/// HelpDataXYZSponsor
	/// </summary>
	public sealed class HelpDataXYZSponsor : ConversionSponsor
	{
		public HelpDataXYZSponsor(com.renvonix.rose.STEPConverter converter) 
			: base(converter, java.lang.Class.FromType(typeof(com.renvonix.dcm.ApplicationDimensionXYZ.HelpDataXYZ)), "HelpDataXYZ") 
		{
		}

		public override void exportObject(RoseObject entity, Object source) 
		{
			com.renvonix.dcm.ApplicationDimensionXYZ.HelpDataXYZ helpdata = (com.renvonix.dcm.ApplicationDimensionXYZ.HelpDataXYZ)source;

			entity.putDouble((helpdata.getHelpParameter() != null ? helpdata.getHelpParameter().getValue() : 0), 
				"parameter");

			entity.putObject(
				getExportObject(helpdata.getHelpPoint()),
				"point");

			// The geometry itself is written here, and import casts it back to
			// IReferenceFigureXYZ.
			entity.putObject(
				getExportObject(helpdata.getGeometry()),
				"referenceFigure");

			entity.putBoolean((helpdata.getHelpParameter() != null ? helpdata.getHelpParameter().isFixed() : false), 
				"fixedParameter");
		}

		public override Object importObject(RoseObject entity) 
		{
			// Reads the same four attributes as the UV sponsor, in the same order, but casts the
			// point and figure to their XYZ types.
			return new HelpDataXYZHelper(
				entity.getDouble("parameter"), 
				(PointXYZ)this.getImportObject(entity.getObject("point")),
				(IReferenceFigureXYZ)this.getImportObject(entity.getObject("referenceFigure")),
				entity.getBoolean("fixedParameter"));
		}
	}
}
