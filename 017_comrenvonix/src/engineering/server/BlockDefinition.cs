/*
 * Holds the contents of one block definition in a UV plane. These are display, guide and decorator
 * primitives, dimensions, nested block instances, tagged field definitions, hatches and annotation
 * holders, plus a constraint context seeded with a fixed snap point and two fixed reference axes.
 * Query methods scan these sequences to build filtered lists, combined figures and extents. Add
 * methods give display primitives and instances IDs from one shared counter. Remove methods take
 * the element out and return a Restorer that puts it back, so undo is a call to restore().
 * terminate() empties the lists and releases the reference geometry before the constraint context
 * itself.
 */
using System;
using com.renvonix.engineering;
using Enumeration = java.util.Enumeration;

namespace com.renvonix.engineering.server
{
    
    
    /// <summary>
    /// Serializable, and derives from ReplicatableObject. Every instance field except owner takes
    /// part in serialization. The nested predicate and restorer classes read and change its private
    /// sequences directly.
    /// </summary>
    [Serializable]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IBlockDefinition;")]
    public sealed class BlockDefinition
        : com.renvonix.net.collaboration.ReplicatableObject
        , IBlockDefinition
    {
        /// <summary>
        /// Distance within which an end point of another display primitive counts as touching the
        /// given end point in findAttachedPrimitives.
        /// </summary>
        private const double PRIMITIVE_MATCH_ATTACH_TOL = 1e-06;
        /// <summary>
        /// Value compared with IConstraintUV.getType() in arePrimitivesTangential to pick out
        /// tangent constraints.
        /// </summary>
        private const int TANGENT_CONSTRAINT_TYPE = 7;

        private string name;
        /// <summary>
        /// Created fresh by the shared constructor; setGuid and the copy constructor replace it.
        /// </summary>
        private com.renvonix.utils.Guid guid;
        /// <summary>
        /// Display primitives are the drawn geometry: they get IDs from lastDisplayID and feed
        /// figures, extents, line-style queries and hit testing.
        /// </summary>
        private com.fenvovio.jgl.Array displayPrimitives;
        /// <summary>
        /// Guide primitives always get ID 0 when added. Non-helper ones widen the extents only when
        /// both reference flags of getExtents are set.
        /// </summary>
        private com.fenvovio.jgl.Array guidePrimitives;
        /// <summary>
        /// Decorator primitives always get ID 0 when added; most queries return only the ones whose
        /// isVisible() is true.
        /// </summary>
        private com.fenvovio.jgl.Array decoratorPrimitives;
        /// <summary>
        /// Each dimension added through addDimension is linked back with setDefinition;
        /// getDimensions and getExtents can filter the list by a clipper set.
        /// </summary>
        private com.fenvovio.jgl.Array dimensions;
        /// <summary>
        /// Nested BlockInstance objects; their IDs come from the same counter as display
        /// primitives.
        /// </summary>
        private com.fenvovio.jgl.Array instances;
        /// <summary>
        /// Searched by exact ordinal tag in getTaggedFieldDefinition.
        /// </summary>
        private com.fenvovio.jgl.Array taggedFieldDefinitions;
        /// <summary>
        /// Maps each AnnotationHolder key to the object passed with it; getAnnotations returns the
        /// keys and removeAnnotationHolder removes by key.
        /// </summary>
        private com.fenvovio.jgl.HashMap annotationHolders;
        /// <summary>
        /// Kept free of duplicates by the contains check in addHatch.
        /// </summary>
        private com.fenvovio.jgl.Array hatches;
        /// <summary>
        /// Workspace passed in at construction; set to null by terminate().
        /// </summary>
        private BlockWorkspace workspace;
        /// <summary>
        /// Constraint context created in the shared constructor; the snap point and both system
        /// axes are made by it, and it is searched for constraints between primitives.
        /// </summary>
        private com.renvonix.constraint.server.ConstraintContextUV constraintContext;
        /// <summary>
        /// Reference point whose position is the block's snap point; included in the solution and
        /// fixed from construction until terminate().
        /// </summary>
        private com.renvonix.constraint.server.ReferencePointUV snapReferencePoint;
        /// <summary>
        /// System axes through the origin, created in the constructor and fixed like the snap
        /// point.
        /// </summary>
        private com.renvonix.constraint.server.ReferenceAxisUV horizontalReferenceAxis;
        private com.renvonix.constraint.server.ReferenceAxisUV verticalReferenceAxis;
        /// <summary>
        /// Highest display ID seen so far among display primitives and instances; starts at 0 and
        /// is only raised, by addInstance and addDisplayPrimitive.
        /// </summary>
        private int lastDisplayID;
        /// <summary>
        /// Not serialized, so after deserialization it is null until setOwner is called.
        /// </summary>
        [NonSerialized]
        [com.ms.vjsharp.cor.JavaFlags(130)]
        private IBlockDefinitionOwner owner;

        /// <summary>
        /// Creates an empty definition whose snap point is the UV origin.
        /// </summary>
        public BlockDefinition(BlockWorkspace workspace)
            : this(workspace, com.renvonix.geometry.PointUV.ORIGIN_UV)
        {
        }
        
        /// <summary>
        /// Copies name, guid and six element lists of another definition. The snap point is read
        /// from the source's reference point and becomes a new fixed point in this definition's own
        /// constraint context. Copying.copy fills the new arrays, so they refer to the same element
        /// objects as the source.
        /// </summary>
        public BlockDefinition(BlockWorkspace workspace, BlockDefinition copy)
            : this(workspace, copy.snapReferencePoint.getPoint())
        {
            name = copy.name;
            // Overwrites the fresh GUID made by the delegated constructor, so the copy and its
            // source share one GUID.
            guid = copy.guid;
            
            com.fenvovio.jgl.algorithms.Copying.copy(copy.taggedFieldDefinitions, this.taggedFieldDefinitions);
            com.fenvovio.jgl.algorithms.Copying.copy(copy.displayPrimitives, this.displayPrimitives);
            com.fenvovio.jgl.algorithms.Copying.copy(copy.guidePrimitives, this.guidePrimitives);
            com.fenvovio.jgl.algorithms.Copying.copy(copy.decoratorPrimitives, this.decoratorPrimitives);
            com.fenvovio.jgl.algorithms.Copying.copy(copy.dimensions, this.dimensions);
            com.fenvovio.jgl.algorithms.Copying.copy(copy.instances, this.instances);
        }

        /// <summary>
        /// Shared initializer: creates empty collections and a new GUID, then builds the constraint
        /// context with the snap point and horizontal and vertical axes through the origin.
        /// </summary>
        private BlockDefinition(BlockWorkspace workspace, com.renvonix.geometry.PointUV snapPoint)
        {
            name                                = "";
            guid                                = com.renvonix.os.OSAdapter.getSingleton().createNewGuid();
            displayPrimitives                   = new com.fenvovio.jgl.Array();
            guidePrimitives                     = new com.fenvovio.jgl.Array();
            decoratorPrimitives                 = new com.fenvovio.jgl.Array();
            dimensions                          = new com.fenvovio.jgl.Array();
            instances                           = new com.fenvovio.jgl.Array();
            taggedFieldDefinitions              = new com.fenvovio.jgl.Array();
            annotationHolders                   = new com.fenvovio.jgl.HashMap();
            hatches                             = new com.fenvovio.jgl.Array();

            this.workspace = workspace;
            // The context must exist before the next three lines, since each reference object is
            // created by it.
            this.constraintContext = com.renvonix.constraint.server.ConstraintContextFactory.getSingleton().newInstanceUV();
            snapReferencePoint = constraintContext.newReferencePoint(snapPoint);
            // The horizontal axis is built from (1,0) and (0,0) and the vertical one from (0,1)
            // and (0,0), so both pass through the origin.
            horizontalReferenceAxis = constraintContext.newReferenceAxis(new com.renvonix.geometry.PointUV(1.0, 0.0), new com.renvonix.geometry.PointUV(0.0, 0.0));
            verticalReferenceAxis = constraintContext.newReferenceAxis(new com.renvonix.geometry.PointUV(0.0, 1.0), new com.renvonix.geometry.PointUV(0.0, 0.0));
            // Each reference object is included in the solution and then fixed; terminate()
            // reverses this order, unfixing each one before removing it from the solution.
            snapReferencePoint.includeInSolution();
            horizontalReferenceAxis.includeInSolution();
            verticalReferenceAxis.includeInSolution();
            snapReferencePoint.fix();
            horizontalReferenceAxis.fix();
            verticalReferenceAxis.fix();
        }
        
        public string getName()
        {
            return name;
        }

        public int countDisplayPrimitives()
        {
            return displayPrimitives.size();
        }

        public int countGuidePrimitives()
        {
            return guidePrimitives.size();
        }
        
        /// <summary>
        /// These counts are of the lists as stored, so hidden decorators are counted too.
        /// </summary>
        public int countDecoratorPrimitives()
        {
            return decoratorPrimitives.size();
        }
        /// <summary>
        /// Writes the list sizes and then each display primitive, guide primitive and dimension to
        /// the console, numbering each list from 0.
        /// </summary>
        public void dump()
        {
            System.Console.WriteLine("BlockDefinition.dump()");
            System.Console.WriteLine("======================");
            System.Console.WriteLine("-->   displayPrimitives.size() = " + displayPrimitives.size());
            System.Console.WriteLine("-->   guidePrimitives.size()   = " + guidePrimitives.size());
            System.Console.WriteLine("-->   dimensions.size()        = " + dimensions.size());
            
            int i = 0;
            // nextElement returns the current element and advances, so the loop header has no
            // increment; the other iterator loops here rely on the same behaviour.
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                System.Console.WriteLine("\n" + "BlockDefinition.displayPrimitives[" + i + "]...");
                bp.dump();
                i++;
            }
            i = 0;
            for (com.fenvovio.jgl.ForwardIterator it = guidePrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                System.Console.WriteLine("\n" + "BlockDefinition.guidePrimitives[" + i + "]...");
                bp.dump();
                i++;
            }
            
            i = 0;
            for (com.fenvovio.jgl.ForwardIterator it = dimensions.start(); !it.atEnd(); )
            {
                BlockDimension bd = (BlockDimension) it.nextElement();
                System.Console.WriteLine("\n" + "BlockDefinition.dimensions[" + i + "]...");
                bd.dump();
                i++;
            }
        }
        
