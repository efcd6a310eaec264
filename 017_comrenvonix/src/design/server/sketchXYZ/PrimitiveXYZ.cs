using System;

namespace com.renvonix.design.server.sketchXYZ
{
	
	[Serializable]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/sketchXYZ/IPrimitiveXYZ;")]
    public abstract class PrimitiveXYZ : com.renvonix.net.collaboration.ReplicatableObject, com.renvonix.design.sketchXYZ.IPrimitiveXYZ
	{
		/// <summary>
		/// Returns the class name without its package prefix, then " : " and the identity hash, so
		/// two distinct objects of one class still print differently; with no dot in the name,
		/// lastIndexOf gives -1 and the substring starts at 0, keeping the whole name.
		/// </summary>
		private static string getShortClassNameAndHash(System.Object obj)
		{
			string result;
			if (obj == null)
			{
				result = "null";
			}
			else
			{
				System.String classFullName = com.ms.vjsharp.lang.ObjectImpl.getClass(obj).getName();
				int indexOf = com.ms.vjsharp.lang.StringImpl.lastIndexOf(classFullName, ".");
				System.String classShortName = com.ms.vjsharp.lang.StringImpl.substring(classFullName, indexOf + 1, com.ms.vjsharp.lang.StringImpl.length(classFullName));
				result = classShortName + " : " + java.lang.System.identityHashCode(obj);
			}
			return result;
		}
		public virtual void debugDump(System.String offsetPrefix)
		{
			// Prints the figure, the source, the primary reference figure, the secondary count and
			// then each secondary, numbered from 0 in enumeration order; a field that is null
			// prints as "null".
			System.Console.Out.WriteLine(offsetPrefix + "figure = " + getShortClassNameAndHash(figure));
			System.Console.Out.WriteLine(offsetPrefix + "source = " + getShortClassNameAndHash(source));
			System.Object primaryReferenceFigureChecked = primaryReferenceFigure;
			System.Console.Out.WriteLine(offsetPrefix + "Primiary Reference Figure = " + getShortClassNameAndHash(primaryReferenceFigureChecked));
			java.util.Enumeration secondaryReferenceFigureElements = secondaryReferenceFigures.elements();
			System.Console.Out.WriteLine(offsetPrefix + "Number Secondary Reference Figures = " + secondaryReferenceFigures.size());
			for (int i = 0; secondaryReferenceFigureElements.hasMoreElements(); i++)
			{
				System.Object secondaryReferenceFigure = secondaryReferenceFigureElements.nextElement();
				System.Console.Out.WriteLine(offsetPrefix + "   Secondary Reference Figure[" + i + "] = " + getShortClassNameAndHash(secondaryReferenceFigure));
			}

		}
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
		    return base.MemberwiseClone();
		}

		private com.renvonix.geometry.FigureXYZ figure;
		private com.renvonix.engineering.EntityHeaderProperties headerProperties;

		private int ID;
		private bool helper = false;
		/// <summary>
		/// Starts as an empty list, so code that enumerates or sizes it needs no null check unless
		/// it is reassigned; the primary reference figure is kept apart from this list and may be
		/// null.
		/// </summary>
		private com.fenvovio.jgl.Sequence secondaryReferenceFigures = new com.fenvovio.jgl.Array();
		private com.renvonix.constraint.IReferenceFigureXYZ primaryReferenceFigure;

		/// <summary>
		/// A non-null value marks the primitive as driven; see isDriven.
		/// </summary>
		private System.Object source;
		
		public PrimitiveXYZ(com.renvonix.geometry.FigureXYZ figure, com.renvonix.engineering.EntityHeaderProperties headerProperties) : base()
		{
			this.figure = figure;
			this.headerProperties = headerProperties;
		}
		public virtual com.renvonix.geometry.FigureXYZ getFigure()
		{
			return figure;
		}
				
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public com.renvonix.geometry.FigureXYZ getFullFigure()
		{
			return figure;
		}
		public virtual com.renvonix.geometry.FigureUV getPlanarFigure(com.renvonix.geometry.PlaneXYZ plane)
		{
			// Goes through the virtual getFigure, so a subclass override decides which figure is
			// mapped.
			com.renvonix.geometry.FigureXYZ psrcfigure = getFigure();

			// Only circular arcs are mapped: centre, start and end are each projected to UV and
			// the winding flag is kept. Any other figure type, or a null figure, gives null.
			if (psrcfigure is com.renvonix.geometry.CircularArcXYZ)
			{
				com.renvonix.geometry.CircularArcXYZ parc = (com.renvonix.geometry.CircularArcXYZ) psrcfigure;

				com.renvonix.geometry.PointUV center = plane.mapXYZtoUV(parc.getCenter());
				com.renvonix.geometry.PointUV start = plane.mapXYZtoUV(parc.getStart());
				com.renvonix.geometry.PointUV end = plane.mapXYZtoUV(parc.getEnd());

				return new com.renvonix.geometry.CircularArcUV(center, start, end, parc.isRightHandRule());
			}

			return null;
		}
		public virtual void  setPrimaryReferenceFigure(com.renvonix.constraint.IReferenceFigureXYZ referenceFigure)
		{
			primaryReferenceFigure = referenceFigure;
		}
		public virtual void  addSecondaryReferenceFigure(com.renvonix.constraint.IReferenceFigureXYZ referenceFigure)
		{
			secondaryReferenceFigures.add(referenceFigure);
		}
		
