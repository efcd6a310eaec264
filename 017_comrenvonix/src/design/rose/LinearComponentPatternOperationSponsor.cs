/*
 * Converts linear component pattern operations, which repeat seed components along up to three
 * directions: row, column and layer. Each direction carries a target proxy, an integer count
 * parameter, a double spacing parameter, a cached axis and a reversed flag. The operation also
 * carries a sequence of configuration-id and dimension-value pairs. Export writes all of these
 * after the inherited pattern fields and ends with the pairs. The import hook reads the same
 * attribute names back, picks the first seed and builds the operation. It then wires the seed to
 * the operation and restores the cached axes.
 */
using System;
namespace com.renvonix.design.rose
{
	public class LinearComponentPatternOperationSponsor : ComponentPatternOperationSponsor
	{
		public LinearComponentPatternOperationSponsor(com.renvonix.rose.STEPConverter converter)
			: 
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.LinearComponentPatternOperation)), "LinearComponentPatternOperation")
		{
}

		public override com.renvonix.design.ops.ComponentPatternOperation newImportComponentPatternOperation(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.DesignWorkspace currentWorkspace, com.fenvovio.jgl.Sequence patternSeeds, com.fenvovio.jgl.Sequence componentPatternElements)
		{
			// Every reference attribute here uses the same name that exportObject writes, so
			// renaming one side breaks the round trip.
			com.renvonix.design.ops.OperationTargetProxy rowDirectionProxy = (com.renvonix.design.ops.OperationTargetProxy)getImportObject(entity.getObject("rowDirectionProxy"));
			com.renvonix.design.ops.OperationTargetProxy columnDirectionProxy = (com.renvonix.design.ops.OperationTargetProxy)getImportObject(entity.getObject("columnDirectionProxy"));
			com.renvonix.design.ops.OperationTargetProxy layerDirectionProxy = (com.renvonix.design.ops.OperationTargetProxy)getImportObject(entity.getObject("layerDirectionProxy"));
			com.renvonix.parametrics.server.IntegerParameter rowCount = (com.renvonix.parametrics.server.IntegerParameter)getImportObject(entity.getObject("rowNumberParameter"));
			com.renvonix.parametrics.server.IntegerParameter columnCount = (com.renvonix.parametrics.server.IntegerParameter)getImportObject(entity.getObject("columnNumberParameter"));
			com.renvonix.parametrics.server.IntegerParameter layerCount = (com.renvonix.parametrics.server.IntegerParameter)getImportObject(entity.getObject("layerNumberParameter"));
			com.renvonix.parametrics.server.DoubleParameter rowSpacing = (com.renvonix.parametrics.server.DoubleParameter)getImportObject(entity.getObject("rowSpacingParameter"));
			com.renvonix.parametrics.server.DoubleParameter columnSpacing = (com.renvonix.parametrics.server.DoubleParameter)getImportObject(entity.getObject("columnSpacingParameter"));
			com.renvonix.parametrics.server.DoubleParameter layerSpacing = (com.renvonix.parametrics.server.DoubleParameter)getImportObject(entity.getObject("layerSpacingParameter"));
			com.renvonix.geometry.AxisXYZ rowAxis = (com.renvonix.geometry.AxisXYZ)getImportObject(entity.getObject("cachedRowDirection"));
			com.renvonix.geometry.AxisXYZ columnAxis = (com.renvonix.geometry.AxisXYZ)getImportObject(entity.getObject("cachedColumnDirection"));
			com.renvonix.geometry.AxisXYZ layerAxis = (com.renvonix.geometry.AxisXYZ)getImportObject(entity.getObject("cachedLayerDirection"));

			// Reversal flags are plain booleans stored on the entity, not references.
			bool rowAxisReversed = entity.getBoolean("rowDirectionReversed");
			bool columnAxisReversed = entity.getBoolean("columnDirectionReversed");
			bool layerAxisReversed = entity.getBoolean("layerDirectionReversed");

			IPatternable importingSeed = null;
			// The first element of patternSeeds is the only seed passed on, and a null or empty
			// sequence gives no seed.
			if (patternSeeds == null || patternSeeds.isEmpty())
			{
				importingSeed = null;
			}
			else
			{
				importingSeed = (IPatternable)patternSeeds.front();
			}
			// When the entity holds no pairs for the linear pattern type, one pair is made from
			// the current counts under config id 0. For example, row, column and layer counts 3, 2
			// and 1 give the pair (0, [3, 2, 1]).
			com.fenvovio.jgl.Sequence configIdDimValsPairs = importConfigIdDimValsPairs(entity, com.renvonix.design.ops.ComponentPatternOperation.LINEARPATTERNTYPE);
			if (configIdDimValsPairs == null)
			{
				configIdDimValsPairs = new com.fenvovio.jgl.Array();

				java.lang.Integer configId = new java.lang.Integer(0);
				com.fenvovio.jgl.Sequence dimVals = new com.fenvovio.jgl.Array();
				dimVals.add(rowCount.getInteger());
				dimVals.add(columnCount.getInteger());
				dimVals.add(layerCount.getInteger());

				configIdDimValsPairs.add(new com.fenvovio.jgl.Pair(configId, dimVals));
			}

			com.renvonix.design.ops.LinearComponentPatternOperation linearComponentPatternOperation = new com.renvonix.design.ops.LinearComponentPatternOperation(currentWorkspace, importingSeed, rowDirectionProxy, columnDirectionProxy, layerDirectionProxy, rowCount, columnCount, layerCount, rowSpacing, columnSpacing, layerSpacing, rowAxisReversed, columnAxisReversed, layerAxisReversed, componentPatternElements, configIdDimValsPairs);
			// The operation is registered to hear transform changes from its seed, which is
			// skipped when there is no seed.
			if (importingSeed != null)
			{
				importingSeed.registerTransformListener(linearComponentPatternOperation);
			}
			// Cached direction axes are applied after construction rather than passed to the
			// constructor.
			linearComponentPatternOperation.setRowDirection(rowAxis);
			linearComponentPatternOperation.setColumnDirection(columnAxis);
			linearComponentPatternOperation.setLayerDirection(layerAxis);
			return linearComponentPatternOperation;
		}

		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// Inherited pattern fields are written first, then the linear-specific ones.
			base.exportObject(entity, source);
			com.renvonix.design.ops.LinearComponentPatternOperation op = (com.renvonix.design.ops.LinearComponentPatternOperation)source;
			entity.putObject(getExportObject(op.getRowDirectionProxy()), "rowDirectionProxy");
			entity.putObject(getExportObject(op.getColumnDirectionProxy()), "columnDirectionProxy");
			entity.putObject(getExportObject(op.getLayerDirectionProxy()), "layerDirectionProxy");
			entity.putObject(getExportObject(op.getRowCount()), "rowNumberParameter");
			entity.putObject(getExportObject(op.getColumnCount()), "columnNumberParameter");
			entity.putObject(getExportObject(op.getLayerCount()), "layerNumberParameter");
			entity.putObject(getExportObject(op.getRowSpacing()), "rowSpacingParameter");
			entity.putObject(getExportObject(op.getColumnSpacing()), "columnSpacingParameter");
			entity.putObject(getExportObject(op.getLayerSpacing()), "layerSpacingParameter");
			entity.putObject(getExportObject(op.getRowDirection()), "cachedRowDirection");
			entity.putObject(getExportObject(op.getColumnDirection()), "cachedColumnDirection");
			entity.putObject(getExportObject(op.getLayerDirection()), "cachedLayerDirection");
			entity.putBoolean(op.getRowDirectionReversed(), "rowDirectionReversed");
			entity.putBoolean(op.getColumnDirectionReversed(), "columnDirectionReversed");
			entity.putBoolean(op.getLayerDirectionReversed(), "layerDirectionReversed");
			// The configuration pairs are written last through the base helper; import reads them
			// back with importConfigIdDimValsPairs.
			base.exportConfigIdDimValsPairs(entity, op);
		}
	}
}
