/*
 * Writes a DesignAnglePlane to a STEP entity and rebuilds it on import. Export adds three
 * references after the base fields: planeProxy, axisProxy and angle. Import reads the same three
 * attribute names back. It passes them, with the name and plane geometry handed in by the caller,
 * to a new DesignAnglePlane in the workspace currently being imported.
 */
using System;
using com.renvonix.rose;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;

namespace com.renvonix.design.rose {


public sealed class DesignAnglePlaneSponsor : DesignPlaneSponsor
{
    public DesignAnglePlaneSponsor(STEPConverter converter) 
        : base(converter, java.lang.Class.FromType(typeof(DesignAnglePlane)), ("DesignAnglePlane"))
    { /* boilerplate */ }


    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source); // exports name
        DesignAnglePlane anglePlane = (DesignAnglePlane) source;
        // The attribute names written here must match the ones read in importDesignPlane, or
        // import finds a missing or wrong object.
        entity.putObject(getExportObject(anglePlane.getPlaneProxy()),"planeProxy");
        entity.putObject(getExportObject(anglePlane.getAxisProxy()),"axisProxy");
        entity.putObject(getExportObject(anglePlane.getAngle()),"angle");
    }

    
    public override DesignPlane importDesignPlane(RoseObject entity, String name, PlaneXYZ plane)
    {
        // The workspace comes from the DesignWorkspace sponsor's current import state, not from
        // the entity itself.
        DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
    	DesignWorkspace importWorkspace = designWorkspaceSponsor.getCurrentImportWorkspace();

    	OperationTargetProxy planeTarget = (OperationTargetProxy)getImportObject(entity.getObject("planeProxy"));
        OperationTargetProxy axisTarget =  (OperationTargetProxy)getImportObject(entity.getObject("axisProxy"));
        AngleParameter angle = (AngleParameter)getImportObject(entity.getObject("angle"));

        return new DesignAnglePlane(importWorkspace, plane, planeTarget, axisTarget, angle, name);

    }
}; // DesignAnglePlaneSponsor
} // namespace com.renvonix.design.rose
