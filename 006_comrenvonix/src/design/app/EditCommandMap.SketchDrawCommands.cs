/*
 * Turns a DesignEditor into a new sketch-drawing command, with one nested UnaryFunction class per
 * shape or construction method. Each execute casts its single argument to DesignEditor and passes
 * it, with a constant boolean, to one EngineeringCommandFactory method. It returns the factory's
 * result unchanged as object. Classes whose names begin with SketchRef pass true, and the others
 * pass false, except SketchPolygonFunction, which also passes true. No execute touches instance
 * fields, so one instance can be invoked any number of times and gives the same kind of command
 * for the same editor; cloning and ToString are routed through ObjectImpl helpers.
 */
using com.renvonix.app;
using com.renvonix.client;
using com.renvonix.engineering.app;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.renvonix.design.app {
  public partial class EditCommandMap : ViewCommandMap {

    public partial class SketchRectangleThreepointFunction:UnaryFunction{
      /// <summary>
      /// Stores b in commandMap before the null branch runs, so commandMap holds whatever was passed, null
      /// included. The branch only hands b to ObjectImpl.getClass and keeps no result.
      /// </summary>
      public SketchRectangleThreepointFunction(EditCommandMap b) {
        this.commandMap=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        // ObjectImpl.clone is called only for its effect; its return value is dropped, and the
        // object handed back comes from base.MemberwiseClone on the following line.
        ObjectImpl.clone(this);
        // Object.MemberwiseClone makes a shallow copy, so the copy's commandMap refers to the same
        // EditCommandMap as this one.
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        // The text comes entirely from ObjectImpl.jloToString applied to this instance; nothing
        // else in the class contributes to it.
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Produces an ellipse sketch command by calling newSketchEllipse with false;
    /// SketchRefEllipseFunction calls the same factory method with true, so the two classes differ
    /// only in that argument.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchEllipseFunction:UnaryFunction{
      /// <summary>
      /// Assigned once, by the constructor, and never reassigned in this class; execute works from
      /// its argument alone, so the value stored here does not change the command produced.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      /// <summary>
      /// The argument must be a DesignEditor or null: any other type makes the cast throw
      /// InvalidCastException before the factory is reached, while null passes the cast and reaches
      /// the factory as a null editor.
      /// </summary>
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchEllipse((DesignEditor)jloObject,false);
        // Whatever the factory returns, null included, is passed back to the caller as object with
        // no check or wrapping.
        return (command);
      }
      /// <summary>
      /// The assignment comes before the null test, so a null b still ends up stored in owner; the
      /// branch then passes that null to ObjectImpl.getClass and discards the result.
      /// </summary>
      public SketchEllipseFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        // Object.MemberwiseClone copies fields shallowly, so the clone's owner refers to the same
        // EditCommandMap instance as the original's.
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        // Delegates to the same ObjectImpl.jloToString helper as every other class here, so the
        // text is not built from this class's fields.
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Uses newSketchEllipseArc with false; SketchRefEllipseArcFunction is the counterpart that
    /// passes true to the same method.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchEllipseArcFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      /// <summary>
      /// Same contract as the other execute methods: a non-DesignEditor argument fails at the cast,
      /// and null is forwarded to the factory unchanged.
      /// </summary>
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchEllipseArc((DesignEditor)jloObject,false);
        return (command);
      }
      public SketchEllipseArcFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Passes true to newSketchPolygon, the same value the SketchRef classes pass, although its
    /// name has no Ref prefix; no class here calls newSketchPolygon with false.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchPolygonFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      /// <summary>
      /// Changing true to false here would change the argument the factory receives for every
      /// polygon command built through this class.
      /// </summary>
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchPolygon((DesignEditor)jloObject,true);
        return (command);
      }
      public SketchPolygonFunction(EditCommandMap b) {
        // As in the other constructors, owner keeps whatever was passed, and the null branch does
        // not replace it.
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Builds its command with newSketchCircle and false; SketchRefCircleFunction calls
    /// newSketchCircle with true.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchDragCircleFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      /// <summary>
      /// The returned object is the factory's result as-is; this class adds no state to it.
      /// </summary>
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircle((DesignEditor)jloObject,false);
        return (command);
      }
      public SketchDragCircleFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Calls newSketchCircleArc with false; SketchRefCircleArcCenterStartEndFunction calls the same
    /// method with true.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchCircleArcCenterStartEndFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircleArc((DesignEditor)jloObject,false);
        return (command);
      }
      public SketchCircleArcCenterStartEndFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Calls newSketchCircleArcThreePoint with false, paired with
    /// SketchRefCircleArcThreePointFunction, which passes true.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchCircleArcThreePointFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircleArcThreePoint((DesignEditor)jloObject,false);
        return (command);
      }
      public SketchCircleArcThreePointFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Calls newSketchCircleArcTangent with false; SketchRefCircleArcTangentFunction passes true to
    /// the same method.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchCircleArcTangentFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircleArcTangent((DesignEditor)jloObject,false);
        return (command);
      }
      public SketchCircleArcTangentFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Calls newSketchLine with false; two classes here call newSketchLine with true,
    /// SketchRefLineFunction and SketchRefLinePopupToolbarFunction.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchLineFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      /// <summary>
      /// A cast failure surfaces as an exception from this method, so callers get an exception
      /// rather than a null command when handed the wrong type.
      /// </summary>
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchLine((DesignEditor)jloObject,false);
        return (command);
      }
      public SketchLineFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Calls newSketchBSplineFromControlPoints with false; SketchRefBSplineCpFunction passes true
    /// to the same method.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchBSplineCpFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchBSplineFromControlPoints((DesignEditor)jloObject,false);
        return (command);
      }
      public SketchBSplineCpFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Calls newSketchBSplineFromInterpolationPoints with false; no class here calls it with true.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchBSplineInterpFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchBSplineFromInterpolationPoints((DesignEditor)jloObject,false);
        return (command);
      }
      public SketchBSplineInterpFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Passes false even though Ref appears in its name: the flag follows the SketchRef prefix, and
    /// this name starts with SketchSpline.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchSplineRefFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      /// <summary>
      /// newSketchSplineFromReferencePoints is called by this class only, and only with false.
      /// </summary>
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchSplineFromReferencePoints((DesignEditor)jloObject,false);
        return (command);
      }
      public SketchSplineRefFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Calls newSketchRectangleTwoPoint with true; no class here calls that method with false.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchRefRectangleTwoPointFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchRectangleTwoPoint((DesignEditor)jloObject,true);
        return (command);
      }
      public SketchRefRectangleTwoPointFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Calls newSketchRectangleThreePoint with true, following the SketchRef prefix rule.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchRefRectangleThreePointFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchRectangleThreePoint((DesignEditor)jloObject,true);
        return (command);
      }
      public SketchRefRectangleThreePointFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Same factory method as SketchEllipseFunction, newSketchEllipse, but with true as the second
    /// argument.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchRefEllipseFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchEllipse((DesignEditor)jloObject,true);
        return (command);
      }
      public SketchRefEllipseFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Counterpart of SketchEllipseArcFunction: identical apart from passing true to
    /// newSketchEllipseArc.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchRefEllipseArcFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      /// <summary>
      /// For example, a DesignEditor passed here reaches newSketchEllipseArc as (editor, true),
      /// while SketchEllipseArcFunction sends (editor, false).
      /// </summary>
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchEllipseArc((DesignEditor)jloObject,true);
        return (command);
      }
      public SketchRefEllipseArcFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Counterpart of SketchDragCircleFunction: same call to newSketchCircle, with true instead of
    /// false.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchRefCircleFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircle((DesignEditor)jloObject,true);
        return (command);
      }
      public SketchRefCircleFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Counterpart of SketchCircleArcCenterStartEndFunction, passing true to newSketchCircleArc.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchRefCircleArcCenterStartEndFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircleArc((DesignEditor)jloObject,true);
        return (command);
      }
      public SketchRefCircleArcCenterStartEndFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Counterpart of SketchCircleArcThreePointFunction, passing true to
    /// newSketchCircleArcThreePoint.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchRefCircleArcThreePointFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircleArcThreePoint((DesignEditor)jloObject,true);
        return (command);
      }
      public SketchRefCircleArcThreePointFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Counterpart of SketchCircleArcTangentFunction, passing true to newSketchCircleArcTangent.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchRefCircleArcTangentFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircleArcTangent((DesignEditor)jloObject,true);
        return (command);
      }
      public SketchRefCircleArcTangentFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Counterpart of SketchLineFunction, passing true to newSketchLine.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchRefLineFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchLine((DesignEditor)jloObject,true);
        return (command);
      }
      public SketchRefLineFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    /// <summary>
    /// Its execute body matches SketchRefLineFunction's exactly, with the same factory method and
    /// the same true argument, so for the same editor both request the same kind of command and
    /// differ only as types.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class SketchRefLinePopupToolbarFunction:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      /// <summary>
      /// Any change made here to keep it in line with SketchRefLineFunction has to be made in both
      /// classes, since neither calls the other.
      /// </summary>
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchLine((DesignEditor)jloObject,true);
        return (command);
      }
      public SketchRefLinePopupToolbarFunction(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        return ObjectImpl.jloToString(this);
      }
    }

    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public partial class SketchRefBSplineCpFunction:UnaryFunction{
      /// <summary>
      /// As in the other classes, this holds the EditCommandMap given at construction; execute
      /// below does not read it.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      /// <summary>
      /// Counterpart of SketchBSplineCpFunction: same call to newSketchBSplineFromControlPoints,
      /// with true instead of false, and the same cast rules for the argument.
      /// </summary>
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchBSplineFromControlPoints((DesignEditor)jloObject,true);
        return (command);
      }
    }
  }
}
