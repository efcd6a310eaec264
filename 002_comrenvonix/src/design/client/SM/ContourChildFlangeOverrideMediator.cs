/*
 * Extends the contour flange mediator to edit one further flange operation, set through
 * setCurrentChildFlangeOperationForEdit, whose bend radius and name can be changed on their own.
 * The radius is either overridden with a number or tied to the inherited bend radius by setting
 * its value to that parameter's name, which isCurrentFlangeRadiusOverridden reads back from the
 * equation. The edited name is held apart and pushed into the matching flange data only in
 * updateFlangeInfo. The operation must be set before onActivate, which reads its name.
 */
namespace com.renvonix.design.client.SM {
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
#region Imports

using com.renvonix.design.SM;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;

#endregion

public class ContourChildFlangeOverrideMediator : ContourFlangeMediator {
    private IFlangeOperation currentChildFlangeOperation;
    private ContourChildFlange childFlangeInfo;
    /// <summary>
    /// Remembers the last overridden radius, so that switching the override off and on again
    /// restores it instead of the tied value.
    /// </summary>
    public /*internal*/ java.lang.Double overrideRadiusValue;
    public /*internal*/ string newChildFlangeName;

    public ContourChildFlangeOverrideMediator(DesignContext context) : base(context) {
        this.currentChildFlangeOperation = null;
        this.childFlangeInfo = null;
        this.overrideRadiusValue = null;
    }

    /// <summary>
    /// Rejects a missing, invalid or out-of-bounds radius, and then a null or empty pending name,
    /// before asking the base.
    /// </summary>
    public override bool canCommit() {
        bool result;
        IDoubleParameter currentChildFlangeRadius;
        currentChildFlangeRadius = this.currentChildFlangeOperation.getBendRadius();
        if (currentChildFlangeRadius == null || !currentChildFlangeRadius.isValid() || !BoundsChecker.checkRadius(currentChildFlangeRadius.getDouble())) {
            result = false;
        } else if (newChildFlangeName == null || (newChildFlangeName).Equals(string.Empty)) {
            result = false;
        } else {
            result = base.canCommit();
        }

        return result;
    }

    public virtual bool isEditingChildFlange() {
        bool result;
        result = this.currentChildFlangeOperation != null;
        return result;
    }

    /// <summary>
    /// The flange data's own flag takes precedence; when there is an operation but no flange data
    /// yet, the radius counts as editable.
    /// </summary>
    public virtual bool isChildFlangeRadiusEditable() {
        bool result;
        if (this.childFlangeInfo != null) {
            result = this.childFlangeInfo.isEditable();
        } else if (this.currentChildFlangeOperation != null) {
            result = true;
        } else {
            result = false;
        }

        return result;
    }

    public virtual void setCurrentChildFlangeOperationForEdit(IFlangeOperation operation) {
        this.currentChildFlangeOperation = operation;
    }

    public virtual IDoubleParameter getCurrentChildFlangeRadius() {
        IDoubleParameter retval;
        IDoubleParameter result;
        if (this.currentChildFlangeOperation != null) {
            retval = this.currentChildFlangeOperation.getBendRadius();
            result = retval;
        } else {
            result = null;
        }

        return result;
    }

    public virtual string getCurrentChildFlangeName() {
        string result;
        result = this.newChildFlangeName;
        return result;
    }

    /// <summary>
    /// After the value is applied, its double is cached in overrideRadiusValue and the flange data
    /// is refreshed.
    /// </summary>
    public virtual void overrideBendRadius(object value) {
        if (this.currentChildFlangeOperation != null) {
            IDoubleParameter radius;
            radius = this.currentChildFlangeOperation.getBendRadius();
            this.modifyParameterValue(radius, value);
            this.overrideRadiusValue = radius.getDouble();
            this.updateFlangeInfo();
            this.noteChanges();
        }
    }

    /// <summary>
    /// Turning the override on reapplies the cached value, or the current value when none is
    /// cached. Turning it off writes the inherited bend radius name, and an equation equal to that
    /// name makes isCurrentFlangeRadiusOverridden return false.
    /// </summary>
    public virtual void overrideBendRadius(bool @override) {
        IDoubleParameter radius;
        radius = this.currentChildFlangeOperation.getBendRadius();
        if (@override) {
            java.lang.Double newValue;
            newValue = null;
            if (this.overrideRadiusValue != null) {
                newValue = this.overrideRadiusValue;
            } else {
                newValue = radius.getDouble();
            }

            this.modifyParameterValue(radius, newValue);
            this.overrideRadiusValue = radius.getDouble();
        } else {
            this.modifyParameterValue(radius, this.getBendRadius().getName());
        }

        this.updateFlangeInfo();
        this.noteChanges();
    }

    /// <summary>
    /// Any equation other than exactly the inherited radius name, including no equation at all,
    /// counts as overridden.
    /// </summary>
    public virtual bool isCurrentFlangeRadiusOverridden() {
        bool result;
        IDoubleParameter radius;
        radius = this.currentChildFlangeOperation.getBendRadius();
        string equation;
        equation = radius.getEquation();
        if (equation != null && (equation).Equals(this.getBendRadius().getName())) {
            result = false;
        } else {
            result = true;
        }

        return result;
    }

    /// <summary>
    /// The name is only stored here; canCommit checks it and updateFlangeInfo applies it.
    /// </summary>
    public virtual void overrideFlangeName(string name) {
        this.newChildFlangeName = name;
    }

    public override void onActivate() {
        base.onActivate();
        this.newChildFlangeName = ((INameProducer)((IDesignOperation)this.currentChildFlangeOperation).getState()).getName();
    }

    /// <summary>
    /// The base refresh runs first. The flange data for the edited operation is then looked up
    /// again and given the pending name only when it differs from the operation's current name.
    /// </summary>
    public override void updateFlangeInfo(IDesignSketch sketch) {
        base.updateFlangeInfo(sketch);
        this.childFlangeInfo = this.getFlangeDataForOperation(this.currentChildFlangeOperation);
        if (this.childFlangeInfo != null) {
            string operationName;
            operationName = ((INameProducer)((IDesignOperation)this.currentChildFlangeOperation).getState()).getName();
            if (operationName != this.newChildFlangeName) {
                this.childFlangeInfo.setName(this.newChildFlangeName);
            }
        }
    }
}
}
