/*
 * Converts producers that locate a point on a sketch figure. Export writes the sketch proxy, the
 * primitive id and a parameter value, and import reads the same three attributes back. Import also
 * attaches the rebuilt producer to the workspace currently being imported, which export does not
 * record.
 */
namespace com.renvonix.design.rose
{

	
	public class SketchFigurePointProducerSponsor : ReferenceGeometryProducerSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SketchFigurePointProducerSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.SketchFigurePointProducer)), "SketchFigurePointProducer")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.design.server.SketchFigurePointProducer publicPoint = (com.renvonix.design.server.SketchFigurePointProducer) source;
			com.renvonix.design.ops.OperationTargetProxy sketchProxyL = publicPoint.getSketchProxy();
			System.String primitiveId = publicPoint.getPrimitiveId();
			// The parameter value is stored as a plain double attribute rather than as a parameter
			// object.
			double parameterValue = publicPoint.getParameterValue();
			
			entity.putObject(getExportObject(sketchProxyL), "sketchProxy");
			entity.putString(primitiveId, "primitiveId");
			// The attribute names written here must match the names importObject reads back.
			entity.putDouble(parameterValue, "parameterValue");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			DesignWorkspaceSponsor wss = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.DesignWorkspace workspace = wss.getCurrentImportWorkspace();
			com.renvonix.design.ops.OperationTargetProxy proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("sketchProxy"));
			System.String primitiveId = entity.getString("primitiveId");
			double parameterValue = entity.getDouble("parameterValue");
			// The constructor takes no workspace, so the workspace is assigned in the next step.
			com.renvonix.design.server.ReferenceGeometryProducer producerE = new com.renvonix.design.server.SketchFigurePointProducer(proxy, primitiveId, parameterValue);
			// The workspace comes from the DesignWorkspace sponsor's current import workspace, not
			// from the entity.
			producerE.setWorkspace(workspace);
			System.Object tmpObject;
			tmpObject =  producerE;
			
			return tmpObject;
		}
	}
}
