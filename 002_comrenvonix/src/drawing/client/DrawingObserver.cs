using System;
using com.ms.vjsharp.cor;
namespace com.renvonix.drawing.client
{
/// <summary> Defines a general update interface between a Drawing
/// and its IDrawingObserver.
/// This interface defines the mediator pattern to be used in the
/// Drawing system. The classes implementing this interface acts as
/// Observers from the drawing model.
/// When the drawing notifies that a change has been done, its observers
/// are supplied with notifications. The notifications are here served by
/// the update method.
/// </summary>
[JavaInterfaces("1;java/util/Observer;")]
public abstract class DrawingObserver : java.util.Observer
{
    /// <summary> The context of the drawing session.</summary>
    private DrawingContext context;
    /// <summary> Implement the update operation in the observer.</summary>
    public abstract void updateDrawingObserver(DrawingContext context, System.Object argument);
    public DrawingObserver(DrawingContext context) : base()
    {

        this.context = context;
        // The observer registers itself on construction, so the context must not be null and the
        // observer stays registered for as long as the context keeps it.
        context.addObserver(this);
    }
    /// <summary> Answer the drawing context.
    /// Observers which are able to talk to the drawing context are those
    /// which can ask questions about the drawing model.
    /// </summary>
    public virtual DrawingContext getContext()
    {

        DrawingContext context_1 = context;

        return context_1;
    }
    /// <summary> Update the observer on the drawing behaviour.
    /// Whenever an observed drawing change occurs, this update is called.
    /// </summary>
    public virtual void  update(java.util.Observable observedObject, System.Object argument)
    {

        // Notifications from any other observable are ignored; only the context given at
        // construction triggers updateDrawingObserver.
        if (observedObject == context)
            updateDrawingObserver(context, argument);
    }
    [JavaFlags(4227077)]
    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual System.Object MemberwiseClone()
    {

        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    [JavaFlags(4227073)]
    public override System.String ToString()
    {

        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
} // DrawingObserver // DrawingObserver
}
