/*
 * Imports RC1 linear pattern operations and refuses to export them. Each entry of the features
 * aggregate is resolved to a design state or a topology operation. The import reads two each of
 * the reverse flag, pattern count, spacing and edge proxy, and creates the counts and spacings as
 * new parameters in the import workspace's parameter table. These go into a LinearPatternOperation
 * for that workspace.
 */
namespace com.renvonix.design.rose.rc1
{
	public sealed class LinearPatternOperationSponsorRC1 : com.renvonix.design.rose.TopologyOperationSponsor
	{
		/// <summary>
		/// Holds the converter passed to the constructor; it is public and is not read in this
		/// class.
		/// </summary>
		public com.renvonix.rose.STEPConverter converter;

		public LinearPatternOperationSponsorRC1(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.design.ops.LinearPatternOperation)), "LinearPatternOperation")
		{
			this.converter = converter;
		}
		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			throw new com.renvonix.rose.RoseException("" + "LinearPatternOperation" + " not exported as RC1.", false);
		}

		public override com.renvonix.design.ops.TopologyOperation newImportTopologyOperation(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.rose.RoseAggregate featureAggregate = entity.getAggregate("features");
			int count = featureAggregate.getCount();
			com.fenvovio.jgl.Sequence features = new com.fenvovio.jgl.Array();
			for (int i = 0; i < count; i++)
			{
				// getAttribute on each select wrapper names the attribute that holds the real
				// feature object, which getImportObject then converts.
				System.Object next = getImportObject(featureAggregate.getObject(i).getObject(featureAggregate.getObject(i).getAttribute()));
				if (next is com.renvonix.design.server.DesignState || next is com.renvonix.design.ops.TopologyOperation)
				{
					features.add(next);
				}
				else
				{
					// The first entry of any other type aborts the import. A null result is
					// reported as null class instead of by its type name.
					throw new com.renvonix.rose.RoseException(this.GetType().FullName + " : Unknown select type: " + ((next == null)?"null class":next.GetType().FullName), false);
				}
			}
			bool isReverse1 = entity.getBoolean("isReverse1");
			bool isReverse2 = entity.getBoolean("isReverse2");
			com.renvonix.parametrics.server.ParameterTable parameters = ((com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable();
			// Counts and spacings are separate parameters for suffix 1 and suffix 2. They are
			// passed to the constructor in the order spacing1, spacing2, patternNo1, patternNo2,
			// not in the order they are created here.
			com.renvonix.parametrics.server.IntegerParameter patternNo1 = parameters.newIntegerParameter(newIntegerName(), null, new java.lang.Integer(entity.getInteger("patternNo1")), false);
			com.renvonix.parametrics.server.IntegerParameter patternNo2 = parameters.newIntegerParameter(newIntegerName(), null, new java.lang.Integer(entity.getInteger("patternNo2")), false);
			com.renvonix.parametrics.server.DoubleParameter spacing1 = parameters.newDoubleParameter(newDoubleName(), null, new java.lang.Double(entity.getDouble("spacing1")), false);
			com.renvonix.parametrics.server.DoubleParameter spacing2 = parameters.newDoubleParameter(newDoubleName(), null, new java.lang.Double(entity.getDouble("spacing2")), false);
			com.renvonix.design.ops.OperationTargetProxy edgeProxy1 = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("edgeProxy1"));
			com.renvonix.design.ops.OperationTargetProxy edgeProxy2 = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("edgeProxy2"));
			com.renvonix.design.rose.DesignWorkspaceSponsor ws = (com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.DesignWorkspace workspace = ws.getCurrentImportWorkspace();

			return new com.renvonix.design.ops.LinearPatternOperation(workspace, features, spacing1, spacing2, patternNo1, patternNo2, edgeProxy1, edgeProxy2, isReverse1, isReverse2, false);
		}
	}
}