		virtual public com.renvonix.constraint.IReferenceAxisXYZ findNearestReferenceAxis(com.renvonix.geometry.PointXYZ point)
		{
			return findNearestReferenceAxisLocal(point);
		}
		virtual public com.renvonix.constraint.IReferencePointXYZ findNearestReferencePoint(com.renvonix.geometry.PointXYZ point)
		{
			return findNearestReferencePointLocal(point);
		}
		
		public virtual com.renvonix.geometry.LineStyle getLineStyle(com.renvonix.engineering.EntityLayerManager layerManager)
		{
			return headerProperties.getLineStyle(layerManager);
		}
		
		virtual public com.renvonix.constraint.IReferenceFigureXYZ getPrimaryReferenceFigure()
		{
			return primaryReferenceFigure;
		}
		virtual public com.fenvovio.jgl.Sequence getReferenceFigures()
		{
			// Builds the combined list from MemberwiseClone of the secondary list, then puts the
			// primary at the front when it is set. With primary P and secondaries [A, B], the
			// result is [P, A, B].
			com.fenvovio.jgl.Sequence allReferenceFigures = (com.fenvovio.jgl.Sequence) secondaryReferenceFigures.MemberwiseClone();
			if (primaryReferenceFigure != null)
			{
				allReferenceFigures.pushFront(primaryReferenceFigure);
			}

			return allReferenceFigures;
		}
		virtual public com.renvonix.constraint.IReferencePointXYZ getReferencePoint(com.renvonix.geometry.PointXYZ point)
		{
			return getReferencePointLocal(point);
		}
		virtual public com.fenvovio.jgl.Sequence getSecondaryReferenceFigures()
		{
			return (com.fenvovio.jgl.Sequence) secondaryReferenceFigures.MemberwiseClone();
		}
		
