/*
 * Checks and adds one sketch relation between chosen entities, recording the outcome as a status
 * code. After onActivate the caller sets the type, entities and help points; canCommit marks the
 * request FAILED on a wrong count for one type, ALREADY_EXISTS when getConstraintExists finds a
 * match, and NOT_POSSIBLE when the session rejects it. commitConstraint runs commitPendingChanges,
 * which asks the session to add the relation and stores SUCCESS or FAILED. The class also returns
 * the session's geometry status string for a reference figure or a whole primitive.
 */
using static com.renvonix.constraint.IConstraintTypesXYZ;
using System;

using com.renvonix.design.sketchXYZ;

using com.renvonix.geometry;

using com.renvonix.utils;

using com.renvonix.constraint;

using com.fenvovio.jgl;
using com.renvonix.executive.locale;

namespace com.renvonix.design.client.sketchXYZ
{
    public class ConstraintXYZMediator : SketchXYZMediator
    {
        
        /// <summary>
        /// Status codes are distinct bit values, but constraintStatus only ever holds one of them
        /// at a time.
        /// </summary>
        public const int CONSTRAINT_POSSIBLE = 1;
        public const int CONSTRAINT_ALREADY_EXISTS = 2;
        public const int CONSTRAINT_NOT_POSSIBLE = 4; 
        public const int CONSTRAINT_UNKNOWN = 8;
        public const int CONSTRAINT_FAILED = 16;
        public const int CONSTRAINT_SUCCESS = 32;
        
        /// <summary>
        /// Compared against literal codes such as 67108864 and against the values
        /// getProperConstraintType produces.
        /// </summary>
        private int constraintType; 
        /// <summary>
        /// Kept by reference from setEntities, whereas helpPoints is stored as a copy.
        /// </summary>
        private Sequence entities;
        private Sequence helpPoints; 
        private int constraintStatus;
        
        public ConstraintXYZMediator(SketchXYZContext context)
            : base(context)
        {
            constraintStatus = CONSTRAINT_POSSIBLE;
        }
        
        #region Mediator Member Functions
    
        /// <summary>
        /// Status is reset to POSSIBLE on each call and then lowered by each failing check; only a
        /// request still POSSIBLE at the end returns true.
        /// </summary>
        public override bool canCommit()
        {
            ConstraintXYZMediator mediator = this;
            constraintStatus = CONSTRAINT_POSSIBLE; 
            
            // Type 67108864 needs exactly two entities and two help points; for example two
            // entities with one help point give FAILED and false straight away.
            if (constraintType == 67108864)
            {
                if (entities.size() != 2 || helpPoints.size() != 2)
                {
                    constraintStatus = CONSTRAINT_FAILED;
                    return false;
                }
            }
            
            // ALREADY_EXISTS skips the session check below and makes the method return false.
            if (mediator.getConstraintExists(entities, constraintType))
            {
                constraintStatus = CONSTRAINT_ALREADY_EXISTS;
            }

            if (constraintStatus == CONSTRAINT_POSSIBLE)
            {
                if (!getContext().getSession().checkSketchRelations(constraintType, entities, helpPoints))
                {
                    constraintStatus = CONSTRAINT_NOT_POSSIBLE;
                }
            }
            
            return constraintStatus == CONSTRAINT_POSSIBLE;
        }

        /// <summary>
        /// Status is SUCCESS or FAILED after commitPendingChanges, so the result reflects the
        /// session's answer.
        /// </summary>
        public virtual bool commitConstraint()
        {
            this.commitPendingChanges();

            return constraintStatus == CONSTRAINT_SUCCESS;
        }

        public virtual int getConstraintStatus()
        {
            return constraintStatus;
        }

        public virtual String getGeometryStatus(IReferenceFigureXYZ referenceFigure)
        {
            return this.getContext().getSession().getGeometryStatus(referenceFigure);
        }


