/*
 * Copies block items from one block definition into another and rebuilds the constraint network
 * around the copies in the target definition's constraint context. The main copyPrimitives
 * overload walks the source container once, copying primitives with their reference figures,
 * tagged field definitions and block instances. As it goes, one old-to-new map collects every
 * reference figure, geometry holder, dimension and constraint it copies. Later passes read that
 * map to copy parameter-driven dimensions, attach dependents, copy constraints whose figures were
 * all copied, and then optionally scale and evaluate. Small virtual hooks do each insertion, and
 * lastPrimitiveMap keeps the primitive pairs of the latest call for findNewPrimitive.
 */
using System;

namespace com.renvonix.engineering.server
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/dcm/IDCM2Constants;")]
    public class BlockCopier : com.renvonix.dcm.IDCM2Constants
    {
        /// <summary>
        /// Old primitive to new primitive for the most recent copyPrimitives call; cleared at the
        /// start of each call and read by findNewPrimitive and by dimension member mapping.
        /// </summary>
        private com.fenvovio.jgl.HashMap lastPrimitiveMap = null;
        private com.renvonix.engineering.server.BlockDefinition oldDefinition = null;
        private com.renvonix.engineering.server.BlockDefinition newDefinition = null;
        /// <summary>
        /// Source context whose constraints are scanned for copying; both contexts are captured
        /// once in the constructor, so later changes to the definitions' contexts are not seen.
        /// </summary>
        private com.renvonix.constraint.server.ConstraintContextUV oldContext = null;
        /// <summary>
        /// Target context: every copied reference figure and constraint is created in it, and
        /// evaluateConstraints solves it.
        /// </summary>
        private com.renvonix.constraint.server.ConstraintContextUV newContext = null;
        /// <summary>
        /// Set only by the overload that takes a scale factor and kept across later calls, so the
        /// other overloads and scalePrimitive use whatever value it last received.
        /// </summary>
        private com.renvonix.geometry.ScaleFactor scaleFactor = null;

        /// <summary>
        /// Both definitions must be non-null because their constraint contexts are read here.
        /// </summary>
        public BlockCopier(com.renvonix.engineering.server.BlockDefinition oldDefinition, com.renvonix.engineering.server.BlockDefinition newDefinition)
        {
            this.lastPrimitiveMap = new com.fenvovio.jgl.HashMap();

            this.oldDefinition = oldDefinition;
            this.newDefinition = newDefinition;

            this.oldContext = oldDefinition.getConstraintContext();
            this.newContext = newDefinition.getConstraintContext();
        }

        /// <summary>
        /// Stores the scale factor before delegating, since the scaling pass in the main overload
        /// reads the field rather than a parameter; no parameter map is passed, so dimensions are
        /// not copied.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence copyPrimitives(com.fenvovio.jgl.Container oldPrimitives, com.renvonix.geometry.ScaleFactor scaleFactor, bool maintainHorizontalAndVerticalConstraints, bool maintainFixedConstraints, bool evaluate)
        {
            this.scaleFactor = scaleFactor;
            return this.copyPrimitives(oldPrimitives, maintainHorizontalAndVerticalConstraints, maintainFixedConstraints, evaluate, null);
        }

        public virtual com.fenvovio.jgl.Sequence copyPrimitives(com.fenvovio.jgl.Container oldPrimitives, bool maintainHorizontalAndVerticalConstraints, bool maintainFixedConstraints, bool evaluate)
        {
            // Same as the main overload with no parameter map, so dimensions are not copied and
            // the listed constraint types are skipped.
            return this.copyPrimitives(oldPrimitives, maintainHorizontalAndVerticalConstraints, maintainFixedConstraints, evaluate, null);
        }

        /// <summary>
        /// Returns the new primitives, plus the new tagged field definitions and block instances
        /// only when a scale factor is set. Passing a non-null parameterMap (old parameter to new
        /// parameter) turns on dimension copying and keeps all constraint types.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence copyPrimitives(com.fenvovio.jgl.Container oldPrimitives, bool maintainHorizontalAndVerticalConstraints, bool maintainFixedConstraints, bool evaluate, com.fenvovio.jgl.HashMap parameterMap)
        {
            com.fenvovio.jgl.Sequence copies = new com.fenvovio.jgl.Array();
            // Cleared here so findNewPrimitive only answers for this call.
            lastPrimitiveMap.clear();

            // Keys are old objects and values their copies; a figure already present is reused
            // rather than copied again, so a reference figure shared by two primitives ends up as
            // one shared copy.
            com.fenvovio.jgl.HashMap holderMap = new com.fenvovio.jgl.HashMap();
            com.fenvovio.jgl.Sequence fieldDefinitions = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence instances = new com.fenvovio.jgl.Array();

            bool copyParameters = parameterMap != null;
            // Collects the holders that depend on every reference figure copied in this call; a
            // dimension is copied only if all its point and value holders are in this set.
            com.fenvovio.jgl.HashSet dependentHolders = new com.fenvovio.jgl.HashSet();
            if (copyParameters)
            {
                // The snap point is mapped onto the target's own snap point instead of being
                // copied, so anything tied to it attaches to the existing one.
                holderMap.add(oldDefinition.getSnapReferencePoint(), newDefinition.getSnapReferencePoint());
                this.addDependentHolders(dependentHolders, (com.renvonix.constraint.server.ReferencePointUV)oldDefinition.getSnapReferencePoint());
            }
            if (maintainHorizontalAndVerticalConstraints)
            {
                // Maps the system axes to the target's existing axes. Without this, a constraint
                // on an old system axis finds no copy at the constraint pass unless some primitive
                // carries that axis, and the constraint is dropped.
                holderMap.add(oldDefinition.getSystemHorizontalReferenceAxis(), newDefinition.getSystemHorizontalReferenceAxis());
                holderMap.add(oldDefinition.getSystemVerticalReferenceAxis(), newDefinition.getSystemVerticalReferenceAxis());

                if (copyParameters)
                {
                    this.addDependentHolders(dependentHolders, oldDefinition.getSystemHorizontalReferenceAxis());
                    this.addDependentHolders(dependentHolders, oldDefinition.getSystemVerticalReferenceAxis());
                }
            }

            // nextElement both returns the item and advances the iterator, so the loop header
            // needs no step.
            for (com.fenvovio.jgl.ForwardIterator iterator = oldPrimitives.start(); !iterator.atEnd(); )
            {
                object next = iterator.nextElement();
                if (next is BlockPrimitive)
                {
                    BlockPrimitive oldPrimitive = (BlockPrimitive) next;
                    com.renvonix.geometry.FigureUV oldFigure = oldPrimitive.getFigure();
                    // The copy becomes the geometry of the new primitive; the same header
                    // properties object is passed on.
                    com.renvonix.geometry.FigureUV newFigure = oldFigure.copy();
                    BlockPrimitive newPrimitive = new BlockPrimitive(newFigure, oldPrimitive.getHeaderProperties());
                    // An old primitive with a non-zero ID goes in as a display primitive, one with
                    // ID 0 as a guide primitive.
                    this.addPrimitive(newPrimitive, oldPrimitive.getID() != 0);
                    copies.add(newPrimitive);

                    lastPrimitiveMap.put(oldPrimitive, newPrimitive);

                    for (com.fenvovio.jgl.ForwardIterator i = oldPrimitive.getReferenceFigures().start(); !i.atEnd(); )
                    {
                        com.renvonix.constraint.server.ReferenceFigureUV referenceFigure = (com.renvonix.constraint.server.ReferenceFigureUV) i.nextElement();
                        // A hit here means the figure was copied earlier in this call or is a
                        // mapped snap point or system axis.
                        com.renvonix.constraint.server.ReferenceFigureUV copyFigure = (com.renvonix.constraint.server.ReferenceFigureUV) holderMap.get(referenceFigure);
                        if (copyFigure == null)
                        {
                            // copy may return null, in which case the figure is left off the new
                            // primitive and never enters the map.
                            copyFigure = referenceFigure.copy(newContext);
                            if (copyFigure != null)
                            {

                                // A copied B-spline reference curve is pointed at the copied curve
                                // geometry, so it tracks the new primitive rather than the old
                                // one.
                                if (copyFigure is com.renvonix.constraint.server.ReferenceBSplineCurveUV) ((com.renvonix.constraint.server.ReferenceBSplineCurveUV)copyFigure).setBSpline((com.renvonix.geometry.BSplineCurveUV)newFigure);

                                holderMap.put(referenceFigure, copyFigure);
                            }
                        }
                        if (copyFigure != null)
                        {
                            this.addReferenceFigure(newPrimitive, copyFigure);

                            if (copyParameters)
                            {
                                this.addDependentHolders(dependentHolders, referenceFigure);
                            }
                            // Only a point reference on a node, or a B-spline reference on a
                            // B-spline curve, is put into the solution; other pairings are
                            // attached but left out.
                            if ((newFigure is com.renvonix.geometry.NodeUV && copyFigure is com.renvonix.constraint.server.ReferencePointUV) ||
                                (newFigure is com.renvonix.geometry.BSplineCurveUV && copyFigure is com.renvonix.constraint.server.ReferenceBSplineCurveUV))
                            {
                                copyFigure.includeInSolution();
                            }
                            // Fixed state carries over only when maintainFixedConstraints is set;
                            // otherwise the copy is left in whatever state copy gave it.
                            if (referenceFigure.isFixed())
                            {
                                if (maintainFixedConstraints) copyFigure.fix();
                            }
                        }
                    }

                    // Pairs the old figure's geometry holders with the new figure's so that
                    // dependents and dimensions can later be matched through the map.
                    this.mapHolders(holderMap, oldFigure, newFigure);
                }
                else if (next is TaggedFieldDefinition)
                {
                    // This local and the one below shadow the fields inside this branch, which is
                    // why the target is reached through this.newDefinition.
                    TaggedFieldDefinition oldDefinition = (TaggedFieldDefinition) next;

                    java.util.Random random = new java.util.Random();

                    // The new tag is the old tag, an underscore and a random int, e.g. tag A with
                    // random 12345 gives A_12345; nextInt may be negative, as in A_-12345.
                    string tagName = new java.lang.StringBuffer().append(oldDefinition.getTag()).append("_").append(java.lang.Integer.toString(random.nextInt())).ToString();
                    com.renvonix.utils.TextBundle textBundle = (com.renvonix.utils.TextBundle)oldDefinition.getTextBundle().MemberwiseClone();

                    TaggedFieldDefinition newDefinition = new TaggedFieldDefinition(oldDefinition.getHeaderProperties().copy(), oldDefinition.isPreset(), oldDefinition.getDefaultValue(), oldDefinition.getPositionPoint(), oldDefinition.getPrompt(), tagName, oldDefinition.getDesignTag(), oldDefinition.getDesignTagType(), textBundle, oldDefinition.getRotationAngle());
                    fieldDefinitions.add(newDefinition);
                    // Field definitions are added to the target here but go into the returned
                    // sequence only in the scaling pass.
                    this.newDefinition.addTaggedFieldDefinition(newDefinition);
                }
                else if (next is BlockInstance)
                {
                    BlockInstance oldInstance = (BlockInstance) next;
                    BlockDefinition definitionLocal = oldInstance.getDefinitionLocal();
                    // The new instance gets a new definition built from the old instance's local
                    // definition and workspace, and starts with an empty tagged field list that
                    // the loop below fills.
                    BlockInstance newInstance = new BlockInstance(new BlockDefinition((BlockWorkspace) definitionLocal.getWorkspace(), definitionLocal), oldInstance.getPositionPoint(), oldInstance.getxScale(), oldInstance.getyScale(), oldInstance.getRotationAngle(), new com.fenvovio.jgl.Array(), oldInstance.getHeaderProperties());
                    com.fenvovio.jgl.Sequence oldTaggedFieldInstances = oldInstance.getTaggedFieldInstances();
                    // Each tagged field instance is rebuilt with the same tag and value and
                    // pointed back at the new block instance.
                    for (com.fenvovio.jgl.ForwardIterator tmpIterator = oldTaggedFieldInstances.start(); tmpIterator.hasMoreElements(); )
                    {
                        TaggedFieldInstance oldTaggedFieldInstance = (TaggedFieldInstance) tmpIterator.nextElement();
                        TaggedFieldInstance newTaggedFieldInstance = new TaggedFieldInstance();
                        newTaggedFieldInstance.setTag(oldTaggedFieldInstance.getTag());
                        newTaggedFieldInstance.setValue(oldTaggedFieldInstance.getValue());
                        newTaggedFieldInstance.setBlockInstance(newInstance);
                        newInstance.addTaggedFieldInstance(newTaggedFieldInstance);
                    }
                    instances.add(newInstance);
                    // Instances are not entered in lastPrimitiveMap, so findNewPrimitive cannot
                    // find them.
                    this.newDefinition.addInstance(newInstance);
                }
            }

            if (copyParameters)
            {
                // copy reference points that are not on a primitive and set up a mapping between figures
                com.fenvovio.jgl.Sequence oldDimensions = oldDefinition.getDimensions();
                com.renvonix.constraint.server.ConstraintContextUV oldConstraintContext = oldDefinition.getConstraintContext();
                com.fenvovio.jgl.Sequence oldReferences = oldConstraintContext.getReferencePoints();
                // Covers all reference points of the old context, so points already copied with a
                // primitive are reused from the map and only free points get new copies; their
                // dependents join the available set either way.
                for (com.fenvovio.jgl.ForwardIterator irp = oldReferences.start(); irp.hasMoreElements(); )
                {
                    com.renvonix.constraint.server.ReferenceFigureUV referenceFigure = (com.renvonix.constraint.server.ReferenceFigureUV)irp.get();
                    com.renvonix.constraint.server.ReferenceFigureUV copyFigure = (com.renvonix.constraint.server.ReferenceFigureUV) holderMap.get(referenceFigure);
                    if (copyFigure == null)
                    {
                        copyFigure = referenceFigure.copy(newContext);
                        if (copyFigure != null)
                        {
                            holderMap.put(referenceFigure, copyFigure);
                        }
                    }
                    if (copyFigure != null)
                    {
                        this.addDependentHolders(dependentHolders, referenceFigure);
                        if (referenceFigure.isFixed())
                        {
                            if (maintainFixedConstraints) copyFigure.fix();
                        }
                    }
                    // get does not advance this iterator, so the explicit advance keeps the loop
                    // moving.
                    irp.advance();
                }

                // copy the dimensions
                for (com.fenvovio.jgl.ForwardIterator id = oldDimensions.start(); id.hasMoreElements(); id.advance())
                {
                    BlockDimension blockDimension = (BlockDimension) id.get();
                    com.renvonix.parametrics.IParameter oldParameter = blockDimension.getParameter();
                    // A dimension is skipped if it has no parameter, if its parameter has no entry
                    // in parameterMap, or if any of its point or value holders depends on no
                    // copied reference figure.
                    if (oldParameter == null) continue;

                    com.renvonix.parametrics.server.Parameter parameter = (com.renvonix.parametrics.server.Parameter) parameterMap.get(oldParameter);
                    if (parameter == null) continue;

                    DimensionUV oldDimension = blockDimension.getDimension();
                    if (!this.allHoldersAvailable(dependentHolders, oldDimension)) continue;

                    DimensionUV newDimension = oldDimension.copy();
                    BlockDimension newBlockDimension = new BlockDimension(newDimension, parameter);
                    // Recording the pair lets the later mapMembersForClone pass find every copied
                    // dimension, and mapHolders lets dimension holders serve as dependents of
                    // copied reference figures.
                    holderMap.put(blockDimension, newBlockDimension);
                    this.newDefinition.addDimension(newBlockDimension);
                    this.mapHolders(holderMap, oldDimension, newDimension);
                }
            }

            // Runs only after all primitives and dimensions are mapped, because it looks up each
            // dependent's copy in the map; a dependent with no copy is simply not attached to the
            // new figure.
            for (java.util.Enumeration copyFigures = holderMap.keys(); copyFigures.hasMoreElements(); )
            {
                object holder = copyFigures.nextElement();
                // The map also holds geometry holders and block dimensions as keys, so only
                // reference figure keys are handled.
                if (holder is com.renvonix.constraint.server.ReferenceFigureUV)
                {
                    com.renvonix.constraint.server.ReferenceFigureUV oldReferenceFigure = (com.renvonix.constraint.server.ReferenceFigureUV) holder;
                    com.renvonix.constraint.server.ReferenceFigureUV newReferenceFigure = (com.renvonix.constraint.server.ReferenceFigureUV) holderMap.get(holder);
                    if (newReferenceFigure != null) this.addDependents(oldReferenceFigure, newReferenceFigure, holderMap);
                }
            }

            com.fenvovio.jgl.HashSet constraints = new com.fenvovio.jgl.HashSet();
            for (com.fenvovio.jgl.ForwardIterator i = oldContext.getConstraints().start(); !i.atEnd(); )
            {
                com.renvonix.constraint.server.ConstraintUV constraint = (com.renvonix.constraint.server.ConstraintUV) i.nextElement();
                int type = constraint.getDimension().getType();
                // Without a parameter map, constraints whose dimension type is one of these codes
                // are not copied at all.
                if (!copyParameters && (type == 0 ||
                                        type == 1 ||
                                        type == 3 ||
                                        type == 10 ||
                                        type == 11))
                {
                    continue;
                }
                com.fenvovio.jgl.Sequence refFigures = constraint.getReferenceFigures();
                com.fenvovio.jgl.Sequence copyFigures = new com.fenvovio.jgl.Array();
                for (com.fenvovio.jgl.ForwardIterator j = refFigures.start(); !j.atEnd(); )
                {
                    // A figure with no copy adds nothing, so the size comparison below detects a
                    // partly copied constraint.
                    com.renvonix.constraint.IReferenceFigureUV tmp = (com.renvonix.constraint.IReferenceFigureUV) holderMap.get(j.nextElement());
                    if (tmp != null) copyFigures.add(tmp);
                }
                // The constraint is copied only if every figure has a copy; e.g. a two-figure
                // constraint with one mapped figure gives sizes 2 and 1 and is dropped. When the
                // sizes match, the copies keep the same order as the old figures.
                if (refFigures.size() == copyFigures.size())
                {
                    com.renvonix.constraint.server.ConstraintUV copyConstraint = constraint.copy(newContext);
                    com.renvonix.constraint.server.ReferenceFigureUV copyFigure1 = null;
                    com.renvonix.constraint.server.ReferenceFigureUV copyFigure2 = null;
                    // Pair constraints carry per-figure help data, moved from old figure 0 and 1
                    // to their copies at the same positions.
                    if (constraint is com.renvonix.constraint.server.ConstraintPairUV)
                    {
                        com.renvonix.constraint.server.ReferenceFigureUV oldRefFigure1 = (com.renvonix.constraint.server.ReferenceFigureUV) refFigures.at(0);
                        com.renvonix.constraint.server.ReferenceFigureUV oldRefFigure2 = (com.renvonix.constraint.server.ReferenceFigureUV) refFigures.at(1);
                        object oldHelpData1 = ((com.renvonix.constraint.server.ConstraintPairUV)constraint).getHelpData(oldRefFigure1);
                        object oldHelpData2 = ((com.renvonix.constraint.server.ConstraintPairUV)constraint).getHelpData(oldRefFigure2);
                        copyFigure1 = (com.renvonix.constraint.server.ReferenceFigureUV) copyFigures.at(0);
                        copyFigure2 = (com.renvonix.constraint.server.ReferenceFigureUV) copyFigures.at(1);
                        ((com.renvonix.constraint.server.ConstraintPairUV)copyConstraint).setHelpData(copyFigure1, oldHelpData1, copyFigure2, oldHelpData2);
                    }
                    this.constrainFigures(copyConstraint, copyFigures);
                    // Recording the constraint copy lets mapMembersForClone find it through the
                    // map.
                    holderMap.put(constraint, copyConstraint);
                    constraints.add(copyConstraint);
                }
            }

            // Runs after constraints are copied, so dimension members can be resolved against the
            // copied constraints; a dimension that cannot be fully mapped is removed from the
            // target after having been added above.
            if (copyParameters)
            {
                for (java.util.Enumeration keys = holderMap.keys(); keys.hasMoreElements(); )
                {
                    object key = keys.nextElement();
                    if (key is BlockDimension)
                    {
                        BlockDimension oldBlockDimension = (BlockDimension) key;
                        BlockDimension newBlockDimension = (BlockDimension) holderMap.get(key);
                        bool available = false;
                        available = newBlockDimension.mapMembersForClone(oldBlockDimension, parameterMap, this.lastPrimitiveMap, holderMap);
                        if (!available)
                        {
                            this.newDefinition.removeDimension(newBlockDimension);
                        }
                    }
                }
            }

            // Reads the field, so a scale factor set by an earlier call still applies here.
            if (scaleFactor != null)
            {
                com.fenvovio.jgl.HashSet oldFigures = new com.fenvovio.jgl.HashSet();
                // At this point copies holds only primitives, since field definitions and
                // instances are appended below; the set makes each shared reference figure get
                // scaled once.
                for (com.fenvovio.jgl.ForwardIterator p = copies.start(); !p.atEnd(); )
                {
                    BlockPrimitive blockPrimitive = (BlockPrimitive) p.nextElement();
                    for (com.fenvovio.jgl.ForwardIterator q = blockPrimitive.getReferenceFigures().start(); !q.atEnd(); )
                    {
                        oldFigures.add(q.nextElement());
                    }
                }

                for (com.fenvovio.jgl.ForwardIterator i = constraints.start(); !i.atEnd(); )
                {
                    com.renvonix.constraint.server.ConstraintUV constraint = (com.renvonix.constraint.server.ConstraintUV) i.nextElement();
                    // Only pair constraints have their dimension scaled; other copied constraints
                    // keep their values.
                    if (constraint is com.renvonix.constraint.server.ConstraintPairUV)
                    {
                        ((com.renvonix.constraint.server.ConstraintPairUV)constraint).getDimension().applyScale(this.scaleFactor);
                    }
                }

                for (com.fenvovio.jgl.HashSetIterator i = oldFigures.begin(); !i.atEnd(); )
                {
                    com.renvonix.dcm.IApplicationGeometryHolderUV referenceFigure = (com.renvonix.dcm.IApplicationGeometryHolderUV)i.nextElement();
                    referenceFigure.getGeometry().applyScale(this.scaleFactor);
                }
                for (com.fenvovio.jgl.InputIterator i = fieldDefinitions.start(); !i.atEnd(); )
                {
                    TaggedFieldDefinition definition = (TaggedFieldDefinition) i.nextElement();
                    // Field definitions take the UV transform and instances take the magnitude,
                    // and both are then added to the returned sequence, which is the only place
                    // they enter it.
                    definition.applyTansform(this.scaleFactor.transformUV);
                    copies.add(definition);
                }
                for (com.fenvovio.jgl.InputIterator i = instances.start(); !i.atEnd(); )
                {
                    BlockInstance instance = (BlockInstance) i.nextElement();
                    instance.applyScale(this.scaleFactor.magnitude);
                    copies.add(instance);
                }
            }

            // Evaluation runs last so the solver sees the scaled geometry and all copied
            // constraints.
            if (evaluate) this.evaluateConstraints();

            return copies;
        }

        /// <summary>
        /// Scales the reference figure geometry of one primitive by the stored scale factor, which
        /// must already have been set through the scale-factor overload; the set makes sure a
        /// figure listed twice is scaled once.
        /// </summary>
        public virtual void scalePrimitive(BlockPrimitive primitive)
        {
            com.fenvovio.jgl.HashSet oldFigures = new com.fenvovio.jgl.HashSet();
            com.fenvovio.jgl.Sequence referenceFigures = primitive.getReferenceFigures();
            for (com.fenvovio.jgl.ForwardIterator q = referenceFigures.start(); !q.atEnd(); )
            {
                oldFigures.add(q.nextElement());
            }
            for (com.fenvovio.jgl.HashSetIterator i = oldFigures.begin(); !i.atEnd(); )
            {
                com.renvonix.dcm.IApplicationGeometryHolderUV referenceFigure = (com.renvonix.dcm.IApplicationGeometryHolderUV)i.nextElement();
                referenceFigure.getGeometry().applyScale(this.scaleFactor);
            }
        }

        /// <summary>
        /// Returns the copy of an old primitive from the most recent copyPrimitives call, or null
        /// if that primitive was not copied in it.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual BlockPrimitive findNewPrimitive(BlockPrimitive oldPrimitive)
        {
            return (BlockPrimitive)this.lastPrimitiveMap.get(oldPrimitive);
        }

        /// <summary>
        /// Every new primitive goes through this hook, so a subclass can redirect where display and
        /// guide primitives land.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void addPrimitive(BlockPrimitive primitive, bool display)
        {
            if (display)
                this.newDefinition.addDisplayPrimitive(primitive);
            else
                this.newDefinition.addGuidePrimitive(primitive);
        }

        /// <summary>
        /// Hook used for each reference figure attached to a copied primitive; it sits apart from
        /// the copy logic so a subclass can override it.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void addReferenceFigure(BlockPrimitive primitive, com.renvonix.constraint.server.ReferenceFigureUV refFigure)
        {
            primitive.addReferenceFigure(refFigure);
        }

        /// <summary>
        /// Hooks used by addDependents to attach a copied dependent holder to a copied reference
        /// figure.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void addDependentPoint(com.renvonix.constraint.server.ReferencePointUV refPoint, com.renvonix.geometry.IPointHolderUV dependent)
        {
            refPoint.addDependentPoint(dependent);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void addDependentValue(com.renvonix.constraint.server.ReferenceCircleUV refCircle, com.renvonix.geometry.IDoubleValueHolder dependent)
        {
            refCircle.addDependentValue(dependent);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void addDependentAxis(com.renvonix.constraint.server.ReferenceAxisUV refAxis, com.renvonix.geometry.IAxisHolderUV dependent)
        {
            refAxis.addDependentAxis(dependent);
        }

        /// <summary>
        /// Binds a copied constraint to its copied figures, in the same order as the old
        /// constraint's figures.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void constrainFigures(com.renvonix.constraint.server.ConstraintUV constraint, com.fenvovio.jgl.Sequence refFigures)
        {
            constraint.constrain(refFigures);
        }

        /// <summary>
        /// Solves the target context; called only when copyPrimitives is asked to evaluate.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void evaluateConstraints()
        {
            this.newContext.evaluateAllMinimum();
        }

        /// <summary>
        /// Adds the dependents of one reference figure to the set. The three checks are not
        /// exclusive, so a figure that is both an axis and a point contributes both kinds of
        /// dependents, and a null dependents list adds nothing.
        /// </summary>
        private void addDependentHolders(com.fenvovio.jgl.Set dependentHolders, com.renvonix.constraint.server.ReferenceFigureUV referenceFigure)
        {
            if (referenceFigure is com.renvonix.constraint.IReferenceAxisUV)
            {
                com.renvonix.constraint.IReferenceAxisUV axis = (com.renvonix.constraint.IReferenceAxisUV) referenceFigure;
                com.fenvovio.jgl.Sequence dependentAxes = axis.getDependentAxes();
                if (dependentAxes != null)
                {
                    for (com.fenvovio.jgl.ForwardIterator i = dependentAxes.start(); i.hasMoreElements(); )
                    {
                        dependentHolders.put(i.get());
                        i.advance();
                    }
                }
            }
            if (referenceFigure is com.renvonix.constraint.IReferencePointUV)
            {
                com.renvonix.constraint.IReferencePointUV point = (com.renvonix.constraint.IReferencePointUV) referenceFigure;
                com.fenvovio.jgl.Sequence dependentPoints = point.getDependentPoints();
                if (dependentPoints != null)
                {
                    for (com.fenvovio.jgl.ForwardIterator i = dependentPoints.start(); i.hasMoreElements(); )
                    {
                        dependentHolders.put(i.get());
                        i.advance();
                    }
                }
            }
            if (referenceFigure is com.renvonix.constraint.IReferenceCircleUV)
            {
                com.renvonix.constraint.IReferenceCircleUV circle = (com.renvonix.constraint.IReferenceCircleUV) referenceFigure;
                com.fenvovio.jgl.Sequence dependentValues = circle.getDependentValues();
                if (dependentValues != null)
                {
                    for (com.fenvovio.jgl.ForwardIterator i = dependentValues.start(); i.hasMoreElements(); )
                    {
                        dependentHolders.put(i.get());
                        i.advance();
                    }
                }
            }
        }

        /// <summary>
        /// Attaches to the new reference figure the copies of the old figure's dependents, looked
        /// up in the map. Only the first matching figure kind is handled, and dependents without a
        /// copy are skipped.
        /// </summary>
        private void addDependents(com.renvonix.constraint.server.ReferenceFigureUV oldReferenceFigure, com.renvonix.constraint.server.ReferenceFigureUV newReferenceFigure, com.fenvovio.jgl.HashMap copyMap)
        {
            if (oldReferenceFigure is com.renvonix.constraint.server.ReferencePointUV)
            {
                com.renvonix.constraint.server.ReferencePointUV oldRefPoint = (com.renvonix.constraint.server.ReferencePointUV)oldReferenceFigure;
                com.renvonix.constraint.server.ReferencePointUV newRefPoint = (com.renvonix.constraint.server.ReferencePointUV)newReferenceFigure;
                for (com.fenvovio.jgl.ForwardIterator i = oldRefPoint.getDependentPoints().start(); !i.atEnd(); )
                {
                    com.renvonix.geometry.IPointHolderUV oldDependent = (com.renvonix.geometry.IPointHolderUV) i.nextElement();
                    com.renvonix.geometry.IPointHolderUV newDependent = (com.renvonix.geometry.IPointHolderUV) copyMap.get(oldDependent);
                    if (newDependent != null) this.addDependentPoint(newRefPoint, newDependent);
                }
            }
            else if (oldReferenceFigure is com.renvonix.constraint.server.ReferenceCircleUV)
            {
                com.renvonix.constraint.server.ReferenceCircleUV oldRefCircle = (com.renvonix.constraint.server.ReferenceCircleUV)oldReferenceFigure;
                com.renvonix.constraint.server.ReferenceCircleUV newRefCircle = (com.renvonix.constraint.server.ReferenceCircleUV)newReferenceFigure;
                for (com.fenvovio.jgl.ForwardIterator i = oldRefCircle.getDependentValues().start(); !i.atEnd(); )
                {
                    com.renvonix.geometry.IDoubleValueHolder oldDependent = (com.renvonix.geometry.IDoubleValueHolder) i.nextElement();
                    com.renvonix.geometry.IDoubleValueHolder newDependent = (com.renvonix.geometry.IDoubleValueHolder) copyMap.get(oldDependent);
                    if (newDependent != null) this.addDependentValue(newRefCircle, newDependent);
                }
            }
            else if (oldReferenceFigure is com.renvonix.constraint.server.ReferenceAxisUV)
            {
                com.renvonix.constraint.server.ReferenceAxisUV oldRefAxis = (com.renvonix.constraint.server.ReferenceAxisUV)oldReferenceFigure;
                com.renvonix.constraint.server.ReferenceAxisUV newRefAxis = (com.renvonix.constraint.server.ReferenceAxisUV)newReferenceFigure;
                for (com.fenvovio.jgl.ForwardIterator i = oldRefAxis.getDependentAxes().start(); !i.atEnd(); )
                {
                    com.renvonix.geometry.IAxisHolderUV oldDependent = (com.renvonix.geometry.IAxisHolderUV) i.nextElement();
                    com.renvonix.geometry.IAxisHolderUV newDependent = (com.renvonix.geometry.IAxisHolderUV) copyMap.get(oldDependent);
                    if (newDependent != null) this.addDependentAxis(newRefAxis, newDependent);
                }
            }
        }

        /// <summary>
        /// True only if every point holder and value holder of the dimension is in the set; it
        /// stops at the first missing one. Axis holders are not checked here.
        /// </summary>
        private bool allHoldersAvailable(com.fenvovio.jgl.Set availableHolders, DimensionUV dimensionUV)
        {
            com.fenvovio.jgl.Sequence pointHolders = dimensionUV.getPointHolders();
            for (com.fenvovio.jgl.ForwardIterator i = pointHolders.start(); i.hasMoreElements(); )
            {
                if (availableHolders.get(i.get()) == null) return false;
                i.advance();
            }
            com.fenvovio.jgl.Sequence doubleHolders = dimensionUV.getDoubleValueHolders();
            for (com.fenvovio.jgl.ForwardIterator i = doubleHolders.start(); i.hasMoreElements(); )
            {
                if (availableHolders.get(i.get()) == null) return false;
                i.advance();
            }
            return true;
        }

        /// <summary>
        /// Pairs holders by position, e.g. old point holders p0,p1,p2 with new q0,q1,q2 give p0 to
        /// q0 and so on. A kind of holder is skipped entirely if either side is null or the counts
        /// differ.
        /// </summary>
        private void mapHolders(com.fenvovio.jgl.HashMap copyMap, com.renvonix.geometry.FigureUV oldFigure, com.renvonix.geometry.FigureUV newFigure)
        {
            com.fenvovio.jgl.Sequence oldPointHolders = oldFigure.getPointHolders();
            com.fenvovio.jgl.Sequence newPointHolders = newFigure.getPointHolders();
            if (oldPointHolders != null && newPointHolders != null && oldPointHolders.size() == newPointHolders.size())
            {
                for (com.fenvovio.jgl.ForwardIterator i = oldPointHolders.start(), j = newPointHolders.start(); !i.atEnd(); )
                {
                    object oldHolder = i.nextElement();
                    object newHolder = j.nextElement();
                    copyMap.put(oldHolder, newHolder);
                }
            }
            com.fenvovio.jgl.Sequence oldDoubleValueHolders = oldFigure.getDoubleValueHolders();
            com.fenvovio.jgl.Sequence newDoubleValueHolders = newFigure.getDoubleValueHolders();
            if (oldDoubleValueHolders != null && newDoubleValueHolders != null && oldDoubleValueHolders.size() == newDoubleValueHolders.size())
            {
                for (com.fenvovio.jgl.ForwardIterator i = oldDoubleValueHolders.start(), j = newDoubleValueHolders.start(); !i.atEnd(); )
                {
                    object oldHolder = i.nextElement();
                    object newHolder = j.nextElement();
                    copyMap.put(oldHolder, newHolder);
                }
            }
        }

        /// <summary>
        /// Same positional pairing as the figure version, with axis holders added as a third kind.
        /// </summary>
        private void mapHolders(com.fenvovio.jgl.HashMap copyMap, DimensionUV oldDimensionUV, DimensionUV newDimensionUV)
        {
            com.fenvovio.jgl.Sequence oldPointHolders = oldDimensionUV.getPointHolders();
            com.fenvovio.jgl.Sequence newPointHolders = newDimensionUV.getPointHolders();
            if (oldPointHolders != null && newPointHolders != null && oldPointHolders.size() == newPointHolders.size())
            {
                for (com.fenvovio.jgl.ForwardIterator i = oldPointHolders.start(), j = newPointHolders.start(); !i.atEnd(); )
                {
                    object oldHolder = i.nextElement();
                    object newHolder = j.nextElement();
                    copyMap.put(oldHolder, newHolder);
                }
            }
            com.fenvovio.jgl.Sequence oldDoubleValueHolders = oldDimensionUV.getDoubleValueHolders();
            com.fenvovio.jgl.Sequence newDoubleValueHolders = newDimensionUV.getDoubleValueHolders();
            if (oldDoubleValueHolders != null && newDoubleValueHolders != null && oldDoubleValueHolders.size() == newDoubleValueHolders.size())
            {
                for (com.fenvovio.jgl.ForwardIterator i = oldDoubleValueHolders.start(), j = newDoubleValueHolders.start(); !i.atEnd(); )
                {
                    object oldHolder = i.nextElement();
                    object newHolder = j.nextElement();
                    copyMap.put(oldHolder, newHolder);
                }
            }
            com.fenvovio.jgl.Sequence oldAxisHolders = oldDimensionUV.getAxisHolders();
            com.fenvovio.jgl.Sequence newAxisHolders = newDimensionUV.getAxisHolders();
            if (oldAxisHolders != null && newAxisHolders != null && oldAxisHolders.size() == newAxisHolders.size())
            {
                for (com.fenvovio.jgl.ForwardIterator i = oldAxisHolders.start(), j = newAxisHolders.start(); !i.atEnd(); )
                {
                    object oldHolder = i.nextElement();
                    object newHolder = j.nextElement();
                    copyMap.put(oldHolder, newHolder);
                }
            }

        }

        /// <summary>
        /// Returns a shallow copy from base.MemberwiseClone, so a clone shares the maps,
        /// definitions, contexts and scale factor with the original.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(
                this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// String form comes from the runtime's default object formatting.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
