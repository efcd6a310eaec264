using System;

namespace com.renvonix.dcm
{
	using PointXYZ = com.renvonix.geometry.PointXYZ;
	using VectorXYZ = com.renvonix.geometry.VectorXYZ;
	using BSplineCurveXYZ = com.renvonix.geometry.BSplineCurveXYZ;
	using ApplicationGeometryXYZCallback = COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback;
	using IApplicationGeometryXYZCallback = COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback;
	using IReferenceFigureXYZ = com.renvonix.constraint.IReferenceFigureXYZ;
	using ISplineData = com.renvonix.constraint.ISplineData;
	using IReferencePointXYZ = com.renvonix.constraint.IReferencePointXYZ;
	using LineXYZ = com.renvonix.geometry.LineXYZ;
	using LinearEquationTerm = com.renvonix.constraint.server.LinearEquationTerm;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using CircleXYZ = com.renvonix.geometry.CircleXYZ;
	using EllipseXYZ = com.renvonix.geometry.EllipseXYZ;
	using EllipticalFigureXYZ = com.renvonix.geometry.EllipticalFigureXYZ;
	using ConeXYZ = com.renvonix.geometry.ConeXYZ;
	using CylinderXYZ = com.renvonix.geometry.CylinderXYZ;
	using SphereXYZ = com.renvonix.geometry.SphereXYZ;
	using ToroidXYZ = com.renvonix.geometry.ToroidXYZ;
	using ReplicatableObject = com.renvonix.net.collaboration.ReplicatableObject;
	using Base64 = com.renvonix.utils.Base64;
	using TransformXYZ = com.renvonix.geometry.TransformXYZ;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
    using Container = com.fenvovio.jgl.Container;
    using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
    using Array = com.fenvovio.jgl.Array;
    using Sequence = com.fenvovio.jgl.Sequence;
    using Copying = com.fenvovio.jgl.algorithms.Copying;
	using StringBuilder = System.Text.StringBuilder;

