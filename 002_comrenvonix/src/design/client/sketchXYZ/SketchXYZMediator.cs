/*
 * Base mediator for sketch tools. It keeps the sketch context, commits only when the session's
 * sketch exists and has at least one normal primitive, and forwards selection calls to the
 * context. It also converts distances between display and model units, using factors read from the
 * context's unit options and its default distance format.
 */
namespace com.renvonix.design.client.sketchXYZ {
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
#region Imports

using com.renvonix.design.sketchXYZ;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;
#endregion

public abstract class SketchXYZMediator : Mediator {
    /// <summary>
    /// Shared interest-area keys, created once and used by all instances.
    /// </summary>
    public static readonly InterestArea SELECT_PRIMITIVE = new InterestArea("SELECT_PRIMITIVE");
    public static readonly InterestArea UPDATE = new InterestArea("UPDATE");
    private SketchXYZContext context;

    public SketchXYZMediator(SketchXYZContext context) : base(context.getMediatorContext()) {
        this.context = context;
    }

    public override bool canCommit() {
        bool result;
        result = isSketchValid();
        return result;
    }

    public virtual void clearSelectedItems() {
        context.clearSelection();
    }

    /// <summary>
    /// Multiplies by the current display conversion factor, the inverse of
    /// modelToDisplayDistanceUnits: with a factor of 10, a display value of 2 becomes 20, and 20
    /// converts back to 2.
    /// </summary>
    public double displayToModelDistanceUnits(double displayValue) {
        double result;
        result = displayValue * getContext().getUnitOptions().getCurrentDistanceFactory()
                .getCurrentDisplayUnitConversionFactor();
        return result;
    }

    public virtual SketchXYZContext getContext() {
        SketchXYZContext result;
        result = context;
        return result;
    }

    /// <summary>
    /// Builds a new composite on each call, holding each selected primitive's figure in the order
    /// the selection container yields them; an empty selection gives an empty composite.
    /// </summary>
    public virtual CompositeFigureXYZ getFigureForSelectedPrimitives() {
        CompositeFigureXYZ result;
        result = new CompositeFigureXYZ();
        ForwardIterator selectedPrimitivesEnumeration;
        selectedPrimitivesEnumeration = getContext().getSelectedPrimitives().start();
        while (!selectedPrimitivesEnumeration.atEnd()) {
            result.addFigure(((IPrimitiveXYZ)selectedPrimitivesEnumeration.nextElement())
                    .getFigure());
        }
        return result;
    }

    /// <summary>
    /// Product of the current model conversion factor and the default format's conversion factor;
    /// for example, factors of 2 and 5 give 10.
    /// </summary>
    public double getModelUnitAdjustmentFactor() {
        double result;
        result = context.getUnitOptions().getCurrentDistanceFactory().getCurrentModelUnitConversionFactor()
                * context.getDefaultDistanceFormat().getConversionFactor();
        return result;
    }

    /// <summary>
    /// Reads only the default distance format, not the current distance factory used by the two
    /// distance conversions: it divides the display factor by the model factor, so 10 over 2 gives
    /// 5.
    /// </summary>
    public double getDisplayToModelUnitConversionFactor() {
        double result;
        double modelUnitConversionFactor;
        double displayUnitConversionFactor;
        modelUnitConversionFactor = context.getDefaultDistanceFormat().getConversionFactor();
        displayUnitConversionFactor = context.getDefaultDistanceFormat().getDisplayUnitConversionFactor();
        double conversionFactor;
        conversionFactor = displayUnitConversionFactor / modelUnitConversionFactor;
        double retval;
        retval = conversionFactor;
        result = retval;
        return result;
    }

    public virtual ISketchXYZSession getSession() {
        ISketchXYZSession result;
        result = context.getSession();
        return result;
    }

    public virtual bool isSketchValid() {
        bool result;
        result = context.getSession().getSketch() != null && context.getSession().getSketch()
                .countNormalPrimitives() > 0;
        return result;
    }

    public double modelToDisplayDistanceUnits(double modelValue) {
        double result;
        result = modelValue / context.getUnitOptions().getCurrentDistanceFactory()
                .getCurrentDisplayUnitConversionFactor();
        return result;
    }

    /// <summary>
    /// An empty container clears the selection; any other argument is passed on to the context with
    /// the flag set to true.
    /// </summary>
    public virtual void selectAll(com.fenvovio.jgl.Container objects) {
        if (objects != null && objects.isEmpty()) {
            context.clearSelection();
        } else {
            context.selectAll(objects, true);
        }
    }

    public virtual Sequence getSelectedPrimitives() {
        Sequence result;
        result = context.getSelectedPrimitives();
        return result;
    }
}
}
