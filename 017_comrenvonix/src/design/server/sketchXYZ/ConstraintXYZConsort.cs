/*
 * Holds state and point tests shared by the 3D sketch constraint consorts: a fixHelpParam flag and
 * a list of help points set before a check or record. getPrescribedHelpPoints matches that list
 * against two figures and hands each its help point through one-element arrays, and the end-point
 * tests compare a point with an open figure's start and end.
 */
using System;
using System.Runtime.CompilerServices;
using java;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.sketchXYZ;
using com.renvonix.geometry;
using com.renvonix.net;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server.sketchXYZ
{
	/// <summary>
	/// Common state and helpers shared by the constraint consorts of a 3D sketch.
	/// </summary>
	public abstract class ConstraintXYZConsort
	{
		[JavaFlags(0x1C)]
		public const int CHECK_POSSIBLE=0;
		[JavaFlags(0x4)]
		public bool fixHelpParam;
		/// <summary>
		/// Each element is a Pair of a figure primitive or reference figure and a PointXYZ; it
		/// starts empty, and a null list simply yields no help points.
		/// </summary>
		private Sequence helpPoints; 

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void setFixHelpParam(bool fixHelpParam)
		{
			this.fixHelpParam = fixHelpParam;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void setHelpPoints(Sequence helpPoints)
		{
			this.helpPoints=helpPoints;
		}

		[JavaFlags(0x4)]
		virtual public bool getPrescribedHelpPoints(IReferenceFigureXYZ figure1, IReferenceFigureXYZ figure2, PointXYZ[] helper1, PointXYZ[] helper2)
		{
			PointXYZ helptemp11 = null;
			PointXYZ helptemp22 = null;
			if(helpPoints != null)
			{
				ForwardIterator tempIter=helpPoints.start();
				while(!tempIter.atEnd())
				{
					Pair htemp=(Pair)tempIter.nextElement();
					object htemp1=htemp.first;
					PointXYZ htemp2=(PointXYZ)htemp.second;
					if(htemp2 != null)
					{
						IReferenceFigureXYZ temp = null;
						if(htemp1 is IFigurePrimitiveXYZ)
						{
							// Items are narrowed through the Orb singleton first, and a figure
							// primitive stands for its primary reference figure.
							FigurePrimitiveXYZ temp11=(FigurePrimitiveXYZ)com.renvonix.net.Orb.getSingleton().narrow((IRemote)htemp1);
							temp = temp11.getPrimaryReferenceFigureLocal();
						}
						else if(htemp1 is IReferenceFigureXYZ)
						{
							temp= (IReferenceFigureXYZ)com.renvonix.net.Orb.getSingleton().narrow((IRemote)htemp1);
						}
						if(temp != null)
						{
							// A pair matching figure1 wins over figure2, so if both figures are
							// equal only helper1 is set; later pairs for the same figure overwrite
							// earlier ones until both are found.
							if(temp.Equals(figure1))
								helptemp11=htemp2;
							else if(temp.Equals(figure2))
								helptemp22=htemp2;
						}
					}
					if(helptemp11!=null && helptemp22!=null)
						break;
				}
			}
			helper1[0] = helptemp11;
			helper2[0] = helptemp22;
			return ((helptemp11 != null && helptemp22 != null)? true : false);
		}

		[JavaFlags(0x4)]
		virtual public bool isAtEnd(PointXYZ point, FigureXYZ figure)
		{
			// Closed figures count as having no start or end, so these tests are false for them.
			return figure.isOpen() && figure.getEnd()!=null && figure.getEnd().Equals(point);
		}

		[JavaFlags(0x4)]
		virtual public bool isAtStart(PointXYZ point, FigureXYZ figure)
		{
			return figure.isOpen() && figure.getStart()!=null && figure.getStart().Equals(point);
		}

		[JavaFlags(0x4)]
		virtual public bool isEndPoint(PointXYZ point, FigureXYZ figure)
		{
			return (isAtEnd(point,figure) || isAtStart(point,figure))? true : false;
		}

		public ConstraintXYZConsort() 
		{
			fixHelpParam = false;
			helpPoints = new Array();
		}

		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		virtual public object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