	/// <summary>
	/// Handle a mathematical description of a general object containing XYZ coordinates. This
	/// is generally a geometry object like a parametric circle that would be consumed by the
	/// application server. This class is abstract so that different types of geometry can
	/// inherit from this class. The logic here tracks references to this geometry.
	/// </summary>
	/// <seealso cref= ApplicationCircleXYZ </seealso>
	[Serializable] public abstract class ApplicationGeometryXYZ : ReplicatableObject, IApplicationGeometryXYZCallback, IReferenceFigureXYZ, IDCM3Constants
	{
	   // These musn't be repackaged - contructed in this class hierarchy. 

		/// <summary>
		/// The type of geometry we belong to </summary>
		public readonly int type;

		/// <summary>
		/// True if this geometry must be loaded into the solver for reference counting reasons. </summary>
		private bool forceInSolution;

		/// <summary>
		/// Cached fixed state for saving and restoring
		/// </summary>
		private bool fixed_Renamed; 

		/// <summary>
		/// True if this geometry object is currently under defined
		/// </summary>
		private bool underdefined;

		/// <summary>
		/// The halfspace for implicit geometry that shouldn't be used in computing intersections.
		/// </summary>
		private int halfspace;
    
		/// <summary>
		/// This geometry's status in the solution.
		/// </summary>
		private int status;

		/// <summary>
		/// The list of <seealso cref="ApplicationConstraint2UV"/> that are dependent on this geometry.
		/// </summary>
		private Sequence dependents;

		/// <summary>
		/// Transient field handling number of references left on this geometry.
		/// </summary>
		[NonSerialized]
		private int referenceCount;

		/// <summary>
		/// Geometry is now constructed but needs to remain unfixed until
		/// such time there is reference to it.
		/// </summary>
		[NonSerialized]
		private bool deferedFix;

		/// <summary>
		/// The dimension system attached to this geometry.
		/// </summary>
		[NonSerialized]
		private DimensionSystemAdapterXYZ context;

		/// <summary>
		/// A number whose purpose is currently unknown.
		/// </summary>
		[NonSerialized]
		private int reference;

		// WHY IS THIS NEEDED? Added to allow you to erase the model.  Don't know how much it's use is legit.
		private DimensionSystemAdapterXYZ circularReferenceHack;

		/// <seealso cref= DCMUTILSLib.IApplicationGeometryXYZ#implementTransform(DCMUTILSLib.TransformXYZ) </seealso>
		public abstract void implementTransform(TransformXYZ transform);
    
		/// <seealso cref= DCMUTILSLib.IApplicationGeometryXYZ#updateDependents() </seealso>
		public abstract void updateDependents();
    
		/// <summary>
		/// Construct the base implementation of geometry.
		/// </summary>
		/// <param name="context"> the <seealso cref="DimensionSystemAdapterXYZ"/> that this was created in </param>
		/// <param name="type"> the RTTI type for this object </param>
		public ApplicationGeometryXYZ(DimensionSystemAdapterXYZ context, int type)
		{
			// Nothing is fixed until fix() runs, so the deferred flag starts clear; fix(false) is
			// the only place that sets it.
			deferedFix = false;
			this.context = context;
			this.halfspace = 0; // Default value
			this.type = type;
            // Keep a second handle on the context, because removeReference() clears context when
            // the count drops to zero and addReference() restores it from this field on the next
            // first reference.
            circularReferenceHack = context;
		}

        //================================================================================================
        //= IReferenceFigureXYZ Implementation
        //================================================================================================
        #region IReferenceFigureXYZ Implementation

        /* (non-Javadoc)
        * @see com.renvonix.constraint.IReferenceFigureXYZ#isEqual(com.renvonix.constraint.IReferenceFigureXYZ)
        */
        public virtual bool isEqual(IReferenceFigureXYZ other)
        {
            // Equality is the object's own Equals, so two distinct wrappers of identical geometry
            // compare unequal unless a subclass overrides Equals.
            return this.Equals(other);
        }
        #endregion //IReferenceFigureXYZ Implementation

		/// <summary>
		/// Fix the geometry in the current solution.
		/// </summary>
		/// <seealso cref= DCMUTILSLib.IApplicationGeometryXYZ#fix() </seealso>
		public virtual void fix()
		{
			// The parameterless form always adds the geometry to the solution, taking a reference
			// and telling the solver.
			fix(true); // Backwards compatibility. 
		}

    /// <summary>
    /// Fix the geometry in the current solution. 
	/// <seealso cref="DCMUTILSLib.IApplicationGeometryXYZ"/>
    /// </summary>
    /// <param name="addToSolution"> if true, also include this geometry in the solution </param>
    public virtual void fix(bool addToSolution)
    {
      // Only a change from unfixed to fixed does anything, so repeated calls never add more than
      // one reference for the fixed state.
      if (!this.fixed_Renamed)
      {
          this.fixed_Renamed = true;
          if (addToSolution)
          {
              this.addReference();
              // The reference is taken before the solver call, so the first reference has already
              // registered the geometry node with the context when the solver sees it.
              this.context.getSystem().fix(ApplicationGeometryXYZCallback.newInstance(this));
          }
          else
          {
              // No reference is taken here; includeInSolution() later takes it and makes the
              // deferred solver call once the geometry is forced into the solution.
              this.deferedFix = true;
          }
      }
    }
    
        /// <summary>
        /// Gets the geometry's current status in a solution
        /// </summary>
        /// <returns> the own information about state of the geometry </returns>
		/// <seealso cref= DCMUTILSLib.IApplicationGeometryXYZ#getStatus() </seealso>
        public virtual int getStatus()
        {
            return this.status;
        }

        /// <summary>
        /// Checks if our geometry is already fixed.
        /// </summary>
        /// <returns> <tt>true</tt> if our geometry fixed  </returns>
		/// <seealso cref= DCMUTILSLib.IApplicationGeometryXYZ#isFixed() </seealso>
        public virtual bool isFixed()
        {
            return this.fixed_Renamed;
        }

        /// <summary>
        /// Checks if our geometry is constrained.
        /// </summary>
        /// <returns> <tt>true</tt> if our geometry constrained </returns>
        public virtual bool isConstrained()
        {
            // Any reference counts, including those taken by fix() and includeInSolution(), not
            // only references from constraints.
            return this.referenceCount > 0;
        }

        /// <summary>
        /// Gets the number of references held on this geometry.
        /// </summary>
        /// <returns> the reference count </returns>
        public virtual int getReferenceCount()
        {
            return this.referenceCount;
        }

        /// <summary>
        /// Unfix the geometry in the current solution.
        /// <seealso cref="DCMUTILSLib.IApplicationGeometryXYZ"/>
        /// </summary>
        public virtual void unfix()
        {
            // Only a fixed geometry is unfixed, so this pairs with the one reference fix(true)
            // took.
            if (this.fixed_Renamed)
            {
                this.fixed_Renamed = false;
                if (this.deferedFix)
                {
                    this.deferedFix = false;
                    return;
                }
                // The same solver fix call is made as in fix(); the cleared flag read back through
                // the callback is what tells the two apart.
                this.context.getSystem().fix(ApplicationGeometryXYZCallback.newInstance(this));
                // The reference is dropped after the solver call, so the context is still set when
                // the solver is notified; dropping it first could leave context null at a count of
                // zero.
                this.removeReference();
            }
        }

        /// <summary>
        /// Retrieves the dimension system that created this geometry
        /// </summary>
        /// <returns> constraint context </returns>
        public virtual DimensionSystemAdapterXYZ getConstraintContext()
        {
            return this.context;
        }

        /// <summary>
        /// Gets a number for a reference e
        /// </summary>
        /// <returns> reference </returns>
        public int getReference()
        {
            return this.reference;
        }

        /// <summary>
        /// Sets a number for a reference
        /// </summary>
        /// <param name="reference"> target reference </param>
        public void setReference(int reference)
        {
            this.reference = reference;
        }

        /// <summary>
        /// Retrieves point type
        /// </summary>
        /// <returns> point type </returns>
        public int getType()
        {
            return this.type;
        }

		/// <summary>
		/// Retrieve the radius for any circles involved in the solution. This radius could either
		/// be adjusted to match a (natural) model value or it could be the radius of a mere dimension
		/// style circle. Note that owner can only be a circle (internal error otherwise).
		/// </summary>
		/// <returns> The corresponding radius. </returns>
		public double getCircleRadius()
		{
			return this.implementGetCircleRadius();
		}

		// The solver's queries: each hands the implement method's answer back through the
		// one-element arrays.
		public void getBasePoint(double[] pX, double[] pY, double[] pZ)
		{
			put(implementGetBasePoint(), pX, pY, pZ);
		}

		public void getCircleAxis(double[] pX, double[] pY, double[] pZ)
		{
			put(implementGetCircleAxis(), pX, pY, pZ);
		}

		public void getCircleCenter(double[] pX, double[] pY, double[] pZ)
		{
			put(implementGetCircleCenter(), pX, pY, pZ);
		}

		/// <summary>The axis origin and direction, then the radius, sine and cosine of the cone.</summary>
		public void getConeData(double[] pX, double[] pY, double[] pZ, double[] aX, double[] aY, double[] aZ, double[] r, double[] s, double[] c)
		{
			ConeXYZ cone = implementGetConeData();
			put(cone.getAxis().origin, pX, pY, pZ);
			put(cone.getAxis().direction, aX, aY, aZ);
			r[0] = cone.getRadius();
			s[0] = cone.getSine();
			c[0] = cone.getCosine();
		}

		public void getCylinderAxis(double[] pX, double[] pY, double[] pZ)
		{
			put(implementGetCylinderAxis(), pX, pY, pZ);
		}

		public void getCylinderCenter(double[] pX, double[] pY, double[] pZ)
		{
			put(implementGetCylinderCenter(), pX, pY, pZ);
		}

		/// <summary>The center, the normal of the ellipse's plane, the major axis direction and both radii.</summary>
		public void getEllipseData(double[] pX, double[] pY, double[] pZ, double[] aX, double[] aY, double[] aZ, double[] major_RadiusX, double[] major_RadiusY, double[] major_RadiusZ, double[] majorRadius, double[] minorRadius)
		{
			EllipticalFigureXYZ ellipse = implementGetEllipseData();
			put(ellipse.getCenter(), pX, pY, pZ);
			put(ellipse.getBasePlane().normal, aX, aY, aZ);
			put(ellipse.getMajorAxis().getLineDirection(), major_RadiusX, major_RadiusY, major_RadiusZ);
			majorRadius[0] = ellipse.getMajorRadius();
			minorRadius[0] = ellipse.getMinorRadius();
		}

		public void getLineDirection(double[] pX, double[] pY, double[] pZ)
		{
			put(implementGetLineDirection(), pX, pY, pZ);
		}

		public void getPlaneNormal(double[] pX, double[] pY, double[] pZ)
		{
			put(implementGetPlaneNormal(), pX, pY, pZ);
		}

		public void getPlanePoint(double[] pX, double[] pY, double[] pZ)
		{
			put(implementGetPlanePoint(), pX, pY, pZ);
		}

		public void getPointPoint(double[] pX, double[] pY, double[] pZ)
		{
			put(implementGetPointPoint(), pX, pY, pZ);
		}

		public void getSphereCenter(double[] pX, double[] pY, double[] pZ)
		{
			put(implementGetSphereCenter(), pX, pY, pZ);
		}

		/// <summary>The center, the normal and both radii; the torus type is left as it is.</summary>
		public void getToroidData(double[] pX, double[] pY, double[] pZ, double[] aX, double[] aY, double[] aZ, double[] majorRadius, double[] minorRadius, int[] torusType)
		{
			ToroidXYZ toroid = implementGetToroidData();
			put(toroid.getCenter(), pX, pY, pZ);
			put(toroid.getNormal(), aX, aY, aZ);
			majorRadius[0] = toroid.getMajorRadius();
			minorRadius[0] = toroid.getMinorRadius();
		}

		/// <summary>The solver moved the geometry; its 4x4 matrix is read as DimensionSystemAdapterXYZ.getTransform reads it.</summary>
		public void transform(double m00, double m01, double m02, double m03, double m10, double m11, double m12, double m13, double m20, double m21, double m22, double m23, double m30, double m31, double m32, double m33)
		{
			implementTransform(new TransformXYZ(m00, m10, m20, m01, m11, m21, m02, m12, m22, m03, m13, m23));
		}

		private static void put(PointXYZ point, double[] x, double[] y, double[] z)
		{
			x[0] = point.x;
			y[0] = point.y;
			z[0] = point.z;
		}

		private static void put(VectorXYZ vector, double[] x, double[] y, double[] z)
		{
			x[0] = vector.x;
			y[0] = vector.y;
			z[0] = vector.z;
		}

		/// <summary>
		/// Retrieve the radius for any cylinder (or cone)  involved in the solution. This could either
		/// be adjusted radius to match a (natural) model value or it could be the radius of a mere
		/// dimension style circle . Note that owner can only be a circle (internal error otherwise).
		/// </summary>
		/// <returns> The circle radius. </returns>
		public double getCylinderRadius()
		{
			return this.implementGetCylinderRadius();
		}

		/// <summary>
		/// Change the dimension context for this geometry. NOTE: Not for general consumption. Exists
		/// as a hack for NURBS multiple contexts - you're breaking the rules!
		/// </summary>
		/// <param name="inputContext"> New dimension context. Must know about this point. </param>
		public void setContext(DimensionSystemAdapterXYZ inputContext)
		{
			// This also replaces the context that the reference counting uses, but not the saved
			// copy that addReference() restores on a first reference.
			this.context = inputContext;
		}

		/// <summary>
		/// Change the radius for any cylinder (or cone) involved in the solution. This could either
		/// be adjusting a radius to match a model value or it could be moving a dimension style
		/// measurement. Note that owner could only be a circle (internal error otherwise).
		/// </summary>
		/// <param name="radius">  The new radius. </param>
		public void setCylinderRadius(double radius)
		{
			this.implementSetCylinderRadius(radius);
		}

		/// <summary>
		/// Change the radius for any sphere involved in the solution. This could either be
		/// adjusting a radius to match a model value or it could be moving a dimension style
		/// measurement. Note that owner could only be a circle (internal error otherwise).
		/// </summary>
		/// <param name="radius">  The new radius. </param>
		public void setSphereRadius(double radius)
		{
			this.implementSetSphereRadius(radius);
		}

		/// <summary>
		/// Change the radius for any circles involved in the solution. This could either be
		/// adjusting a radius to match a model value or it could be moving a dimension style
		/// measurement. Note that owner could only be a circle (internal error otherwise).
		/// </summary>
		/// <param name="radius">  The new radius. </param>
		public void setCircleRadius(double radius)
		{
			this.implementSetCircleRadius(radius);
		}

		/// <summary>
		/// Splines represent a variety of geometry in the solution. This method will trigger the
		/// update of any geometry outside the module. This is NOT intended for application
		/// consumption.
		/// </summary>
		public void setSplineGeometryChanged()
		{
			this.implementSplineChanged();
		}

		/// <summary>
		/// Splines (interpolated nurbs) are controlled by types of end conditions. If that end
		/// condition changes then the solver must be notified and the spline's parameters are to be
		/// updated. This method will cause that to happen for external (DOM solver) splines. This
		/// method is not for general consumption.
		/// </summary>
		public void setSplineStatusChanged()
		{
			this.implementSplineStatusChanged();
		}

		/// <summary>
		/// Given a number of elements of the spline geometry have changed notify the dependent
		/// constraints and this geometry that the occurrence has taken place. This method is not
		/// intended for general consumption. </summary>
		/// <param name="dataMask"> The first N elements of the dataMask will be updated in the
		/// spline geometry element where N is the total number of elements of spline geometry.
		/// </param>
		public void setUpdateSpline(int dataMask)
		{
			this.implementSetUpdateSpline(dataMask);
		}

		/// <summary>
		/// Get the number of degrees of freedom this geometry represents.
		/// </summary>
		public int getDOF()
		{
			// Every geometry in this hierarchy reports six degrees of freedom; this method is
			// sealed, so subclasses cannot change it.
			return 6;
		}

		/// <summary>
		/// Retrieve the radius for any spheres involved in the solution. This radius could either
		/// be adjusted to match a (natural) model value or it could be the radius of a mere
		/// dimension style circle. Note that owner can only be a sphere/circle (internal error
		/// otherwise).
		/// </summary>
		/// <returns> The sphere radius. </returns>
		public double getSphereRadius()
		{
			return this.implementGetSphereRadius();
		}

		/// <summary>
		/// For some usecases, you want to include your geometry in your characterized geometry,
		/// even if it is not referenced by any constraints. This method serves to map that
		/// requirement
		/// onto the reference counting mechanism used by the solver.
		/// </summary>
		public virtual void includeInSolution()
		{
			// This is compared with deferedFix below, so the deferred solver call happens only
			// when fix(false) ran before.
			bool oldCondition = true;
			if (!forceInSolution)
			{
				forceInSolution = true;
				// Forcing the geometry into the solution holds its own reference, which
				// removeFromSolution() releases.
				addReference();
				// fake a normal fix
				if (fixed_Renamed && deferedFix == oldCondition)
				{
					deferedFix = false;
					// This is the reference fix(false) skipped; taking it here keeps the count the
					// same as if fix(true) had been called.
					addReference();
                    context.getSystem().fix(ApplicationGeometryXYZCallback.newInstance(this));
				}
			}
		}

		/// <summary>
		/// This method serves to remove the requirement which maintains this geometric entity in the
		/// characterized geometry collection.
		/// <seealso cref="ApplicationGeometryXYZ#includeInSolution()"/>
		/// </summary>
		public virtual void removeFromSolution()
		{
			// Only a reference taken by includeInSolution() is released, so repeated calls cannot
			// drive the count down twice.
			if (forceInSolution)
			{
				forceInSolution = false;
				removeReference();
			}
		}

		/// <summary>
		/// Update our status to changed
		/// </summary>
		/// <param name="oldStatus"> old status of the geometry </param>
		/// <param name="newStatus"> new status of the geometry
		/// </param>
		/// <seealso cref= DCM3Constants#Point_Solution </seealso>
		/// <seealso cref= DCM3Constants#Line_Solution </seealso>
		/// <seealso cref= DCM3Constants#Plane_Solution </seealso>
		/// <seealso cref= DCM3Constants#Sphere_Solution </seealso>
		/// <seealso cref= DCM3Constants#Circle_Solution </seealso>
		/// <seealso cref= DCM3Constants#Cylinder_Solution </seealso>
		/// <seealso cref= DCM3Constants#NumericalSpline_Solution </seealso>
		/// <seealso cref= DCM3Constants#AlgebraicSpline_Solution </seealso>
		public void setNewUnderdefinedStatus(int oldStatus, int newStatus)
		{
			// The old status is not used; only the new one is stored, and the underdefined flag is
			// set.
			this.status = newStatus;
			underdefined = true;
		}

		/// <summary>
		/// Update our status to changed
		/// </summary>
		/// <param name="oldStatus"> old status of the geometry </param>
		/// <param name="newStatus"> new status of the geometry
		/// </param>
		/// <seealso cref= DCM3Constants#Point_Solution </seealso>
		/// <seealso cref= DCM3Constants#Line_Solution </seealso>
		/// <seealso cref= DCM3Constants#Plane_Solution </seealso>
		/// <seealso cref= DCM3Constants#Sphere_Solution </seealso>
		/// <seealso cref= DCM3Constants#Circle_Solution </seealso>
		/// <seealso cref= DCM3Constants#Cylinder_Solution </seealso>
		/// <seealso cref= DCM3Constants#NumericalSpline_Solution </seealso>
		/// <seealso cref= DCM3Constants#AlgebraicSpline_Solution </seealso>
		public void setStatus(int oldStatus, int newStatus)
		{
			// Same as setNewUnderdefinedStatus except that the geometry is marked as no longer
			// underdefined.
			this.status = newStatus;
			underdefined = false;
		}

		/// <summary>
		/// Returns a list of dependents or an empty list if there are no dependents. The list should
		/// not be used to modify the state of the dependents. The list being returned is a copy and
		/// can thus not be used to modify the state of the system.
		/// </summary>
		/// <returns> the list of dependents of this geometry </returns>
		public virtual Sequence getDependents()
		{
            Sequence retVal;
			if (dependents == null)
			{
				// A fresh empty list is returned when there are no dependents, so callers never
				// get null.
				retVal = new com.fenvovio.jgl.Array();
			}
			else
			{
				// The list itself is cloned but not the dependents it holds; changing an element
				// still changes the shared dependent object.
				retVal = (Sequence) this.dependents.MemberwiseClone();
			}
			return retVal;
		}

		/// <summary>
		/// return the owner context
		/// </summary>
		/// <returns> owner context </returns>
		public virtual DimensionSystemAdapterXYZ getOwner()
		{
			return this.context;
		}

		/// <summary>
		/// return whether our geometry is in a solution forcibly
		/// </summary>
		/// <returns> <tt>true</tt> if our geometry is fixed forcibly, <tt>false</tt> otherwise  </returns>
		public bool isForcedInSolution()
		{
			return this.forceInSolution;
		}

		/// <summary>
		/// return whether our geometry is underdefined
		/// </summary>
		/// <returns> <tt>true</tt> if our geometry is underdefined, <tt>false</tt> otherwise  </returns>
		public virtual bool isUnderdefined()
		{
			return this.underdefined;
		}

		/// <summary>
		/// Increments the definition counter
		/// </summary>
		public void makeDirty()
		{
			// The context is null while the reference count is zero, so this does nothing for
			// geometry that is not referenced.
			if (this.context != null)
			{
				this.context.makeDirty();
			}
		}

		/// <summary>
		/// Sets the fixed state of the geometry.
		/// </summary>
		/// <param name="fixed"> if true the geometry shuld be fixed. </param>
		public virtual void preApplyFixed(bool @fixed)
		{
			// Only the cached flag changes; no reference is taken and the solver is not told, so
			// this is meant for use before reApply() runs.
			this.fixed_Renamed = @fixed;
		}

		/// <summary>
		/// Increments the reference counter. On the first reference the geometry is registered
		/// with its context.        <p/>
		/// <b>Note:</b> Method is internal and not for public consumption!!!
		/// </summary>
		public virtual void addReference()
		{
			int referenceCount;
			// This keeps the count from before the increment, so the test below fires only on the
			// change from zero to one.
			this.referenceCount = (referenceCount = this.referenceCount) + 1;
			if (referenceCount == 0)
			{
				// The context is restored from the saved copy and that copy is cleared, so exactly
				// one of the two fields holds the context at any time.
				context = circularReferenceHack;
				circularReferenceHack = null;
				// The geometry node is added before the geometry is remembered; removeReference()
				// undoes these in the reverse order.
				context.addGeometryNode(this); // Tell the underlying system with objects to be output. 
				context.rememberGeometry(this);
			}
		}

		/// <summary>
		/// Reapplies the geometry to a context (may be part of a load or may be stand alone)
		/// </summary>
		/// <param name="context"> Active refered context where to apply the load </param>
		public virtual void reApply(DimensionSystemAdapterXYZ context)
		{
			// Both fields are set because the count may be zero or nonzero here, and the reference
			// code reads whichever one applies.
			this.context = circularReferenceHack = context;
			if (fixed_Renamed)
			{
				// The flag is cleared first because fix() returns without doing anything on
				// geometry that is already fixed; this way the fix is replayed, with its reference
				// and solver call.
				fixed_Renamed = false;
				fix();
			}
		}


		/// <summary>
		/// Decrements the reference counter. When it reaches 0 the geometry is removed from its
		/// context.       <p/>
		/// <b>Note:</b> Method is internal and not for public consumption!!!
		/// </summary>
		public virtual void removeReference()
		{
			// Nothing guards against going below zero; an extra call leaves a negative count and
			// skips the cleanup.
			if (--referenceCount == 0)
			{
				context.forgetGeometry(this);
				context.eraseGeometryNode(this);
				// The context is saved again before it is cleared so the next first reference can
				// restore it.
				circularReferenceHack = context;
				context = null;
			}
		}

		/// <summary>
		/// Adds a dependent to the list of dependents that needs to be updated once the geometry has
		/// moved. If the dependent is null then the method just returns.        <p/>
		/// <b>Note:</b> Method is internal and not for public consumption!!!
		/// </summary>
		/// <param name="dependent"> the dependent to add to the list of dependents </param>
		public void addDependent(object dependent)
		{
			// A null dependent is ignored and duplicates are not checked, so adding the same
			// dependent twice stores it twice.
			if (dependent != null)
			{
				if (dependents == null)
				{
					dependents = new Array();
				}
				dependents.add(dependent);
			}
		}

		/// <summary>
		/// Computes the basepoint of the geometry. If called on a wrong instance then the appropriate
		/// exceptions will be thrown <P>
		/// 
		/// Note: Not implemented in the ApllicationGeometryXYZ base class
		/// </summary>
		/// <returns> the calculated point </returns>
		public virtual PointXYZ implementGetBasePoint()
		{
			// The base class only reports the wrong call; the placeholder value returned
			// afterwards only matters if invalidInvocation() returns normally.
			context.invalidInvocation();
			return PointXYZ.ORIGIN_XYZ;
		}

		/// <summary>
		/// Retrieve the circle's centerpoint. </summary>
		/// <returns> An XYZ Cartesian coordinates object. Note that this should not  be null and
		/// should owner the coordinates of the centerpoint. </returns>
		public virtual PointXYZ implementGetCircleCenter()
		{
			context.invalidInvocation();
			return PointXYZ.ORIGIN_XYZ;
		}

		/// <summary>
		/// Retrieve the axis of the geometry object, cylinder, cone, or circle.
		/// </summary>
		/// <returns> The corresponding vector. </returns>
		public virtual VectorXYZ implementGetCircleAxis()
		{
			context.invalidInvocation();
			return PlaneXYZ.UNIT_NORMAL_X;
		}

		/// <summary>
		/// Retrieve the radius for any circles involved in the solution. NOTE: This routine value
		/// could either be adjusted to match a (natural) model value or it could be the radius of a
		/// mere dimension style circle. Note that owner could only be a circle (internal error
		/// otherwise).
		/// </summary>
		/// <returns> The corresponding radius. </returns>
		public virtual double implementGetCircleRadius()
		{
			context.invalidInvocation();
			return 0;
		}

		/// <summary>
		/// Retrieves the cone's data - It's an internal method of the Drafting DCM and is not for
		/// the regular application's consumption. </summary>
		/// <returns> A double[]. This is a flattened array of the ConeXYZ structure.
		/// <para> R0: Cartesian coordinates structure of an XYZ triple for the centerpoint of the
		/// cone. </para>
		/// <para> R1: Cartesian coordinates structure of an XYZ triple for the axis of the cone. </para>
		/// <para> R2: Cartesian coordinates structure of an XYZ triple for the ref axis of the cone.
		/// </para>
		/// <para> R3: double for the 1st radius. </para>
		/// <para> R4: double for the 2nd radius. </para>
		/// <para> R5: double for the distance from the apex to the 1st radius. </para> </returns>
		public virtual ConeXYZ implementGetConeData()
		{
			context.invalidInvocation();
            // Placeholder cone data: origin centre, X axis, Y reference axis, both radii 1 and
            // zero apex distance.
            ConeXYZ retval = new ConeXYZ(PointXYZ.ORIGIN_XYZ, VectorXYZ.UNIT_NORMAL_X, VectorXYZ.UNIT_NORMAL_Y, 1, 1, 0);
			return retval;
		}

		/// <summary>
		/// Retrieve the cylinder's centerpoint. </summary>
		/// <returns> An XYZ Cartesian coordinates object. Note that this should not  be null and
		/// should owner the coordinates of the centerpoint. </returns>
		public virtual PointXYZ implementGetCylinderCenter()
		{
			context.invalidInvocation();
			return PointXYZ.ORIGIN_XYZ;
		}

		/// <summary>
		/// Retrieve the axis of the geometry object, cylinder, cone, or circle.
		/// </summary>
		/// <returns> The corresponding vector. </returns>
		public virtual VectorXYZ implementGetCylinderAxis()
		{
			context.invalidInvocation();
			return PlaneXYZ.UNIT_NORMAL_X;
		}

		/// <summary>
		/// Retrieve the radius for any cylinder (or cone w/ the same 1st and 2nd radius) involved in
		/// the solution. This radius could either be adjusted to match a (natural) model value or it
		/// could be the radius of a mere dimension style circle. Note that owner can only be a
		/// circle (internal error otherwise).
		/// </summary>
		/// <returns> The corresponding radius. </returns>
		public virtual double implementGetCylinderRadius()
		{
			context.invalidInvocation();
			return 0;
		}

		/// <summary>
		/// Retrieve the data necessary to instantiate mathematically the ellipsis. - It's an internal
		/// method of the Drafting DCM and is not for the regular application's consumption. </summary>
		/// <returns> A struct of three points.
		/// <para> R0: An XYZ Cartesian coordinates object which contains coordinates of the
		/// centerpoint of the ellispse. Note that this should not be null. </para>
		/// <para> R1: An XYZ Cartesian coordinates object which contains the coordinates of the major
		/// end.. Note that this should not be null. </para>
		/// <para> R2: An XYZ Cartesian coordinates object which contains the coordinates of the minor
		/// end.. Note that this should not be null. </para> </returns>
		public virtual EllipticalFigureXYZ implementGetEllipseData()
		{
			context.invalidInvocation();
            return new EllipseXYZ(PointXYZ.ORIGIN_XYZ, new PointXYZ(1, 0, 0), new PointXYZ(0, 1, 0));
		}

		/// <summary>
		/// Computes the direction vector of the geometry. If called on a wrong instance then the
		/// appropriate exceptions will be thrown <P>
		/// 
		/// Note Not implemented in the ApllicationGeometryXYZ base class
		/// </summary>
		/// <returns> the calculated vector </returns>
		public virtual VectorXYZ implementGetLineDirection()
		{
			context.invalidInvocation();
			return PlaneXYZ.UNIT_NORMAL_X;
		}

		/// <summary>
		/// Retrieves the normal of the plane. It's an internal method of the Drafting DCM and is not
		/// for the regular application's consumption.
		/// </summary>
		/// <returns> An XYZ Cartesian coordinates object which contains the plane's normal  out.
		/// Note that this should not be null. </returns>
		public virtual VectorXYZ implementGetPlaneNormal()
		{
			context.invalidInvocation();
			return PlaneXYZ.UNIT_NORMAL_X;
		}

		/// <summary>
		/// Retrieves a point of the plane. It's an internal method of the Drafting DCM and is not
		/// for the regular application's consumption.
		/// </summary>
		/// <returns> An XYZ Cartesian coordinates object which contains the plane's base
		/// point-starting point. Note that this should not be null. </returns>
		public virtual PointXYZ implementGetPlanePoint()
		{
			context.invalidInvocation();
			return PointXYZ.ORIGIN_XYZ;
		}

		/// <summary>
		/// Retrieve the point's absolute coordinate. It's an internal method of the Drafting DCM and
		/// is not for the regular application's consumption. </summary>
		/// <returns> An XYZ Cartesian coordinates structure which contains the point data. Note that
		/// this should not be null. </returns>
		public virtual PointXYZ implementGetPointPoint()
		{
			context.invalidInvocation();
			return PointXYZ.ORIGIN_XYZ;
		}

		/// <summary>
		/// Retrieve the radius for any spheres involved in the solution. NOTE: This value could
		/// either be adjusted to match a (natural) model value or it could be the radius of a mere
		/// dimension style circle. Note that owner can only be a sphere/circle (internal error
		/// otherwise).
		/// </summary>
		/// <returns> The sphere radius. </returns>
		public virtual double implementGetSphereRadius()
		{
			context.invalidInvocation();
			return 0;
		}

		/// <summary>
		/// Retrieve the spheres's centerpoint. </summary>
		/// <returns> An XYZ Cartesian coordinates object. NOTE: This should not be null and should
		/// owner the coordinates of the centerpoint. </returns>
		public virtual PointXYZ implementGetSphereCenter()
		{
			context.invalidInvocation();
			return PointXYZ.ORIGIN_XYZ;
		}

		/// <summary>
		/// Retrieves the toroid's data - It's an internal method of the Drafting DCM and is not for
		/// the regular application's consumption. </summary>
		/// <returns> A double[]. This is a flattened array of the IToroidXYZ structure.
		/// <para> R0: An XYZ Cartesian coordinates object for the centerpoint. </para>
		/// <para> R1: An XYZ Cartesian coordinates object for the axis. </para>
		/// <para> R2: An XYZ Cartesian coordinates object for the ref. axis. </para>
		/// <para> R3: A reference to a double for the inner radius. </para>
		/// <para> R4: A reference to a double for the outer radius. </para>
		/// <para> R5: A reference to a double for the rotation angle in radians. </para> </returns>
		public virtual ToroidXYZ implementGetToroidData()
		{
			context.invalidInvocation();
			// A default object is returned instead of null because the value crosses the COM
			// boundary.
			return new ToroidXYZ(); // Needed to populate COM boundry
		}

		/// <summary>
		/// Change the radius for any cylinder (or cone) involved in the solution. This could either
		/// be adjusting a radius to match a model value or it could be moving a dimension style
		/// measurement. Note that owner could only be a circle (internal error otherwise).
		/// </summary>
		/// <param name="radius">  The new radius. </param>
		public virtual void implementSetCylinderRadius(double radius)
		{
			context.invalidInvocation();
		}

		/// <summary>
		/// Change the radius for any circles involved in the solution. This could either be
		/// adjusting a radius to match a model value or it could be moving a dimension style
		/// measurement. Note that owner could only be a circle (internal error otherwise).
		/// </summary>
		/// <param name="radius">  The new radius. </param>
		public virtual void implementSetCircleRadius(double radius)
		{
			context.invalidInvocation();
		}

		/// <summary>
		/// Change the radius for any sphere involved in the solution. This could either be adjusting
		/// a radius to match a model value or it could be moving a dimension style measurement. Note
		/// that owner could only be a circle (internal error otherwise).
		/// </summary>
		/// <param name="radius">  The new radius. </param>
		public virtual void implementSetSphereRadius(double radius)
		{
			context.invalidInvocation();
		}

		/// <summary>
		/// Splines (interpolated nurbs) are controlled by types of end conditions. If that end
		/// condition changes then the solver must be notified and the spline's parameters are to be
		/// updated. This method will cause that to happen for external (DOM solver) splines. This
		/// method is not for general consumption.
		/// </summary>
		public virtual void implementSplineStatusChanged()
		{
			context.invalidInvocation();
		}

		/// <summary>
		/// Given a number of elements of the spline geometry have changed notify the dependent
		/// constraints and this geometry that the change has taken place. This method is not
		/// intended for general consumption.
		/// </summary>
		/// <param name="dataMask"> The first N elements of the dataMask will be updated in the
		/// spline geometry element where N is the total number of elements of spline geometry.
		/// </param>
		public virtual void implementSetUpdateSpline(int dataMask)
		{
			context.invalidInvocation();
		}

		/// <summary>
		/// Splines represent a variety of geometry in the solution. This method will trigger the
		/// update of any geometry outside the module. This is NOT intended for application
		/// consumption.
		/// </summary>
		public virtual void implementSplineChanged()
		{
			context.invalidInvocation();
		}

		/// <summary>
		/// Removes a dependent from the list of dependents. If there are no more dependents after
		/// this call the list is deleted.
		/// <para><b>Note:</b> Method is internal and not for public consumption!!!
		/// </para>
		/// </summary>
		/// <param name="dependent"> the dependent to remove from the list of dependents </param>
		/// <returns> if elements was found and removed <code>true</code> otherwise
		/// <code>false</code> </returns>
		public virtual bool removeDependent(object dependent)
		{
			bool retval = false;
			if (dependent != null)
			{
				if (dependents != null)
				{
					// The removal succeeds when at least one entry is removed; the count returned
					// by remove is compared with zero.
					retval = dependents.remove(dependent) > 0;
				}

				// kill dependent list if empty
				if (dependents != null && dependents.isEmpty())
				{
					dependents = null;
				}
			}
			return retval;
		}

		/// <summary>
		/// Return a string containing the shortened name of class plus a unique hash value This for
		/// purposes of clarity and uniqueness in debug dump()
		/// </summary>
		/// <param name="obj"> Object to get the name from </param>
		/// <returns> string containing the shortened name of class plus a unique hash value
		/// 
		/// </returns>
		private static string getShortClassNameAndHash(object obj)
		{
			string theName = obj.GetType().FullName;
			// With no dot in the name the index is -1, so the whole name is kept.
			int lastIndexOf = theName.LastIndexOf(".");
			string shortName = theName.Substring(lastIndexOf + 1);
			// The identity hash code is used instead of GetHashCode so that overridden equality
			// cannot change what is printed.
			return new StringBuilder().Append(shortName).Append(" : ").Append(java.lang.System.identityHashCode(obj)).ToString();
		}

		/// <summary>
		/// Called from DimensionSystemAdapterXYZ.debugDump and THIS method does the actualy writing
		/// out.
		/// </summary>
		/// <param name="offsetPrefix"> </param>
		public virtual void debugDump(string offsetPrefix)
		{
			Console.Out.WriteLine(offsetPrefix + "referenceCount = " + referenceCount);
			Console.Out.WriteLine(offsetPrefix + "forceInSolution = " + forceInSolution);
			Console.Out.WriteLine(offsetPrefix + "fixed = " + fixed_Renamed);
			Console.Out.WriteLine(offsetPrefix + "reference = " + reference);
			if (dependents == null)
			{
				Console.Out.WriteLine(offsetPrefix + "Number of dependents = 0");
			}
			else
			{
				Console.Out.WriteLine(offsetPrefix + "Number of dependents = " + dependents.size());
				int i = 0;
							for (ForwardIterator iter = dependents.start(); iter.hasMoreElements(); )
								{
									object oneDependent = iter.get();
									Console.Out.WriteLine(offsetPrefix + "   dependent [" + i + "] = " + getShortClassNameAndHash(oneDependent));
									i++;
									iter.advance();
								}
			}
		}

		/// <summary>
		/// Let ApplicationContext (the olddumping ground) log the Frustum failure and forward
		/// </summary>
		private void frustumFailure(java.lang.Exception exception)
		{
			ApplicationContext.log("" + "Frustum Failure: " + exception);
			ApplicationContext.logException(exception);
		}

		/// <summary>
		/// Makes a "shallow" copy of this object built by copying all the primitive types and
		/// reference types. None of the member fields are copied or cloned.
		/// </summary>
		/// <returns> the shallow copy of this object </returns>
		/// <exception cref="java.lang.CloneNotSupportedException"> if this object does not support the Cloneable interface. </exception>
		public override object MemberwiseClone()
		{
			// This first clone is thrown away; only the second one is returned.
			base.MemberwiseClone();
            return base.MemberwiseClone();
		}

		/// <summary>
		/// toString overload for debugging purposes. returns "ClassName@HashCode"
		/// </summary>
		/// <returns> the overloaded String "ClassName@HashCode" value </returns>
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
