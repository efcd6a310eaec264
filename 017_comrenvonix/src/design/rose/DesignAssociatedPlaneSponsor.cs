/*
 * Exports and imports a DesignAssociatedPlane, a plane tied to a geometry producer. The base class
 * handles the name and plane values. This sponsor adds an AssociatedPlaneProducer union holding
 * the producer under a branch chosen by the producer, plus an isUnHealthy flag. Import reads back
 * whichever branch was set, imports the producer and builds the plane in the workspace currently
 * being imported.
 */
using System;

using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.net;

    
namespace com.renvonix.design.rose {

public class DesignAssociatedPlaneSponsor : DesignPlaneSponsor
{
    private STEPConverter converter;

    public DesignAssociatedPlaneSponsor(STEPConverter converter) 
        : base(converter, java.lang.Class.FromType(typeof(DesignAssociatedPlane)) ,("DesignAssociatedPlane"))
    {
        this.converter = converter;
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source); // exports name, and plane values
        DesignAssociatedPlane plane = (DesignAssociatedPlane) source;
        
        RoseObject producerObject = converter.getRoseDesign().newInstance("AssociatedPlaneProducer", null);

        IGeometryProducer producer = plane.getGeometryProducer();
		// Only the branch name comes from the narrowed producer; the object exported into the
		// union is the producer as returned by getGeometryProducer.
		ReferenceGeometryProducer producerR = (ReferenceGeometryProducer)Orb.getSingleton().narrow(producer);
        producerObject.putUnionObject(getExportObject(producer), producerR.getAttributeName());
        
        entity.putObject(producerObject, "associatedPlaneProducer");
        entity.putBoolean(plane.isUnHealthy(), "isUnHealthy");
    }

	public override DesignPlane importDesignPlane(RoseObject entity, String name, PlaneXYZ plane)
    {
    	DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
    	DesignWorkspace importWorkspace = designWorkspaceSponsor.getCurrentImportWorkspace();

        RoseObject producerObject = entity.getObject("associatedPlaneProducer");
        // getAttribute gives the branch chosen on export, so the producer is read without knowing
        // its type in advance.
        String unionAccessor = producerObject.getAttribute();
        RoseObject producerObjectData = producerObject.getObject(unionAccessor);
        IGeometryProducer producer = (IGeometryProducer)getImportObject(producerObjectData);
        
        // The health flag round-trips unchanged and is handed to the new plane.
        bool isUnHealthy = entity.getBoolean("isUnHealthy");

        return new DesignAssociatedPlane(importWorkspace, name, plane, producer, isUnHealthy);
    }
}; // DesignAssociatedPlaneSponsor
} // namespace com.renvonix.design.rose
