/*
 * Checks whether a 2D constraint can be added between selected block entities, and adds it through
 * the block definition session. The caller sets a type code, the entities and the help points.
 * canCommit then records status 2 if an equivalent constraint already exists, 4 if the session
 * rejects the relations, or 1 otherwise. commitConstraint asks the session to add the constraint
 * and reports success only when the returned code is 32. getConstraintExists compares existing
 * constraints through getProperConstraintType, which maps session constraint kinds onto the
 * mediator's own type codes.
 */
using static com.renvonix.constraint.IConstraintTypesUV;
using com.renvonix.constraint;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.client
{
public class Constraints2DMediator : BlockIntersectionMediator
{
  /// <summary>
  /// Mediator type code, reset to 8 on activation and deactivation and compared against codes
  /// produced by getProperConstraintType.
  /// </summary>
  private int constraintType;
  private Sequence entities;

  private Sequence helpPoints;

  /// <summary>
  /// Set to 1 by the constructor and at the start of each canCommit; afterwards holds 2 or 4 from
  /// canCommit, or the code returned by addConstraint after a commit.
  /// </summary>
  private int constraintStatus;

  public Constraints2DMediator(BlockDefinitionContext context) : base(context)
  {
	constraintStatus = 1;
  }

  public override bool canCommit()
  {
    // Resetting first keeps a status from an earlier check or commit from deciding this result.
    constraintStatus = 1;

    if (getConstraintExists(this.entities, this.constraintType))
      this.constraintStatus = 2;

    // The session check runs only when no existing constraint was found, so status 2 takes
    // precedence over 4.
    if (this.constraintStatus == 1)
    {
      if (!getContext().getSession().checkBlockRelations(this.constraintType, this.entities, this.helpPoints))
        this.constraintStatus = 4;
    }

    bool result;
    if (this.constraintStatus == 1)
      result = true; 
    else
      result = false;
    return result;
  }
  
  public virtual bool commitConstraint()
  {
	  // canCommit is not called here; the status is overwritten with whatever addConstraint
	  // returns, and only 32 counts as success.
	  commitPendingChanges();
	bool result;
    if (constraintStatus == 32)
      result = true; 
    else
      result = false;
    return result;
  }
  
  public virtual int getConstraintStatus()
  {
	  return constraintStatus;
  }
  
  public virtual string getGeometryStatus(IReferenceFigureUV referenceFigure)
  {
    return getContext().getSession().getGeometryStatus(referenceFigure);
  }
  
  public virtual string getGeometryStatus(IBlockPrimitive primitive)
  {
	  IReferenceFigureUV referenceFigure = primitive.getPrimaryReferenceFigure();
	  
	  string result = getContext().getSession().getGeometryStatus(referenceFigure);
    // Both sides are compared as object references, so a match needs the same string instance that
    // LString returns, not just equal text.
    if ((result == (object)LString.getLocalizedString("CLIENT_WELLDEFIN")) || (result == (object)LString.getLocalizedString("CLIENT_FIXED")))
    {
      // When the primary figure passes, the other figures are checked in order; the result is the
      // status of the first one that fails, or of the last one checked if none fails.
      Sequence figures = primitive.getReferenceFigures();
      java.util.Enumeration iter = figures.elements();
      while (iter.hasMoreElements()) {
          IReferenceFigureUV figure = (IReferenceFigureUV) iter.nextElement();
        if (!referenceFigure.isEqual(figure))
        {
          result = getContext().getSession().getGeometryStatus(figure);
          if ((result != (object)LString.getLocalizedString("CLIENT_WELLDEFIN")) && (result != (object)LString.getLocalizedString("CLIENT_FIXED")))
            break;
        }
      }
    }

    return result;
  }
  
  public virtual void setConstraintType(int constraintType)
  {
	this.constraintType = constraintType;
  }
  
  public virtual void setEntities(Sequence entities)
  {
	  this.entities = entities;
  }
  
  public virtual void setHelpPoints(Sequence helpPoints)
  {
	// A null argument throws here, since MemberwiseClone is called on it.
	this.helpPoints = (Sequence)helpPoints.MemberwiseClone();
  }

  public override void commitPendingChanges()
  {	
	// The returned code becomes the status that commitConstraint and getConstraintStatus report.
	constraintStatus = getContext().getSession().addConstraint(constraintType, entities, helpPoints, false, false);
  }

  public override void onActivate()
  {		
    base.onActivate();
    // Each activation starts from type 8 with fresh, empty selections.
    constraintType = 8;
    entities = new com.fenvovio.jgl.Array();
    helpPoints = new com.fenvovio.jgl.Array();
  }

  public override void onDeactivate()
  {		
    constraintType = 8;
    entities = null;
    helpPoints = null;
    base.onDeactivate();
  }
  
  /// <summary>
  /// Apart from type 8192, true only when the entities share existing constraints of the wanted
  /// types and those constraints touch only the selection's figures. For 8192 it tests whether the
  /// first entity is fixed.
  /// </summary>
  private bool getConstraintExists(Sequence entities, int targetConstraintType)
  {
    bool constraintExists;
    if (targetConstraintType != 8192)
    {
      int referenceConstraintType = targetConstraintType;
      int internalConstraintType = targetConstraintType;
      // Type 8 needs both a 512 and a 16 constraint; for any other type both codes equal the
      // target, so one matching constraint suffices.
      if (targetConstraintType == 8)
      {
        referenceConstraintType = 512;
        internalConstraintType = 16;
      }
      
      IBlockDefinitionSession session = getContext().getSession();
      java.util.Enumeration iterRefFigs = entities.elements();
      Sequence additionalRefFigs = new com.fenvovio.jgl.Array();
      HashSet intersectRefConst = new HashSet();
      bool firstEntity = true;
      while (iterRefFigs.hasMoreElements())
      {
        object entry = iterRefFigs.nextElement();
        // Entries that are neither points nor primitives are skipped and add no constraints or
        // figures.
        if (((entry is IReferencePointUV)) || ((entry is IBlockPrimitive)))
        {
          Sequence constraints = null;
          if ((entry is IReferencePointUV))
          {
            constraints = session.findExternalConstraints((IReferencePointUV)entry);
            additionalRefFigs.add(entry);
          }
          else if ((entry is IBlockPrimitive))
          {
            IBlockPrimitive primitive = (IBlockPrimitive)entry;
            constraints = session.findExternalConstraints(primitive);
            // All of a primitive's reference figures are allowed, so constraints on any of them
            // count as inside the selection.
            ForwardIterator iterFigures = primitive.getReferenceFigures().start();
            while (!iterFigures.atEnd()) {
                additionalRefFigs.add(iterFigures.nextElement());
            }
          }
          
          HashSet constrSet = new HashSet();
          ForwardIterator iterConstr = constraints.start();
          while (!iterConstr.atEnd()) {
            IConstraintUV constraint = (IConstraintUV) iterConstr.nextElement();
            int constType = getProperConstraintType(constraint);
            if ((constType == referenceConstraintType) || (constType == internalConstraintType))
              constrSet.add(constraint);
          }

          // Keeps only the constraints common to every entity. Once the intersection is empty,
          // it stays empty.
          if (!firstEntity) {
            intersectRefConst = intersectRefConst.intersection(constrSet);
          }
          else { intersectRefConst = constrSet; firstEntity = false; }
        }
      }
      
      // Constraints mapped to 1 or 2 match the system horizontal or vertical axis, so that axis
      // must count as an allowed figure.
      if (targetConstraintType == 1) {
        additionalRefFigs.add(session.getSystemHorizontalReferenceAxis());
      }
      if (targetConstraintType == 2) {
        additionalRefFigs.add(session.getSystemVerticalReferenceAxis());
      }
      // With no entities, or with no common constraint, the set stays empty and the result is
      // false.
      if (!(intersectRefConst.isEmpty()))
      {
        bool isReverseUnique = false;
        bool isDirectUnique = false;

        java.util.Enumeration iterHashEntry = intersectRefConst.elements();
        while (iterHashEntry.hasMoreElements()) {
          IConstraintUV constraint = (IConstraintUV) iterHashEntry.nextElement();
          if ((!isReverseUnique) && (getProperConstraintType(constraint) == referenceConstraintType)) {
            isReverseUnique = true;
          }
          if ((!isDirectUnique) && (getProperConstraintType(constraint) == internalConstraintType))
            isDirectUnique = true;
        }

        // Example: for target 8, the common set must hold at least one constraint mapped to 512
        // and one mapped to 16.
        if ((isReverseUnique) && (isDirectUnique))
        {
          constraintExists = true;
          iterHashEntry = intersectRefConst.elements();

          // Any figure outside the selection, such as a third point, makes the result false for
          // the whole set.
          while (constraintExists && iterHashEntry.hasMoreElements()) {
            IConstraintUV constraint = (IConstraintUV) iterHashEntry.nextElement();
            java.util.Enumeration iterRefFigCs = constraint.getReferenceFigures().elements();
            while (iterRefFigCs.hasMoreElements()) {
              object refFigC = iterRefFigCs.nextElement();
              if (!additionalRefFigs.contains(refFigC))
              {
                constraintExists = false;
                break;
              }
            }
          }
        }
        else constraintExists = false;
      }
      else constraintExists = false;
    }
    else
    {
      // Only the first entity is examined. For a spline, every reference figure must be fixed; for
      // other primitives, only the primary one.
      object entry = entities.front();
      if ((entry is IBlockPrimitive))
      {
        IBlockPrimitive primitive = (IBlockPrimitive)entry;
        if ((primitive.getFigure() is SplineUV))
        {
          bool isFixed = true;
          ForwardIterator iterFigures = primitive.getReferenceFigures().start();
          while (!iterFigures.atEnd()) {
            IReferencePointUV figure = (IReferencePointUV) iterFigures.nextElement();
            if (!figure.isFixed())
            {
              isFixed = false;
              break;
            }
          }
          constraintExists = isFixed;
        }
        else
        {
          constraintExists = primitive.getPrimaryReferenceFigure().isFixed();
        }
      }
      else {
        constraintExists = ((IReferenceFigureUV)entry).isFixed();
      } }
    return constraintExists;
  }
  
  /// <summary>
  /// Kinds 12 and 13 both map to 512. Unlisted kinds map to -1, which matches no target code used
  /// in this class.
  /// </summary>
  private int getProperConstraintType(IConstraintUV constraint)
  {
    int constraintType  = constraint.getType();
    int targetConstraintType;
    // Kind 4 is split by axis: 1 for the system horizontal axis, 2 for the vertical axis, 128
    // otherwise.
    if (constraintType == 4) {
        if (isConstraintHorizontal(constraint))
          targetConstraintType = 1;
        else if (isConstraintVertical(constraint))
          targetConstraintType = 2;
        else
          targetConstraintType = 128;
    }
    else if (constraintType == 5) targetConstraintType = 64; else
    if (constraintType == 18) targetConstraintType = 16384; else
    if (constraintType == 7) targetConstraintType = 256; else
    if (constraintType == 13) targetConstraintType = 512; else
    if (constraintType == 12) targetConstraintType = 512; else
    if (constraintType == 21) targetConstraintType = 4; else
    if (constraintType == 2) targetConstraintType = 32; else
    if (constraintType == 14) targetConstraintType = 1024; else
    if (constraintType == 9) targetConstraintType = 4096; else
    if (constraintType == 20) targetConstraintType = 2048; else
    if (constraintType == 6) targetConstraintType = 16; else
    targetConstraintType = -1;

    return targetConstraintType;
  }
  
  private bool isConstraintHorizontal(IConstraintUV constraint)
  {
    int result = 0;
    // A constraint counts only if it is kind 4 and matches the system horizontal axis.
    if ((constraint.getType() == 4) && (constraint.matches(getContext().getSession().getSystemHorizontalReferenceAxis())))
    {
      result = 1;
    }

    return result != 0;
  }
  
  private bool isConstraintVertical(IConstraintUV constraint)
  {
    int result = 0;
    // This is the same test as isConstraintHorizontal, applied to the system vertical axis.
    if ((constraint.getType() == 4) && (constraint.matches(getContext().getSession().getSystemVerticalReferenceAxis())))
    {
      result = 1;
    }

    return result != 0;
  }
}
}
