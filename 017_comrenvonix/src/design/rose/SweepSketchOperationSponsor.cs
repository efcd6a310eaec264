/*
 * Converts sweep operations, a kind of boolean sketch operation, to and from STEP entities. Export
 * writes the path as an aggregate of union entities built by the inner PathAggregateFunction,
 * followed by the draft angle, offsets, rigidity, gap type and end condition. Import unwraps each
 * union, accepts only the four path types, and reads the remaining attributes. It falls back to an
 * entire-path end condition when none was stored. The operator arrives as a parameter, and the
 * sketch comes from the base helper importDesignSketch.
 */
namespace com.renvonix.design.rose
{

	
	public sealed class SweepSketchOperationSponsor : BooleanSketchOperationSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SweepSketchOperationSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.SweepSketchOperation)), "SweepSketchOperation")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			com.renvonix.design.ops.SweepSketchOperation op = (com.renvonix.design.ops.SweepSketchOperation) source;
			
			// Each path object goes through PathAggregateFunction, which wraps it in a
			// SweepSketchOperationType union tagged by its type.
			com.renvonix.rose.RoseAggregate pathAggregate = newExportAggregate("SweepSketchOperationType", op.getPathObjects(), new PathAggregateFunction(this));
			entity.putAggregate(pathAggregate, "path");
			entity.putObject(getExportObject(op.getDraftAngle()), "draftAngle");
			entity.putObject(getExportObject(op.getOutsideOffset()), "outsideOffset");
			entity.putObject(getExportObject(op.getInsideOffset()), "insideOffset");
			entity.putBoolean(op.isRigid(), "isRigid");
			// The gap type is stored as a raw integer and read back unchanged.
			entity.putInteger(op.getGapType(), "gapType");
			entity.putObject(getExportObject(op.getTerminationCondition()), "sweepEndCondition");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public com.renvonix.design.ops.BooleanOperation newImportBooleanOperation(com.renvonix.rose.RoseObject entity, com.renvonix.topology.BooleanOperator @operator)
		{
			com.renvonix.design.server.DesignSketch sketch = importDesignSketch(entity);
			com.renvonix.rose.RoseAggregate pathAggregate = entity.getAggregate("path");
			int pathCount = 0;
			// A missing path aggregate leaves pathCount at 0 and yields an empty path rather than
			// an exception.
			if (pathAggregate != null)
				pathCount = pathAggregate.getCount();
			com.fenvovio.jgl.Sequence path = new com.fenvovio.jgl.Array();
			for (int i = 0; i < pathCount; i++)
			{
				// Each aggregate item is a union entity, and its own getAttribute result is used
				// as the key to fetch the wrapped path entity.
				com.renvonix.rose.RoseObject pathEntity = pathAggregate.getObject(i).getObject(pathAggregate.getObject(i).getAttribute());
				System.Object val = getImportObject(pathEntity);
				// A null result is printed to the console and then fails every type check below,
				// so it also throws.
				if (val == null)
					System.Console.Out.WriteLine("target is null");
				// Only the four types that the export function handles are accepted; any other
				// value throws a RoseException naming this class and the value's type.
				if (val is com.renvonix.design.server.DesignSketch || val is com.renvonix.geometry.PathXYZ || val is com.renvonix.design.server.EdgeFigureXYZHolder || val is com.renvonix.design.server.sketchXYZ.DesignSketchXYZ)
					path.add(val);
				else
					throw new com.renvonix.rose.RoseException(this.GetType().FullName + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + (val == null?com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NULL_CLASS"):val.GetType().FullName), false);
			}
			bool isRigid = entity.getBoolean("isRigid");
			com.renvonix.parametrics.server.AngleParameter draftAngle = (com.renvonix.parametrics.server.AngleParameter) getImportObject(entity.getObject("draftAngle"));
			com.renvonix.parametrics.server.DoubleParameter outsideOffset = (com.renvonix.parametrics.server.DoubleParameter) getImportObject(entity.getObject("outsideOffset"));
			com.renvonix.parametrics.server.DoubleParameter insideOffset = (com.renvonix.parametrics.server.DoubleParameter) getImportObject(entity.getObject("insideOffset"));
			int gapType = entity.getInteger("gapType");
			com.renvonix.design.server.SweepTerminationCondition endCondition = (com.renvonix.design.server.SweepTerminationCondition) getImportObject(entity.getObject("sweepEndCondition"));
			com.renvonix.design.server.DesignWorkspace currentWorkspace;
			// Entities without a stored end condition get a SweepEntirePathCondition bound to the
			// current import workspace, so the operation never receives a null condition.
			if (endCondition == null)
			{
				currentWorkspace = ((DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace();
				endCondition = new com.renvonix.design.server.SweepEntirePathCondition(currentWorkspace);
			}
			
			// The constructor order is sketch, path, draft angle, outside offset, inside offset,
			// rigid flag, gap type, operator, end condition.
			return new com.renvonix.design.ops.SweepSketchOperation(sketch, path, draftAngle, outsideOffset, insideOffset, isRigid, gapType, @operator, endCondition);
		}
		/// <summary>
		/// Export-time aggregate callback that wraps each path object in a union entity whose
		/// member name reflects the object's type.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class PathAggregateFunction : com.renvonix.rose.AggregateFunction
		{
			/// <summary>
			/// The owning sponsor, used to create union entities and to export the wrapped objects.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private SweepSketchOperationSponsor enclosingInstance;
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public void  executeAggregate(com.renvonix.rose.RoseAggregate aggregate, System.Object source)
			{
				com.renvonix.rose.RoseObject unionEntity = enclosingInstance.newExportUnion("SweepSketchOperationType");
				// Types are tested in the order DesignSketch, PathXYZ, EdgeFigureXYZHolder,
				// DesignSketchXYZ. The first match picks the union member, so an object of several
				// of these types is tagged by the earliest.
				if (source is com.renvonix.design.server.DesignSketch)
				{
					unionEntity.putUnionObject(enclosingInstance.getExportObject(source), "_DesignSketch");
					aggregate.addObject(unionEntity);
				}
				else if (source is com.renvonix.geometry.PathXYZ)
				{
					unionEntity.putUnionObject(enclosingInstance.getExportObject(source), "_PathXYZ");
					aggregate.addObject(unionEntity);
				}
				else if (source is com.renvonix.design.server.EdgeFigureXYZHolder)
				{
					unionEntity.putUnionObject(enclosingInstance.getExportObject(source), "_EdgeFigureXYZHolder");
					aggregate.addObject(unionEntity);
				}
				else if (source is com.renvonix.design.server.sketchXYZ.DesignSketchXYZ)
				{
					unionEntity.putUnionObject(enclosingInstance.getExportObject(source), "_DesignSketchXYZ");
					aggregate.addObject(unionEntity);
				}
				else
				{
					// Any other type, including null, throws instead of being skipped, and the
					// message names this class and the offending type.
					throw new com.renvonix.rose.RoseException(this.GetType().FullName + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + (source != null? source.GetType().FullName:com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NULL_CLASS")), false);
				}
			}
			public PathAggregateFunction(SweepSketchOperationSponsor enclosingInstance)
			{
				if (enclosingInstance == null)
				{
					// A null owner is rejected at construction rather than at the first aggregate
					// call.
					throw new System.NullReferenceException();
				}
				this.enclosingInstance = enclosingInstance;
			}
		}
	}
}
