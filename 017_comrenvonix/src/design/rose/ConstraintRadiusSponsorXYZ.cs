/*
 * Converts a radius constraint on 3D figures through ConstraintCircularSponsorXYZ. Export adds the
 * radius after the base export, and getCircularConstraint builds a new radius constraint from the
 * stored radius.
 */
using System;
using com.ms.vjsharp;
using java.lang;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.renvonix.constraint.server;
using com.renvonix.constraint;
namespace com.renvonix.design.rose
{
public sealed class ConstraintRadiusSponsorXYZ : ConstraintCircularSponsorXYZ
{

    public ConstraintRadiusSponsorXYZ(STEPConverter converter) : base(converter, Class.FromType(typeof(com.renvonix.constraint.IConstraintRadiusXYZ)), "ConstraintRadiusXYZ")
    {
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source);
        DCMConstraintRadiusXYZ constraint = (DCMConstraintRadiusXYZ)source;
        entity.putDouble(constraint.getRadius(), "radius");
    }

    public override DCMConstraintCircularXYZ getCircularConstraint(RoseObject entity)
    {
        // Only the radius is read here; the constraint is created with a null first argument and
        // no figures attached.
        double radius = entity.getDouble("radius");
        return new DCMConstraintRadiusXYZ(null, radius);
    }

}}
