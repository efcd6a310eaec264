/*
 * Converts axis producers built from a cylinder face. Export stores only the face proxy; import
 * rebuilds the producer from that proxy and then attaches the workspace being imported.
 */
using STEPConverter = com.renvonix.rose.STEPConverter;
using RoseObject = com.renvonix.rose.RoseObject;

using OperationTargetProxy = com.renvonix.design.ops.OperationTargetProxy;
using CylinderFaceAxisProducer = com.renvonix.design.server.CylinderFaceAxisProducer;
using DesignWorkspace = com.renvonix.design.server.DesignWorkspace;

namespace com.renvonix.design.rose
{
public class CylinderFaceAxisProducerSponsor : ReferenceGeometryProducerSponsor
{
	public CylinderFaceAxisProducerSponsor(STEPConverter converter)
		: base( converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.CylinderFaceAxisProducer)), "CylinderFaceAxisProducer" )
	{
	}
	
	public override void exportObject(RoseObject entity, object source)
	{
		CylinderFaceAxisProducer cylinderAxisProducerSource = (CylinderFaceAxisProducer)source;
		
		object faceProxy = cylinderAxisProducerSource.getFaceProxy();
		
		entity.putObject(getExportObject(faceProxy), "faceProxy");
	}

	public sealed override object importObject(RoseObject entity)
	{
		// The workspace is not saved with the entity. It is taken from the sponsor registered as
		// "DesignWorkspace", so this import depends on that sponsor holding the workspace
		// currently being imported.
		DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor( "DesignWorkspace" );
		DesignWorkspace workspace = designWorkspaceSponsor.getCurrentImportWorkspace();
		
		OperationTargetProxy faceProxy = (OperationTargetProxy)getImportObject(entity.getObject("faceProxy"));
		
		CylinderFaceAxisProducer resultObject = new CylinderFaceAxisProducer(faceProxy);
		// The workspace is set after construction because the constructor takes only the face
		// proxy.
		resultObject.setWorkspace(workspace);
		
		return resultObject;
	}
}
}
