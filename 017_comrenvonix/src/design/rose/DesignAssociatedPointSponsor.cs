/*
 * Exports and imports a DesignAssociatedPoint, a point tied to a geometry producer. The base class
 * handles the name and point values. This sponsor adds an AssociatedPointProducer union holding
 * the producer under a branch chosen by the producer, plus an isUnHealthy flag. Import reads back
 * whichever branch was set, imports the producer and builds the point in the workspace currently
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


public class DesignAssociatedPointSponsor : DesignPointSponsor
{
    private STEPConverter converter;

    public DesignAssociatedPointSponsor(STEPConverter converter)
        : base(converter, java.lang.Class.FromType(typeof(DesignAssociatedPoint)) ,("DesignAssociatedPoint"))
    { 
        this.converter = converter; 
    }
    
    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source); // exports name, & point values
        DesignAssociatedPoint point = (DesignAssociatedPoint) source;
        
        RoseObject producerObject = converter.getRoseDesign().newInstance("AssociatedPointProducer", null);

        IGeometryProducer producer = point.getGeometryProducer();
		// The narrowed producer supplies only the union branch name; the object exported is the
		// producer as returned by getGeometryProducer.
		ReferenceGeometryProducer producerR = (ReferenceGeometryProducer)Orb.getSingleton().narrow(producer);
        producerObject.putUnionObject(getExportObject(producer), producerR.getAttributeName());
        
        entity.putObject(producerObject, "associatedPointProducer");
        entity.putBoolean(point.isUnHealthy(), "isUnHealthy");
    }

	public override DesignPoint importDesignPoint(RoseObject entity, String name, PointXYZ point)
    {
    	DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
    	DesignWorkspace importWorkspace = designWorkspaceSponsor.getCurrentImportWorkspace();

        RoseObject producerObject = entity.getObject("associatedPointProducer");
        // getAttribute returns the branch written on export, so every producer type is read back
        // the same way.
        String unionAccessor = producerObject.getAttribute();
        RoseObject producerObjectData = producerObject.getObject(unionAccessor);
        IGeometryProducer producer = (IGeometryProducer)getImportObject(producerObjectData);

        bool isUnHealthy = entity.getBoolean("isUnHealthy");

        // The point geometry comes before the name in this constructor's arguments, unlike the
        // axis and plane sponsors.
        return new DesignAssociatedPoint(importWorkspace, point, name, producer, isUnHealthy);
    }
}; // DesignAssociatedPointSponsor
} // namespace com.renvonix.design.rose
