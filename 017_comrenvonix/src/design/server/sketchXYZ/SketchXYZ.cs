/*
 * Keeps one 3D sketch's primitives in three ordered lists: normal figure primitives, construction
 * primitives and dimension primitives. It also holds a constraint context and a counter for
 * display IDs. The add methods append to the lists, and the remove methods return a Restorer that
 * puts the primitive back at its old index, so undo must replay restorers in reverse removal
 * order. The read methods combine the lists: getFigure builds the output geometry from non-driven
 * normal primitives, getExtents unions the chosen kinds of geometry, and getAllProxies collects
 * the operation targets that updateDependencies refreshes.
 */
using System.ComponentModel;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.ops;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
namespace com.renvonix.design.server.sketchXYZ
{
	/// <summary>
	/// Instances come only from newInstance, because the constructor is private; every list and the
	/// constraint context exist from construction on, so no method here checks them for null.
	/// </summary>
	[System.Serializable()] 
    public class SketchXYZ : com.renvonix.net.collaboration.ReplicatableObject, com.renvonix.design.sketchXYZ.ISketchXYZ
    {
//-- Static Methods ---------------
        public static SketchXYZ newInstance()
        {
            return new SketchXYZ();
        }//end-newInstance

		//Constructor
		private SketchXYZ()
        {
            // The name starts as an empty string rather than null; setName stores whatever it is
            // given, null included.
            name = "";
            normalPrimitives = new Array();
			constructionPrimitives = new Array();
			dimensionPrimitives = new Array();
			constraints = new Array();
			// Each sketch gets its own new context from the shared factory, and getReferencePoints
			// reads its reference points from it.
			constraintContext = ConstraintContextFactory.getSingleton().newInstanceXYZ();
		}

		//instance variables
		private System.String name;
		/// <summary>
		/// The lists keep insertion order, and the restorers depend on those positions to reinsert
		/// a primitive at the index it had.
		/// </summary>
		private Array normalPrimitives;
		private Array constructionPrimitives;
		private Array dimensionPrimitives;
		private Array constraints;
		private ConstraintContextXYZ constraintContext;
		/// <summary>
		/// Holds the highest display ID seen among normal primitives. It starts at 0 by default, so
		/// the first primitive added with ID 0 gets 1, and removals never lower it.
		/// </summary>
		private int lastDisplayID;

		//Exceptions
		[Inner, JavaFlags(34)]
		private class SketchXYZAssociationException : com.renvonix.topology.TopologyException
		{
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)] 
            private SketchXYZ sketch;

