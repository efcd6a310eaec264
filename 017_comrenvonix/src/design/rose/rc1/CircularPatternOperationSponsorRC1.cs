/*
 * Imports RC1 circular pattern operations and refuses to export them. Each entry of the features
 * aggregate is resolved to a design state or a topology operation. The angular spacing and the
 * pattern count become new parameters in the import workspace's parameter table, and the axis
 * proxy and reverse flag are read directly. All of these go into a CircularPatternOperation for
 * the current import workspace.
 */
namespace com.renvonix.design.rose.rc1
{
	public sealed class CircularPatternOperationSponsorRC1 : com.renvonix.design.rose.TopologyOperationSponsor
	{
		/// <summary>
		/// Holds the converter passed to the constructor; it is public and is not read in this
		/// class.
		/// </summary>
		public com.renvonix.rose.STEPConverter converter;

		public CircularPatternOperationSponsorRC1(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.design.ops.CircularPatternOperation)), "CircularPatternOperation")
		{
			this.converter = converter;
		}
		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			throw new com.renvonix.rose.RoseException("" + "CircularPatternOperation" + " not exported as RC1.", false);
		}

		public override com.renvonix.design.ops.TopologyOperation newImportTopologyOperation(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.rose.RoseAggregate featureAggregate = entity.getAggregate("features");
			int count = featureAggregate.getCount();
			com.fenvovio.jgl.Sequence features = new com.fenvovio.jgl.Array();
			for (int i = 0; i < count; i++)
			{
				// Each aggregate element is a select wrapper. getAttribute names the attribute
				// that holds the actual feature, which is then read and converted.
				System.Object next = getImportObject(featureAggregate.getObject(i).getObject(featureAggregate.getObject(i).getAttribute()));
				if (next is com.renvonix.design.server.DesignState || next is com.renvonix.design.ops.TopologyOperation)
				{
					features.add(next);
				}
				else
				{
					// Any other resolved type stops the whole import with a RoseException naming
					// this class and the unexpected type.
					throw new com.renvonix.rose.RoseException(this.GetType().FullName + " : Unknown select type: " + next.GetType().FullName, false);
				}
			}
			com.renvonix.design.rose.DesignWorkspaceSponsor ws = (com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.DesignWorkspace workspace = ws.getCurrentImportWorkspace();
			com.renvonix.parametrics.server.ParameterTable parameters = ((com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable();
			// The spacing is stored in the entity as a plain number of degrees: a value of 30
			// becomes AngleUV.fromDegrees(30). The mate sponsors instead read an AngleUV object.
			com.renvonix.parametrics.server.AngleParameter spacing = parameters.newAngleParameter(newAngleName(), null, com.renvonix.geometry.AngleUV.fromDegrees(entity.getDouble("spacing")), false);
			com.renvonix.parametrics.server.IntegerParameter patternNo = parameters.newIntegerParameter(newIntegerName(), null, new java.lang.Integer(entity.getInteger("patternNo")), false);
			com.renvonix.design.ops.OperationTargetProxy axisProxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("axisProxy"));
			bool isReverse = entity.getBoolean("isReverse");

			return new com.renvonix.design.ops.CircularPatternOperation(workspace, features, spacing, patternNo, axisProxy, isReverse, false);
		}
	}
}
