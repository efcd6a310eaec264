/*
 * Sponsor for FaceBasedDraftOperation on top of DraftOperationSponsor. Export lets the base write
 * first, then adds the drafted face proxies as an OperationTargetProxy aggregate, the neutral
 * plane proxy, the draft angle, the reversed flag and a cached neutral PlaneXYZ. Import reads the
 * same keys and builds the operation in the workspace the DesignWorkspace sponsor is currently
 * importing.
 */
using com.renvonix.design.ops;
using com.renvonix.parametrics.server;
using com.fenvovio.jgl;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
public sealed class FaceDraftOperationSponsor : DraftOperationSponsor
{
	//**************************
	// CREATORS
	//**************************

	public FaceDraftOperationSponsor( STEPConverter converter ) : base( converter, java.lang.Class.FromType(typeof(FaceBasedDraftOperation)), "FaceBasedDraftOperation")
	{
	}  // public FaceDraftOperationSponsor(STEPConverter converter)
	

	//**************************
	// ACCESSORS
	//**************************
	public override void exportObject( RoseObject entity, object source )
	{
		// Base data is written first; the face-draft keys are added to the same entity afterwards.
		base.exportObject(entity, source);
	
		FaceBasedDraftOperation operation = (FaceBasedDraftOperation) source;
		
		RoseAggregate exportFaces = newExportAggregate( "OperationTargetProxy", operation.getFaceProxies() );
		entity.putAggregate( exportFaces, "faceProxies" );

		// Retrieve the neutral plane and attache it to the export map.
		object neutralPlane = operation.getNeutralPlaneProxy();
		// The neutral plane is handled as a plain object, so it is exported and later imported
		// through the sponsor for its own type with no cast.
		RoseObject neutralExportMap = getExportObject( neutralPlane );
		entity.putObject( neutralExportMap, "draftNeutralPlane" );

		AngleParameter draftAngle = (AngleParameter) operation.getAngleParameter();
		RoseObject draftAngleExportMap = getExportObject( draftAngle );
		entity.putObject( draftAngleExportMap, "draftAngle" );
		
		entity.putBoolean( operation.isDraftReversed(), "isDraftReversed" );
		// The cached plane is stored next to the proxy and is cast back to PlaneXYZ on import.
		entity.putObject( getExportObject( operation.getNeutralPlaneCache() ), "neutralPlaneCache" );
	}

	public override TopologyOperation newImportTopologyOperation( RoseObject entity )
	{	
		Sequence faces = new Array();
		// The imported face proxies are added to the freshly created sequence, which starts empty.
		getImportAggregate( entity.getAggregate("faceProxies"), faces);	

		RoseObject neutralPlaneExportMap = entity.getObject("draftNeutralPlane");
		object neutralPlane = getImportObject(neutralPlaneExportMap);

		RoseObject draftAngleExportMap = entity.getObject("draftAngle");
		AngleParameter draftAngle = (AngleParameter) getImportObject(draftAngleExportMap);
		
		bool isDraftReversed = entity.getBoolean("isDraftReversed");
		
		com.renvonix.geometry.PlaneXYZ cachedNeutral = 
            (com.renvonix.geometry.PlaneXYZ) getImportObject(entity.getObject("neutralPlaneCache"));

		// The workspace is not stored in the entity; it is taken from the DesignWorkspace sponsor
		// at import time.
		DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
		FaceBasedDraftOperation result = new FaceBasedDraftOperation( sponsor.getCurrentImportWorkspace(), 
			faces, neutralPlane, draftAngle, isDraftReversed, cachedNeutral);
		
		return result;
	}

} // public sealed class FaceDraftOperationSponsor : DraftOperationSponsor
}
