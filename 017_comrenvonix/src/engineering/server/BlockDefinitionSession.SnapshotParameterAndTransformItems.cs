/*
 * Undoable change items for a block definition session. Each ChangeItem subclass keeps its owning
 * session and the object it acts on. Its apply and unapply methods call back into the session to
 * make or reverse one edit, then post an observation note (add, remove, modify or select) for that
 * object. Snapshot items store and restore constraint-context state. Removal items keep the
 * Restorer returned by the definition so the removal can be undone, and the transform start and
 * stop items mirror each other.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.net.collaboration;
using com.renvonix.utils;
using com.renvonix.engineering.server;
using com.fenvovio.jgl;
using com.renvonix.constraint.server;
using com.renvonix.geometry;

namespace com.renvonix.engineering.server {

public abstract partial class BlockDefinitionSession : ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
{
  public partial class  SnapshotBeforeChangeItem: ChangeItem
   {
      /// <summary>
      /// Undo puts the definition back to the stored snapshot, then posts a select note with null.
      /// If the snapshot is empty, nothing is restored and no note is posted.
      /// </summary>
      public override Object implementUnapply() 
      {
       if (!snapshot.isEmpty() ) 
       {
         session.restoreDefinitionSnapshot( snapshot );
         session.getObservationContext().newSelectNote(null);
       }
       return null;
      }

      public SnapshotBeforeChangeItem( BlockDefinitionSession owningSession )
      { session = owningSession;
        // The snapshot starts as an empty sequence, so unapply does nothing while it stays empty.
        snapshot = new com.fenvovio.jgl.Array();
      }
   }

   public class SnapshotApplyItem : ChangeItem
   {
    public Sequence snapshot;
    private BlockDefinitionSession session;

    public override Object implementApply() 
    {
      // On the first apply the snapshot is empty, so the current constraint context is captured
      // through ResizerUV. On any later apply it is non-empty, so the definition is restored from
      // it instead. Unapply below is a no-op.
      if ( snapshot.isEmpty() ) 
      { snapshot = ResizerUV.getSnapshot( session.definition.getConstraintContext() );
      }
      else 
      { session.restoreDefinitionSnapshot( snapshot );
        session.getObservationContext().newSelectNote(null);
      }
      return null;
    }

    public override Object implementUnapply()
    { return null;
    }

    public  SnapshotApplyItem( BlockDefinitionSession owningSession )
    { session = owningSession;
      snapshot = new com.fenvovio.jgl.Array();
    }
   }

  public class ParameterEditItem : ChangeItem
  {
    private BlockDefinitionSession session;
    public readonly IBlockParameterOwningPrimitive primitive;

    /// <summary>
    /// Apply passes true to editPrimitiveParameters and posts a remove note. Unapply passes false
    /// and posts an add note, so the two calls are exact mirrors of each other.
    /// </summary>
    public override Object implementApply()
    {
      session.editPrimitiveParameters( primitive , true );
      session.getObservationContext().newRemoveNote( primitive , session.getObservationNoteParent() );
      return null;
    }

    public override Object implementUnapply()
    {
      session.editPrimitiveParameters( primitive , false );
      session.getObservationContext().newAddNote( primitive , session.getObservationNoteParent() );
      return null;
    }

    public ParameterEditItem( BlockDefinitionSession owningSession , IBlockParameterOwningPrimitive editedPrimitive )
    {
      session = owningSession;
      primitive = editedPrimitive;
    }
  }

  public class PrimitiveRemoveItem : ChangeItem
  {
    private Restorer primitiveRestorer;
    private BlockDefinitionSession session;
    public readonly Primitive primitive;

    public override Object implementApply()
    {
      // The removal call depends on the primitive's type. Parameter-owning primitives first try
      // removeEditParameterOwningPrimtive, and decorators use removeDecoratorPrimitive. All other
      // primitives first try removeDisplayPrimitive. When the first attempt returns null, the
      // parameter-owning and display cases fall back to removeGuidePrimitive.
      if ( primitive is IBlockParameterOwningPrimitive ) 
      { if ( ( primitiveRestorer = session.definition.removeEditParameterOwningPrimtive( session , (IBlockParameterOwningPrimitive) primitive ) ) == null ) 
        { primitiveRestorer = session.definition.removeGuidePrimitive( (BlockPrimitive) primitive );
        }
      }
      else
      { if ( primitive is DecoratorPrimitive )
        { primitiveRestorer = session.definition.removeDecoratorPrimitive( (DecoratorPrimitive) primitive );
        }
        else
        { if ( ( primitiveRestorer = session.definition.removeDisplayPrimitive( (BlockPrimitive) primitive ) ) == null ) 
          { primitiveRestorer = session.definition.removeGuidePrimitive( (BlockPrimitive) primitive );
          }
        }
      }

      // The remove note is posted even when every removal call returned null.
      session.getObservationContext().newRemoveNote( primitive , session.getObservationNoteParent() );

      return null;
    }

    public override Object implementUnapply()
    {
      // A null restorer means no removal call returned one, so undo only posts the add note.
      if ( primitiveRestorer != null ) 
      { primitiveRestorer.restore();
      }
      session.getObservationContext().newAddNote( primitive , session.getObservationNoteParent() );
      return null;
    }
 
    public PrimitiveRemoveItem( BlockDefinitionSession owningSession, Primitive removedPrimitive)
    {
      session = owningSession;
      primitive = removedPrimitive;
    }
  }

  public class TaggedFieldRemoveItem : StandardRemoveItem
  {
    private BlockDefinitionSession session;
    public readonly TaggedFieldDefinition fieldDefinition;

    /// <summary>
    /// The restorer from the definition is handed back to StandardRemoveItem unchanged. The remove
    /// note is posted after the field has been removed.
    /// </summary>
    public override Restorer implementRemove()
    {
      Restorer restorer;
      restorer = session.definition.removeTaggedFieldDefinition( fieldDefinition );
      session.getObservationContext().newRemoveNote( fieldDefinition , session.getObservationNoteParent() );
      Restorer result;
      result = restorer;
      return( result );
    }

    public  TaggedFieldRemoveItem( BlockDefinitionSession owningSession , TaggedFieldDefinition removedFieldDefinition )
    {
      session = owningSession;
      fieldDefinition = removedFieldDefinition;
    }
  }


	public class TransformStartItem : ChangeItem {
  private BlockDefinitionSession session;
  public readonly ReferenceFigureUV figure;
  public readonly PointUV point;

  /// <summary>
  /// Apply starts a reference-figure transform at the stored point, and unapply stops it. Both post
  /// a TRANSFORM modify note for the figure.
  /// </summary>
  public override Object implementApply() {
    session.implementStartReferenceFigureTransform( figure , point );
    session.getObservationContext().newModifyNote( figure , session.getObservationNoteParent() , IEngineeringSession.TRANSFORM );

    return null;
  }

  public override Object implementUnapply() {
    session.implementStopReferenceFigureTransform();
    session.getObservationContext().newModifyNote( figure , session.getObservationNoteParent() , IEngineeringSession.TRANSFORM );
    return null;
  }

  public  TransformStartItem( BlockDefinitionSession owningSession , ReferenceFigureUV transformedFigure , PointUV transformPoint ) {
    session = owningSession;
    figure = transformedFigure;
    point = transformPoint;
  }
		}

  /// <summary>
  /// This is the inverse of TransformStartItem. It keeps the figure and point so that undo can
  /// restart the transform at the same point.
  /// </summary>
  public class TransformStopItem : ChangeItem {
   private BlockDefinitionSession session;
   public readonly ReferenceFigureUV figure;
   public readonly PointUV point;

   public override Object implementApply() 
   {
    session.implementStopReferenceFigureTransform();
    session.getObservationContext().newModifyNote( figure , session.getObservationNoteParent() , IEngineeringSession.TRANSFORM );

    return null;
   }

   public override Object implementUnapply()
   {
    // Undoing a stop restarts the transform with the point captured when the item was built.
    session.implementStartReferenceFigureTransform( figure , point );
    session.getObservationContext().newModifyNote( figure , session.getObservationNoteParent() , IEngineeringSession.TRANSFORM );
    return null;
   }

   public  TransformStopItem( BlockDefinitionSession owningSession , ReferenceFigureUV transformedFigure , PointUV transformPoint ) {
    session = owningSession;
    figure = transformedFigure;
    point = transformPoint;
   }
  }


}
}
