/*
 * Converts a 3D tangent-continuous constraint built from two pair constraints, one coincident and
 * one tangent or parallel. Export writes the base geometries and context plus both pairs as nested
 * objects. Import rebuilds only the two pairs and passes them to the constructor.
 */
using System;
using com.ms.vjsharp;
using java.lang;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
public sealed class ConstraintTangentContinuousSponsorXYZ : ConstraintSponsorXYZ
{

    public ConstraintTangentContinuousSponsorXYZ(STEPConverter converter) : base(converter, Class.FromType(typeof(com.renvonix.constraint.server.ConstraintTangentContinuousXYZ)), "ConstraintTangentContinuousXYZ")
    {
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source);
        DCMConstraintTangentContinuousXYZ constraint = (DCMConstraintTangentContinuousXYZ)source;
        entity.putObject(getExportObject(constraint.getCoincidentPair()), "coincidentPair");
        entity.putObject(getExportObject(constraint.getTangentOrParallelPair()), "tangentPair");
    }

    public override System.Object importObject(RoseObject entity)
    {
        // Each stored pair is turned back into an object by getImportObject and cast to
        // DCMConstraintPairXYZ; any other type would throw here.
        DCMConstraintPairXYZ pair1 = (DCMConstraintPairXYZ)getImportObject(entity.getObject("coincidentPair"));
        DCMConstraintPairXYZ pair2 = (DCMConstraintPairXYZ)getImportObject(entity.getObject("tangentPair"));
        return new DCMConstraintTangentContinuousXYZ(pair1, pair2);
    }

}}
