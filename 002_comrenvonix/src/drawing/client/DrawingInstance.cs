using System;
using com.ms.vjsharp.cor;
namespace com.renvonix.drawing.client
{
using TransformXYZ = com.renvonix.geometry.TransformXYZ;
/// <summary> A drawing instance intercepted for global purposes.
/// The instance package was implemented to handle instanced drawings.
/// Intercepting the drawings that implement this interface serves two purpuses.
/// Firstly, each time an instance gets in the document, a new instance of the
/// drawing doesn't need to be generated. In other words, an instance
/// will be in memory as long at least one reference to one of its copies
/// exists. The reference uses the normalized context of the child I.E, it
/// points to the child, but in the context of the parent. When the connection
/// by reference is made, the child instance is said to be referenced instead of
/// instanced, meaning that the child is not and doesn't need to be completely
/// self defined. The child will get its VB, the parent will modify that VB to create
/// an instance, and the child will get the connection based on the parent
/// VB. The child instance can be used on multiples parents transparently with
/// this scheme.
/// Secondly, it provides a global mecanism to add IDrawingReferences
/// into this instance allowing a consistent way to find if a given
/// IDrawingReference is present in the parent as an event from the
/// child changes.
/// </summary>
public class DrawingInstance
{
    /// <summary> The instance's reference collection.</summary>
    private com.fenvovio.jgl.Sequence references = new com.fenvovio.jgl.Array();
    /// <summary> The context where the instance was created at.</summary>
    [JavaFlags(0)]
    public com.renvonix.drawing.client.DrawingContext context;
    /// <summary> The instanced part.</summary>
    [JavaFlags(0)]
    public com.renvonix.drawing.IDrawing part;
    /// <summary> Create a new instance intercepted at the global environment.
    /// The DrawingContext is the one that created this instance.
    /// The IDrawing is the instanced part.
    /// </summary>
    [JavaFlags(0)]
    public DrawingInstance(DrawingContext context, IDrawing part, TransformXYZ transform) : base()
    {

        // The transform argument is accepted but not stored.
        this.context = context;
        this.part = part;
    }
    /// <summary> Get the instance's part.
    /// The part reference can become null when the instance is discarded.
    /// </summary>
    public virtual IDrawing getPart()
    {

        IDrawing part_1 = part;

        return part_1;
    }
    /// <summary> Get the instance's reference pool.
    /// The references  collection can become null when the instance is discarded.
    /// </summary>
    public virtual com.fenvovio.jgl.Sequence getReferences()
    {

        // Callers receive a shallow copy, so adding to or removing from it leaves the instance's
        // own pool unchanged.
        com.fenvovio.jgl.Sequence clone = (com.fenvovio.jgl.Sequence) references.MemberwiseClone();

        return clone;
    }
    /// <summary> Add a reference into the instance.</summary>
    [JavaFlags(0)]
    public virtual void  addReference(IDrawingReference reference)
    {

        // No duplicate check: the same reference can be added more than once.
        references.add(reference);
    }
    /// <summary> Discard this instance by making it useless.
    /// The instance will not be able to provide information that it formerly did.
    /// </summary>
    [JavaFlags(0)]
    public virtual void  discard()
    {

        // After discard, getReferences throws on the null pool and addReference fails as well;
        // getPart returns null.
        references = null;
        part = null;
    }
    /// <summary> Recycle the data in the instance.
    /// The reference pool is emptied, and
    /// the stored part will described itself again.
    /// </summary>
    [JavaFlags(0)]
    public virtual void  update()
    {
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
} // DrawingInstance // DrawingInstance
}
