/*
 * Adds a cosmetic external thread to a set of edges. executePart checks that every edge is a
 * thread candidate and that all share one diameter within 1e-6. It then checks that the minor
 * diameter is smaller and the thread length positive, and can chamfer the edges by half the
 * diameter difference. The center rays and sizes go into an info bag, which getDisplayFigure draws
 * as circles with two crossing lines.
 */
using System;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.topology.server;

namespace com.renvonix.design.ops
{
	public class ExternalCosmeticThreadOperation : MultipleEdgeOperation, IExternalCosmeticThreadOperation
	{
		private com.renvonix.parametrics.server.DoubleParameter threadLength;
		private com.renvonix.parametrics.server.DoubleParameter minorDiameter;
		/// <summary>
		/// Defaults to no chamfer.
		/// </summary>
		private bool createChamfer = false;
		/// <summary>
		/// Stays 0 until executePart sets it from the edges.
		/// </summary>
		private double majorDiameter = 0.0d;
		private System.String calloutString;
		private ExternalCosmeticThreadInfoBag threadInfoBag;
		
		public ExternalCosmeticThreadOperation(DesignWorkspace workspace, com.fenvovio.jgl.Sequence topologyObjects, DoubleParameter minorDiameter, DoubleParameter threadLength, bool createChamfer, String calloutString):this(workspace, topologyObjects, minorDiameter, threadLength, createChamfer, calloutString, null)
		{
		}
		
		public ExternalCosmeticThreadOperation(DesignWorkspace workspace, com.fenvovio.jgl.Sequence topologyObjects, DoubleParameter minorDiameter, DoubleParameter threadLength, bool createChamfer, String calloutString, ExternalCosmeticThreadInfoBag targetThreadInfoBag):base(workspace, topologyObjects)
		{
			this.threadLength = threadLength;
			// This operation becomes the owner of both parameters it is given.
			this.threadLength.setOwner(this);
			this.minorDiameter = minorDiameter;
			this.minorDiameter.setOwner(this);
			this.createChamfer = createChamfer;
			this.calloutString = calloutString;
			this.threadInfoBag = targetThreadInfoBag;
			// The operation is marked not patternable.
			this.setIsPatternable(false);
		}
		
		public virtual com.renvonix.parametrics.IDoubleParameter getThreadLength()
		{
			return this.threadLength;
		}
		
		public virtual ExternalCosmeticThreadInfoBag getThreadInfoBag()
		{
			return this.threadInfoBag;
		}
		
		public virtual void  setThreadInfoBag(ExternalCosmeticThreadInfoBag targetThreadInfoBag)
		{
			this.threadInfoBag = targetThreadInfoBag;
		}
		
		public virtual com.renvonix.parametrics.IDoubleParameter getMinorDiameter()
		{
			return this.minorDiameter;
		}
		
		public override com.fenvovio.jgl.Sequence getParameters()
		{
			// Thread length and minor diameter are appended after the base parameters.
			com.fenvovio.jgl.Sequence c = base.getParameters();
			c.add(this.threadLength);
			c.add(this.minorDiameter);
			return c;
		}
		
		public virtual System.String getCalloutString()
		{
			return this.calloutString;
		}
		
		public virtual double getMajorDiameter()
		{
			return this.majorDiameter;
		}
		
		public virtual bool getCreateChamfer()
		{
			return this.createChamfer;
		}
		
		/// <summary>
		/// Half the gap between the diameters, e.g. major 10 and minor 8.5 give (10 - 8.5) / 2 =
		/// 0.75.
		/// </summary>
		public virtual double getSetbackValue()
		{
			double minorDia = this.minorDiameter.getDoubleValue();
			return (this.majorDiameter - minorDia) / 2.0d;
		}
		
