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

/// <summary>
/// Base for tools that intersect two sketch primitives; the pair is stored by setTarget and may be
/// null until it is called.
/// </summary>
public abstract class SketchXYZIntersectionMediator : SketchXYZMediator {
    private DomainFinder domainFinder;
    private IFigurePrimitiveXYZ sourcePrimitive;
    private IFigurePrimitiveXYZ targetPrimitive;

    public /*internal*/ SketchXYZIntersectionMediator(SketchXYZContext context) : base(context) {
        this.domainFinder = new DomainFinder();
    }

    /// <summary>
    /// Stores both primitives as given; no check that they differ or are non-null.
    /// </summary>
    public virtual void setTarget(IFigurePrimitiveXYZ source, IFigurePrimitiveXYZ target) {
        this.sourcePrimitive = source;
        this.targetPrimitive = target;
    }
}
}
