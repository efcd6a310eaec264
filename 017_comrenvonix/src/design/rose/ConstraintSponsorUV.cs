/*
 * Shared base for 2D constraint conversions; subclasses call its exportObject first and then add
 * their own fields. exportObject writes the figures as a ReferenceFigureUV aggregate under
 * "geometries" and the context under "constraintContext". getImportReferenceFigures reads that
 * aggregate back, and writeChiralityHelpData stores two help-data entries.
 */
using com.ms.vjsharp;
using java.lang;
using com.renvonix.rose;
using com.renvonix.constraint.server;
using HelpData = com.renvonix.dcm.ApplicationDimensionUV.HelpData;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
public abstract class ConstraintSponsorUV : ConversionSponsor
{

    public ConstraintSponsorUV(STEPConverter converter, Class sponsorClass, string entityName) : base(converter, sponsorClass, entityName)
    {
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        ConstraintUV constraint = (ConstraintUV)source;
        entity.putAggregate(newExportAggregate("ReferenceFigureUV", constraint.getReferenceFigures()), "geometries");
        entity.putObject(getExportObject(constraint.getConstraintContext()), "constraintContext");
    }

    public virtual Sequence getImportReferenceFigures(RoseObject entity)
    {
        // A fresh sequence is filled from the "geometries" aggregate on each call, so every import
        // gets its own list.
        Sequence referenceFigures = new Array();
        getImportAggregate(entity.getAggregate("geometries"), referenceFigures);
        return referenceFigures;
    }

    public virtual void writeChiralityHelpData(RoseObject entity, Sequence helpData)
    {
        // The sequence needs at least two entries; entry 0 becomes "startHelpData" and entry 1
        // "endHelpData", which importers read back in that order.
        HelpData helpData1 = (HelpData)helpData.at(0);
        HelpData helpData2 = (HelpData)helpData.at(1);
        entity.putObject(getExportObject(helpData1), "startHelpData");
        entity.putObject(getExportObject(helpData2), "endHelpData");
    }

}}