        /// <summary>
        /// Searches only display primitives and returns the first whose getID equals primitiveID,
        /// or null. Guide and decorator primitives are not searched.
        /// </summary>
        public BlockPrimitive findPrimitiveByID(int primitiveID)
        {
            com.fenvovio.jgl.UnaryPredicate primitiveIDMatching = new PrimitiveIdPredicate(this, primitiveID);
            com.fenvovio.jgl.InputIterator match = com.fenvovio.jgl.algorithms.Finding.findIf(displayPrimitives, primitiveIDMatching);
            // findIf leaves the iterator at the match, so nextElement returns it; an iterator
            // already at the end means no match.
            return (!match.atEnd()) ? (BlockPrimitive) match.nextElement() : null;
        }
        
        /// <summary>
        /// </summary>
        /// <param name="lineStyle"></param>
        /// <param name="layerManager"></param>
        /// <returns>a java.util.collection.Sequence containing many BlockInstance objects</returns>
        public com.fenvovio.jgl.Sequence getBlockInstancesByLineStyle(com.renvonix.geometry.LineStyle lineStyle, EntityLayerManager layerManager)
        {
            // A new Array of instances whose line style, resolved through the layer manager,
            // Equals lineStyle, in instance order; the same result as getInstancesByLineStyle.
            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
            for (com.fenvovio.jgl.ForwardIterator it = instances.start(); !it.atEnd(); )
            {
                BlockInstance bi = (BlockInstance) it.nextElement();
                if (bi.getLineStyle(layerManager).Equals(lineStyle))
                {
                    result.add(bi);
                }
            }
            return result;
        }
        
        /// <summary>
        /// gets the decorator primitives that are visible from the definition
        /// so they can be rendered.
        /// </summary>
        /// <returns></returns>
        public com.fenvovio.jgl.Sequence getDecoratorPrimitives()
        {
            // Builds a new Array of only the decorators whose isVisible() is true, in list order.
            // Decorators hidden by removeDecoratorPrimitive or otherwise are left out.
            com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();
            for (com.fenvovio.jgl.ForwardIterator it = decoratorPrimitives.start(); it.hasMoreElements(); )
            {
                DecoratorPrimitive dp = (DecoratorPrimitive) it.nextElement();
                if (dp.isVisible())
                {
                    result.add(dp);
                }
            }
            return result;
        }
        
        public com.fenvovio.jgl.Sequence getDimensions()
        {
            // Returns a MemberwiseClone of the dimensions Array rather than the field. The getters
            // for display primitives, guides, instances, hatches, tagged field definitions and
            // local decorators do the same.
            return (com.fenvovio.jgl.Sequence) dimensions.MemberwiseClone();
        }