			/// <summary>
			/// Keeps the enclosing sketch; a null sketch makes the GetType call throw
			/// NullReferenceException, so the exception can't be built without one. The base gets a
			/// fixed message key and flag.
			/// </summary>
			[JavaFlags(0)]
			public  SketchXYZAssociationException(SketchXYZ _enclThisCopy)
				: base("SERVER_SKETCHXYZ_SOME_EXTERNAL_OBJECTS", true)
			{
				this.sketch = _enclThisCopy;;
				if ((_enclThisCopy) == null)
                    _enclThisCopy.GetType();
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] 
			public override System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();;
			} /*MemberwiseClone*/
		} /*SketchXYZAssociationException*/
		/// <summary>
		/// Same shape as the association exception above, differing only in the message key passed
		/// to the base.
		/// </summary>
		[Inner, JavaFlags(34)]
		private class SketchXYZResizerException : com.renvonix.topology.TopologyException
		{
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)] 
            private SketchXYZ sketch;

			[JavaFlags(0)]
			public  SketchXYZResizerException(SketchXYZ _enclThisCopy)
				: base("SERVER_SKETCHXYZ_DUE_TO_EXTERNAL_DEPENDENCIES", true)
			{
				this.sketch = _enclThisCopy;;
				if ((_enclThisCopy) == null)
                    _enclThisCopy.GetType();
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] 
			public override System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();;
			} /*MemberwiseClone*/
		} /*SketchXYZResizerException*/

		//Methods
		public virtual void addDimensionPrimitive(DimensionPrimitiveXYZ primitive)
		{
			// Dimension primitives get no display ID; they are only appended.
			dimensionPrimitives.@add(primitive);
		}
		public virtual void addNormalPrimitive(FigurePrimitiveXYZ primitive)
		{
			// The primitive is appended first and its ID is settled just after, so it is in the
			// list whichever branch below runs.
			normalPrimitives.@add(primitive);
			int id = primitive.getID();
			// ID 0 means unassigned and takes the next number, while a larger ID raises the
			// counter so later assignments stay above it. Example: with the counter at 4, adding
			// ID 0 gives 5, adding ID 9 sets the counter to 9, and the next ID 0 gets 10. An ID
			// from 1 up to the counter is kept as is, with no duplicate check.
			if (id == 0)
			{
				primitive.setID(++lastDisplayID);
			}
			else if (id > lastDisplayID)
			{
				lastDisplayID = id;
			}
		}
		public virtual void addConstructionPrimitive(FigurePrimitiveXYZ primitive)
		{
			constructionPrimitives.@add(primitive);
			// Construction primitives are forced to ID 0 and leave lastDisplayID untouched, so
			// they never take numbers from the normal sequence.
			primitive.setID(0);
		}
		public virtual void applyScale(ParameterTransaction transaction, ScaleFactor scaleFactor)
		{
		} /*applyScale*/
		public virtual System.String getName()
		{
			return name;;
		}
		/// <summary>
		/// Counts through getNormalPrimitives, so the result matches the size of the sequence that
		/// method returns.
		/// </summary>
		public virtual int countNormalPrimitives()
		{
			return getNormalPrimitives().size();;
		}

		/// <summary>
		/// Builds a debug label from the class name after its last dot, then " : ", then the
		/// identity hash code.
		/// </summary>
		private static System.String getShortClassNameAndHash(System.Object obj)
		{
			System.String longName = com.ms.vjsharp.lang.ObjectImpl.getClass(obj).getName();
			// When the name has no dot, LastIndexOf gives -1, so Substring(0) keeps the whole
			// name.
			int i = longName.LastIndexOf('.');
			System.String tmp = longName.Substring(i + 1);

			return "" + tmp + " : " + java.lang.System.identityHashCode(obj);
		} /*getShortClassNameAndHash*/

		/// <summary>
		/// Writes the sketch to the console in four sections: normal and construction primitives,
		/// each of which also dumps itself with an indent; dimension primitives, as one label line
		/// each; then the constraint context.
		/// </summary>
		public virtual void debugDump()
		{
			System.Console.Out.WriteLine("--------------------------- Debug Dump ...START  ------------------------------------");
			System.Console.Out.WriteLine("         " + getShortClassNameAndHash(this));
			System.Console.Out.WriteLine("-------------------------------------------------------------------------------------");

			//----print normalPrimitives---
			System.Console.Out.WriteLine("    Normal Primitives ... count = " + normalPrimitives.size());
			System.Console.Out.WriteLine("    ------ ----------");

			int count1 = 0;
			// Uses get and then advance rather than nextElement; the advance at the end of the
			// loop is what moves on, so dropping it would loop forever.
			ForwardIterator iter1 = normalPrimitives.start();
			while(iter1.hasMoreElements())
			{
				PrimitiveXYZ primitive1 = (PrimitiveXYZ)iter1.get();
                System.Console.Out.WriteLine ("    Primitives[" + count1 + "]= " + getShortClassNameAndHash (primitive1));
 				primitive1.debugDump("       ");
				count1++;
				iter1.advance();
			} /*while: hasMoreElements()*/

			System.Console.Out.WriteLine("-------------------------------------------------------------------------------------");

			//---print construction primitives
			System.Console.Out.WriteLine("    Construction Primitives ... count = " + constructionPrimitives.size());
			System.Console.Out.WriteLine("    ------------ ----------");

			count1 = 0;
			ForwardIterator iter2 = constructionPrimitives.start();
			while(iter2.hasMoreElements())
			{
				PrimitiveXYZ primitive1 = (PrimitiveXYZ)iter2.get();
                System.Console.Out.WriteLine ("    Primitives[" + count1 + "]= " + count1 + "]= " + getShortClassNameAndHash (primitive1));
                primitive1.debugDump("     ");
				count1++;
				iter2.advance();
			} /*while: hasMoreElements()*/

			System.Console.Out.WriteLine("-------------------------------------------------------------------------------------");
			System.Console.Out.WriteLine("    Dimension Primitives ... count = " + dimensionPrimitives.size());
			System.Console.Out.WriteLine("    --------- ----------");

			count1 = 0;
			ForwardIterator iter3 = dimensionPrimitives.start();
			while(iter3.hasMoreElements())
			{
				DimensionPrimitiveXYZ primitive1 = (DimensionPrimitiveXYZ)iter3.get();
                System.Console.Out.WriteLine ("    Primitives[" + count1 + "]= " + count1 + "]= " + getShortClassNameAndHash (primitive1));
 				count1++;
				iter3.advance();
			} /*while: hasMoreElements()*/

			System.Console.Out.WriteLine("-------------------------------------------------------------------------------------");
			System.Console.Out.WriteLine("    Constraint Context");
			System.Console.Out.WriteLine("    ---------- -------");
			// The constraint context prints its own contents with the given indent.
			constraintContext.debugDump("     ");

		} /*debugDump*/ 		

		/// <summary>
		/// Refreshes the cached target of every proxy the primitives follow.
		/// </summary>
		public virtual void updateDependencies(com.renvonix.design.ops.TopologyOperation operation)
		{
			// nextElement returns the current proxy and also advances, so the loop ends once atEnd
			// is true; each element is cast to OperationTargetProxy before updateCache.
			ForwardIterator iter = getAllProxies().start();
			while (!iter.atEnd())
			{
				((com.renvonix.design.ops.OperationTargetProxy) iter.nextElement()).updateCache();
			}
		}

		/// <summary>
		/// Gathers the proxies behind both normal and construction primitives, normal ones first. A
		/// source that is itself a proxy is added directly, a geometry producer contributes all of
		/// its own proxies, and any other source adds nothing. Duplicates are not removed, so a
		/// proxy shared by two primitives appears twice.
		/// </summary>
		public virtual Sequence getAllProxies()
		{
            Sequence result = new Array();

            ForwardIterator iter1 = normalPrimitives.start();
            while (iter1.hasMoreElements()) 
            {
          		object proxy = ((PrimitiveXYZ)iter1.get()).getSource();
                if (proxy is OperationTargetProxy)
                {
             		result.add(proxy);
            	}
                else if (proxy is IGeometryProducer)
                {
                    Sequence proxyList = ((IGeometryProducer)proxy).getAllProxies();
                    // A producer may return null, which is treated as having no proxies.
                    if (proxyList != null)
                    {
                        java.util.Enumeration enumList = proxyList.elements();
                        while (enumList.hasMoreElements())
                        {
                            result.add(enumList.nextElement());
                        }
                    }
            	}
                iter1.advance();
            }
        
            // Same walk as above over construction primitives, so both lists feed one result
            // sequence.
            ForwardIterator iter2= constructionPrimitives.start();
            while (iter2.hasMoreElements()) 
            {
                object proxy = ((PrimitiveXYZ)iter2.get()).getSource();
                if (proxy is OperationTargetProxy)
                { 
            		result.add(proxy);
                }
                else if (proxy is IGeometryProducer)
                {
                    Sequence proxyList = ((IGeometryProducer)proxy).getAllProxies();
                    if (proxyList != null)
                    {
                        java.util.Enumeration enumList = proxyList.elements();
                        while (enumList.hasMoreElements())
                        {
                            result.add(enumList.nextElement());
                        }
                    }
            	}
                iter2.advance();
            }
        
            return result;
        }

        public virtual Sequence getAttachedPrimitives(IPrimitiveXYZ seedPrimitive, int typeFlag) 
		{
			return new Array();
        }

        public virtual Sequence getBlockComponentsByLineStyle(com.renvonix.geometry.LineStyle lineStyle, EntityLayerManager layerManager) 
		{
			return new Array();
        }

        public virtual ConstraintContextXYZ getConstraintContext() 
        {
            return constraintContext;;
        }

        /// <summary>
        /// Returns the clone of the dimension list rather than the list field itself.
        /// </summary>
        public virtual Sequence getDimensions()
        {
            return (Sequence)dimensionPrimitives.MemberwiseClone();
        }

        public virtual Sequence getDimensions(Sequence clipperSet, double paperSpaceScale) 
        {
            Sequence result = new Array();
			return result;
        }

		public virtual Sequence getDegeneratePrimitives()
		{
			return new Array();
		}

        /// <summary>
        /// Collects each distinct design sketch that supports a primitive's source, over both
        /// normal and construction primitives. Sources that don't implement
        /// ISupportingDesignSketch, and null results, add nothing.
        /// </summary>
        public virtual Sequence getSupporting2DSketches()
        {
            Sequence result = new Array();

            Sequence fromNormalPrimitives = getNormalPrimitives();
            Sequence fromConstructionPrimitives = getConstructionPrimitives();
            // Copies the construction primitives into the sequence from getNormalPrimitives, so
            // the single loop below visits both kinds.
            Copying.copy(fromConstructionPrimitives, fromNormalPrimitives); 
        
            ForwardIterator iter1 = fromNormalPrimitives.start();
            while (!iter1.atEnd())  
            {
            	PrimitiveXYZ primitive = (PrimitiveXYZ)iter1.nextElement();
            	object source = primitive.getSource();
            	if (source is ISupportingDesignSketch)
                {
            		IDesignSketch designSketch = ((ISupportingDesignSketch)source).getSupportingDesignSketch();
            		// The contains check keeps each design sketch once, even when several
            		// primitives share it.
            		if (designSketch != null && !result.contains(designSketch))
                    {
            			result.add(designSketch);
            		}
            	}
            }
            return result;
        }

        public virtual Sequence getNormalPrimitives()
        {
            // countNormalPrimitives and getSupporting2DSketches build on this clone rather than on
            // the field.
            Sequence result = (Sequence)normalPrimitives.MemberwiseClone();

            return result;
        }

        /// <summary>
        /// Searches linearly and compares the primary reference figure by reference identity. The
        /// first match wins, and null means no normal primitive uses that figure.
        /// </summary>
        public virtual IFigurePrimitiveXYZ getNormalPrimitiveForRefFigure(IReferenceFigureXYZ primaryRefFigure)
        {
            java.util.Enumeration primitivesEnum = normalPrimitives.elements();
            while (primitivesEnum.hasMoreElements())
            {
                IFigurePrimitiveXYZ figurePrimitive = (IFigurePrimitiveXYZ)primitivesEnum.nextElement();
                if (figurePrimitive.getPrimaryReferenceFigure() == primaryRefFigure)
                {
                    return figurePrimitive;
                }
            }
            return null;
        }

        public virtual Sequence getNormalPrimitivesByLineStyle(LineStyle lineStyle, EntityLayerManager layerManager) 
        {
            Sequence result = new Array();
			return result;
		}

        /// <summary>
        /// Calls the full overload with all four inclusion flags on.
        /// </summary>
        public virtual ExtentXYZ getExtents()
        {
            return getExtents(true, true, true, true);
        }

        /// <summary>
        /// Unions the extents of the chosen kinds of geometry, starting from an empty ExtentXYZ;
        /// with every flag false, that empty extent is returned.
        /// </summary>
        public virtual ExtentXYZ getExtents(bool includeReferenceGeometry, bool includeDimensions, bool includeNormalPrimitives, bool includeReferencePoints)
        {
            ExtentXYZ result = new ExtentXYZ();

            if (includeNormalPrimitives == true)
            {
                ForwardIterator normalPrimitivesIter = normalPrimitives.start();
                while (normalPrimitivesIter.hasMoreElements())
                {
                    ExtentXYZ tmp = ((FigurePrimitiveXYZ)normalPrimitivesIter.nextElement()).getFigure().getExtents();
                    // add returns the union rather than changing result, so each step must be
                    // reassigned or that figure's extent is lost.
                    result = result.add(tmp);
                }
            }

            if (includeReferenceGeometry == true)
            {
                // Construction geometry counts only when both includeReferenceGeometry and
                // includeReferencePoints are true, and helper primitives are skipped even then.
                if (includeReferencePoints == true)
                {
                    ForwardIterator constructionPrimitivesIter = constructionPrimitives.start();
                    while (constructionPrimitivesIter.hasMoreElements())
                    {
                        FigurePrimitiveXYZ primitive = (FigurePrimitiveXYZ)constructionPrimitivesIter.nextElement();
                        if (!primitive.isHelper())
                        {
                            result = result.add(primitive.getFigure().getExtents());
                        }
                    }
                }
            }

            if (includeDimensions == true)
            {
                ForwardIterator dimensionIter = dimensionPrimitives.start();
                while (dimensionIter.hasMoreElements())
                {
                    DimensionPrimitiveXYZ currDimensionPrimitive = (DimensionPrimitiveXYZ)dimensionIter.nextElement();
                    // A dimension's extent is in UV coordinates of its own plane, so it is mapped
                    // through that plane into XYZ before the union; includeReferencePoints is also
                    // passed on to the dimension.
                    ExtentUV tempExtentUV = currDimensionPrimitive.getDimension().getExtents(includeReferencePoints);
                    PlaneXYZ tempPlaneXYZ = currDimensionPrimitive.getDimensionXYZ().getPlane();
                    ExtentXYZ tempExtentXYZ = tempPlaneXYZ.mapUVtoXYZ(tempExtentUV);
                    result = result.add(tempExtentXYZ);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the sketch's output figure from normal primitives only, skipping driven
        /// primitives and those whose figure is null.
        /// </summary>
        public virtual FigureXYZ getFigure()
        {
            CompositeFigureXYZ compositeFigure = new CompositeFigureXYZ();
            ForwardIterator iter = normalPrimitives.start();
            while (!iter.atEnd())
            {
                PrimitiveXYZ currentFigurePrimitive = (PrimitiveXYZ)iter.nextElement();
                if (!currentFigurePrimitive.isDriven())
                {
                    FigureXYZ currentFigure = currentFigurePrimitive.getFigure();
                    if (currentFigure != null)
                    {
                        // Each figure is copied before its signature is set to the primitive's
                        // display ID as text, so the signature goes on the copy. Example: a
                        // primitive with ID 7 yields a figure signed "7".
                        currentFigure = currentFigure.copy();
                        currentFigure.setSignature(System.Convert.ToString(currentFigurePrimitive.getID()));
                        compositeFigure.addFigure(currentFigure);
                    }
                }
            }
            // No usable figure gives null, exactly one gives that figure itself rather than a
            // one-item composite, and two or more give the composite, so callers must handle all
            // three cases.
            int numberOfFigures = compositeFigure.countFigures();
            if (numberOfFigures == 0)
            {
                return null;
            }
            else
            {
                return numberOfFigures == 1 ? compositeFigure.getAt(0) : compositeFigure;
            }
        }

        /// <summary>
        /// As getFigure; with updateSignature each signature is prefixed by the sketch ID
        /// ("sketchID.primitiveID"), as the 2D sketches of a sweep do.
        /// </summary>
        public virtual FigureXYZ getFigure(bool updateSignature, int sketchID)
        {
            FigureXYZ figure = getFigure();
            CompositeFigureXYZ composite = figure as CompositeFigureXYZ;
            // Works out how many figures to rename: 0 when renaming is off or there is no figure,
            // 1 for a single non-composite figure, otherwise the composite's count.
            int count = (!updateSignature || figure == null) ? 0 : ((composite == null) ? 1 : composite.countFigures());
            for (int i = 0; i < count; i++)
            {
                FigureXYZ part = (composite == null) ? figure : composite.getAt(i);
                // Example: with sketchID 2, a composite whose figures are signed "3" and "5"
                // becomes "2.3" and "2.5".
                part.setSignature(sketchID + "." + part.getSignature());
            }
            return figure;
        }

        public virtual Sequence getConstructionPrimitives()
        {
            Sequence result = (Sequence)constructionPrimitives.MemberwiseClone();

            return result;
        }

        /// <summary>
        /// Reference points come from the constraint context, not from the primitive lists.
        /// </summary>
        public virtual Sequence getReferencePoints()
        {
            return getConstraintContext().getReferencePoints();
        }

        public virtual IReferencePointXYZ getSnapReferencePoint()
        {
            return null;
        }

        public virtual bool hasDegeneratePrimitives()
        {
            bool result;
            result = false;
            return result;
        }

        /// <summary>
        /// Returns true at the first normal primitive whose primary reference figure is an
        /// interpolated B-spline curve; construction primitives are not checked.
        /// </summary>
        public virtual bool hasBSplineNormalPrimitives()
        {
            java.util.Enumeration primitivesEnum = normalPrimitives.elements();
            while (primitivesEnum.hasMoreElements())
            {
                IFigurePrimitiveXYZ figurePrimitive = (IFigurePrimitiveXYZ)primitivesEnum.nextElement();
                if (figurePrimitive.getPrimaryReferenceFigure() is IReferenceInterpolatedBSplineCurveXYZ)
                {
                    return true;
                }
            }
            return false;
        }

        public virtual IPrimitiveXYZ locate(PointXYZ locatePoint, double tolerance)
        {
            return null;
        }

        public virtual void updateDimensions()
        {
        }

        /// <summary>
        /// Hands a new figure to the resizer in the form its reference type needs, and
        /// refSecondaries must be laid out to match that figure type. Each cast throws
        /// InvalidCastException if a reference is of another type.
        /// </summary>
        private void updateFigure(FigureXYZ newFigure, PrimitiveXYZ primitive, IReferenceFigureXYZ refPrimary, Sequence refSecondaries, com.renvonix.constraint.server.ResizerXYZ resizer)
        {
            if (newFigure is LineXYZ)
            {
                LineXYZ newLine = (LineXYZ)newFigure;
                resizer.addAxis((IReferenceAxisXYZ)refPrimary, newLine.asAxis());
                // For a line, the first secondary is pinned to the new start point and the last
                // one to the new end point.
                resizer.addPoint((IReferencePointXYZ)refSecondaries.front(), newLine.getStart());
                resizer.addPoint((IReferencePointXYZ)refSecondaries.back(), newLine.getEnd());
            }
            if (newFigure is BSplineCurveXYZ)
            {
                BSplineCurveXYZ newBSpline = (BSplineCurveXYZ)newFigure;
                resizer.addBSpline((IReferenceControlPointBSplineCurveXYZ)refPrimary, newBSpline);
                resizer.addPassengers(refSecondaries);
            }
            if (newFigure is CircularArcXYZ)
            {
                CircularArcXYZ newArc = (CircularArcXYZ)newFigure;
                resizer.addCircle((IReferenceCircleXYZ)refPrimary, newArc);
                // For an arc, the first two secondaries only follow as passengers, while the third
                // and fourth are pinned to the arc's new start and end.
                resizer.addPassenger((IReferenceFigureXYZ)refSecondaries.at(0));
                resizer.addPassenger((IReferenceFigureXYZ)refSecondaries.at(1));
                resizer.addPoint((IReferencePointXYZ)refSecondaries.at(2), newArc.getStart());
                resizer.addPoint((IReferencePointXYZ)refSecondaries.at(3), newArc.getEnd());
            }
            // A circle, like a B-spline, moves all its secondaries as passengers without pinning
            // any of them.
            if (newFigure is CircleXYZ)
            {
                CircleXYZ newCircle = (CircleXYZ)newFigure;
                resizer.addCircle((IReferenceCircleXYZ)refPrimary, newCircle);
                resizer.addPassengers(refSecondaries);
            }
            if (newFigure is EllipticalFigureXYZ)
            {
                EllipticalFigureXYZ newEllipse = (EllipticalFigureXYZ)newFigure;
                // An ellipse passes the primitive itself, which must be a FigurePrimitiveXYZ, and
                // uses no secondaries.
                resizer.addEllipse((FigurePrimitiveXYZ)primitive, (IReferenceEllipseXYZ)refPrimary, newEllipse);
            }
        }

        /// <summary>
        /// The index is read before removal so the restorer can reinsert at the same position. A
        /// primitive not in the list gives index -1 and a null restorer, so callers must check for
        /// null. Which overload runs depends on the argument's static type.
        /// </summary>
        public virtual Restorer removeNormalPrimitive(PrimitiveXYZ primitive)
        {
            int index = normalPrimitives.indexOf (primitive);

            normalPrimitives.@remove(primitive);
			// Restorers rely on positions, so several removals must be undone in reverse order.
			// Example: from A,B,C,D remove C at 2, then A at 0; restoring A first and then C
			// rebuilds A,B,C,D, while the other order gives A,B,D,C.
			NormalPrimitiveRestorer memento = index < 0 ? null : (new SketchXYZ.NormalPrimitiveRestorer(this, index, primitive));

            return memento;        
		}

        /// <summary>
        /// Same index-and-restorer scheme as removeNormalPrimitive, applied to the construction
        /// list.
        /// </summary>
        public virtual Restorer removeConstructionPrimitive(PrimitiveXYZ primitive)
        {
            int index = constructionPrimitives.indexOf (primitive);
            constructionPrimitives.@remove(primitive);
			ConstructionPrimitiveRestorer memento = index < 0 ? null : (new SketchXYZ.ConstructionPrimitiveRestorer(this, index, primitive));

            return memento;
		}

        public virtual void setName(System.String name)
        {
            this.name = name;
        }

/// <summary>
/// Same scheme for dimension primitives; a dimension that is not in the list gives null.
/// </summary>
public virtual com.renvonix.utils.Restorer removeDimensionPrimitive(com.renvonix.design.server.sketchXYZ.DimensionPrimitiveXYZ primitive) {
        int index = dimensionPrimitives.indexOf (primitive);
        dimensionPrimitives.@remove(primitive);
		DimensionPrimitiveRestorer memento = index < 0 ? null : (new SketchXYZ.DimensionPrimitiveRestorer(this, index, primitive));
        
    return memento;
    } /*removeDimensionPrimitive(DimensionPrimitiveXYZ)*/

/// <summary>
/// Chosen when the argument's static type is FigurePrimitiveXYZ, and the restorer keeps that type.
/// </summary>
public virtual com.renvonix.utils.Restorer removeNormalPrimitive(FigurePrimitiveXYZ primitive) {
        int index = normalPrimitives.indexOf (primitive);
        normalPrimitives.@remove(primitive);
		NormalFigurePrimitiveRestorer memento = index < 0 ? null : (new SketchXYZ.NormalFigurePrimitiveRestorer(this, index, primitive));
        
    return memento;
    } /*removeNormalPrimitive(FigurePrimitiveXYZ)*/

/// <summary>
/// Construction counterpart of the FigurePrimitiveXYZ overload above, with the same null result for
/// an absent primitive.
/// </summary>
public virtual com.renvonix.utils.Restorer removeConstructionPrimitive(FigurePrimitiveXYZ primitive) {
        int index = constructionPrimitives.indexOf (primitive);
        constructionPrimitives.@remove(primitive);
		ConstructionFigurePrimitiveRestorer memento = index < 0 ? null : (new SketchXYZ.ConstructionFigurePrimitiveRestorer(this, index, primitive));
        
    return memento;
    } /*removeConstructionPrimitive(FigurePrimitiveXYZ)*/

//-- Overrides ---------------
[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] 

public override System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();;
        }


[JavaFlags(4227073)] 

public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);;
        }