        /// <summary>
        /// Starts from the primary figure's status; if it is one of the two localized statuses, the
        /// other reference figures are checked in order. The first one whose status is neither ends
        /// the loop and its status is returned; if all pass, the last one checked supplies the
        /// result. For example, primary well defined, A fixed, B anything else: B's status is
        /// returned.
        /// </summary>
        public virtual String getGeometryStatus(IFigurePrimitiveXYZ primitive)
        {
            IReferenceFigureXYZ primaryReferenceFigure = primitive.getPrimaryReferenceFigure();
            String wellDefinedStatus = this.getContext().getSession().getGeometryStatus(primaryReferenceFigure);

            if (wellDefinedStatus == (object)(LString.getLocalizedString("CLIENT_WELLDEFIN")) || wellDefinedStatus == (object)(LString.getLocalizedString("CLIENT_FIXED")))
            {
                Sequence refFigures = primitive.getReferenceFigures();
                for (java.util.Enumeration refFigureEnumerator = refFigures.elements();
                     refFigureEnumerator.hasMoreElements(); )
                {
                    IReferenceFigureXYZ refFigureXYZ = (IReferenceFigureXYZ)refFigureEnumerator.nextElement();
                    // The primary figure was already checked above, so it is skipped here.
                    if (primaryReferenceFigure.isEqual(refFigureXYZ))
                        continue;

                    wellDefinedStatus = this.getContext().getSession().getGeometryStatus(refFigureXYZ);
                    if (wellDefinedStatus == (object)(LString.getLocalizedString("CLIENT_WELLDEFIN")) || wellDefinedStatus == (object)(LString.getLocalizedString("CLIENT_FIXED")))
                        continue;

                    break;
                }
            }

            return wellDefinedStatus;
        }

        public virtual void setConstraintType(int constraintType)
        {
            this.constraintType = constraintType;
        }

        public virtual void setEntities(Sequence entities)
        {
            this.entities = entities;
        }

        /// <summary>
        /// Stores a memberwise shallow copy of the given sequence object rather than the caller's
        /// reference.
        /// </summary>
        public virtual void setHelpPoints(Sequence helpPoints)
        {
            this.helpPoints = (Sequence)helpPoints.MemberwiseClone();
        }

        /// <summary>
        /// A false answer from addSketchRelations stores FAILED and returns before SUCCESS is set.
        /// </summary>
        public override void commitPendingChanges()
        {
            if (!this.getContext().getSession().addSketchRelations(constraintType, entities, helpPoints, false, false))
            {
                constraintStatus = CONSTRAINT_FAILED;
                return;
            }

            constraintStatus = CONSTRAINT_SUCCESS;
        }

        public override void onActivate()
        {
            base.onActivate();
            // Each activation starts from fresh empty sequences, so the entity and help point
            // lists from an earlier use are not kept.
            constraintType = CONSTRAINT_UNKNOWN;
            entities = new com.fenvovio.jgl.Array();
            helpPoints = new com.fenvovio.jgl.Array();
        }
        
        public override void onDeactivate()
        {
            // Entities and help points are null after deactivation, so canCommit and commit need
            // an active mediator.
            constraintType = CONSTRAINT_UNKNOWN;
            entities = null;
            helpPoints = null;
            base.onDeactivate();
        }

        #endregion