        /// <summary>
        /// gets the list of dimension in the definition that matchs the given filters.
        /// </summary>
        /// <param name="clipperSet"></param>
        /// <param name="paperSpaceScale"></param>
        /// <returns></returns>
        public com.fenvovio.jgl.Sequence getDimensions(com.fenvovio.jgl.Sequence clipperSet, double paperSpaceScale)
        {
            if (clipperSet == null || clipperSet.isEmpty())
            {
                // A null or empty clipper set means no clipping, so every dimension comes back
                // unfiltered.
                return (com.fenvovio.jgl.Sequence) dimensions.MemberwiseClone();
            }
            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
            for (com.fenvovio.jgl.ForwardIterator it = dimensions.start(); it.hasMoreElements(); )
            {
                BlockDimension dim = (BlockDimension) it.nextElement();
                // Otherwise each dimension is kept unless its own isRemovedByClipping reports it
                // removed at the given paper space scale.
                if (!dim.getDimension().isRemovedByClipping(clipperSet, paperSpaceScale))
                {
                    result.add(dim);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Memberwise clone of the display list; see getDimensions().
        /// </summary>
        public com.fenvovio.jgl.Sequence getDisplayPrimitives()
        {
            return (com.fenvovio.jgl.Sequence) displayPrimitives.MemberwiseClone();
        }

        /// <summary>
        /// A null predicate matches every display primitive; otherwise only those for which execute
        /// returns true are appended, in list order.
        /// </summary>
        public com.fenvovio.jgl.Sequence getDisplayPrimitives(com.fenvovio.jgl.UnaryPredicate blockComponentPredicate)
        {
            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
            // Walks elements() as a java.util Enumeration instead of a ForwardIterator; the order
            // is the same.
            for (Enumeration iter = displayPrimitives.elements(); iter.hasMoreElements(); )
            {
                Primitive primitive = (Primitive) iter.nextElement();
                if (blockComponentPredicate == null || blockComponentPredicate.execute(primitive))
                {
                    result.pushBack(primitive);
                }
            }
            return result;
        }

        /// <summary>
        /// gets the set of display primitives that are of a given line style
        /// </summary>
        /// <param name="lineStyle"></param>
        /// <param name="layerManager"></param>
        /// <returns></returns>
        public com.fenvovio.jgl.Sequence getDisplayPrimitivesByLineStyle(com.renvonix.geometry.LineStyle lineStyle, EntityLayerManager layerManager)
        {
            // Display primitives whose layer-resolved line style Equals lineStyle, in list order;
            // guide and decorator primitives are not considered.
            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                if (bp.getLineStyle(layerManager).Equals(lineStyle))
                {
                    result.add(bp);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Collects the figures themselves of display primitives whose figure is a NodeUV, not
        /// copies of them.
        /// </summary>
        public com.fenvovio.jgl.Sequence getDisplayNodeUVs()
        {
            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                com.renvonix.geometry.FigureUV fig = bp.getFigure();
                if (fig is com.renvonix.geometry.NodeUV)
                {
                    result.add(fig);
                }
            }
            return result;
        }
        /// <summary>
        /// Walks the same NodeUV display primitives as getDisplayNodeUVs but collects each one's
        /// primary reference figure, so the two results line up index by index.
        /// </summary>
        public com.fenvovio.jgl.Sequence getDisplayNodeReferencePoints()
        {
            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                com.renvonix.geometry.FigureUV fig = bp.getFigure();
                if (fig is com.renvonix.geometry.NodeUV)
                {
                    result.add(bp.getPrimaryReferenceFigure());
                }
            }
            return result;
        }
        
        /// <summary>
        /// gets the set of primitives in the block that have no length.  This is normally
        /// the case if the primitive was constructed by giving two reference points that
        /// it depends on to be equal in position.
        /// </summary>
        /// <returns></returns>
        public com.fenvovio.jgl.Sequence getDegeneratePrimitives()
        {
            // Tests each display primitive's figure with isDegenerate, keeping list order; guide
            // primitives are not checked.
            com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                if (bp.getFigure().isDegenerate())
                {
                    result.add(bp);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Looks for a node primitive, first among display and then among guide primitives, whose
        /// primary reference figure is this exact object. The test is reference identity, not
        /// position.
        /// </summary>
        public bool hasNodePrimitiveForRefPoint(com.renvonix.constraint.IReferencePointUV referencePoint)
        {
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                IBlockPrimitive bp = (IBlockPrimitive) it.nextElement();
                if (bp.getFigure() is com.renvonix.geometry.NodeUV)
                {
                    if (bp.getPrimaryReferenceFigure() == referencePoint)
						return true;
                }
            }
            for (com.fenvovio.jgl.ForwardIterator it = guidePrimitives.start(); !it.atEnd(); )
            {
                IBlockPrimitive bp = (IBlockPrimitive) it.nextElement();
                if (bp.getFigure() is com.renvonix.geometry.NodeUV)
                {
                    if (bp.getPrimaryReferenceFigure() == referencePoint)
                        return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Returns true as soon as at least one IComplexFigurePrimitive and one other display
        /// primitive have both been seen. An empty list, or a list of only one kind, gives false.
        /// </summary>
        public bool hasNormalAndComplexFigureDisplayPrimitives()
        {
            bool hasNormals = false;
            bool hasComplexes = false;
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                if (bp is IComplexFigurePrimitive)
                {
                    hasComplexes = true;
                }
                else
                {
                    hasNormals = true;
                }
                if (hasComplexes)
                {
                    if (hasNormals)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// All four include flags true; see the eight-argument overload.
        /// </summary>
        public com.renvonix.geometry.ExtentUV getExtents()
        {
            return this.getExtents(true, true, true, true);
        }

        /// <summary>
        /// Delegates with reference points and tagged instances included, an empty clipper set (so
        /// no dimension is clipped out) and a paper space scale of 1.0.
        /// </summary>
        public com.renvonix.geometry.ExtentUV getExtents(bool includeReferenceGeometry, bool includeDimensions, bool includeInstances, bool includeDisplayPrimitives)
        {
            return this.getExtents(includeReferenceGeometry, includeDimensions, includeInstances, includeDisplayPrimitives, true, true, new com.fenvovio.jgl.Array(), 1.0);
        }
        
        public com.renvonix.geometry.ExtentUV getExtents(bool includeReferenceGeometry, bool includeDimensions, bool includeInstances, bool includeDisplayPrimitives, bool includeReferencePoints, bool includeTaggedInstances, com.fenvovio.jgl.Sequence clipperSet, double paperSpaceScale)
        {
            // Starts from an empty ExtentUV and grows it by union with each included part; if
            // every flag is false, the empty extent is returned.
            com.renvonix.geometry.ExtentUV totalExtent = new com.renvonix.geometry.ExtentUV();
            if (includeDisplayPrimitives)
            {
                for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); it.hasMoreElements(); )
                {
                    BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                    // Display primitives are added without any filter, helper or not.
                    totalExtent = totalExtent.union(bp.getFigure().getExtents());
                }
            }
            // Guide primitives count only when both reference flags are true, and helper guides
            // are skipped even then.
            if (includeReferenceGeometry && includeReferencePoints)
            {
                for (com.fenvovio.jgl.ForwardIterator it = guidePrimitives.start(); it.hasMoreElements(); )
                {
                    BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                    if (!bp.isHelper())
                    {
                        totalExtent = totalExtent.union(bp.getFigure().getExtents());
                    }
                }
            }
            if (includeInstances)
            {
                for (com.fenvovio.jgl.ForwardIterator it = instances.start(); it.hasMoreElements(); )
                {
                    BlockInstance bi = (BlockInstance) it.nextElement();
                    com.renvonix.geometry.FigureUV fig = bi.getFigure();
                    // Instances without a figure add nothing here, but their tagged field text can
                    // still widen the result below.
                    if (fig != null)
                    {
                        totalExtent = totalExtent.union(fig.getExtents());
                    }
                    //extend the extents object to use the localized tagged field instances (with RTF text).
                    if (includeTaggedInstances)
                    {
                        // Every tagged field instance is visited, whether or not the instance has
                        // a figure.
                        for (com.fenvovio.jgl.ForwardIterator iter = bi.getAllTaggedFieldInstances().start(); iter.hasMoreElements(); )
                        {
                            TaggedFieldInstance instance = (TaggedFieldInstance) iter.nextElement();
                            TaggedFieldDefinition def = (TaggedFieldDefinition) instance.getTaggedFieldDefinition();
                            String txt = def.getRenderedText();
                            //if the text has RTF command info, include it in the calculation
                            if (txt.StartsWith("{\\rtf", StringComparison.Ordinal))
                            {
                                com.renvonix.geometry.TransformUV instanceTransform = bi.getInstanceTransform();
                                com.renvonix.geometry.ExtentUV rtfExtents = instanceTransform.transform(def.getExtents(paperSpaceScale));
                                totalExtent = totalExtent.union(rtfExtents);
                            }
                        }
                    }
                }
            }
            if (includeDimensions)
            {
                // This local hides the field and holds the clipper-filtered list, so clipped
                // dimensions do not widen the extent.
                com.fenvovio.jgl.Sequence dimensions = this.getDimensions(clipperSet, paperSpaceScale);
                for (com.fenvovio.jgl.ForwardIterator it = dimensions.start(); it.hasMoreElements(); )
                {
                    BlockDimension bd = (BlockDimension) it.nextElement();
                    // includeReferencePoints is passed on, so each dimension includes or leaves
                    // out its reference points.
                    totalExtent = totalExtent.union(bd.getDimension().getExtents(includeReferencePoints));
                }
            }
            return totalExtent;
        }
        
        /// <summary>
        /// Unfiltered form of getFigure(predicate).
        /// </summary>
        public com.renvonix.geometry.FigureUV getFigure()
        {
            return getFigure(null);
        }

        /// <summary>
        /// As getFigure, with each signature prefixed by the sketch ID ("sketchID.ownerID"), so
        /// that the figures of the different sketches of one sweep keep distinct signatures.
        /// </summary>
        public com.renvonix.geometry.FigureUV getFigureWithSweepSignitures(int sketchID)
        {
            // Worked example: with sketchID 3 and a figure whose signature is the ID string 12,
            // the signature becomes 3.12. A null result gives count 0; a lone unwrapped figure
            // gives count 1.
            com.renvonix.geometry.FigureUV result = getFigure();
            com.renvonix.geometry.CompositeFigureUV composite = result as com.renvonix.geometry.CompositeFigureUV;
            int count = (result == null) ? 0 : ((composite == null) ? 1 : composite.countFigures());
            for (int i = 0; i < count; i++)
            {
                com.renvonix.geometry.FigureUV fig = (composite == null) ? result : composite.getAt(i);
                // Changes the figures returned by getFigure, which are the results of copy()
                // rather than the primitives' own figures.
                fig.setSignature(sketchID + "." + fig.getSignature());
            }
            return result;
        }

        /// <summary>
        /// Combines the matching display primitives and instances into one figure. Each figure is a
        /// copy() whose signature is the decimal string of its owner's ID, so a figure can be
        /// traced back to its primitive or instance. Instances with a null figure are skipped.
        /// </summary>
        public com.renvonix.geometry.FigureUV getFigure(com.fenvovio.jgl.UnaryPredicate blockComponentPredicate)
        {
            com.renvonix.geometry.CompositeFigureUV composite = new com.renvonix.geometry.CompositeFigureUV();
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                if (blockComponentPredicate == null || blockComponentPredicate.execute(bp))
                {
                    com.renvonix.geometry.FigureUV fig = bp.getFigure().copy();
                    fig.setSignature(java.lang.Integer.toString(bp.getID()));
                    composite.addFigure(fig);
                }
            }
            for (com.fenvovio.jgl.ForwardIterator it = instances.start(); !it.atEnd(); )
            {
                BlockInstance bi = (BlockInstance) it.nextElement();
                if (blockComponentPredicate == null || blockComponentPredicate.execute(bi))
                {
                    com.renvonix.geometry.FigureUV fig = bi.getFigure();
                    if (fig != null)
                    {
                        fig = fig.copy();
                        fig.setSignature(java.lang.Integer.toString(bi.getID()));
                        composite.addFigure(fig);
                    }
                }
            }
            int numFigures = composite.countFigures();

            // No figures gives null, exactly one gives that figure unwrapped, and two or more give
            // the composite; callers must handle all three shapes.
            return (numFigures == 0) ? null : ((numFigures != 1) ? composite : composite.getAt(0));
        }

        /// <summary>
        /// gets all the figures in the definition that are of the given line style.
        /// </summary>
        /// <param name="lineStyle">the linestyle filter to use</param>
        /// <returns>the collection of vertex set line work</returns>
        public com.renvonix.geometry.FigureUV getFigureByLineStyle(com.renvonix.geometry.LineStyle lineStyle, EntityLayerManager layerManager)
        {
            // Same assembly as getFigure(predicate), with the layer-resolved line style as the
            // filter; the result follows the same null, single or composite rule.
            com.renvonix.geometry.CompositeFigureUV composite = new com.renvonix.geometry.CompositeFigureUV();
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                if (bp.getLineStyle(layerManager).Equals(lineStyle))
                {
                    com.renvonix.geometry.FigureUV fig = bp.getFigure().copy();
                    fig.setSignature(java.lang.Integer.toString(bp.getID()));
                    composite.addFigure(fig);
                }
            }
            for (com.fenvovio.jgl.ForwardIterator it = instances.start(); !it.atEnd(); )
            {
                BlockInstance bi = (BlockInstance) it.nextElement();
                if (bi.getLineStyle(layerManager).Equals(lineStyle))
                {
                    com.renvonix.geometry.FigureUV fig = bi.getFigure();
                    if (fig != null)
                    {
                        fig = fig.copy();
                        fig.setSignature(java.lang.Integer.toString(bi.getID()));
                        composite.addFigure(fig);
                    }
                }
            }
            int numFigures = composite.countFigures();

            return (numFigures == 0) ? null : ((numFigures != 1) ? composite : composite.getAt(0));
        }
        public com.renvonix.geometry.FigureUV getFigureByOverriddenLineStyle(com.renvonix.geometry.LineStyle lineStyle, EntityLayerManager layerManager)
        {
            // Like getFigureByLineStyle, but only for primitives and instances whose header has a
            // non-null overridable part.
            com.renvonix.geometry.CompositeFigureUV composite = new com.renvonix.geometry.CompositeFigureUV();
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                if ((bp.getHeaderProperties().getHeaderOverridable() != null) &&
                    (bp.getLineStyle(layerManager).Equals(lineStyle)))
                {
                    com.renvonix.geometry.FigureUV fig = bp.getFigure().copy();
                    fig.setSignature(java.lang.Integer.toString(bp.getID()));
                    composite.addFigure(fig);
                }
            }
            for (com.fenvovio.jgl.ForwardIterator it = instances.start(); !it.atEnd(); )
            {
                BlockInstance bi = (BlockInstance) it.nextElement();
                if ((bi.getHeaderProperties().getHeaderOverridable() != null) &&
                    (bi.getLineStyle(layerManager).Equals(lineStyle)))
                {
                    com.renvonix.geometry.FigureUV fig = bi.getFigure();
                    if (fig != null)
                    {
                        fig = fig.copy();
                        fig.setSignature(java.lang.Integer.toString(bi.getID()));
                        composite.addFigure(fig);
                    }
                }
            }
            int numFigures = composite.countFigures();

            return (numFigures == 0) ? null : ((numFigures != 1) ? composite : composite.getAt(0));
        }
        public com.renvonix.geometry.FigureUV getNonOverriddenFigure()
        {
            // The complement of the overridden selection: figures of display primitives and
            // instances whose header has no overridable part. Signatures and result shape follow
            // getFigure.
            com.renvonix.geometry.CompositeFigureUV composite = new com.renvonix.geometry.CompositeFigureUV();
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                if (bp.getHeaderProperties().getHeaderOverridable() == null)
                {
                    com.renvonix.geometry.FigureUV fig = bp.getFigure().copy();
                    fig.setSignature(java.lang.Integer.toString(bp.getID()));
                    composite.addFigure(fig);
                }
            }
            for (com.fenvovio.jgl.ForwardIterator it = instances.start(); !it.atEnd(); )
            {
                BlockInstance bi = (BlockInstance) it.nextElement();
                if (bi.getHeaderProperties().getHeaderOverridable() == null)
                {
                    com.renvonix.geometry.FigureUV fig = bi.getFigure();
                    if (fig != null)
                    {
                        fig = fig.copy();
                        fig.setSignature(java.lang.Integer.toString(bi.getID()));
                        composite.addFigure(fig);
                    }
                }
            }
            int numFigures = composite.countFigures();

            return (numFigures == 0) ? null : ((numFigures != 1) ? composite : composite.getAt(0));
        }
        
        /// <summary>
        /// gets a composite figure containing copies of the figures of the
        /// guide primitives of the definition.
        /// </summary>
        /// <returns>a figure containing the set of all guide primitives</returns>
        public com.renvonix.geometry.FigureUV getGuideFigure()
        {
            // Unlike getFigure, always returns the composite, even when it is empty or holds a
            // single figure, and sets no signatures.
            com.renvonix.geometry.CompositeFigureUV composite = new com.renvonix.geometry.CompositeFigureUV();
            for (com.fenvovio.jgl.ForwardIterator it = guidePrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                composite.addFigure(bp.getFigure().copy());
            }
            return composite;
        }

        public com.fenvovio.jgl.Sequence getGuidePrimitives()
        {
            return (com.fenvovio.jgl.Sequence) guidePrimitives.MemberwiseClone();
        }
        
        public com.fenvovio.jgl.Sequence getInstances()
        {
            return (com.fenvovio.jgl.Sequence) instances.MemberwiseClone();
        }
        public com.fenvovio.jgl.Sequence getInstancesByLineStyle(com.renvonix.geometry.LineStyle lineStyle, EntityLayerManager layerManager)
        {
            // Instances whose layer-resolved line style Equals lineStyle, as a new Array in
            // instance order.
            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
            for (com.fenvovio.jgl.ForwardIterator it = instances.start(); !it.atEnd(); )
            {
                BlockInstance bi = (BlockInstance) it.nextElement();
                if (bi.getLineStyle(layerManager).Equals(lineStyle))
                {
                    result.add(bi);
                }
            }
            return result;
        }
        

        /// <summary>
        /// The purpose of this method is to find all the line styles that are in fact in the definition.
        /// </summary>
        /// <param name="layerManager">layer manager for the document.</param>
        /// <returns>a set containing linestyle objects.</returns>
        public com.fenvovio.jgl.Sequence getLineStyles(EntityLayerManager layerManager)
        {
            // A HashSet gathers the styles so each distinct style appears once. It draws on
            // display primitives, visible decorators, instances, and the overridden styles of each
            // instance's local definition. The set is copied into an Array at the end, so the
            // order follows the set's iteration, not the lists' order.
            com.fenvovio.jgl.HashSet result = new com.fenvovio.jgl.HashSet();
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                result.add(bp.getHeaderProperties().getLineStyle(layerManager));
            }
            for (com.fenvovio.jgl.ForwardIterator it = decoratorPrimitives.start(); !it.atEnd(); )
            {
                DecoratorPrimitive dp = (DecoratorPrimitive) it.nextElement();
                if (dp.isVisible())
                {
                    result.add(dp.getHeaderProperties().getLineStyle(layerManager));
                }
            }
            for (com.fenvovio.jgl.ForwardIterator it = instances.start(); !it.atEnd(); )
            {
                BlockInstance bi = (BlockInstance) it.nextElement();
                result.add(bi.getHeaderProperties().getLineStyle(layerManager));
                // Reaches one level down through getOverriddenLineStyles on the instance's local
                // definition, which looks only at that definition's display primitives.
                com.fenvovio.jgl.Sequence linesStylesOverrided = bi.getDefinitionLocal().getOverriddenLineStyles(layerManager);
                com.fenvovio.jgl.algorithms.Copying.copy(linesStylesOverrided, result);
            }
            com.fenvovio.jgl.Array list = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.algorithms.Copying.copy(result, list);
            return list;
        }

        public com.fenvovio.jgl.Sequence getOverriddenLineStyles(EntityLayerManager layerManager)
        {
            // Only display primitives whose header has an overridable part contribute; duplicates
            // collapse in the set before it is copied to an Array.
            com.fenvovio.jgl.HashSet resultSet = new com.fenvovio.jgl.HashSet();
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                if (bp.getHeaderProperties().getHeaderOverridable() != null)
                {
                    resultSet.add(bp.getHeaderProperties().getLineStyle(layerManager));
                }
            }
            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.algorithms.Copying.copy(resultSet, result);
            return result;
        }

        /// <summary>
        /// gets all the primitives in the block that are of a given line style.
        /// </summary>
        /// <param name="lineStyle"></param>
        /// <param name="layerManager"></param>
        /// <returns>a set containing BlockPrimitive objects</returns>
        public com.fenvovio.jgl.Sequence getPrimitivesByLineStyle(com.renvonix.geometry.LineStyle lineStyle, EntityLayerManager layerManager)
        {
            // Display primitives only; the same content as getDisplayPrimitivesByLineStyle.
            com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                if (bp.getLineStyle(layerManager).Equals(lineStyle))
                {
                    result.add(bp);
                }
            }
            return result;
        }
   
