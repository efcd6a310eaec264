/*
 * Base for sketch mediators that act on a pair of primitives. setTarget records a source and a
 * target, and findFilletIntersectionPoints widens both figures before asking the shared calculator
 * for their intersections. setTarget must be called first, because the search reads both
 * primitives directly.
 */
namespace com.renvonix.design.client.sketchXYZ {
using System.Windows.Forms;
using System.Xml.Serialization;
#region Imports

using com.renvonix.design.sketchXYZ;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;
#endregion

public abstract class SketchXYZIntersectionMediator : SketchXYZMediator {
    private DomainFinder domainFinder;
    private IFigurePrimitiveXYZ sourcePrimitive;
    private IFigurePrimitiveXYZ targetPrimitive;

    public /*internal*/ SketchXYZIntersectionMediator(SketchXYZContext context) : base(context) {
        this.domainFinder = new DomainFinder();
    }

    public virtual void setTarget(IFigurePrimitiveXYZ source, IFigurePrimitiveXYZ target) {
        this.sourcePrimitive = source;
        this.targetPrimitive = target;
    }

    /// <summary>
    /// As in the 2D fillet: arcs widen to their full circle or ellipse, and lines to the axis of
    /// their reference figure; a line without one gives no intersections, as does a missing figure.
    /// </summary>
    public virtual IntersectionHolderXYZ findFilletIntersectionPoints() {
        object first = this.sourcePrimitive.getFigure();
        object second = this.targetPrimitive.getFigure();
        if (first is CircularArcXYZ) first = ((CircularArcXYZ) first).asCircle();
        else if (first is EllipticalArcXYZ) first = ((EllipticalArcXYZ) first).asEllipse();
        if (second is CircularArcXYZ) second = ((CircularArcXYZ) second).asCircle();
        else if (second is EllipticalArcXYZ) second = ((EllipticalArcXYZ) second).asEllipse();
        // Replacing a line requires its primary reference figure to be an IReferenceAxisXYZ, and
        // the cast is unchecked. Arcs were already widened above, so only figures that started as
        // lines reach this test.
        if (first is LineXYZ) first = (this.sourcePrimitive.getPrimaryReferenceFigure() == null) ? null : ((com.renvonix.constraint.IReferenceAxisXYZ) this.sourcePrimitive.getPrimaryReferenceFigure()).getAxis();
        if (second is LineXYZ) second = (this.targetPrimitive.getPrimaryReferenceFigure() == null) ? null : ((com.renvonix.constraint.IReferenceAxisXYZ) this.targetPrimitive.getPrimaryReferenceFigure()).getAxis();
        // A null on either side returns an empty holder at once, without calling the calculator.
        return (first == null || second == null) ? new IntersectionHolderXYZ() : CalculatorXYZ.getSingleton().findIntersectionPoints(first, second);
    }
}
}
