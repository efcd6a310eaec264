/*
 * Binds up to four reference figures to one ApplicationDimensionUV inside a
 * DimensionSystemAdapterUV context, whether used directly or as the engine behind
 * DCMConstraintMidPointUV. The primitiveConstrain overloads fill the figure slots in order, raise
 * each figure geometry's reference count and add the geometries to the dimension. primitiveRemove
 * removes the dimension if it is applied and lowers those counts again. The public constrain and
 * remove wrap these steps with the context's rememberConstraint and forgetConstraint.
 * primitiveSetHelpData turns per-geometry help data into help parameters or help points, and
 * internalReApply moves the dimension into a new context and hands back the figures after clearing
 * the slots.
 */
using com.renvonix.net;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
public sealed class DCMConstraintPairUV : com.renvonix.constraint.server.ConstraintPairUV,
    com.renvonix.constraint.IConstraintPairUV, IApplicationPairedDimensionUV, IDCM2Constants
{
    /// <summary>
    /// Created in the constructor from type and value; getStatus tolerates null, but the other
    /// members dereference it directly.
    /// </summary>
    private ApplicationDimensionUV dimension;
    /// <summary>
    /// Slots are filled in order by primitiveConstrain or preApplyReferenceFigures; unused slots
    /// stay null and are skipped by getReferenceFigures and primitiveRemove.
    /// </summary>
    private com.renvonix.constraint.server.ReferenceFigureUV refFigureA;
    private com.renvonix.constraint.server.ReferenceFigureUV refFigureB;
    private com.renvonix.constraint.server.ReferenceFigureUV refFigureC;
    private com.renvonix.constraint.server.ReferenceFigureUV refFigureD;
    /// <summary>
    /// Excluded from serialization, so after deserialization it stays null until internalReApply
    /// assigns a context.
    /// </summary>
    [System.NonSerialized]
    private DimensionSystemAdapterUV context;

    public DCMConstraintPairUV(
        DimensionSystemAdapterUV context, int type, double value)
    {
        this.context = context;
        this.dimension = new ApplicationDimensionUV(context, type, value);
    }

    public override Sequence getReferenceFigures()
    {
        // Null slots are skipped, so the result is compacted: with only A and C set, C ends up at
        // index 1.
        Sequence referenceFigures = new Array();
        if (refFigureA != null)
            referenceFigures.add(refFigureA);
        if (refFigureB != null)
            referenceFigures.add(refFigureB);
        if (refFigureC != null)
            referenceFigures.add(refFigureC);
        if (refFigureD != null)
            referenceFigures.add(refFigureD);
        return referenceFigures;
    }

    public override int getStatus()
    {
        // Reports 0 when no dimension exists; otherwise the dimension's own status is returned.
        return (dimension == null ? 0 : dimension.getStatus());
    }

    public override int getType()
    {
        return dimension.getType();
    }

    public override bool isApplied()
    {
        // The pair counts as applied while the dimension's reference is nonzero; primitiveRemove
        // uses this to decide whether dimension.remove is called.
        return (dimension.getReference() != 0);
    }

    public override bool matches(IReferenceFigureUV figureA, IReferenceFigureUV figureB)
    {
        com.renvonix.constraint.server.ReferenceFigureUV refFigureA =
            (com.renvonix.constraint.server.ReferenceFigureUV)
            Orb.getSingleton().narrow(figureA);
        com.renvonix.constraint.server.ReferenceFigureUV refFigureB =
            (com.renvonix.constraint.server.ReferenceFigureUV)
            Orb.getSingleton().narrow(figureB);
        // Order-insensitive within each pair of slots: the figures given as (B, A) also match
        // stored (A, B). Slots C and D are tried the same way. Comparison is by reference after
        // Orb narrowing.
        bool match = (
            (this.refFigureA == refFigureA && this.refFigureB == refFigureB)
            || (this.refFigureA == refFigureB && this.refFigureB == refFigureA)
            || (this.refFigureC == refFigureA && this.refFigureD == refFigureB)
            || (this.refFigureC == refFigureB && this.refFigureD == refFigureA));
        return match;
    }

    public override bool matches(IReferenceFigureUV figure)
    {
        com.renvonix.constraint.server.ReferenceFigureUV refFigure =
            (com.renvonix.constraint.server.ReferenceFigureUV)
            Orb.getSingleton().narrow(figure);
        // True if the narrowed figure is the identical object held in any of the four slots.
        bool match = (
            (this.refFigureA == refFigure)
            || (this.refFigureB == refFigure)
            || (this.refFigureC == refFigure)
            || (this.refFigureD == refFigure));
        return match;
    }

    public override int check(IReferenceFigureUV figureA, IReferenceFigureUV figureB)
    {
        com.renvonix.constraint.server.ReferenceFigureUV refFigureA =
            (com.renvonix.constraint.server.ReferenceFigureUV)
            Orb.getSingleton().narrow(figureA);
        com.renvonix.constraint.server.ReferenceFigureUV refFigureB =
            (com.renvonix.constraint.server.ReferenceFigureUV)
            Orb.getSingleton().narrow(figureB);
        ApplicationGeometryUV geometryA = ((IApplicationGeometryHolderUV)refFigureA).getGeometry();
        ApplicationGeometryUV geometryB = ((IApplicationGeometryHolderUV)refFigureB).getGeometry();
        // Reference counts are raised only around checkConstraint and restored afterwards; the two
        // trailing nulls fill the third and fourth geometry places.
        geometryA.addReference();
        geometryB.addReference();
        int status = context.checkConstraint
            (dimension, geometryA, geometryB, null, null);
        geometryA.removeReference();
        geometryB.removeReference();
        return status;
    }

    public override object getHelpData(IReferenceFigureUV figure)
    {
        return dimension.getHelpData(figure);
    }

    public override void constrain(
        com.renvonix.constraint.server.ReferenceFigureUV figureA,
        com.renvonix.constraint.server.ReferenceFigureUV figureB)
    {
        primitiveConstrain(figureA, figureB);
        // Figures are stored and the dimension added before the context records this constraint.
        context.rememberConstraint(this);
    }

    public override void constrain(Sequence refFigures)
    {
        // Exactly two entries are required; they become figures A and B in order.
        com.renvonix.utils.ErrorHandling.assert(refFigures.size() == 2);
        constrain(
            (com.renvonix.constraint.server.ReferenceFigureUV)refFigures.at(0),
            (com.renvonix.constraint.server.ReferenceFigureUV)refFigures.at(1));
    }

    public override ConstraintUV copy(ConstraintContextUV target)
    {
        // Only type and value are copied, so the new pair has no figures and no help data. The
        // target must be a DimensionSystemAdapterUV or the cast throws.
        ConstraintUV result = new DCMConstraintPairUV(
            (DimensionSystemAdapterUV)target,
            dimension.getType(),
            dimension.getValue());
        return result;
    }

    public override bool fixHelpParameter(IReferenceFigureUV refFigure)
    {
        return dimension.fixHelpParameter(refFigure);
    }

    public override ApplicationDimensionUV getDimension()
    {
        return dimension;
    }

    public Sequence getHelpData()
    {
        return dimension.getHelpData();
    }

    public override ConstraintContextUV getConstraintContext()
    {
        return context;
    }

    public void preApplyReferenceFigures(Sequence referenceFigures)
    {
        // Fills only as many leading slots as the sequence has entries and leaves the rest as they
        // were. It does no reference counting and does not touch the dimension; for example, a
        // two-entry sequence after a four-figure constrain keeps the old C and D.
        int size = referenceFigures.size();
        if (size >= 1)
            refFigureA =
                (com.renvonix.constraint.server.ReferenceFigureUV)referenceFigures.at(0);
        if (size >= 2)
            refFigureB =
                (com.renvonix.constraint.server.ReferenceFigureUV)referenceFigures.at(1);
        if (size >= 3)
            refFigureC =
                (com.renvonix.constraint.server.ReferenceFigureUV)referenceFigures.at(2);
        if (size >= 4)
            refFigureD =
                (com.renvonix.constraint.server.ReferenceFigureUV)referenceFigures.at(3);
    }

    public override void remove()
    {
        // The context forgets the constraint first, then the dimension is removed and the
        // references released.
        context.forgetConstraint(this);
        primitiveRemove();
    }

    public void setHelpData(Sequence helpData)
    {
        dimension.setHelpData(helpData);
    }

    public override void setHelpData(com.renvonix.constraint.server.ReferenceFigureUV refFigureA,
                              object helpDataA,
                              com.renvonix.constraint.server.ReferenceFigureUV refFigureB,
                              object helpDataB)
    {
        // A null figure yields a null geometry, which primitiveSetHelpData skips.
        ApplicationGeometryUV geometryA = (refFigureA == null
            ? null : ((IApplicationGeometryHolderUV)refFigureA).getGeometry());
        ApplicationGeometryUV geometryB = (refFigureB == null
            ? null : ((IApplicationGeometryHolderUV)refFigureB).getGeometry());
        primitiveSetHelpData(geometryA, helpDataA, geometryB, helpDataB);
    }

    public void setStatus(int oldStatus, int newStatus)
    {
        dimension.setStatus(oldStatus, newStatus);
    }

    public override bool unfixHelpParameter(IReferenceFigureUV refFigure)
    {
        return dimension.unfixHelpParameter(refFigure);
    }

    public void primitiveConstrain(
                 com.renvonix.constraint.server.ReferenceFigureUV figureA,
                 com.renvonix.constraint.server.ReferenceFigureUV figureB)
    {
        // Only slots A and B are assigned here; C and D keep whatever they held before.
        refFigureA = figureA;
        refFigureB = figureB;
        ApplicationGeometryUV geometryA = ((IApplicationGeometryHolderUV)refFigureA).getGeometry();
        ApplicationGeometryUV geometryB = ((IApplicationGeometryHolderUV)refFigureB).getGeometry();
        // Each geometry gains one reference here, balanced by primitiveRemove for every non-null
        // slot.
        geometryA.addReference();
        geometryB.addReference();
        dimension.add(geometryA, geometryB);
    }

    public void primitiveConstrain(
                 com.renvonix.constraint.server.ReferenceFigureUV figureA,
                 com.renvonix.constraint.server.ReferenceFigureUV figureB,
                 com.renvonix.constraint.server.ReferenceFigureUV figureC)
    {
        refFigureA = figureA;
        refFigureB = figureB;
        refFigureC = figureC;
        ApplicationGeometryUV geometryA = ((IApplicationGeometryHolderUV)refFigureA).getGeometry();
        ApplicationGeometryUV geometryB = ((IApplicationGeometryHolderUV)refFigureB).getGeometry();
        ApplicationGeometryUV geometryC = ((IApplicationGeometryHolderUV)refFigureC).getGeometry();
        geometryA.addReference();
        geometryB.addReference();
        geometryC.addReference();
        dimension.add(geometryA, geometryB, geometryC);
    }

    public void primitiveConstrain(
                 com.renvonix.constraint.server.ReferenceFigureUV figureA,
                 com.renvonix.constraint.server.ReferenceFigureUV figureB,
                 com.renvonix.constraint.server.ReferenceFigureUV figureC,
                 com.renvonix.constraint.server.ReferenceFigureUV figureD)
    {
        refFigureA = figureA;
        refFigureB = figureB;
        refFigureC = figureC;
        refFigureD = figureD;
        ApplicationGeometryUV geometryA = ((IApplicationGeometryHolderUV)refFigureA).getGeometry();
        ApplicationGeometryUV geometryB = ((IApplicationGeometryHolderUV)refFigureB).getGeometry();
        ApplicationGeometryUV geometryC = ((IApplicationGeometryHolderUV)refFigureC).getGeometry();
        ApplicationGeometryUV geometryD = ((IApplicationGeometryHolderUV)refFigureD).getGeometry();
        geometryA.addReference();
        geometryB.addReference();
        geometryC.addReference();
        geometryD.addReference();
        dimension.add(geometryA, geometryB, geometryC, geometryD);
    }

    public void primitiveRemove()
    {
        // The dimension is removed only if still applied; one reference is then released per
        // non-null slot, while the slots keep their figures.
        if (isApplied())
            dimension.remove();
        if (refFigureA != null)
            ((IApplicationGeometryHolderUV)refFigureA).getGeometry().removeReference();
        if (refFigureB != null)
            ((IApplicationGeometryHolderUV)refFigureB).getGeometry().removeReference();
        if (refFigureC != null)
            ((IApplicationGeometryHolderUV)refFigureC).getGeometry().removeReference();
        if (refFigureD != null)
            ((IApplicationGeometryHolderUV)refFigureD).getGeometry().removeReference();
    }

    public DimensionSystemAdapterUV getOwner()
    {
        return context;
    }

    public void primitiveSetHelpData(
            ApplicationGeometryUV g1, object hd1,
            ApplicationGeometryUV g2, object hd2)
    {
        // The bounded sequence is set from both geometries before any help data, so it stays in
        // place even if a later step throws.
        dimension.setBoundedSequence(g1, g2);
        try
        {
            if (g1 != null)
            {
                int type1 = g1.getType();
                // Type 5 geometries are cast to ApplicationBSplineCurveUV and take a help
                // parameter. A Pair supplies a java.lang.Double parameter and a java.lang.Boolean
                // fixed flag; a PointUV is projected to the nearest parameter and left unfixed;
                // anything else gives parameter 0, unfixed. Example: hd1 as Pair(0.25, true) calls
                // setHelpParameter(g1, 0.25, true).
                if (type1 == 5)
                {
                    ApplicationBSplineCurveUV bSplineCurve = (ApplicationBSplineCurveUV)g1;
                    double interval1 = 0;
                    bool fixed1 = false;
                    if (hd1 is Pair)
                    {
                        interval1 = ((java.lang.Double)((Pair)hd1).first).doubleValue();
                        fixed1 = ((java.lang.Boolean)((Pair)hd1).second).booleanValue();
                    }else if (hd1 is PointUV){
                        interval1 = bSplineCurve.getBSpline().parameterNearPoint((PointUV)hd1);
                    }
                    dimension.setHelpParameter(g1, interval1, fixed1);
                }else if (hd1 is PointUV){
                    // For types 2 and 3, a PointUV is stored as the help point; other types, or
                    // data that is not a point, add no help data for this geometry.
                    if (type1 == 2
                        || type1 == 3)
                    {
                        dimension.setHelpPoint(g1, (PointUV)hd1);
                    }
                }
            }
            if (g2 != null)
            {
                // The second geometry follows the same rules as the first.
                int type2 = g2.getType();
                if (type2 == 5)
                {
                    ApplicationBSplineCurveUV bSplineCurve = (ApplicationBSplineCurveUV)g2;
                    double interval2 = 0;
                    bool fixed2 = false;
                    if (hd2 is Pair)
                    {
                        interval2 = ((java.lang.Double)((Pair)hd2).first).doubleValue();
                        fixed2 = ((java.lang.Boolean)((Pair)hd2).second).booleanValue();
                    }else if (hd2 is PointUV){
                        interval2 = bSplineCurve.getBSpline().parameterNearPoint((PointUV)hd2);
                    }
                    dimension.setHelpParameter(g2, interval2, fixed2);
                }else if (hd2 is PointUV){
                    if (type2 == 2
                        || type2 == 3)
                    {
                        dimension.setHelpPoint(g2, (PointUV)hd2);
                    }
                }
            }
        }catch (System.Exception e){
            // Any failure, such as a Pair holding other element types, is logged and all help data
            // on the dimension is cleared, which also discards what was already set for the first
            // geometry.
            ApplicationContext.logException(
                com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            dimension.clearHelpData();
        }
    }

    public override Sequence internalReApply(ConstraintContextUV context)
    {
        // The context is reassigned before the dimension moves, so later calls on this pair use
        // the new context.
        this.context = (DimensionSystemAdapterUV)context;
        dimension.internalReApply(context);
        // Figures are captured before the slots are cleared, so the caller receives them and can
        // bind them again through constrain.
        Sequence refFigures = getReferenceFigures();
        this.refFigureA = null;
        this.refFigureB = null;
        this.refFigureC = null;
        this.refFigureD = null;
        return refFigures;
    }
}
}