        /// <summary>
        /// returns a list of the primitives in the given layers.
        /// </summary>
        /// <param name="layerList"></param>
        /// <returns></returns>
        public com.fenvovio.jgl.Sequence getPrimitivesByLayers(com.fenvovio.jgl.Sequence layerList)
        {
            // The outer loop is over layers and the inner over display primitives, so results are
            // grouped in layer-list order. Listing a layer twice adds its primitives twice, and an
            // empty list gives an empty result.
            Enumeration iter = layerList.elements();
            com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();
            while (iter.hasMoreElements())
            {
                int layerID = ((EntityLayer) iter.nextElement()).getId();
                for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
                {
                    BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                    if (bp.getHeaderProperties().getLayerID() == layerID)
                    {
                        result.add(bp);
                    }
                }
            }
            return result;
        }
        
       /// <summary>
       /// gets the set of visible decorator primitvies that are of a given
       /// line style.
       /// </summary>
       /// <param name="lineStyle"></param>
       /// <param name="layerManager"></param>
       /// <returns></returns>
        public com.fenvovio.jgl.Sequence getDecoratorsByLineStyle(com.renvonix.geometry.LineStyle lineStyle, EntityLayerManager layerManager)
        {
            // Iterates the list from getDecoratorPrimitives, which is already limited to visible
            // decorators, and keeps those whose layer-resolved line style Equals lineStyle.
            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
            for (com.fenvovio.jgl.ForwardIterator it = getDecoratorPrimitives().start(); !it.atEnd(); )
            {
                DecoratorPrimitive dp = (DecoratorPrimitive) it.nextElement();
                if (dp.getLineStyle(layerManager).Equals(lineStyle) && dp.isVisible())
                {
                    result.add(dp);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Read from the snap reference point, so it reflects any later setSnapPoint.
        /// </summary>
        public com.renvonix.geometry.PointUV getSnapPoint()
        {
            return snapReferencePoint.getPoint();
        }
        
        /// <summary>
        /// gets the boolean indicating if any primitives have no length (i.e they degenerate).
        /// </summary>
        /// <returns>whether this block definition has line style primitives that have no length</returns>
        public bool hasDegeneratePrimitives()
        {
            // Stops at the first display primitive with a degenerate figure; guide primitives are
            // not checked.
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                if (bp.getFigure().isDegenerate())
                    return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns every other display primitive whose start or end lies within
        /// PRIMITIVE_MATCH_ATTACH_TOL of figureEndPt. The passed primitive is skipped by Equals.
        /// Worked example: an end point at (5,0) matches a line starting at (5, 0.0000005) but not
        /// one starting at (5, 0.00001).
        /// </summary>
        public com.fenvovio.jgl.Sequence findAttachedPrimitives(IBlockPrimitive blockPrimitive, com.renvonix.geometry.PointUV figureEndPt)
        {
            com.fenvovio.jgl.Sequence attachedPrimitives = new com.fenvovio.jgl.Array();
            com.renvonix.geometry.FigureUV figureToMatch = blockPrimitive.getFigure();

            // Iterates the memberwise clone from getDisplayPrimitives, not the field.
            com.fenvovio.jgl.Sequence blockPrims = this.getDisplayPrimitives();
            for (com.fenvovio.jgl.ForwardIterator it = blockPrims.start(); !it.atEnd(); )
            {
                IBlockPrimitive blockPrim = (IBlockPrimitive) it.nextElement();
                if (blockPrimitive.Equals(blockPrim))
                {
                    continue;
                }
                com.renvonix.geometry.FigureUV f = blockPrim.getFigure();
                com.renvonix.geometry.PointUV pStart = f.getStart();
                com.renvonix.geometry.PointUV pEnd = f.getEnd();

                if ((figureEndPt.equals(pStart, PRIMITIVE_MATCH_ATTACH_TOL))
                    || (figureEndPt.equals(pEnd, PRIMITIVE_MATCH_ATTACH_TOL)))
                {
                    attachedPrimitives.add(blockPrim);//we found a matching primitive that is attached at the point
                }
            }
            return attachedPrimitives;
        }
        
        /// <summary>
        /// Hit test: a display primitive is examined only if its extent overlaps a square of
        /// half-width tolerance around locatePoint. Each segment between consecutive vertices is
        /// then tested with isOnLine, and the first hit is returned, else null. tolerance only
        /// sizes the square; isOnLine is not given it.
        /// </summary>
        public IBlockPrimitive locate(com.renvonix.geometry.PointUV locatePoint, double tolerance)
        {
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                com.renvonix.geometry.FigureUV figure = bp.getFigure();
                com.renvonix.geometry.ExtentUV figExtents = figure.getExtents();
                com.renvonix.geometry.ExtentUV locateExtents = new com.renvonix.geometry.ExtentUV(new com.renvonix.geometry.PointUV(locatePoint.u - tolerance, locatePoint.v - tolerance), new com.renvonix.geometry.PointUV(locatePoint.u + tolerance, locatePoint.v + tolerance));
                if (figExtents.intersects(locateExtents))
                {
                    float[] vertices = figure.getVertexData().get();
                    // 
                    // the vertex array holds three values per vertex; each segment runs from
                    // one vertex to the next, so iteration stops three elements before the end.
                    //
                    int lessThreeElementsSize = vertices.Length - 3;
                    // Worked example: 9 floats hold 3 vertices, so lessThreeElementsSize is 6 and
                    // count takes 0 and 3, testing segments v0 to v1 and v1 to v2. Only the first
                    // two floats of each triple are used, as u and v. A figure with one vertex
                    // gives no segments.
                    for (int count = 0; count < lessThreeElementsSize; count += 3)
                    {
                        com.renvonix.geometry.PointUV start = new com.renvonix.geometry.PointUV(vertices[count], vertices[count + 1]);
                        com.renvonix.geometry.PointUV end = new com.renvonix.geometry.PointUV(vertices[count + 3], vertices[count + 3 + 1]);
                        com.renvonix.geometry.LineUV testLine = new com.renvonix.geometry.LineUV(start, end);
                        
                        if (locatePoint.isOnLine(testLine))
                        {
                            return bp;//we found a matching primitive
                        }
                    }
                }
            }
            return null;//we found no matching primitive
        }
        
        /// <summary>
        /// Returns the first non-null reference point that a display primitive reports for
        /// locatePoint, so list order decides between candidates; guide primitives are not asked.
        /// </summary>
        public com.renvonix.constraint.IReferencePointUV locateReferencePoint(com.renvonix.geometry.PointUV locatePoint, double tolerance)
        {
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                com.renvonix.constraint.IReferencePointUV rp = bp.getReferencePoint(locatePoint);
                if (rp != null)
                {
                    return rp;//we found a matching reference point
                }
            }
            return null;
        }

        //////////////////////////////////////////////////////////////////////////
        // IBlockDefinition
        //
        public void addAnnotationHolder(AnnotationHolder annotationHolder, Object @object)
        {
            // The holder is the key, so getAnnotations and removeAnnotationHolder work with
            // holders, not with the objects stored against them.
            annotationHolders.add(annotationHolder, @object);
        }
        
        public void addDimension(BlockDimension dimension)
        {
            // Appends and then links the dimension back to this definition; removeDimension undoes
            // both.
            dimensions.add(dimension);
            dimension.setDefinition(this);
        }
        
        public void addHatch(Hatch hatch)
        {
            // Duplicates are skipped by contains, so each hatch is held once.
            if (!hatches.contains(hatch))
            {
                hatches.add(hatch);
            }
        }

        /// <summary>
        /// Display primitives and instances share lastDisplayID. An ID of 0 means unassigned and
        /// gets the next number; a larger preset ID raises the counter so later numbers go above
        /// it. Worked example: with the counter at 5, adding ID 0 assigns 6; adding ID 9 then sets
        /// the counter to 9, and the next ID 0 gets 10. A preset ID at or below the counter is kept
        /// unchanged.
        /// </summary>
        public void addInstance(BlockInstance instance)
        {
            instances.add(instance);
            int id = instance.getID();
            if (0 == id)
            {
                instance.setID(++lastDisplayID);
            }
            else if (id > lastDisplayID)
            {
                // Callback or SMACIS greater than lastDisplayID, update.
                lastDisplayID = id;
            }
        }
        
        /// <summary>
        /// Same ID rule as addInstance, drawing from the same counter, so numbers assigned here
        /// never repeat numbers assigned to instances.
        /// </summary>
        public void addDisplayPrimitive(BlockPrimitive primitive)
        {
            displayPrimitives.add(primitive);
            int id = primitive.getID();
            if (0 == id)
            {
                primitive.setID(++lastDisplayID);
            }
            else if (id > lastDisplayID)
            {
                // Callback or SMACIS greater than lastDisplayID, update.
                lastDisplayID = id;
            }
        }

        /// <summary>
        /// represent change added 1/14/2007 to support decorators.
        /// </summary>
        /// <param name="primitive"></param>
        public void addDecoratorPrimitive(DecoratorPrimitive primitive)
        {
            // Decorator IDs are always reset to 0 and never drawn from lastDisplayID.
            decoratorPrimitives.add(primitive);
            primitive.setID(0);
        }

        public void addGuidePrimitive(BlockPrimitive primitive)
        {
            // Guide IDs are always reset to 0; guides are not numbered from lastDisplayID.
            guidePrimitives.add(primitive);
            primitive.setID(0);
        }
        
        public void addTaggedFieldDefinition(TaggedFieldDefinition taggedFieldDefinition)
        {
            taggedFieldDefinitions.add(taggedFieldDefinition);
        }

        public void clearAnnotationHolders()
        {
            annotationHolders.clear();
        }

        public void clearDecoratorPrimitives()
        {
            decoratorPrimitives.clear();
        }
        
        /// <summary>
        /// finds a block instance in the block definition that has the given id.
        /// </summary>
        /// <param name="instanceId"></param>
        /// <returns></returns>
        public BlockInstance findInstanceById(int instanceId)
        {
            // First instance whose getID equals instanceId, or null; only this definition's direct
            // instances are searched.
            com.fenvovio.jgl.UnaryPredicate instanceIDMatching = new InstanceIdPredicate(this, instanceId);
            com.fenvovio.jgl.InputIterator match = com.fenvovio.jgl.algorithms.Finding.findIf(instances, instanceIDMatching);
            return (!match.atEnd()) ? (BlockInstance) match.nextElement() : null;
        }
        
        public com.renvonix.constraint.server.ConstraintContextUV getConstraintContext()
        {
            return constraintContext;
        }

        /// <summary>
        /// to support grouping within the editing session
        /// </summary>
        /// <returns></returns>
        public com.fenvovio.jgl.Sequence getDecoratorPrimitivesLocal()
        {
            // Memberwise clone of the whole decorator list, hidden decorators included, unlike
            // getDecoratorPrimitives.
            return (com.fenvovio.jgl.Sequence) decoratorPrimitives.MemberwiseClone();
        }

        public com.renvonix.utils.Guid getGuid()
        {
            return guid;
        }
        
        public com.renvonix.constraint.IReferencePointUV getSnapReferencePoint()
        {
            return snapReferencePoint;
        }
        
        public com.fenvovio.jgl.Sequence getHatches()
        {
            return (com.fenvovio.jgl.Sequence) hatches.MemberwiseClone();
        }

        public IBlockDefinitionOwner getOwner()
        {
            return owner;
        }
        
        public com.fenvovio.jgl.Sequence getReferencePoints()
        {
            // The list comes from the constraint context, not from walking the primitives.
            return constraintContext.getReferencePoints();
        }
        
        public com.renvonix.constraint.server.ReferenceAxisUV getSystemHorizontalReferenceAxis()
        {
            return horizontalReferenceAxis;
        }
        
        public com.renvonix.constraint.server.ReferenceAxisUV getSystemVerticalReferenceAxis()
        {
            return verticalReferenceAxis;
        }
        
        public ITaggedFieldDefinition getTaggedFieldDefinition(String tag)
        {
            // Linear search with an ordinal, case-sensitive compare; returns the first definition
            // with exactly this tag, or null. This loop uses get() and advance() instead of
            // nextElement().
            for (com.fenvovio.jgl.InputIterator it = taggedFieldDefinitions.start(); !it.atEnd(); it.advance())
            {
                ITaggedFieldDefinition taggedDefinition = (ITaggedFieldDefinition) it.get();
                int c = String.CompareOrdinal(taggedDefinition.getTag(), tag);
                if (c == 0)
                {
                    return taggedDefinition;
                }
            }
            return null;
        }
        
        public com.fenvovio.jgl.Sequence getTaggedFieldDefinitions()
        {
            return (com.fenvovio.jgl.Sequence) taggedFieldDefinitions.MemberwiseClone();
        }
        
        public com.renvonix.geometry.ExtentUV getTaggedFieldDefinitionExtents(double adjustedScale)
        {
            // Union of every tagged field definition's extent at adjustedScale, starting from an
            // empty extent; with no definitions, the empty extent is returned.
            com.renvonix.geometry.ExtentUV totalExtent = new com.renvonix.geometry.ExtentUV();
            //for each tagged field def.
            for (com.fenvovio.jgl.ForwardIterator it = taggedFieldDefinitions.start(); !it.atEnd(); )
            {
                TaggedFieldDefinition taggedFieldDefinition = (TaggedFieldDefinition) it.nextElement();
                //set the total extent to include the extent of the tagged field.
                totalExtent = totalExtent.union(taggedFieldDefinition.getExtents(adjustedScale));  
            }
            return totalExtent;
        }
		
        public IBlockWorkspace getWorkspace()
        {
            return workspace;
        }
        
        public void removeAnnotationHolder(AnnotationHolder annotation)
        {
            annotationHolders.remove(annotation);
        }
        
        /// <summary>
        /// removes a dimension from the block definition
        /// <NOTE>this just removes the dimension its unhook constraints</NOTE>
        /// </summary>
        /// <param name="dimension">dimension to removed</param>
        /// <returns>a command for change deltas</returns>
        public com.renvonix.utils.Restorer removeDimension(BlockDimension dimension)
        {
            // Removes with isRemovingParameterOwner set to true.
            return removeDimension(dimension, true);
        }
        
        /// <summary>
        /// The index is read before anything changes, so the restorer can reinsert at the same
        /// position. dimension.remove runs first, and its Restorer is kept so it can be replayed
        /// after reinsertion. If the dimension was not in the list, remove and setDefinition(null)
        /// still run, but null is returned.
        /// </summary>
        public com.renvonix.utils.Restorer removeDimension(BlockDimension dimension, bool isRemovingParameterOwner)
        {
            int index = dimensions.indexOf(dimension);
            com.renvonix.utils.Restorer undo = dimension.remove(isRemovingParameterOwner);
            dimensions.remove(dimension);
            dimension.setDefinition(null);
            return (index >= 0) ? new DimensionRemovalRestorer(this, index, dimension, undo) : null;
        }

        public void removeDimensionWithGuid(com.renvonix.utils.Guid guid)
        {
            // A null guid does nothing.
            if (guid == null)
                return;

            //Check to see if the dimension is present
            for (com.fenvovio.jgl.ForwardIterator it = dimensions.start(); !it.atEnd(); )
            {
                BlockDimension bd = (BlockDimension) it.nextElement();
                if (guid.Equals(bd.getGuid()))
                {
                    dimensions.remove(bd);
                    bd.setDefinition(null);
                    // Stops at the first match, so at most one dimension is removed and the
                    // iterator is not used after the array changes; no Restorer is produced.
                    break;
                }
            }
        }
        
        /// <summary>
        /// represents the change that occurs if we remove a decorator primitive added 1/14/2007 to support decorators.
        /// </summary>
        /// <param name="primitive"></param>
        /// <returns></returns>
        public com.renvonix.utils.Restorer removeDecoratorPrimitive(DecoratorPrimitive primitive)
        {
            int index = decoratorPrimitives.indexOf(primitive);
            // The decorator is hidden before the index check, whether or not it is in the list.
            // The restorer puts it back at the same index and makes it visible again.
            primitive.setVisible(false);
            //now erase that primitive.
            if (index >= 0)
            {
                decoratorPrimitives.remove(index);
            }
            return (index >= 0) ? new DecoratorRemovalRestorer(this, index, primitive) : null;
        }
        
        public com.renvonix.utils.Restorer removeDisplayPrimitive(BlockPrimitive primitive)
        {
            // Removes with unhookParameterOwningPrimitive set to true.
            return removeDisplayPrimitive(primitive, true);
        }
        
        /// <summary>
        /// the version to allow for callers to say what to do about the deletion of the parameter
        /// owner policy.  The value false means that the parameter owner will not ask the 
        /// definition to asynchronously hook back to it and remove it where its trying to be
        /// removed by its owner, which may be a block instance.  This was done so probably as a
        /// performance improvement.
        /// </summary>
        /// <param name="primitive"></param>
        /// <param name="unhookParameterOwningPrimitive"></param>
        /// <returns></returns>
        public com.renvonix.utils.Restorer removeDisplayPrimitive(BlockPrimitive primitive, bool unhookParameterOwningPrimitive)
        {
            // Parameter-owning primitives go through removeParameterOwningPrimtive, which takes
            // them out of both the display and guide lists; other primitives leave only the
            // display list. Null comes back when the primitive was not found.
            BlockDefinition d = this;

            com.renvonix.utils.Restorer result;
            if (primitive is IBlockParameterOwningPrimitive)
            {
                result = d.removeParameterOwningPrimtive((IBlockParameterOwningPrimitive)primitive, unhookParameterOwningPrimitive);
            }
            else
            {
                int index = displayPrimitives.indexOf(primitive);
                displayPrimitives.remove(primitive);
                result = (index >= 0) ? new DisplayPrimitiveRemovalRestorer(this, index, primitive) : null;
            }
            return result;
        }



        /// <summary>
        /// removes a parameter owning primitive from the block definition.  It is removed from the collection of
        /// display primitives and guide primitives.
        /// </summary>
        /// <param name="paramOwningPrimitive"></param>
        /// <returns></returns>
        private com.renvonix.utils.Restorer removeParameterOwningPrimtive(IBlockParameterOwningPrimitive paramOwningPrimitive, bool unhookParameterOwningPrimitive)
        {
            // Both indices are read before removal; -1 marks a list the primitive was not in, and
            // the restorer skips that list. The primitive's own remove runs before the lists
            // change, and its Restorer is replayed last on undo.
            int displayIndex = displayPrimitives.indexOf(paramOwningPrimitive);
            int guideIndex = guidePrimitives.indexOf(paramOwningPrimitive);

            com.renvonix.utils.Restorer undo = paramOwningPrimitive.remove(unhookParameterOwningPrimitive);
            if (displayIndex >= 0)
            {
                displayPrimitives.remove(paramOwningPrimitive);
            }
            if (guideIndex >= 0)
            {
                guidePrimitives.remove(paramOwningPrimitive);
            }
            paramOwningPrimitive.setDefinition(null);

            return (displayIndex >= 0 || guideIndex >= 0) ? new ParameterOwningPrimitiveRemovalRestorer(this, displayIndex, paramOwningPrimitive, guideIndex, undo) : null;
        }

        /// <summary>
        /// removes a parameter owning primitive from the block definition.  It is removed from the collection of
        /// display primitives and guide primitives, and external reference geometry (to this primitive) held by
        /// the session is removed and then restored.
        /// </summary>
        /// <param name="paramOwningPrimitive"></param>
        /// <returns></returns>
        public com.renvonix.utils.Restorer removeEditParameterOwningPrimtive(BlockDefinitionSession session, IBlockParameterOwningPrimitive paramOwningPrimitive)
        {
            // Snapshot taken before anything is removed: an identity-transformed copy whose
            // parameters the restorer uses to reset the primitive.
            IBlockParameterOwningPrimitive copyOfPrimitive = (IBlockParameterOwningPrimitive) paramOwningPrimitive.getTransformedCopy(com.renvonix.geometry.TransformUV.IDENTITY_TRANSFORM);

            int displayIndex = displayPrimitives.indexOf(paramOwningPrimitive);
            int guideIndex = guidePrimitives.indexOf(paramOwningPrimitive);

            // The reference figure data must be read before remove(), because the restorer uses it
            // to move the session's existing reference points back onto the primitive.
            com.fenvovio.jgl.HashMap externalReferenceGeometryData = paramOwningPrimitive.getReferenceFiguresData();
            com.fenvovio.jgl.Sequence externalConstraints = session.findExternalConstraints(paramOwningPrimitive);
            // This overload of remove takes no unhook flag.
            com.renvonix.utils.Restorer undoRemove = paramOwningPrimitive.remove();

            if (displayIndex >= 0)
            {
                displayPrimitives.remove(paramOwningPrimitive);
            }
            if (guideIndex >= 0)
            {
                guidePrimitives.remove(paramOwningPrimitive);
            }
            paramOwningPrimitive.setDefinition(null);

            // Null when the primitive was in neither list. Otherwise the restorer carries the
            // copy, the session, both indices, the remove's own undo and the captured reference
            // data.
            return (displayIndex >= 0 || guideIndex >= 0) ? new EditParameterOwningPrimitiveRemovalRestorer(this, paramOwningPrimitive, copyOfPrimitive, session, displayIndex, guideIndex, undoRemove, externalReferenceGeometryData) : null;
        }
        
        /// <summary>
        /// removes a primitive from the block definition guide sequence.
        /// </summary>
        /// <param name="primitive">the primitive to remove</param>
        /// <returns>a reverter to un-remove the primitive</returns>
        public com.renvonix.utils.Restorer removeGuidePrimitive(BlockPrimitive primitive)
        {
            // Removes with unhookParameterOwningPrimitive set to true.
            return removeGuidePrimitive(primitive, true);
        }
        
        /// <summary>
        /// the version to allow for callers to say what to do about the deletion of the parameter
        /// owner policy.  The value false means that the parameter owner will not ask the 
        /// definition to asynchronously hook back to it and remove it where its trying to be
        /// removed by its owner, which may be a block instance.  This was done so probably as a
        /// performance improvement.
        /// </summary>
        /// <param name="primitive"></param>
        /// <param name="unhookParameterOwningPrimitive"></param>
        /// <returns></returns>
        public com.renvonix.utils.Restorer removeGuidePrimitive(BlockPrimitive primitive, bool unhookParameterOwningPrimitive)
        {
            // Counterpart of removeDisplayPrimitive for the guide list. Parameter-owning
            // primitives leave both lists through removeParameterOwningPrimtive; other primitives
            // leave only the guide list.
            BlockDefinition d = this;

            com.renvonix.utils.Restorer result;
            if (primitive is IBlockParameterOwningPrimitive)
            {
                result = d.removeParameterOwningPrimtive((IBlockParameterOwningPrimitive) primitive, unhookParameterOwningPrimitive);
            }
            else
            {
                int index = guidePrimitives.indexOf(primitive);
                guidePrimitives.remove(primitive);
                result = (index >= 0) ? new GuidePrimitiveRemovalRestorer(this, index, primitive) : null;
            }
            return result;
        }
        
        public com.renvonix.utils.Restorer removeInstance(BlockInstance instance)
        {
            // Always returns a restorer, even if the instance was not present. Its restore()
            // appends with add, so the instance comes back at the end of the list rather than at
            // its old index, and its ID is not reassigned.
            instances.remove(instance);
            return new InstanceRemovalRestorer(this, instance);
        }
        
        public com.renvonix.utils.Restorer removeHatch(Hatch hatch)
        {
            // The index is captured first so the restorer reinserts at the same position; null
            // when the hatch was absent.
            int index = hatches.indexOf(hatch);
            hatches.remove(hatch);
            return (index >= 0) ? new HatchRemovalRestorer(this, index, hatch) : null;
        }
        
        public com.renvonix.utils.Restorer removeTaggedFieldDefinition(TaggedFieldDefinition taggedFieldDefinition)
        {
            // The index is captured first so the restorer reinserts at the same position; null
            // when the definition was absent.
            int index = taggedFieldDefinitions.indexOf(taggedFieldDefinition);
            taggedFieldDefinitions.remove(taggedFieldDefinition);
            return (index >= 0) ? new TaggedFieldDefinitionRemovalRestorer(this, index, taggedFieldDefinition) : null;
        }
        
        public void setDimensions(com.fenvovio.jgl.Sequence dimensions)
        {
            // Replaces the list's contents with the given sequence's elements; the given sequence
            // object itself is not kept.
            this.dimensions.clear();
            com.fenvovio.jgl.algorithms.Copying.copy(dimensions, this.dimensions);
        }

        public void setAttributeDefs(com.fenvovio.jgl.Sequence taggedFieldDefinitions)
        {
            this.taggedFieldDefinitions.clear();
            com.fenvovio.jgl.algorithms.Copying.copy(taggedFieldDefinitions, this.taggedFieldDefinitions);
        }
        
        /// <summary>
        /// replace the existing instances with the new set of instances.
        /// </summary>
        /// <param name="instances"></param>
        public void setBlockInstances(com.fenvovio.jgl.Sequence instances)
        {
            // Goes through addInstance, so each instance gets an ID and lastDisplayID rises past
            // preset ones; clear() does not reset the counter.
            this.instances.clear();
            for (com.fenvovio.jgl.ForwardIterator iter = instances.start(); !iter.atEnd(); )
            {
                addInstance((BlockInstance) iter.nextElement());
            }
        }
        
        public void setConstraintContext(com.renvonix.constraint.server.ConstraintContextUV constraintContext)
        {
            this.constraintContext = constraintContext;
        }

        /// <summary>
        /// extermal support to set the header properties for all the display primitives
        /// added 2006/10/09
        /// </summary>
        /// <param name="properties"></param>
        public void setComponentHeaderProperties(EntityHeaderProperties properties)
        {
            // Each display primitive receives a separate properties.copy() rather than the shared
            // object. Instances pass a copy down to their local definitions, which repeat the same
            // steps.
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                bp.setHeaderProperties(properties.copy());
            }
            for (com.fenvovio.jgl.ForwardIterator it = instances.start(); !it.atEnd(); )
            {
                BlockInstance bi = (BlockInstance) it.nextElement();
                bi.getDefinitionLocal().setComponentHeaderProperties(properties.copy());
            }
        }
        
        /// <summary>
        /// represents change 1/14/2007 added.
        /// </summary>
        /// <param name="newDecoratorPrimitives"></param>
        public void setDecoratorPrimitives(com.fenvovio.jgl.Sequence newDecoratorPrimitives)
        {
            // Drains the passed sequence with popFront, so it is empty afterwards; unlike
            // addDecoratorPrimitive, the decorators' IDs are left as they are.
            decoratorPrimitives.clear();
            while (!newDecoratorPrimitives.isEmpty())
            {
                decoratorPrimitives.add(newDecoratorPrimitives.popFront());
            }
        }
        
        public void setGuid(com.renvonix.utils.Guid guid)
        {
            this.guid = guid;
        }
        
        public void setName(String name)
        {
            this.name = name;
        }
        
        public void setOwner(IBlockDefinitionOwner owner)
        {
            this.owner = owner;
        }
        /// <summary>
        /// Moves the snap reference point; it stays included in the solution and fixed.
        /// </summary>
        public void setSnapPoint(com.renvonix.geometry.PointUV snapPoint)
        {
            snapReferencePoint.setPoint(snapPoint);
        }
        
        /// <summary>
        /// Empties the element lists and terminates each nested instance. It then releases the snap
        /// point and axes, unfixing each before removing it from the solution, and finally
        /// terminates the constraint context. The null checks let it run on a definition that is
        /// already terminated.
        /// </summary>
        public void terminate()
        {
            if (null != taggedFieldDefinitions)
            {
                taggedFieldDefinitions.clear();
            }
            if (null != displayPrimitives)
            {
                displayPrimitives.clear();
            }
            if (null != guidePrimitives)
            {
                guidePrimitives.clear();
            }
            if (null != decoratorPrimitives)
            {
                decoratorPrimitives.clear();
            }
            if (null != dimensions)
            {
                dimensions.clear();// Might be loose dimensions, but we can't just terminate them because they may still be referenced by references to the guids, etc.
            }
            if (null != instances)
            {
                // An indexed loop with at(i), because each instance must be terminated before the
                // list is cleared.
                for (int i = 0; i < instances.size(); i++)
                {
                    BlockInstance bi = (BlockInstance)instances.at(i);
                    bi.terminate();
                }
                instances.clear();
            }
            workspace = null;
            if (null != snapReferencePoint)
            {
                if (snapReferencePoint.isFixed())
                {
                    snapReferencePoint.unfix();
                }
                
                snapReferencePoint.removeFromSolution();
                snapReferencePoint = null;
            }
            if (null != horizontalReferenceAxis)
            {
                if (horizontalReferenceAxis.isFixed())
                {
                    horizontalReferenceAxis.unfix();
                }
                horizontalReferenceAxis.removeFromSolution();
                horizontalReferenceAxis = null;
            }
            if (null != verticalReferenceAxis)
            {
                if (verticalReferenceAxis.isFixed())
                {
                    verticalReferenceAxis.unfix();
                }
                verticalReferenceAxis.removeFromSolution();
                verticalReferenceAxis = null;
            }
            if (null != constraintContext)
            {
                constraintContext.terminate();
            }
            // Afterwards the constraint context, workspace and reference objects are all null, so
            // methods that use them cannot be called.
            constraintContext = null;
        }

        /// <summary>
        /// Registers this definition as the workspace's owned definition; does nothing when
        /// workspace is null, as after terminate().
        /// </summary>
        public void updateBlockWorkspaceDefinition()
        {
            if (workspace != null)
            {
                workspace.setOwnedBlockDefinition(this);
            }
        }

        /// <summary>
        /// Asks every instance to update against the given definition. The loop does not stop at
        /// the first change, so all instances are updated, and true means at least one changed.
        /// </summary>
        public bool updateDefinition(BlockDefinition definition)
        {
            bool changed = false;
            for (com.fenvovio.jgl.ForwardIterator it = instances.start(); !it.atEnd(); it.advance())
            {
                if (((BlockInstance) it.get()).updateDefinition(definition))
                {
                    changed = true;
                }
            }
            return changed;
        }

        public com.fenvovio.jgl.Sequence getAnnotations()
        {

            // The AnnotationHolder keys of annotationHolders, gathered into a new Array.
            com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();
            for (Enumeration all = annotationHolders.keys(); all.hasMoreElements(); )
            {
                result.add(all.nextElement());
            }
            return result;
        }

        public com.fenvovio.jgl.HashMap getAnnotationHolders()
        {
            // Returns the live map, so a caller's changes affect this definition.
            return annotationHolders;
        }

        /// <summary>
        /// gets the attached-compatible line group to the given primitive.  This means all primitives that are attached.
        /// </summary>
        /// <param name="typeFlag">the type of geometry (i.e machinable, block, view) the seed primitive is.</param>
        /// <returns></returns>
        public com.fenvovio.jgl.Sequence getAttachedPrimitives(IBlockPrimitive seedPrimitive, int typeFlag)
        {
            // Builds a composite from the display primitives' own figures and splits it into
            // closed and open figures. The first composite piece holding a figure equivalent to
            // the seed's decides the group, and the display primitives whose figures it contains
            // are returned. If no piece matches, the result holds just the seed.
            BlockDefinition thisDef = this;
            com.renvonix.geometry.CompositeFigureUV composite = new com.renvonix.geometry.CompositeFigureUV();
            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                composite.addFigure(bp.getFigure());
            }
            com.fenvovio.jgl.Sequence compAtomicSet = composite.getClosedAndOpenFigures();

            com.renvonix.geometry.CompositeFigureUV matchingClosedFig;
            // find the set of primitives that were used to construct its matching atomic figure.
            for (com.fenvovio.jgl.ForwardIterator it = compAtomicSet.start(); !it.atEnd(); )
            {
                object candidate = it.nextElement();
                if (candidate is com.renvonix.geometry.CompositeFigureUV)
                {
                    matchingClosedFig = (com.renvonix.geometry.CompositeFigureUV) candidate;
                    if (matchingClosedFig.containsEquivalent(seedPrimitive.getFigure(), true))
                    {
                        return thisDef.getDisplayPrimitivesForCompositeFigure(matchingClosedFig);
                    }
                }
            }
            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
            result.add(seedPrimitive);
            return result;
        }
        
