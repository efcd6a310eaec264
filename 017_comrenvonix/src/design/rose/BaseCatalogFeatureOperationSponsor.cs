/*
 * Adds two corner points to the boolean-operation conversion of BooleanOperationSponsor for
 * BaseCatalogFeatureOperation. Export lets the base class write its attributes first and then
 * appends upperCorner and lowerCorner to the same entity. Import goes through the
 * newImportBooleanOperation override. That override builds the operation from the current import
 * workspace and both corners.
 */
using System;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public class BaseCatalogFeatureOperationSponsor : com.renvonix.design.rose.BooleanOperationSponsor
	{

		public BaseCatalogFeatureOperationSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.BaseCatalogFeatureOperation)), "BaseCatalogFeatureOperation")
		{
		}

		public override void exportObject(RoseObject entity, Object source)
		{
			base.exportObject(entity, source);

			com.renvonix.design.ops.BaseCatalogFeatureOperation castObject = (com.renvonix.design.ops.BaseCatalogFeatureOperation) source;

			entity.putObject(getExportObject(castObject.getUpperCorner()), "upperCorner");
			entity.putObject(getExportObject(castObject.getLowerCorner()), "lowerCorner");
		}

		public override com.renvonix.design.ops.BooleanOperation newImportBooleanOperation(RoseObject entity, com.renvonix.topology.BooleanOperator @operator)
		{
			com.renvonix.design.rose.DesignWorkspaceSponsor workspaceSponsor = (com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");

			com.renvonix.design.server.DesignWorkspace workspace = workspaceSponsor.getCurrentImportWorkspace();

			// Both corners come back as PointXYZ under the names export used. The constructor
			// takes them in the order upper corner, then lower corner.
			com.renvonix.geometry.PointXYZ upperCorner = (com.renvonix.geometry.PointXYZ) getImportObject(entity.getObject("upperCorner"));
			com.renvonix.geometry.PointXYZ lowerCorner = (com.renvonix.geometry.PointXYZ) getImportObject(entity.getObject("lowerCorner"));

			com.renvonix.design.ops.BaseCatalogFeatureOperation baseCatFeatureOp = new com.renvonix.design.ops.BaseCatalogFeatureOperation(workspace, upperCorner, lowerCorner);


			com.renvonix.design.ops.BooleanOperation importedOp = baseCatFeatureOp;

			return importedOp;
		}
	}
}
