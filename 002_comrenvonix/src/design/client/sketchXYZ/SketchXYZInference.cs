/*
 * Holds one inference found while sketching: a constraint type together with either a source
 * primitive, its representing figure and a snap point, or a reference figure and a help point. The
 * constructor used decides which of these fields are filled, and the others stay null; with the
 * empty constructor, the constraint type stays 0. Setters can fill or change the figure, snap
 * point, help point and constraint type later, but the source primitive and reference figure can
 * only be set at construction.
 */
namespace com.renvonix.design.client.sketchXYZ {
using System.Windows.Forms;
using System.Xml.Serialization;
#region Imports

using com.renvonix.constraint;
using com.renvonix.design.sketchXYZ;
using com.renvonix.geometry;

#endregion

public class SketchXYZInference {
    private int constraintType;
    private FigureXYZ representationFigure;
    private IFigurePrimitiveXYZ sourcePrimitive;
    private IReferenceFigureXYZ sourceReferenceFigure;
    private PointXYZ snapPoint;
    private PointXYZ helpPoint;

    public SketchXYZInference() {
        this.helpPoint = null;
    }

    public SketchXYZInference(IFigurePrimitiveXYZ sourcePrimitive, FigureXYZ representationFigure, 
            PointXYZ snapPoint, int constraintType) {
        this.helpPoint = null;
        this.representationFigure = representationFigure;
        this.constraintType = constraintType;
        this.sourcePrimitive = sourcePrimitive;
        this.snapPoint = snapPoint;
    }

    /// <summary>
    /// This form fills only the reference-figure fields, so getSourcePrimitive, getFigure and
    /// getSnapPoint return null for it.
    /// </summary>
    public SketchXYZInference(IReferenceFigureXYZ sourceReferenceFigure, PointXYZ helpPoint, int constraintType) {
        this.helpPoint = null;
        this.constraintType = constraintType;
        this.sourceReferenceFigure = sourceReferenceFigure;
        this.helpPoint = helpPoint;
    }

    public virtual int getConstraintType() {
        int result;
        result = constraintType;
        return result;
    }

    public virtual FigureXYZ getFigure() {
        FigureXYZ result;
        result = representationFigure;
        return result;
    }

    public virtual PointXYZ getHelpPoint() {
        PointXYZ result;
        result = helpPoint;
        return result;
    }

    public virtual PointXYZ getSnapPoint() {
        PointXYZ result;
        result = snapPoint;
        return result;
    }

    public virtual IFigurePrimitiveXYZ getSourcePrimitive() {
        IFigurePrimitiveXYZ result;
        result = sourcePrimitive;
        return result;
    }

    public virtual IReferenceFigureXYZ getSourceReferenceFigure() {
        IReferenceFigureXYZ result;
        result = sourceReferenceFigure;
        return result;
    }

    public virtual void setConstraintType(int constraintType) {
        this.constraintType = constraintType;
    }

    public virtual void setRepresentationFigure(FigureXYZ representationFigure) {
        this.representationFigure = representationFigure;
    }

    public virtual void setSnapPoint(PointXYZ point) {
        snapPoint = point;
    }

    public virtual void setHelpPoint(PointXYZ point) {
        helpPoint = point;
    }
}
}