//-- Inner Classes ---------------
[Inner, JavaFlags(32)]

public class WrappedTopologyException : com.renvonix.topology.TopologyException {
    [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)] 
    private SketchXYZ sketch;

    /// <summary>
    /// Carries any throwable as the cause of a TopologyException. Like the private exceptions, it
    /// needs a non-null enclosing sketch or construction throws NullReferenceException.
    /// </summary>
    public WrappedTopologyException(SketchXYZ _enclThisCopy, java.lang.Throwable cause): base(cause) {
        this.sketch = _enclThisCopy;;
        if (_enclThisCopy == null) _enclThisCopy.GetType();
        }

//-- Overrides ---------------
[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] 

public override System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();;
        }
    } /*WrappedTopologyException*/

/// <summary>
/// Undo record from removeNormalPrimitive(PrimitiveXYZ); it holds the sketch, the old index and the
/// primitive, all fixed at construction.
/// </summary>
[Inner, JavaFlags(32)]

public class NormalPrimitiveRestorer : com.renvonix.utils.Restorer {
    [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)] 
    private SketchXYZ sketch;

    [JavaFlags(16)] 
    public readonly int index;

    [JavaFlags(16)] 
    public readonly PrimitiveXYZ primitive;

public override void restore() {
        // Each call inserts again without checking for the primitive, so calling restore twice
        // puts two entries in the list.
        sketch.normalPrimitives.insert(index, primitive);
        }

    public NormalPrimitiveRestorer(SketchXYZ _enclThisCopy, int p_index, PrimitiveXYZ p_primitive): base() {
        this.sketch = _enclThisCopy;;
        if (_enclThisCopy == null) _enclThisCopy.GetType();

        this.index = p_index;
        this.primitive = p_primitive;
        }