        /// <summary>
        /// For any type other than 2097152, checks whether the chosen entities share an external
        /// constraint of that type whose figures all belong to them. For type 2097152, it instead
        /// reports whether the first entity is fixed.
        /// </summary>
        private bool getConstraintExists(Sequence entities, int targetConstraintType)
        {
            ConstraintXYZMediator constraintMediator = this;
            if (targetConstraintType != 2097152)
            {
                // Both comparison values start from the requested type, so each test below matches
                // constraints of that one type.
                int equalTypeConstraint = targetConstraintType;
                int parabolicTypeConstraint = targetConstraintType;
                ISketchXYZSession session = this.getContext().getSession();
                HashSet sharedExternals = new HashSet();
                bool isFirstEntity = true;
                Sequence elementFigures = new com.fenvovio.jgl.Array();
                // Only reference points and primitives count: a point adds itself to
                // elementFigures, a figure primitive adds all its reference figures, and any other
                // entity is skipped.
                for (java.util.Enumeration entitiesEnumerator = entities.elements(); entitiesEnumerator.hasMoreElements(); )
                {
                    Object entity = entitiesEnumerator.nextElement();
                    if (entity is IReferencePointXYZ || entity is IPrimitiveXYZ)
                    {
                        Sequence constraints = null;
                        if (entity is IReferencePointXYZ)
                        {
                            constraints = session.findExternalConstraints((IReferencePointXYZ)entity);
                            elementFigures.add(entity);
                        }
                        else if (entity is IFigurePrimitiveXYZ)
                        {
                            IFigurePrimitiveXYZ tempPrim = (IFigurePrimitiveXYZ)entity;

                            constraints = session.findExternalConstraints(tempPrim);

                            // These loops have no update clause; nextElement advances the
                            // iterator.
                            for (ForwardIterator refFigEnumerator = tempPrim.getReferenceFigures().start(); !refFigEnumerator.atEnd(); )
                            {
                                elementFigures.add(refFigEnumerator.nextElement());
                            }
                        }

                        HashSet allConstraints = new HashSet();
                        for (ForwardIterator constraintEnumerator = constraints.start(); !constraintEnumerator.atEnd(); )
                        {
                            IConstraintXYZ externalConstraint = (IConstraintXYZ)constraintEnumerator.nextElement();
                            // External constraints are compared by normalized type, and only those
                            // equal to the requested type are kept.
                            int constraintType = constraintMediator.getProperConstraintType(externalConstraint);
                            if (constraintType == equalTypeConstraint || constraintType == parabolicTypeConstraint)
                            {
                                allConstraints.add(externalConstraint);
                            }
                        }

                        // The first entity's set seeds the intersection. Once the intersection
                        // comes out empty, it stays empty.
                        if (isFirstEntity)
                        {
                            sharedExternals = allConstraints;
                            isFirstEntity = false;
                        }
                        else
                        {
                            sharedExternals = sharedExternals.intersection(allConstraints);
                        }
                    }
                }

                // An empty shared set means no common constraint, so the answer is false.
                if (!sharedExternals.isEmpty())
                {
                    java.util.Enumeration availableConstraints = sharedExternals.elements();
                    bool isEqualTypeFound = false;
                    bool isParabolicTypeFound = false;
                    while (availableConstraints.hasMoreElements())
                    {
                        IConstraintXYZ constraint = (IConstraintXYZ)availableConstraints.nextElement();
                        if (!isEqualTypeFound && constraintMediator.getProperConstraintType(constraint) == equalTypeConstraint)
                        {
                            isEqualTypeFound = true;
                        }

                        if (!isParabolicTypeFound && constraintMediator.getProperConstraintType(constraint) == parabolicTypeConstraint)
                        {
                            isParabolicTypeFound = true;
                        }
                    }

                    if (!isEqualTypeFound || !isParabolicTypeFound)
                    {
                        return false;
                    }

                    // Every reference figure of each shared constraint must be among the selected
                    // figures; one figure outside them makes the answer false.
                    availableConstraints = sharedExternals.elements();
                    while (availableConstraints.hasMoreElements())
                    {
                        IConstraintXYZ constraint = (IConstraintXYZ)availableConstraints.nextElement();
                        for (java.util.Enumeration availableElements = constraint.getReferenceFigures().elements(); availableElements.hasMoreElements(); )
                        {
                            if (!elementFigures.contains(availableElements.nextElement()))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // A primitive whose figure is a SplineXYZ counts as fixed only if every reference
            // figure, each cast to a reference point, is fixed; other primitives use their primary
            // reference figure.
            Object topEntity = entities.front();
            if (topEntity is IFigurePrimitiveXYZ)
            {
                IFigurePrimitiveXYZ topPrimitive = (IFigurePrimitiveXYZ)topEntity;
                if (topPrimitive.getFigure() is SplineXYZ)
                {
                    bool isFixed = true;
                    for (ForwardIterator referenceFigureIterator = topPrimitive.getReferenceFigures().start(); !referenceFigureIterator.atEnd(); )
                    {
                        IReferencePointXYZ referenceFigure = (IReferencePointXYZ)referenceFigureIterator.nextElement();
                        if (!referenceFigure.isFixed())
                        {
                            isFixed = false;
                            break;
                        }
                    }

                    return isFixed;
                }
                else
                {
                    return topPrimitive.getPrimaryReferenceFigure().isFixed();
                }
            }

            return ((IReferenceFigureXYZ)topEntity).isFixed();
        }

        /// <summary>
        /// Maps the code from getType onto the type values used by constraintType, for example 4 to
        /// 16 and 1003 to 67108864; any unlisted code gives -1.
        /// </summary>
        private int getProperConstraintType(IConstraintXYZ constraint)
        {
            int constraintType = constraint.getType();
            if (constraintType == 4)
                return 16;
            else if (constraintType == 5)
                return 32;
            else if (constraintType == 7)
                return 128;
            else if (constraintType == 12)
                return 1024;
            else if (constraintType == 2)
                return 4;
            else if (constraintType == 6)
                return 64;
            else if (constraintType == 1001)
                return 16777216;
            else if (constraintType == 1002)
                return 33554432;
            else if (constraintType == 1003)
                return 67108864;

            return -1;
        }
    }
}