		public virtual bool isDriven()
		{
			// True exactly when a source object has been set.
			return source != null?true:false;
		}
		virtual public bool isHelper()
		{
			return helper;
		}
		/// <summary>
		/// Scans getReferenceFigures, so the primary is checked first. It measures each axis by the
		/// distance from the point to its projection on that axis.
		/// </summary>
		virtual public com.renvonix.constraint.IReferenceAxisXYZ findNearestReferenceAxisLocal(com.renvonix.geometry.PointXYZ point)
		{
			double minimumDistance = System.Double.MaxValue;
			com.renvonix.constraint.IReferenceAxisXYZ nearestReferenceAxis = null;
			
			com.fenvovio.jgl.Sequence referenceFigures = getReferenceFigures();
			java.util.Enumeration i = referenceFigures.elements();
			
			while (i.hasMoreElements())
			{
				System.Object figure = i.nextElement();
				if (figure is com.renvonix.constraint.IReferenceAxisXYZ)
				{
					com.renvonix.constraint.IReferenceAxisXYZ referenceAxis = (com.renvonix.constraint.IReferenceAxisXYZ) figure;
					double distance = referenceAxis.getAxis().getPointProjection(point).distance(point);
					// The strict comparison keeps the earlier figure on a tie, so the primary wins
					// ties. The result stays null when there is no axis or no distance is below
					// MaxValue.
					if (distance - minimumDistance < 0)
					{
						minimumDistance = distance;
						nearestReferenceAxis = referenceAxis;
					}
				}
			}
			
			return nearestReferenceAxis;
		}
		/// <summary>
		/// Same scan as the axis search, using the straight distance to each reference point. A tie
		/// keeps the first point found, and the result is null when the list holds no point.
		/// </summary>
		virtual public com.renvonix.constraint.IReferencePointXYZ findNearestReferencePointLocal(com.renvonix.geometry.PointXYZ point)
		{
			double minimumDistance = System.Double.MaxValue;
			com.renvonix.constraint.IReferencePointXYZ nearestReferencePoint = null;
			
			com.fenvovio.jgl.Sequence referenceFigures = getReferenceFigures();
			java.util.Enumeration i = referenceFigures.elements();
			
			while (i.hasMoreElements())
			{
				System.Object figure = i.nextElement();
				if (figure is com.renvonix.constraint.IReferencePointXYZ)
				{
					com.renvonix.constraint.IReferencePointXYZ referencePoint = (com.renvonix.constraint.IReferencePointXYZ) figure;
					double distance = referencePoint.getPoint().distance(point);
					if (distance < minimumDistance)
					{
						minimumDistance = distance;
						nearestReferencePoint = referencePoint;
					}
				}
			}
			
			return nearestReferencePoint;
		}
		
		
		public virtual com.renvonix.engineering.EntityHeaderProperties getHeaderProperties()
		{
			return headerProperties;
		}
		virtual public int getID()
		{
			return ID;
		}
		virtual public com.renvonix.constraint.IReferenceFigureXYZ getPrimaryReferenceFigureLocal()
		{
			return primaryReferenceFigure;
		}
		/// <summary>
		/// A null argument returns false without changing anything. The result is true if the
		/// figure was the primary or was found among the secondaries.
		/// </summary>
		virtual public bool removeReferenceFigure(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			bool result = false;
			if (figure != null)
			{
				// When the primary is removed, the first secondary is moved up to replace it; if
				// there are no secondaries, the primary becomes null.
				if (primaryReferenceFigure != null && primaryReferenceFigure.Equals(figure))
				{
					result = true;
					if ((secondaryReferenceFigures != null) && (!secondaryReferenceFigures.isEmpty()))
					{
						System.Object tempObject = secondaryReferenceFigures.front();
						secondaryReferenceFigures.remove(tempObject);
						primaryReferenceFigure = (com.renvonix.constraint.IReferenceFigureXYZ) tempObject;
					}
					else
					{
						primaryReferenceFigure = null;
					}
				}
				// The figure is also removed from the secondaries, after any promotion. Example:
				// primary A and secondaries [B, A]. B becomes primary, leaving [A]; removing A
				// then leaves [], and the result is true.
				if (secondaryReferenceFigures != null)
				{
					// remove returns how many elements were taken out, so any count above 0 sets
					// the result; a prior true from the primary branch is kept by the OR.
					result = (secondaryReferenceFigures.remove(figure) > 0) || result;
				}
			}
			return result;
		}
		/// <summary>
		/// Looks for a reference point whose position Equals the given point exactly, with no
		/// tolerance. It checks the primary first, then the secondaries in order, and returns the
		/// first match or null.
		/// </summary>
		virtual public com.renvonix.constraint.IReferencePointXYZ getReferencePointLocal(com.renvonix.geometry.PointXYZ point)
		{
			if (primaryReferenceFigure is com.renvonix.constraint.IReferencePointXYZ && ((com.renvonix.constraint.IReferencePointXYZ) primaryReferenceFigure).getPoint().Equals(point))
			{
				return (com.renvonix.constraint.IReferencePointXYZ) primaryReferenceFigure;
			}

			// Unlike getReferenceFigures, this reads the field directly instead of a cloned list.
			java.util.Enumeration e = secondaryReferenceFigures.elements();
			while (e.hasMoreElements())
			{
				System.Object tempObject = e.nextElement();
				if (tempObject is com.renvonix.constraint.IReferencePointXYZ && ((com.renvonix.constraint.IReferencePointXYZ) tempObject).getPoint().Equals(point))
				{
					return (com.renvonix.constraint.IReferencePointXYZ) tempObject;
				}
			}
			
			return null;
		}
		virtual public System.Object getSource()
		{
			return source;
		}
		virtual public void  setFigure(com.renvonix.geometry.FigureXYZ figure)
		{
			this.figure = figure;
		}
		public virtual void setHeaderProperties(com.renvonix.engineering.EntityHeaderProperties headerProperties)
		{
			this.headerProperties = headerProperties;
		}
		virtual public void  setID(int ID)
		{
			this.ID = ID;
		}
		virtual public void  setIsHelper(bool isHelper)
		{
			this.helper = isHelper;
		}
		virtual public void  setSource(System.Object source)
		{
			this.source = source;
		}

		public override System.String ToString()
		{
			// Needs a non-null figure. It keeps only the text after the last dot of the figure's
			// string, or the whole string when there is no dot.
			System.String name = figure.ToString();
			return com.ms.vjsharp.lang.StringImpl.substring(name, com.ms.vjsharp.lang.StringImpl.lastIndexOf(name, ".") + 1);
		}
	}
}
