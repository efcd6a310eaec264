/*
 * Exports and imports a DesignAssociatedAxis, an axis tied to a geometry producer. The producer is
 * stored inside an AssociatedAxisProducer union whose branch name comes from the producer itself,
 * together with an isUnHealthy flag. Import reads back whichever branch was set and imports the
 * producer from it. It then builds the axis in the workspace currently being imported.
 */
using System;

using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.net;


namespace com.renvonix.design.rose {


public class DesignAssociatedAxisSponsor : DesignAxisSponsor
{
    private STEPConverter converter;
    
    public DesignAssociatedAxisSponsor(STEPConverter converter) 
        : base(converter, java.lang.Class.FromType(typeof(DesignAssociatedAxis)) ,("DesignAssociatedAxis"))
    {
        this.converter = converter;
    }
    
    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source); // exports name
        DesignAssociatedAxis axis = (DesignAssociatedAxis) source;
        
        RoseObject producerObject = converter.getRoseDesign().newInstance("AssociatedAxisProducer", null);

        IGeometryProducer producer = axis.getGeometryProducer();
		// The producer is narrowed through the Orb singleton to a ReferenceGeometryProducer. Its
		// getAttributeName then chooses the union branch, and the narrowed object is what gets
		// exported.
		ReferenceGeometryProducer producerR = (ReferenceGeometryProducer)Orb.getSingleton().narrow(producer);
        producerObject.putUnionObject(getExportObject(producerR), producerR.getAttributeName());

        entity.putObject(producerObject, "associatedAxisProducer");
        entity.putBoolean(axis.isUnHealthy(), "isUnHealthy");
    }

    
    public override DesignAxis importDesignAxis(RoseObject entity, String name, AxisXYZ axis)
    {
        DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
    	DesignWorkspace importWorkspace = designWorkspaceSponsor.getCurrentImportWorkspace();

        RoseObject producerObject = entity.getObject("associatedAxisProducer");
        // getAttribute returns the branch name written on export, so every producer type is read
        // back the same way.
        String unionAccessor = producerObject.getAttribute();
        RoseObject producerObjectData = producerObject.getObject(unionAccessor);
        IGeometryProducer producer = (IGeometryProducer)getImportObject(producerObjectData);

        bool isUnHealthy = entity.getBoolean("isUnHealthy");

        return new DesignAssociatedAxis(importWorkspace, name, axis, producer, isUnHealthy);

    }
}; // DesignAssociatedAxisSponsor
} // namespace com.renvonix.design.rose
