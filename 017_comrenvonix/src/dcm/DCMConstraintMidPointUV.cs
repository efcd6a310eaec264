/*
 * Implements a three-figure constraint by handing almost every query and operation to a
 * DCMConstraintPairUV built with type 14 and value 0. That pair holds the dimension, the figure
 * slots and the owning DimensionSystemAdapterUV. Applying goes through constrain, where the pair
 * stores the figures and adds the dimension before the owner records this object; remove undoes
 * the steps in reverse order. The three-figure match and check narrow each IReferenceFigureUV
 * through the Orb singleton, then compare it with, or evaluate it against, the pair's stored
 * figures. The two-figure form of constrain is passed to the owner's invalidInvocation.
 */
using com.renvonix.net;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.fenvovio.jgl;

namespace com.renvonix.dcm
{
public class DCMConstraintMidPointUV : com.renvonix.constraint.server.ConstraintMidPointUV,
    com.renvonix.constraint.IConstraintMidPointUV, IDCM2Constants
{
    /// <summary>
    /// Holds all state, since this class keeps none of its own: figures, status, help data,
    /// dimension and owning context all live here.
    /// </summary>
    private DCMConstraintPairUV pair;

    public DCMConstraintMidPointUV(DimensionSystemAdapterUV context)
    {
        // Type 14 and value 0 go to the pair's dimension, and getType below returns the same 14,
        // so the two must be changed together.
        pair = new DCMConstraintPairUV(
            context, 14, 0);
    }

    public override Sequence getReferenceFigures()
    {
        return pair.getReferenceFigures();
    }

    public override int getStatus()
    {
        return pair.getStatus();
    }

    public override int getType()
    {
        return 14;
    }

    public override bool isApplied()
    {
        return pair.isApplied();
    }

    public override bool matches(IReferenceFigureUV figureA, IReferenceFigureUV figureB)
    {
        return pair.matches(figureA, figureB);
    }

    public override bool matches(IReferenceFigureUV figureA,
                          IReferenceFigureUV figureB,
                          IReferenceFigureUV figureC)
    {
        com.renvonix.constraint.server.ReferenceFigureUV refFigureA =
            (com.renvonix.constraint.server.ReferenceFigureUV)
            Orb.getSingleton().narrow(figureA);
        com.renvonix.constraint.server.ReferenceFigureUV refFigureB =
            (com.renvonix.constraint.server.ReferenceFigureUV)
            Orb.getSingleton().narrow(figureB);
        com.renvonix.constraint.server.ReferenceFigureUV refFigureC =
            (com.renvonix.constraint.server.ReferenceFigureUV)
            Orb.getSingleton().narrow(figureC);
        Sequence refFigures = pair.getReferenceFigures();
        // Order-sensitive: the figures match only if each sits at the same position as stored,
        // compared by reference after narrowing, so swapping A and B gives false, unlike the
        // pair's two-figure match. A stored set of any size other than 3 never matches.
        bool match = (refFigures.size() == 3
            && refFigureA == refFigures.at(0)
            && refFigureB == refFigures.at(1)
            && refFigureC == refFigures.at(2));
        return match;
    }

    public override bool matches(IReferenceFigureUV figure)
    {
        return pair.matches(figure);
    }

    public virtual void setHelpData(Sequence helpData)
    {
        pair.setHelpData(helpData);
    }

    public override int check(IReferenceFigureUV figureA, IReferenceFigureUV figureB)
    {
        java.lang.System.@out.println("check for pattern constraint is not implemented yet.");
        return -1;
    }

    public override int check(IReferenceFigureUV figureA,
                    IReferenceFigureUV figureB,
                    IReferenceFigureUV figureC)
    {
        com.renvonix.constraint.server.ReferenceFigureUV refFigureA =
            (com.renvonix.constraint.server.ReferenceFigureUV)
            Orb.getSingleton().narrow(figureA);
        com.renvonix.constraint.server.ReferenceFigureUV refFigureB =
            (com.renvonix.constraint.server.ReferenceFigureUV)
            Orb.getSingleton().narrow(figureB);
        com.renvonix.constraint.server.ReferenceFigureUV refFigureC =
            (com.renvonix.constraint.server.ReferenceFigureUV)
            Orb.getSingleton().narrow(figureC);
        ApplicationGeometryUV geometryA = ((IApplicationGeometryHolderUV)refFigureA).getGeometry();
        ApplicationGeometryUV geometryB = ((IApplicationGeometryHolderUV)refFigureB).getGeometry();
        ApplicationGeometryUV geometryC = ((IApplicationGeometryHolderUV)refFigureC).getGeometry();
        // Each geometry's reference count is raised only around checkConstraint and lowered right
        // after, leaving the counts as they were; the trailing null fills the unused fourth
        // geometry place.
        geometryA.addReference();
        geometryB.addReference();
        geometryC.addReference();
        int dimStatus = pair.getOwner().checkConstraint
            (pair.getDimension(), geometryA, geometryB, geometryC, null);
        geometryA.removeReference();
        geometryB.removeReference();
        geometryC.removeReference();
        return dimStatus;
    }

    public override object getHelpData(IReferenceFigureUV figure)
    {
        return pair.getHelpData(figure);
    }

    public virtual void constrain(com.renvonix.constraint.server.ReferenceFigureUV figureA,
                          com.renvonix.constraint.server.ReferenceFigureUV figureB)
    {
        // The two-figure form stores nothing and leaves the dimension untouched; it passes the
        // call to the owner's invalidInvocation.
        pair.getOwner().invalidInvocation();
    }

    public override void constrain(com.renvonix.constraint.server.ReferenceFigureUV figureA,
                          com.renvonix.constraint.server.ReferenceFigureUV figureB,
                          com.renvonix.constraint.server.ReferenceFigureUV midPoint)
    {
        // Figures are stored and the dimension added before the owner records this constraint, so
        // the owner only learns of it once it is applied.
        pair.primitiveConstrain(figureA, figureB, midPoint);
        pair.getOwner().rememberConstraint(this);
    }

    public override void constrain(Sequence refFigures)
    {
        // The sequence form needs exactly three entries, taken in order as the two end figures and
        // the point.
        com.renvonix.utils.ErrorHandling.assert(refFigures.size() == 3);
        constrain(
            (com.renvonix.constraint.server.ReferenceFigureUV)refFigures.at(0),
            (com.renvonix.constraint.server.ReferenceFigureUV)refFigures.at(1),
            (com.renvonix.constraint.server.ReferenceFigureUV)refFigures.at(2));
    }

    public override ConstraintUV copy(ConstraintContextUV target)
    {
        // Returns a fresh constraint from the target context; no figures and no help data are
        // carried across.
        return target.newMidPointConstraint();
    }

    public override ConstraintContextUV getConstraintContext()
    {
        return pair.getConstraintContext();
    }

    public override ApplicationDimensionUV getDimension()
    {
        return pair.getDimension();
    }

    public virtual Sequence getHelpData()
    {
        return pair.getHelpData();
    }

    public virtual void preApplyReferenceFigures(Sequence referenceFigures)
    {
        pair.preApplyReferenceFigures(referenceFigures);
    }

    public override void remove()
    {
        // Reverse of constrain: the owner drops this constraint before the pair removes the
        // dimension and releases the geometry references.
        pair.getOwner().forgetConstraint(this);
        pair.primitiveRemove();
    }

    public override Sequence internalReApply(ConstraintContextUV context)
    {
        // Returns the figures that were stored; the pair clears its slots, so the caller must
        // constrain again to bind them.
        return pair.internalReApply(context);
    }
}
}
