/*
 * Converts a 3D planar angle constraint made of three pair constraints: two coincident pairs and
 * one angle pair. Export writes each pair as a nested object plus an integer angle status. Import
 * rebuilds the three pairs the same way and passes them, with the status, to the constructor.
 */
using System;
using com.ms.vjsharp;
using java.lang;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
public sealed class ConstraintPlanarAngleSponsorXYZ : ConstraintSponsorXYZ
{

    public ConstraintPlanarAngleSponsorXYZ(STEPConverter converter) : base(converter, Class.FromType(typeof(com.renvonix.constraint.server.ConstraintPlanarAngleXYZ)), "ConstraintPlanarAngleXYZ")
    {
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        // Base exportObject is not called; the geometries and context are written here directly,
        // in the same form ConstraintSponsorXYZ uses.
        DCMConstraintPlanarAngleXYZ constraint = (DCMConstraintPlanarAngleXYZ)source;
        entity.putAggregate(newExportAggregate("ReferenceFigureXYZ", constraint.getReferenceFigures()), "geometries");
        entity.putObject(getExportObject(constraint.getContext()), "constraintContext");
        entity.putObject(getExportObject(constraint.getCoincidentPair1()), "coincidentPair1");
        entity.putObject(getExportObject(constraint.getCoincidentPair2()), "coincidentPair2");
        entity.putObject(getExportObject(constraint.getAnglePair()), "anglePair");
        entity.putInteger(constraint.getAngleStatus(), "angleStatus");
    }

    public override System.Object importObject(RoseObject entity)
    {
        // Import reads neither the geometries nor the context; the object depends only on the
        // three pairs and the status.
        DCMConstraintPairXYZ pair1 = (DCMConstraintPairXYZ)getImportObject(entity.getObject("coincidentPair1"));
        DCMConstraintPairXYZ pair2 = (DCMConstraintPairXYZ)getImportObject(entity.getObject("coincidentPair2"));
        DCMConstraintPairXYZ anglePair = (DCMConstraintPairXYZ)getImportObject(entity.getObject("anglePair"));
        int status = entity.getInteger("angleStatus");
        return new DCMConstraintPlanarAngleXYZ(pair1, pair2, anglePair, status);
    }

}}
