/*
 * Holds the shared state of a hole feature (a diameter, a boundary condition that supplies depth,
 * direction and root point, and an optional tapped thread) and builds the HoleStep segments that
 * subclasses return from getHoleSteps. Setting a valid thread overwrites the diameter with one of
 * the thread's diameters, chosen by the thread diameter source. Changing the source re-applies the
 * thread. applyScale scales the hole and each step the subclass returns. The callout methods build
 * integer code sequences that take a thread form or a nominal form depending on whether a valid
 * thread is set.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.geometry;
namespace com.renvonix.design
{
	
	
	/// <summary>
	/// 
	/// Hole
	/// 
	/// A super class for Tapped, Shaft and Drill Holes
	/// 
	/// </summary>
	[Serializable]
	[JavaInterfaces("1;System/ICloneable;")]
	public abstract partial class Hole : System.ICloneable
	{
		/// <summary>
		/// The thread stays null and the thread diameter source starts at 0, which is MINOR, until
		/// a setter changes them.
		/// </summary>
		public Hole(double diameter, IBoundaryCondition boundaryCondition)
		{
			this.diameter = diameter;
			this.boundaryCondition = boundaryCondition;
		}
		/// <summary>
		/// Values for threadDiameterSource; they pick which thread diameter setTappedThread copies
		/// into the hole diameter.
		/// </summary>
		public const int MINOR = 0;
		public const int PITCH = 1;
		public const int MAJOR = 2;
		public const int TAPDRILL = 3;

		/// <summary>
		/// IDs stamped onto the HoleStep objects built by the step factory methods below, one per
		/// kind of step.
		/// </summary>
		public static System.Int32 SHAFTHOLESTEP_ID = 1;
		public static System.Int32 BASEBLINDHOLESTEP_ID = 2;
		public static System.Int32 DRILLTIPHOLESTEP_ID = 3;
		public static System.Int32 TAPEREDHOLESTEP_ID = 4;
		private double diameter;
		private System.Int32 threadDiameterSource;
		private IBoundaryCondition boundaryCondition;
		private com.renvonix.engineering.TappedThread thread;
		
		/// <summary>
		/// Copies through the subclass copyTransform with the identity transform and the
		/// pattern-instance flag set to false.
		/// </summary>
		public virtual Hole copy()
		{
			return this.copyTransform(TransformXYZ.IDENTITY_TRANSFORM, false);
		}
		public abstract Hole copyTransform(TransformXYZ transform, bool isGeometryPatternInstance);
		/// <summary>
		/// Replaces the boundary condition with a copy transformed by the scale's transform,
		/// multiplies the diameter by the magnitude, then scales each step from getHoleSteps; e.g.
		/// magnitude 2 turns diameter 5 into 10.
		/// </summary>
		virtual public void  applyScale(ScaleFactor scaleFactor)
		{
			this.boundaryCondition = this.boundaryCondition.copyTransform(scaleFactor.transformXYZ, true);
			diameter = scaleFactor.magnitude * diameter;
            
			com.fenvovio.jgl.ForwardIterator iterator = this.getHoleSteps().start();
			while (!iterator.atEnd())
			{
				
                ((HoleStep) iterator.nextElement()).applyScale(scaleFactor);
			}
		}

		/// <summary>
		/// Returns a shallow copy; if cloning is refused, the exception goes to the problem
		/// reporter and null is returned, so callers must handle null.
		/// </summary>
		public virtual object MemberwiseClone()
		{
			try
			{
				
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (Hole) base.MemberwiseClone();
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e);
			}
			return null;
		}
		
		/// <summary>
		/// Writes the class name, diameter, thread source label, thread and boundary condition to
		/// the console; a source value outside the four constants prints UNKNOWN.
		/// </summary>
		public virtual void  debugDump()
		{
			System.Console.Out.WriteLine("  ---HoleOperation.hole = " + com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName());
			System.Console.Out.WriteLine("                 Hole.diameter = " + java.lang.Double.toString(diameter));
			System.String ts = null;
			switch (threadDiameterSource)
			{
				
				case MINOR:  ts = "MINOR";  break;
				
				case PITCH:  ts = "PITCH";  break;
				
				case MAJOR:  ts = "MAJOR";  break;
				
				case TAPDRILL:  ts = "TAPDRILL";  break;
				
				default:  ts = "UNKNOWN";  break;
				
			}
			System.Console.Out.WriteLine("                 Hole.threadDiameterSource = " + ts);
			System.Console.Out.WriteLine("                 Hole.thread = " + (thread != null ? thread.ToString() : "null"));
			if (this.thread != null)
				thread.debugDump();
			System.Console.Out.WriteLine("                 Hole.boundaryCondition = " + (boundaryCondition != null ? boundaryCondition.ToString() : "null"));
		}
		/// <summary>
		/// Lists the callout codes on offer: the diameter code first, then either the thread codes
		/// (valid thread) or the nominal code, with the closing bracket code at the end in both
		/// cases.
		/// </summary>
		virtual public com.fenvovio.jgl.Sequence getAvailableCalloutStructure()
		{
            com.fenvovio.jgl.Array callOutArray = new com.fenvovio.jgl.Array();
			callOutArray.add(new java.lang.Integer(7)); /* Dia */
			// A thread that is set but not valid is treated like no thread and gets the nominal
			// entry.
			if (this.getTappedThread() != null && this.getTappedThread().isValidThread())
			{
				callOutArray.add(new java.lang.Integer(4)); /* ( */
				callOutArray.add(new java.lang.Integer(2));
				callOutArray.add(new java.lang.Integer(1));
				callOutArray.add(new java.lang.Integer(3));
				callOutArray.add(new java.lang.Integer(12));
				callOutArray.add(new java.lang.Integer(14));
				callOutArray.add(new java.lang.Integer(13));
			}
			else
				callOutArray.add(new java.lang.Integer(8)); /* Nominal */
			callOutArray.add(new java.lang.Integer(6)); /* ) */
            return callOutArray;
		}
		virtual public IBoundaryCondition getBoundaryCondition()
		{
			return this.boundaryCondition;
		}
		virtual public double getCounterDiameter()
		{
			return 0;
		}
		virtual public AngleUV getCounterSinkAngle()
		{
			return AngleUV.ZERO;
		}
		virtual public double getCBoreDepth()
		{
			return 0;
		}
		virtual public double getDiameter()
		{
			return diameter;
		}
		/// <summary>
		/// Builds the default callout: a hole-count prefix only when more than one hole is given (0
		/// or 1 adds nothing), then the thread data if a valid thread is set, else the nominal
		/// data.
		/// </summary>
		virtual public com.fenvovio.jgl.Sequence getDefaultCalloutStructure(int numberOfHoles)
		{
			com.fenvovio.jgl.Array structureArray = new com.fenvovio.jgl.Array();
			
			if (numberOfHoles > 1)
				addNumberOfHolesToStructure(structureArray);
			if (this.getTappedThread() != null && this.getTappedThread().isValidThread())
				this.addThreadDataToStructure(structureArray);
			else
				this.addNominalDataToStructure(structureArray);
			return structureArray;
		}
		/// <summary>
		/// Keeps the widest step diameter; because it starts at 0.0, an empty step sequence returns
		/// 0, and zero or negative diameters never raise it. E.g. steps 6, 10, 8 give 10.
		/// </summary>
		virtual public double getLargestDiameter()
		{
			double largestDiameter = 0.0;
			com.fenvovio.jgl.ForwardIterator iterator = this.getHoleSteps().start();
			while (!iterator.atEnd())
			{
                double newStepDiameter = ((HoleStep)iterator.nextElement()).getDiameter();
                largestDiameter = (newStepDiameter > largestDiameter) ? newStepDiameter : largestDiameter;
			}
			return largestDiameter;
		}
		virtual public double getShaftStartDepth()
		{
			return 0;
		}
        /// <summary>
        /// Subclass-supplied steps; applyScale and getLargestDiameter both iterate this sequence.
        /// </summary>
        public abstract com.fenvovio.jgl.Sequence getHoleSteps();
		virtual public com.renvonix.engineering.TappedThread getTappedThread()
		{
			return thread;
		}
		virtual public System.Int32 getThreadDiameterSource()
		{
			return threadDiameterSource;
		}
		virtual public void  setBoundaryCondition(IBoundaryCondition boundaryCondition)
		{
			this.boundaryCondition = boundaryCondition;
		}
		virtual public void  setDiameter(double diameter)
		{
			this.diameter = diameter;
		}
		/// <summary>
		/// Stores the thread even when it is null or invalid, but only a valid thread replaces the
		/// diameter. Any source other than PITCH, MAJOR or TAPDRILL, including MINOR, takes the
		/// minor diameter; e.g. with source MAJOR the diameter becomes the thread's major diameter
		/// in model units.
		/// </summary>
		virtual public void  setTappedThread(com.renvonix.engineering.TappedThread thread)
		{
			this.thread = thread;
			if (thread != null && thread.isValidThread())
			{
				System.Int32 t;
				{
					t = threadDiameterSource;
					if (PITCH == t)
					{
						diameter = thread.getPitchDiameterInModelUnits();
					}
					else if (MAJOR == t)
					{
						diameter = thread.getMajorDiameterInModelUnits();
					}
					else if (TAPDRILL == t)
					{
						diameter = thread.getTapDrillDiameterInModelUnits();
					}
					else
					{
						diameter = thread.getMinorDiameterInModelUnits();
					}
				}
			}
		}
		/// <summary>
		/// Re-running setTappedThread with the stored thread makes the diameter follow the new
		/// source at once; with no valid thread the diameter is left as it was.
		/// </summary>
		virtual public void  setThreadDiameterSource(System.Int32 threadDiameterSource)
		{
			this.threadDiameterSource = threadDiameterSource;
			this.setTappedThread(this.thread);
		}
		virtual public bool isValid()
		{
			return true;
		}
		[JavaFlags(4)]
		virtual public void  addCarriageReturnToStructure(com.fenvovio.jgl.Sequence structureArray)
		{
			structureArray.add(new java.lang.Integer(2014));
		}
		[JavaFlags(4)]
		virtual public void  addNumberOfHolesToStructure(com.fenvovio.jgl.Sequence structureArray)
		{
			structureArray.add(new java.lang.Integer(7)); /* DIA */
			structureArray.add(new java.lang.Integer(2013));
			structureArray.add(new java.lang.Integer(2011));
		}
		[JavaFlags(4)]
		virtual public void  addThreadDataToStructure(com.fenvovio.jgl.Sequence structureArray)
		{
			structureArray.add(new java.lang.Integer(4)); /* ( */
			structureArray.add(new java.lang.Integer(2011));
			structureArray.add(new java.lang.Integer(2007));
			structureArray.add(new java.lang.Integer(2011));
			structureArray.add(new java.lang.Integer(2)); /* 2 */
		}
		
		[JavaFlags(4)]
		virtual public void  addNominalDataToStructure(com.fenvovio.jgl.Sequence structureArray)
		{
			structureArray.add(new java.lang.Integer(2008));
			structureArray.add(new java.lang.Integer(8)); /* Nominal */
			structureArray.add(new java.lang.Integer(2011));
			structureArray.add(new java.lang.Integer(2007));
			structureArray.add(new java.lang.Integer(2011));
			structureArray.add(new java.lang.Integer(6)); /* ) */
		}
		/// <summary>
		/// Full-depth segment at the hole diameter; it takes the boundary condition's actual depth,
		/// shares its direction and root point producer, and has zero taper.
		/// </summary>
		[JavaFlags(4)]
		virtual public HoleStep getShaftHoleStep()
		{
			
            HoleStep result = new HoleStep(this.getBoundaryCondition().getActualDepth(), this.getDiameter(), this.getBoundaryCondition().getDirection(), this.getBoundaryCondition().getRootPointProducer(), AngleUV.ZERO, SHAFTHOLESTEP_ID);
			return result;
		}
		/// <summary>
		/// The caller gives the diameter and depth; the step shares the boundary condition's
		/// direction and root point producer and has no taper.
		/// </summary>
		[JavaFlags(4)]
		virtual public HoleStep getBaseBlindHoleStep(double stepDiameter, double stepDepth)
		{
			
            HoleStep result = new HoleStep(stepDepth, stepDiameter, this.getBoundaryCondition().getDirection(), this.getBoundaryCondition().getRootPointProducer(), AngleUV.ZERO, BASEBLINDHOLESTEP_ID);
			return result;
		}
		/// <summary>
		/// The step starts drillDepth along the normalized direction from the boundary condition's
		/// root point, held in a PointHolderXYZ; its taper is minus half the drill angle.
		/// </summary>
		[JavaFlags(4)]
		virtual public HoleStep getDrillTipHoleStep(double drillDepth, double drillDiameter, AngleUV drillAngle)
		{
			
			VectorXYZ depthOffset = this.getBoundaryCondition().getDirection().normalize().scale(drillDepth);
			PointXYZ stepRoot = this.getBoundaryCondition().getRootPoint().add(depthOffset.asPoint());
			AngleUV tipAngle = AngleUV.fromRadians(-drillAngle.getRadians() / 2.0);
			
            // The radial step is how much the drill radius exceeds the hole radius; below 1e-06
            // the full drill radius is used instead. The length is the radial step over the
            // negated tangent: a 90-degree drill gives -45 degrees, tangent -1, so a 10 drill in a
            // 6 hole gives radial step 2 and length 2.
            double radialStep = (drillDiameter - this.getDiameter()) / 2.0;
            if (radialStep < 1e-06)
                radialStep = drillDiameter / 2.0;
            double length = radialStep / -tipAngle.getTangent();
			
            HoleStep result = new HoleStep(length, drillDiameter, this.getBoundaryCondition().getDirection(), new PointHolderXYZ(stepRoot), tipAngle, DRILLTIPHOLESTEP_ID);
			return result;
		}
		/// <summary>
		/// Starts at startDepth along the normalized direction; the taper tangent is minus the
		/// radius drop over the depth span. E.g. diameter 10 at depth 0 narrowing to 6 at depth 4
		/// gives inc 2, span 4, tangent -0.5 and a step of depth 4 at diameter 10.
		/// </summary>
		[JavaFlags(4)]
		virtual public HoleStep getTaperedHoleStep(double startDepth, double startDiameter, double endDepth, double endDiameter)
		{
			
			VectorXYZ depthOffset = this.getBoundaryCondition().getDirection().normalize().scale(startDepth);
			PointXYZ stepRoot = this.getBoundaryCondition().getRootPoint().add(depthOffset.asPoint());
			
			double inc = (startDiameter - endDiameter) / 2;
			double newDepth = endDepth - startDepth;
			AngleUV topAngle = AngleUV.fromTangent(-inc / newDepth);
			
            HoleStep result = new HoleStep(newDepth, startDiameter, this.getBoundaryCondition().getDirection(), new PointHolderXYZ(stepRoot), topAngle, TAPEREDHOLESTEP_ID);
			return result;
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			
            System.String result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return result;
		}

		/// <summary>
		/// Routes ICloneable through the MemberwiseClone above, so it can return null.
		/// </summary>
		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	} // end class Hole
} // end namespace com.renvonix.design