        public bool arePrimitivesTangential(IBlockPrimitive primitive1, IBlockPrimitive primitive2)
        {
            // Looks up constraints between the two primitives' primary reference figures in this
            // context; true only if one has the tangent type. Both arguments must be
            // BlockPrimitive instances, or the casts throw.
            com.fenvovio.jgl.Sequence constraints = getConstraintContext().findConstraints(((BlockPrimitive) primitive1).getPrimaryReferenceFigureLocal(), ((BlockPrimitive) primitive2).getPrimaryReferenceFigureLocal());
            if (constraints != null)
            {
                // it better be tangential, but we'll check.
                for (com.fenvovio.jgl.ForwardIterator it = constraints.start(); !it.atEnd(); )
                {
                    com.renvonix.constraint.IConstraintUV constraint = (com.renvonix.constraint.IConstraintUV) it.nextElement();
                    if (constraint.getType() == TANGENT_CONSTRAINT_TYPE)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Keeps, in display order, the display primitives whose figure compositeFigure reports it
        /// containsEquivalent, with true as the second argument.
        /// </summary>
        private com.fenvovio.jgl.Sequence getDisplayPrimitivesForCompositeFigure(com.renvonix.geometry.CompositeFigureUV compositeFigure)
        {
            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();

            for (com.fenvovio.jgl.ForwardIterator it = displayPrimitives.start(); !it.atEnd(); )
            {
                BlockPrimitive bp = (BlockPrimitive) it.nextElement();
                com.renvonix.geometry.FigureUV fig = bp.getFigure();
                if (compositeFigure.containsEquivalent(fig, true))
                {
                    result.add(bp);
                }
            }
            return result;
        }
        /// <summary>
        /// Predicate used with findIf in findPrimitiveByID; casts each element to Primitive and
        /// compares its getID with primitiveId.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class PrimitiveIdPredicate : com.fenvovio.jgl.UnaryPredicate
        {
            public virtual bool execute(Object first)
            {
                return (((Primitive) first).getID() == primitiveId) ? true : false;
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private BlockDefinition definition;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly int primitiveId;
            
            public PrimitiveIdPredicate(BlockDefinition definition, int primitiveId)
            {
                this.definition = definition;
                this.primitiveId = primitiveId;
            }
        }
        /// <summary>
        /// Predicate used with findIf in findInstanceById; each element must be a BlockInstance.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class InstanceIdPredicate : com.fenvovio.jgl.UnaryPredicate
        {
            public virtual bool execute(Object first)
            {
                return (((BlockInstance) first).getID() == instanceId) ? true : false;
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private BlockDefinition definition;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly int instanceId;
            
            public InstanceIdPredicate(BlockDefinition definition, int instanceId)
            {
                this.definition = definition;
                this.instanceId = instanceId;
            }
        }
        /// <summary>
        /// Undo for removeDimension: reinserts at the recorded index, relinks the dimension and
        /// then replays the dimension's own removal undo. Indices are positions at removal time, so
        /// restorers line up when applied in reverse order of the removals.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class DimensionRemovalRestorer : com.renvonix.utils.Restorer
        {
            public override void restore()
            {
                definition.dimensions.insert(index, dimension);
                dimension.setDefinition(definition);
                undoRemove.restore();
            }

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private BlockDefinition definition;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.renvonix.utils.Restorer undoRemove;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly BlockDimension dimension;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly int index;
            
            public DimensionRemovalRestorer(BlockDefinition definition, int index, BlockDimension dimension, com.renvonix.utils.Restorer undoRemove)
            {
                this.definition = definition;
                this.index = index;
                this.dimension = dimension;
                this.undoRemove = undoRemove;
            }
        }
        /// <summary>
        /// Undo for removeDecoratorPrimitive: reinserts at the recorded index and makes the
        /// decorator visible again.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class DecoratorRemovalRestorer : com.renvonix.utils.Restorer
        {
            public override void restore()
            {
                definition.decoratorPrimitives.insert(index, decoratorPrimitive);
                decoratorPrimitive.setVisible(true);
            }

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private BlockDefinition definition;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly int index;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly DecoratorPrimitive decoratorPrimitive;
            
            public DecoratorRemovalRestorer(BlockDefinition definition, int index, DecoratorPrimitive decoratorPrimitive)
            {
                this.definition = definition;
                this.index = index;
                this.decoratorPrimitive = decoratorPrimitive;
            }
        }
        /// <summary>
        /// Undo for removing an ordinary display primitive; only the list position is restored.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class DisplayPrimitiveRemovalRestorer : com.renvonix.utils.Restorer
        {
            public override void restore()
            {
                definition.displayPrimitives.insert(index, primitive);
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private BlockDefinition definition;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly int index;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly BlockPrimitive primitive;
            
            public DisplayPrimitiveRemovalRestorer(BlockDefinition definition, int index, BlockPrimitive primitive)
            {
                this.definition = definition;
                this.index = index;
                this.primitive = primitive;
            }
        }
        /// <summary>
        /// Undo for removeParameterOwningPrimtive: reinserts into each list whose recorded index is
        /// not -1, relinks the definition and then replays the primitive's own undo.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class ParameterOwningPrimitiveRemovalRestorer : com.renvonix.utils.Restorer
        {
            public override void restore()
            {
                if (displayIndex >= 0)
                {
                    definition.displayPrimitives.insert(displayIndex, paramPrimitive);
                }
                if (guideIndex >= 0)
                {
                    definition.guidePrimitives.insert(guideIndex, paramPrimitive);
                }
                paramPrimitive.setDefinition(definition);
                undoRemove.restore();
            }

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private BlockDefinition definition;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly int displayIndex;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly int guideIndex;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly IBlockParameterOwningPrimitive paramPrimitive;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.renvonix.utils.Restorer undoRemove;
            
            public ParameterOwningPrimitiveRemovalRestorer(BlockDefinition definition, int displayIndex, IBlockParameterOwningPrimitive paramPrimitive, int guideIndex, com.renvonix.utils.Restorer undoRemove)
            {
                this.definition = definition;
                this.displayIndex = displayIndex;
                this.paramPrimitive = paramPrimitive;
                this.guideIndex = guideIndex;
                this.undoRemove = undoRemove;
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class EditParameterOwningPrimitiveRemovalRestorer : com.renvonix.utils.Restorer
        {
            /// <summary>
            /// Order matters here. Parameters are reset from the snapshot copy first; the primitive
            /// then goes back into its lists, is relinked and has its own undo replayed. Only then
            /// are the session's reference points moved back onto it.
            /// </summary>
            public override void restore()
            {
                paramPrimitive.restoreParameters(copyOfPrimitive, session);
                if (displayIndex >= 0)
                {
                    definition.displayPrimitives.insert(displayIndex, paramPrimitive);
                }
                if (guideIndex >= 0)
                {
                    definition.guidePrimitives.insert(guideIndex, paramPrimitive);
                }
                paramPrimitive.setDefinition(definition);
                undoRemove.restore();
                
                // hook the reference points back into the user containers.
                com.renvonix.geometry.PointUV workingPtRef = ((IMultipleRefPointUser)paramPrimitive).getLocationPointHolder().getPoint();
                // The primary reference point is updated only when reference data was captured at
                // removal.
                if (!externalReferenceGeometryData.isEmpty())
                {
                    com.fenvovio.jgl.Pair primaryRefPoint = (com.fenvovio.jgl.Pair) externalReferenceGeometryData.get(IPrimitive.PRIMARY_REF_FIGURE);
                    session.updateExistingRefPoint(primaryRefPoint, workingPtRef);
                }
                com.fenvovio.jgl.HashMap auxPoints = ((IMultipleRefPointUser) paramPrimitive).getAuxilaryPoints();
                // Walks the aux map with begin(), key() and value(), with an explicit advance() at
                // the end of the body.
                for (com.fenvovio.jgl.HashMapIterator iter = auxPoints.begin(); !iter.atEnd(); )
                {
                    object key = iter.key();
                    // Each aux key is looked up in the data captured at removal; the pair stored
                    // there is the session point to update.
                    com.fenvovio.jgl.Pair auxPoint = (com.fenvovio.jgl.Pair) externalReferenceGeometryData.get(key);
                    com.renvonix.geometry.PointUV posAbsolute = ((com.renvonix.geometry.PointUV) iter.value()).add(workingPtRef);
                    session.updateExistingRefPoint(auxPoint, posAbsolute);
                    iter.advance();
                }
            }

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private BlockDefinition definition;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly int displayIndex;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly IBlockParameterOwningPrimitive copyOfPrimitive;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.fenvovio.jgl.HashMap externalReferenceGeometryData;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly int guideIndex;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly IBlockParameterOwningPrimitive paramPrimitive;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.renvonix.utils.Restorer undoRemove;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly BlockDefinitionSession session;
            
            public EditParameterOwningPrimitiveRemovalRestorer(BlockDefinition definition, IBlockParameterOwningPrimitive paramPrimitive, IBlockParameterOwningPrimitive copyOfPrimitive, BlockDefinitionSession session, int displayIndex, int guideIndex, com.renvonix.utils.Restorer undoRemove, com.fenvovio.jgl.HashMap externalReferenceGeometryData)
            {
                this.definition = definition;
                this.paramPrimitive = paramPrimitive;
                this.copyOfPrimitive = copyOfPrimitive;
                this.session = session;
                this.displayIndex = displayIndex;
                this.guideIndex = guideIndex;
                this.undoRemove = undoRemove;
                this.externalReferenceGeometryData = externalReferenceGeometryData;
            }
        }
        /// <summary>
        /// Undo for removing an ordinary guide primitive; only the list position is restored.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class GuidePrimitiveRemovalRestorer : com.renvonix.utils.Restorer
        {
            public override void restore()
            {
                definition.guidePrimitives.insert(index, primitive);
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private BlockDefinition definition;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly int index;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly BlockPrimitive primitive;
            
            public GuidePrimitiveRemovalRestorer(BlockDefinition definition, int index, BlockPrimitive primitive)
            {
                this.definition = definition;
                this.index = index;
                this.primitive = primitive;
            }
        }
        /// <summary>
        /// Undo for removeInstance; appends the instance rather than inserting it at an index.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class InstanceRemovalRestorer : com.renvonix.utils.Restorer
        {
            public override void restore()
            {
                definition.instances.add(instance);
            }

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private BlockDefinition definition;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly BlockInstance instance;
            
            public InstanceRemovalRestorer(BlockDefinition definition, BlockInstance instance)
            {
                this.definition = definition;
                this.instance = instance;
            }
        }
        /// <summary>
        /// Undo for removeHatch: reinserts at the recorded index without the contains check that
        /// addHatch makes.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class HatchRemovalRestorer : com.renvonix.utils.Restorer
        {
            public override void restore()
            {
                definition.hatches.insert(index, hatch);
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private BlockDefinition definition;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly Hatch hatch;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly int index;
            
            public HatchRemovalRestorer(BlockDefinition definition, int index, Hatch hatch)
            {
                this.definition = definition;
                this.index = index;
                this.hatch = hatch;
            }
        }
        /// <summary>
        /// Undo for removeTaggedFieldDefinition: reinserts at the recorded index.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class TaggedFieldDefinitionRemovalRestorer : com.renvonix.utils.Restorer
        {
            public override void restore()
            {
                definition.taggedFieldDefinitions.insert(index, taggedFieldDefinition);
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private BlockDefinition definition;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly int index;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly TaggedFieldDefinition taggedFieldDefinition;
            
            public TaggedFieldDefinitionRemovalRestorer(BlockDefinition definition, int index, TaggedFieldDefinition taggedFieldDefinition)
            {
                this.definition = definition;
                this.index = index;
                this.taggedFieldDefinition = taggedFieldDefinition;
            }
        }
    }
    

}
