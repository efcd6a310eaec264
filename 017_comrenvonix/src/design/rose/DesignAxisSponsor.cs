/*
 * Shared export and import for design axes. Export writes the name, the axis geometry and the
 * visible state. Import reads the name and geometry back, lets the subclass build the concrete
 * axis through importDesignAxis, then applies the stored visibility.
 */
using System;


using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;


namespace com.renvonix.design.rose {


public abstract class DesignAxisSponsor : DesignReferenceGeometrySponsor
{
    public abstract DesignAxis importDesignAxis(RoseObject entity, String name, AxisXYZ axis);

    public DesignAxisSponsor(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName)
		: base(converter, sponsorClass, entityName)
    { /* boilerplate */ }

    
    public override void exportObject(RoseObject entity, System.Object source)
    {
        DesignAxis axis = (DesignAxis) source;
        entity.putString(axis.getName(), "name");
        entity.putObject(getExportObject(axis.getAxis()), "axis");
        exportVisibileState(entity, source);
    }
    
    
    /// <summary>
    /// Sealed, so every subclass goes through the same steps: the name is decoded with the
    /// workspace codepage and visibility is restored afterwards. Subclasses only supply
    /// importDesignAxis.
    /// </summary>
    public sealed override System.Object importObject(RoseObject entity)
    {
        DesignAxis axis = importDesignAxis(
                   entity, 
                   entity.getString("name", getWorkspaceCodepage()), 
                   (AxisXYZ)getImportObject(entity.getObject("axis"))
               );
        setVisibility(axis, entity);
        return axis;
    }
}; // DesignAxisSponsor
} // namespace com.renvonix.design.rose
