/*
 * Applies a dimension-styles mediator's pending edits to the drawing session. The commit method
 * casts the mediator and reads its default-style flag. It forwards the existing, added,
 * modified-id and deleted-id style collections to the session's modifyDimensionStyles. It then
 * refreshes the drawing context's properties only when the default style was modified.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.drawing;
using com.renvonix.drawing.client;
using com.renvonix.utils;
namespace com.renvonix.drawing.client
{
using DimensionStylesMediator = com.renvonix.engineering.client.DimensionStylesMediator;

using IMediatorCommitVisitor = com.renvonix.engineering.IMediatorCommitVisitor;

using Mediator = com.renvonix.utils.Mediator;

[JavaInterfaces("1;com/renvonix/engineering/IMediatorCommitVisitor;")]
public class DrawingDimensionStylesMediatorCommitVisitor : IMediatorCommitVisitor
{
    /// <summary>
    /// Set once by the constructor; supplies both the session that receives the edits and the
    /// properties refresh.
    /// </summary>
    private DrawingContext drawingContext;
    public DrawingDimensionStylesMediatorCommitVisitor(DrawingContext drawingContext)
        : base()
    {

        this.drawingContext = drawingContext;
    }
    /// <summary> Commits the dimension style changes held by the mediator to the drawing session.</summary>
    public virtual void  commit(Mediator mediator)
    {

        // The cast throws InvalidCastException for any other mediator type, so this visitor must
        // only be given a DimensionStylesMediator.
        DimensionStylesMediator dimensionStylesMediator = (DimensionStylesMediator) mediator;
        // Read before the session call and used afterwards to decide whether the context needs a
        // properties refresh.
        bool updateDefStyle = dimensionStylesMediator.isDefaultDimStyleModified();
            // Each collection goes through MemberwiseClone and is cast back to its jgl type. The
            // argument order is existing styles, added styles, modified ids, then deleted ids.
            drawingContext.getSession().
            modifyDimensionStyles((com.fenvovio.jgl.OrderedMap) dimensionStylesMediator.getExistingWorkspaceDimStyles().MemberwiseClone(), 
            (com.fenvovio.jgl.OrderedMap) dimensionStylesMediator.getAddedDimStyles().MemberwiseClone(), (com.fenvovio.jgl.HashSet) dimensionStylesMediator.getModifiedWorkspaceDimStyleIds().MemberwiseClone(), 
            (com.fenvovio.jgl.HashSet) dimensionStylesMediator.getDeletedWorkspaceDimStyleIds().MemberwiseClone());

        if (updateDefStyle)
        {
            // Skipped when the default style was untouched, so ordinary style edits cause no
            // context-wide refresh.
            drawingContext.updateProperties();
        }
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
} // DrawingDimensionStylesMediatorCommitVisitor // DrawingDimensionStylesMediatorCommitVisitor
}
