/*
 * Holds the state every 2D primitive shares: its UV figure, header properties, numeric ID, helper
 * flag, an optional driving source and an ordered list of reference figures. The first entry of
 * that list is the primary reference figure and the rest are secondary, so the order of
 * addReferenceFigure and removeReferenceFigure calls decides which is primary. Lookup methods walk
 * the list and keep only entries of the wanted reference type. They then pick the nearest by
 * distance or the first exact point match, and return null when nothing qualifies.
 */
namespace com.renvonix.engineering.server
{
	#region Imports

	using System;
	using IReferenceAxisUV = com.renvonix.constraint.IReferenceAxisUV;
	using IReferenceFigureUV = com.renvonix.constraint.IReferenceFigureUV;
	using IReferencePointUV = com.renvonix.constraint.IReferencePointUV;
	using ReferenceAxisUV = com.renvonix.constraint.server.ReferenceAxisUV;
	using ReferenceFigureUV = com.renvonix.constraint.server.ReferenceFigureUV;
	using ReferencePointUV = com.renvonix.constraint.server.ReferencePointUV;
	using CircularFigureUV = com.renvonix.geometry.CircularFigureUV;
	using EllipticalFigureUV = com.renvonix.geometry.EllipticalFigureUV;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using LineStyle = com.renvonix.geometry.LineStyle;
	using LineUV = com.renvonix.geometry.LineUV;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using PointUV = com.renvonix.geometry.PointUV;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using HashMap = com.fenvovio.jgl.HashMap;
	using Sequence = com.fenvovio.jgl.Sequence;

	#endregion

	/// <summary>
	/// Primitive is the base class for all 2D primitives.
	/// Subclasses add additional member variables, constructors 
	/// and methods that are specific to the 2D types. 
	/// 1) Serialiable marked so the user properties are persisted. 
	/// 2) Replicateable overrides the necessary methods to allow
	///    the primitives to be replicatable objects.
	/// </summary>
	[Serializable]
	public abstract class Primitive : com.renvonix.net.collaboration.ReplicatableObject, IPrimitive
	{
		/// <summary>
		/// Returned unchanged by getFigure, getFullFigure and getPlanarFigure. ToString and dump
		/// dereference it, so both need it to be set.
		/// </summary>
		private FigureUV figure;
		private EntityHeaderProperties headerProperties;
		private int ID;
		private bool helper = false;
		/// <summary>
		/// Ordered list in which index 0 is the primary reference figure. getReferenceFigures hands
		/// out a MemberwiseClone of it, not this field itself.
		/// </summary>
		private Sequence referenceFigures = new com.fenvovio.jgl.Array();
		/// <summary>
		/// A non-null source is what isDriven reports as driven; setSource(null) makes the
		/// primitive undriven again.
		/// </summary>
		private Object source;
    


		/// <summary>
		/// Creates a Primitive with  the figure and EntityHeaderProperties.
		/// </summary>
		public Primitive(FigureUV figure, EntityHeaderProperties headerProperties) : base()
		{
		  
			this.figure = figure;
			this.headerProperties = headerProperties;
	 
		}

	 

		/// <returns> the figure in UV space sent in via the constructor.  </returns>
		public virtual FigureUV getFigure()
		{
			return figure;
		}

		/// <summary>
		/// Gets the full figure of the primitive. </summary>
		/// <returns> the figure of the primitive. </returns>
		public FigureUV getFullFigure()
		{
			return figure;
		}

		/// <summary>
		/// Typically what is returned is what ever the 2D figure is. If the primitive
		/// is something like a hole annotation or rib then the figure may be projected
		/// onto the plane passed in.
		/// </summary>
		/// <param name="plane"> the plane to which the primitive figure should be projected
		/// </param>
		/// <returns>  the 2D figure from the perspective of the plane </returns>
		public virtual FigureUV getPlanarFigure(PlaneXYZ plane)
		{
			return getFigure();
		}

