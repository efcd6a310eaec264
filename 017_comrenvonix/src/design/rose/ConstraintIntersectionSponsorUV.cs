/*
 * Converts an intersection constraint between 2D figures. With no exportObject override, export
 * writes only the geometries and context from ConstraintSponsorUV, and import restores just the
 * reference figures, with no help data.
 */
using System;
using com.ms.vjsharp;
using java.lang;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
public sealed class ConstraintIntersectionSponsorUV : ConstraintSponsorUV
{

    public ConstraintIntersectionSponsorUV(STEPConverter converter) : base(converter, Class.FromType(typeof(com.renvonix.constraint.server.ConstraintIntersectionUV)), "ConstraintIntersectionUV")
    {
    }

    public override System.Object importObject(RoseObject entity)
    {
        DCMConstraintIntersectionUV c = new DCMConstraintIntersectionUV(null);
        c.preApplyReferenceFigures(getImportReferenceFigures(entity));
        return c;
    }

}}
