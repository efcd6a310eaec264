/*
 * Shared base for 3D constraint conversions, parallel to the 2D one. exportObject writes
 * ReferenceFigureXYZ figures under "geometries" and the context from getContext under
 * "constraintContext". getImportReferenceFigures reads the geometries back into a new sequence,
 * and writeChiralityHelpData stores the first two help-data entries.
 */
using com.ms.vjsharp;
using java.lang;
using com.renvonix.constraint.server;
using HelpDataXYZ = com.renvonix.dcm.ApplicationDimensionXYZ.HelpDataXYZ;
using com.renvonix.rose;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
public abstract class ConstraintSponsorXYZ : ConversionSponsor
{

    public ConstraintSponsorXYZ(STEPConverter converter, Class sponsorClass, string entityName) : base(converter, sponsorClass, entityName)
    {
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        ConstraintXYZ constraint = (ConstraintXYZ)source;
        entity.putAggregate(newExportAggregate("ReferenceFigureXYZ", constraint.getReferenceFigures()), "geometries");
        entity.putObject(getExportObject(constraint.getContext()), "constraintContext");
    }

    public virtual Sequence getImportReferenceFigures(RoseObject entity)
    {
        Sequence referenceFigures = new Array();
        getImportAggregate(entity.getAggregate("geometries"), referenceFigures);
        return referenceFigures;
    }

    public virtual void writeChiralityHelpData(RoseObject entity, Sequence helpData)
    {
        // Entries must be HelpDataXYZ, and there must be at least two; index 0 is stored as
        // "startHelpData" and index 1 as "endHelpData", the order importers rebuild.
        HelpDataXYZ helpData1 = (HelpDataXYZ)helpData.at(0);
        HelpDataXYZ helpData2 = (HelpDataXYZ)helpData.at(1);
        entity.putObject(getExportObject(helpData1), "startHelpData");
        entity.putObject(getExportObject(helpData2), "endHelpData");
    }

}}