		/// <summary>
		/// Appends at the end, so the first figure added stays primary until it is removed.
		/// </summary>
		public virtual void addReferenceFigure(ReferenceFigureUV referenceFigure)
		{
			referenceFigures.add(referenceFigure);
		}

		/// <returns> reference axis closest to the given point in UV space.  </returns>
		public virtual IReferenceAxisUV findNearestReferenceAxis(PointUV point)
		{
			return findNearestReferenceAxisLocal(point);
		}

		/// <returns> reference point closest to the given point in UV space.  </returns>
		public virtual IReferencePointUV findNearestReferencePoint(PointUV point)
		{
			// Searches this primitive's own reference figures. The overload that takes a Sequence
			// lets a caller search any other candidate list the same way.
			return findNearestReferencePoint(point, referenceFigures);
		}

		/// <param name="point"> the point in UV space the user clicked on </param>
		/// <param name="pickedPoint"> the point from the user's perspective
		/// </param>
		/// <returns> reference point closest to the given point in UV space.  </returns>
		public virtual IReferencePointUV findNearestReferencePoint(PointUV point, PointUV pickedPoint)
		{
			return findNearestReferencePoint(point, referenceFigures);
		}

		public virtual LineStyle getLineStyle(EntityLayerManager layerManager)
		{
			return headerProperties.getLineStyle(layerManager);
		}

		public virtual IReferenceFigureUV getPrimaryReferenceFigure()
		{
			return getPrimaryReferenceFigureLocal();
		}

		public virtual Sequence getReferenceFigures()
		{
			// Callers get a different Sequence object from the field. getSecondaryReferenceFigures
			// depends on this, because it pops the front of the result.
			return (Sequence) referenceFigures.MemberwiseClone();
		}

		public virtual IReferencePointUV getReferencePoint(PointUV point)
		{
			return getReferencePointLocal(point);
		}



		/// <returns> the reference figures excluding the first one which is the primary one.  </returns>
		public virtual Sequence getSecondaryReferenceFigures()
		{
			Sequence allReferenceFigures = getReferenceFigures();
			// popFront is called only when there is a first element. For example, [A, B, C] gives
			// [B, C], while a list of zero or one figures gives an empty sequence.
			if (allReferenceFigures.size() > 0)
			{
				allReferenceFigures.popFront();
			}
			return allReferenceFigures;
		}

		public virtual bool isDriven()
		{
			return source != null;
		}

		public virtual bool isHelper()
		{
			return helper;
		}

		public virtual bool canHaveDOFAnnotation()
		{
			FigureUV fig = getFigure();
			// Only lines, circular figures and elliptical figures qualify. Any other FigureUV
			// subtype, or a null figure, gives false.
			return ((fig is LineUV) || (fig is CircularFigureUV) || (fig is EllipticalFigureUV));
		}

		public virtual ReferenceAxisUV findNearestReferenceAxisLocal(PointUV point)
		{
			// Starting at double.MaxValue lets the first axis found win. A later axis replaces it
			// only when strictly closer, so on a tie the earlier axis in the list is kept. Returns
			// null when the list holds no ReferenceAxisUV.
			double dist = double.MaxValue;
			ReferenceAxisUV closestAxis = null;
			java.util.Enumeration it = referenceFigures.elements();
			while (it.hasMoreElements())
			{
				Object referenceFigure = it.nextElement();
				if (referenceFigure is ReferenceAxisUV)
				{
					ReferenceAxisUV axis = (ReferenceAxisUV) referenceFigure;
					// Distance between the point and the point that axis.getPointProjection
					// returns for it.
					double d = axis.getAxis().getPointProjection(point).distance(point);
					if (d - dist < 0)
					{
                        dist = d;
						closestAxis = axis;
					}
				}
			}
			return closestAxis;
		}

		public virtual EntityHeaderProperties getHeaderProperties()
		{
			return headerProperties;
		}

		public virtual int getID()
		{
			return ID;
		}

		public virtual ReferenceFigureUV getPrimaryReferenceFigureLocal()
		{
			// Casts the front entry to ReferenceFigureUV and returns null for an empty list.
			return referenceFigures.size() > 0?(ReferenceFigureUV)referenceFigures.front():null;
		}