//-- Overrides ---------------
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)] 

public override System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();;
        }


[JavaFlags(4227073)] 

public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);;
        }
    } /*NormalPrimitiveRestorer*/

/// <summary>
/// Undo record from removeConstructionPrimitive(PrimitiveXYZ); restore puts the primitive back in
/// the construction list at its old index.
/// </summary>
[Inner, JavaFlags(32)]

public class ConstructionPrimitiveRestorer : com.renvonix.utils.Restorer {
    [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)] 
    private SketchXYZ sketch;

    [JavaFlags(16)] 
    public readonly int index;

    [JavaFlags(16)] 
    public readonly PrimitiveXYZ primitive;

public override void restore() {
        sketch.constructionPrimitives.insert(index, primitive);
        }

    public ConstructionPrimitiveRestorer(SketchXYZ _enclThisCopy, int p_index, PrimitiveXYZ p_primitive): base() {
        this.sketch = _enclThisCopy;;
        if (_enclThisCopy == null) _enclThisCopy.GetType();

        this.index = p_index;
        this.primitive = p_primitive;
        }

//-- Overrides ---------------
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)] 

public override System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();;
        }


[JavaFlags(4227073)] 

public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);;
        }
    } /*ConstructionPrimitiveRestorer*/

/// <summary>
/// Undo record from removeDimensionPrimitive; restore reinserts into the dimension list at the old
/// index.
/// </summary>
[Inner, JavaFlags(32)]

