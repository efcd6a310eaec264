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

    public partial class acs:UnaryFunction{
      /// <summary>
      /// Stores b in ffw before the null branch runs, so ffw holds whatever was passed, null
      /// included. The branch only hands b to ObjectImpl.getClass and keeps no result.
      /// </summary>
      public acs(EditCommandMap b) {
        this.ffw=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        // Runs before the copy and its result is dropped. If it raises the
        // CloneNotSupportedException declared above, no copy is made.
        ObjectImpl.clone(this);
        // Object.MemberwiseClone makes a shallow copy, so the copy's ffw refers to the same
        // EditCommandMap as this one.
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        // The text comes from ObjectImpl.jloToString, not from any field of this class.
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Turns a DesignEditor into the ellipse sketch command with the flag false. adh asks for the
    /// true variant of the same tool, so flipping the flag here would make both classes build the
    /// same command.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class act:UnaryFunction{
      /// <summary>
      /// Hidden from editor completion. It is set only by the constructor, and a clone shares the
      /// same EditCommandMap.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      /// <summary>
      /// jloObject must be a DesignEditor. Any other non-null type fails the cast with
      /// InvalidCastException before the factory is reached, while null passes the cast and goes to
      /// the factory as null. The same rule holds for every execute below.
      /// </summary>
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchEllipse((DesignEditor)jloObject,false);
        return (command);
      }
      /// <summary>
      /// Stores b before the null branch runs, so owner holds whatever was passed, null included.
      /// The branch only hands b to ObjectImpl.getClass and ignores the result.
      /// </summary>
      public act(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        // Runs before the copy and its result is dropped. If it raises the declared exception, no
        // copy is made and nothing is returned.
        ObjectImpl.clone(this);
        // Shallow copy: the clone's owner points at the same EditCommandMap as the original.
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the elliptical arc sketch command with the flag false. adi requests the true variant
    /// of the same tool.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class acu:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchEllipseArc((DesignEditor)jloObject,false);
        return (command);
      }
      public acu(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the polygon sketch command with the flag true.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class acv:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchPolygon((DesignEditor)jloObject,true);
        return (command);
      }
      public acv(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the circle sketch command with the flag false. adj requests the true variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class acw:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircle((DesignEditor)jloObject,false);
        return (command);
      }
      public acw(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the circular arc sketch command with the flag false. adk requests the true variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class acx:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircleArc((DesignEditor)jloObject,false);
        return (command);
      }
      public acx(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the three-point circular arc sketch command with the flag false. adl requests the
    /// true variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class acy:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircleArcThreePoint((DesignEditor)jloObject,false);
        return (command);
      }
      public acy(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the tangent circular arc sketch command with the flag false. adm requests the true
    /// variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class acz:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircleArcTangent((DesignEditor)jloObject,false);
        return (command);
      }
      public acz(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the line sketch command with the flag false. adn and ado request the true variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class ada:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchLine((DesignEditor)jloObject,false);
        return (command);
      }
      public ada(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the B-spline-from-control-points sketch command with the flag false. adp requests the
    /// true variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class adb:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchBSplineFromControlPoints((DesignEditor)jloObject,false);
        return (command);
      }
      public adb(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the B-spline-from-interpolation-points sketch command with the flag false.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class adc:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchBSplineFromInterpolationPoints((DesignEditor)jloObject,false);
        return (command);
      }
      public adc(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the spline-from-reference-points sketch command with the flag false.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class ade:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchSplineFromReferencePoints((DesignEditor)jloObject,false);
        return (command);
      }
      public ade(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the two-point rectangle sketch command with the flag true.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class adf:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchRectangleTwoPoint((DesignEditor)jloObject,true);
        return (command);
      }
      public adf(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the three-point rectangle sketch command with the flag true.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class adg:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchRectangleThreePoint((DesignEditor)jloObject,true);
        return (command);
      }
      public adg(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the ellipse sketch command with the flag true. act requests the false variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class adh:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchEllipse((DesignEditor)jloObject,true);
        return (command);
      }
      public adh(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the elliptical arc sketch command with the flag true. acu requests the false variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class adi:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchEllipseArc((DesignEditor)jloObject,true);
        return (command);
      }
      public adi(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the circle sketch command with the flag true. acw requests the false variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class adj:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircle((DesignEditor)jloObject,true);
        return (command);
      }
      public adj(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the circular arc sketch command with the flag true. acx requests the false variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class adk:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircleArc((DesignEditor)jloObject,true);
        return (command);
      }
      public adk(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the three-point circular arc sketch command with the flag true. acy requests the
    /// false variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class adl:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircleArcThreePoint((DesignEditor)jloObject,true);
        return (command);
      }
      public adl(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the tangent circular arc sketch command with the flag true. acz requests the false
    /// variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class adm:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchCircleArcTangent((DesignEditor)jloObject,true);
        return (command);
      }
      public adm(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the line sketch command with the flag true. ada requests the false variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class adn:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchLine((DesignEditor)jloObject,true);
        return (command);
      }
      public adn(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaFlags(4227077)]
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    /// <summary>
    /// Builds the line sketch command with the flag true. ada requests the false variant.
    /// </summary>
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public class ado:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap owner;
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchLine((DesignEditor)jloObject,true);
        return (command);
      }
      public ado(EditCommandMap b) {
        this.owner=b;
        if (b==null) {
          ObjectImpl.getClass(b);
        }
      }
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual object MemberwiseClone() {    
        ObjectImpl.clone(this);
        object copy=base.MemberwiseClone();
        return copy;
      }
      [JavaFlags(4227073)]
      public override string ToString() {
        string text=ObjectImpl.jloToString(this);
        return text;
      }
    }

    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [JavaFlags(32)]
    [InnerAttribute]
    public partial class adp:UnaryFunction{
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private EditCommandMap fgs;
      /// <summary>
      /// Builds the B-spline-from-control-points sketch command with the flag true. adb requests
      /// the false variant. The argument must be a DesignEditor or null, as in the other classes.
      /// </summary>
      public virtual object execute(object jloObject) {
        object command=
          EngineeringCommandFactory.newSketchBSplineFromControlPoints((DesignEditor)jloObject,true);
        return (command);
      }
    }
  }
}