		public virtual FigureXYZ getDisplayFigure()
		{
			CompositeFigureXYZ compFig = new CompositeFigureXYZ();
			DesignState state = this.getStateLocal();
			// A state with errors or a suppressed state draws an empty figure.
			if (state.hasErrors())
			{
				return compFig;
			}
			else if (state.isSuppressed())
			{
				return compFig;
			}
			else
			{
				// Reads the bag's start center rays as RayXYZ values.
				java.util.Enumeration r = this.threadInfoBag.startCenterRays.elements();
				while (r.hasMoreElements())
				{
					RayXYZ ray = (RayXYZ) r.nextElement();
					VectorXYZ dir = ray.getVector();
					dir = dir.normalize();
					
					// Circle of minor radius in the plane normal to the ray at its start.
					PlaneXYZ planeOrient = new PlaneXYZ(ray.start, dir);
					CircleXYZ line = new CircleXYZ(planeOrient, this.minorDiameter.getDoubleValue() / 2.0d);
					compFig.addFigure(line);
					// Two lines, one between parameters 0 and 0.5 and one between 0.25 and 0.75.
					PointXYZ origP = line.getParametricPoint(0.0d);
					PointXYZ destP = line.getParametricPoint(0.5d);
					
					LineXYZ lin1 = new LineXYZ(origP, destP);
					compFig.addFigure(lin1);
					
					origP = line.getParametricPoint(0.25d);
					destP = line.getParametricPoint(0.75d);
					
					LineXYZ lin2 = new LineXYZ(origP, destP);
					compFig.addFigure(lin2);
				}
				
				return compFig;
			}
		}
		
		/// <exception cref="com.renvonix.topology.TopologyException">
		/// </exception>
		public override void  executePart(DesignPartState state, com.renvonix.topology.server.TopologyTransaction transaction)
		{
			com.fenvovio.jgl.Container edgeset = this.getEdges(false, false);
			java.util.Enumeration edgee = edgeset.elements();
			// Reset to -1 so an empty edge set fails the minor-diameter check below.
			this.majorDiameter = - 1.0d;
			com.fenvovio.jgl.Array rayBag = new com.fenvovio.jgl.Array();
			bool firstIteration = true;
			while (edgee.hasMoreElements())
			{
				Edge edge = (Edge) edgee.nextElement();
				
				com.fenvovio.jgl.Array centerRays = new com.fenvovio.jgl.Array();
				
				// The candidate test fills centerRays; its first element is read as the edge
				// radius.
				if (!edge.isExternalCosmeticThreadCandidate(centerRays, false))
				{
					throw new ExternalCosmeticThreadException("SERVER_EXTERNAL_THREAD_EXCEPTION_1", true);
				}

				// Each edge's whole centerRays array is kept, radius included.
				rayBag.pushBack(centerRays);

				java.util.Enumeration i = centerRays.elements();
				double eRadius = ((java.lang.Double) i.nextElement()).doubleValue();
				double eDiameter = eRadius * 2.0d;
				if (firstIteration)
				{
					firstIteration = false;
					
					majorDiameter = eDiameter;
				}
				else if (System.Math.Abs(majorDiameter - eDiameter) > 0.000001)
				{
					throw new ExternalCosmeticThreadException("SERVER_EXTERNAL_THREAD_EXCEPTION_2", true);
				}
			}
			double minorDia = this.getMinorDiameter().getDoubleValue();
			// Must follow the loop because majorDiameter is final only after every edge is read.
			if (minorDia >= majorDiameter)
			{
				throw new ExternalCosmeticThreadException("SERVER_EXTERNAL_THREAD_EXCEPTION_3", true);
			}
			
			if (this.threadLength.getDoubleValue() <= 0.0d)
			{
				throw new ExternalCosmeticThreadException("SERVER_EXTERNAL_THREAD_EXCEPTION_4", true);
			}
			
			if (createChamfer)
			{
				// Equal setbacks on both sides, taken from the major diameter just computed.
				com.renvonix.topology.server.TopologyContainer tempCon = transaction.getContext().newContainer();
				tempCon.addAll(edgeset);				
				double setbackval = this.getSetbackValue();
				tempCon.chamferEdges(transaction, setbackval, setbackval, false);
				
				// The chamfered bag also gets the setback value.
				this.threadInfoBag = new ExternalCosmeticThreadInfoBag(rayBag, minorDia, this.threadLength.getDoubleValue(), minorDia, setbackval);
			}
			else
			{
				this.threadInfoBag = new ExternalCosmeticThreadInfoBag(rayBag, minorDia, this.threadLength.getDoubleValue());
			}
		}
		
		/// <summary>
		/// Its messages are resource IDs when isResourceID is true, as in every throw above.
		/// </summary>
		public class ExternalCosmeticThreadException : com.renvonix.topology.TopologyException
		{
			public ExternalCosmeticThreadException(System.String messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID)
			{
			}
			
			/// <summary>
			/// Hides object's protected MemberwiseClone with a public shallow copy.
			/// </summary>
			public new System.Object MemberwiseClone()
			{
				return base.MemberwiseClone();
			}
		}
	}
}