public class DimensionPrimitiveRestorer : com.renvonix.utils.Restorer {
    [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)] 
    private SketchXYZ sketch;

    [JavaFlags(16)] 
    public readonly int index;

    [JavaFlags(16)] 
    public readonly DimensionPrimitiveXYZ primitive;

public override void restore() {
        sketch.dimensionPrimitives.insert(index, primitive);
        }

    public DimensionPrimitiveRestorer(SketchXYZ _enclThisCopy, int p_index, DimensionPrimitiveXYZ p_primitive): base() {
        this.sketch = _enclThisCopy;;
        if (_enclThisCopy == null) _enclThisCopy.GetType();

        this.index = p_index;
        this.primitive = p_primitive;
        }

//-- Overrides ---------------
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)] 

public override System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();;
        }


[JavaFlags(4227073)] 

public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);;
        }
    } /*DimensionPrimitiveRestorer*/

/// <summary>
/// Undo record for the FigurePrimitiveXYZ overload of removeNormalPrimitive. It reinserts directly
/// into the list, so the display ID logic in addNormalPrimitive does not run and the primitive
/// keeps its ID.
/// </summary>
[Inner, JavaFlags(32)]

public class NormalFigurePrimitiveRestorer : com.renvonix.utils.Restorer {
    [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)] 
    private SketchXYZ sketch;

    [JavaFlags(16)] 
    public readonly int index;

    [JavaFlags(16)] 
    public readonly FigurePrimitiveXYZ primitive;

