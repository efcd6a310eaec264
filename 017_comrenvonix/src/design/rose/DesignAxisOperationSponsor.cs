/*
 * Saves a DesignAxisOperation as its base operation data plus a reference to its axis. On import
 * it rebuilds the operation from that axis alone.
 */
using System;

using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.design.ops;
using com.renvonix.design.server;


namespace com.renvonix.design.rose {


public sealed class DesignAxisOperationSponsor : DesignOperationSponsor
{
    public DesignAxisOperationSponsor(STEPConverter converter) 
        : base(converter, java.lang.Class.FromType(typeof(DesignAxisOperation)), ("DesignAxisOperation"))
    { /* boilerplate */ }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source);

        DesignAxisOperation axisOp = (DesignAxisOperation) source;
        entity.putObject(getExportObject(axisOp.getAxis()), "axis");
    }

    
    public override DesignOperation newImportDesignOperation(RoseObject entity)
    {
		// The axis is read back under the same "axis" attribute written by exportObject.
		DesignAxis	axis = (DesignAxis)getImportObject(entity.getObject("axis"));
		return new DesignAxisOperation(axis);
    }
}; // DesignAxisOperationSponsor
} // namespace com.renvonix.design.rose