		public virtual void removeReferenceFigure(ReferenceFigureUV figure)
		{
			// Removing the front entry makes the next entry the primary reference figure.
			referenceFigures.remove(figure);
		}

		public virtual HashMap getReferenceFiguresData()
		{
			// The base implementation returns a new, empty map on every call.
			return new HashMap();
		}

		public virtual ReferencePointUV getReferencePointLocal(PointUV point)
		{
			return getReferencePointLocal(point, referenceFigures);
		}

		public virtual ReferencePointUV getReferencePointLocal(PointUV point, Sequence candidateRefFigures)
		{
			com.fenvovio.jgl.ForwardIterator it = candidateRefFigures.start();
			while (!it.atEnd())
			{
				Object candidate = it.nextElement();
				// This is an exact match by Equals on the stored point, not a nearest search. The
				// first matching ReferencePointUV in list order is returned, or null if none
				// matches.
				if (candidate is ReferencePointUV && ((ReferencePointUV) candidate).getPoint().Equals(point))
				{
					return (ReferencePointUV) candidate;
				}
			}
			return null;
		}

		public virtual Object getSource()
		{
			return source;
		}

		public virtual bool hasReferenceFigures()
		{
			return !referenceFigures.isEmpty();
		}

		public virtual void setFigure(FigureUV figure)
		{
			this.figure = figure;
		}

		public virtual void setHeaderProperties(EntityHeaderProperties headerProperties)
		{
			this.headerProperties = headerProperties;
		}

		public virtual void setID(int ID)
		{
			this.ID = ID;
		}

		public virtual void setIsHelper(bool isHelper)
		{
			this.helper = isHelper;
		}

		public virtual void setSource(Object source)
		{
			this.source = source;
		}

		public override string ToString()
		{
			string name = figure.ToString();
			// Keeps only the text after the last dot of the figure's ToString: "geometry.LineUV"
			// becomes "LineUV". With no dot, LastIndexOf gives -1, so Substring(0) keeps the whole
			// string.
			return name.Substring(name.LastIndexOf(".") + 1);
		}

		public virtual void dump()
		{
			System.Console.Out.WriteLine("Primitive.dump()");
			System.Console.Out.WriteLine("================");
			System.Console.Out.WriteLine("-->       ID = " + ID);
			System.Console.Out.WriteLine("-->   source = " + ApplicationContext.getShortClassNameAndHash(source));
			System.Console.Out.WriteLine("-->   figure = " + ApplicationContext.getShortClassNameAndHash(figure));
			System.Console.Out.WriteLine("      figure.dump() ...");

			figure.dump();

			java.util.Enumeration it = referenceFigures.elements();
			System.Console.Out.WriteLine("-->   referenceFigures.size() = " + referenceFigures.size());
			// i only numbers the printed lines. The loop ends when the enumeration has no more
			// elements.
			for (int i = 0; it.hasMoreElements(); i++)
			{
				ReferenceFigureUV rp = (ReferenceFigureUV) it.nextElement();
				System.Console.Out.WriteLine("        referenceFigures[" + i + "] = " + rp);
			}
		}

		public virtual IReferencePointUV findNearestReferencePoint(PointUV point, Sequence candidateReferenceFigures)
		{
			ReferencePointUV referencePoint = null;
			double dist = double.MaxValue;
			java.util.Enumeration it = candidateReferenceFigures.elements();
			while (it.hasMoreElements())
			{
				Object candidate = it.nextElement();


				if (candidate is ReferencePointUV)
				{
					ReferencePointUV rp = (ReferencePointUV) candidate;
					double d = rp.getPoint().distance(point);
					// A strict comparison keeps the first of several equally near points. The
					// result stays null when no candidate is a ReferencePointUV, including for an
					// empty list.
					if (d < dist)
					{
						dist = d;
						referencePoint = rp;
					}
				}
			}
			return referencePoint;
		}
	}
}