public override void restore() {
        sketch.normalPrimitives.insert(index, primitive);
        }

    public NormalFigurePrimitiveRestorer(SketchXYZ _enclThisCopy, int p_index, FigurePrimitiveXYZ p_primitive): base() {
        this.sketch = _enclThisCopy;;
        if (_enclThisCopy == null) _enclThisCopy.GetType();

        this.index = p_index;
        this.primitive = p_primitive;
        }

//-- Overrides ---------------
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)] 

public override System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();;
        }


[JavaFlags(4227073)] 

public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);;
        }
    } /*NormalFigurePrimitiveRestorer*/

/// <summary>
/// Undo record for the FigurePrimitiveXYZ overload of removeConstructionPrimitive. Reinsertion
/// bypasses addConstructionPrimitive, so the ID is not reset to 0 at this point.
/// </summary>
[Inner, JavaFlags(32)]

public class ConstructionFigurePrimitiveRestorer : com.renvonix.utils.Restorer {
    [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)] 
    private SketchXYZ sketch;

    [JavaFlags(16)] 
    public readonly int index;

    [JavaFlags(16)] 
    public readonly FigurePrimitiveXYZ primitive;

public override void restore() {
        sketch.constructionPrimitives.insert(index, primitive);
        }

    public ConstructionFigurePrimitiveRestorer(SketchXYZ _enclThisCopy, int p_index, FigurePrimitiveXYZ p_primitive): base() {
        this.sketch = _enclThisCopy;;
        if (_enclThisCopy == null) _enclThisCopy.GetType();

        this.index = p_index;
        this.primitive = p_primitive;
        }

//-- Overrides ---------------
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)] 

public override System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();;
        }


[JavaFlags(4227073)] 

public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);;
        }
    } /*ConstructionFigurePrimitiveRestorer*/

	}
}
