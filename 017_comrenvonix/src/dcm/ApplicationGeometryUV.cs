/*
 * Adapts one piece of 2D (u,v) geometry to a constraint solver reached through COM callbacks. The
 * solver's get/set/transform/parametric calls are forwarded to protected implement* methods, which
 * subclasses override for their own geometry kind; the defaults report an invalid invocation to
 * the context adapter. A reference count ties the geometry to that adapter. Fixing or forcing into
 * the solution each adds one reference; the first reference registers the figure with the adapter,
 * and dropping the last one unregisters it. The adapter is kept in context while referenced and in
 * circularReferenceHack while not.
 */
namespace com.renvonix.dcm
{
	[System.Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("2;COMCallbackWrappers/dcm/IApplicationGeometryUVCallback;com/renvonix/dcm/IDCM2Constants;")]
	public abstract class ApplicationGeometryUV : COMCallbackWrappers.dcm.IApplicationGeometryUVCallback, IDCM2Constants
	{
		/// <summary>
		/// Set once by the constructor and returned by getType.
		/// </summary>
		public readonly int type;
		/// <summary>
		/// Holds the adapter while the geometry is unregistered. addReference moves it into context
		/// and clears it; removeReference moves it back. Unlike context it is serialized, so it
		/// survives serialization.
		/// </summary>
		private DimensionSystemAdapterUV circularReferenceHack;
		private com.renvonix.constraint.server.ReferenceFigureUV refFigure;
		/// <summary>
		/// Serialized. fix and unfix toggle it, and while it is true it holds one reference.
		/// </summary>
		private bool @fixed;
		/// <summary>
		/// Serialized. While it is true it holds one reference, taken by includeInSolution and
		/// released by removeFromSolution.
		/// </summary>
		private bool forceInSolution;
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private DimensionSystemAdapterUV context;
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private bool underdefined;
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private int referenceCount;
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private int status;
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private int reference;
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private int dofStatus;
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract void implementTransform(com.renvonix.geometry.TransformUV transform);

		/// <summary>
		/// Stores the adapter in both context fields so the first addReference can find it. The
		/// count starts at 0, so nothing is registered yet.
		/// </summary>
		public ApplicationGeometryUV(DimensionSystemAdapterUV context, com.renvonix.constraint.server.ReferenceFigureUV refFigure, int type)
		{
			this.context = context;
			this.refFigure = refFigure;
			this.type = type;
			circularReferenceHack = context;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public com.renvonix.constraint.IReferenceFigureUV getReferenceFigure()
		{
			return refFigure;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public int getStatus()
		{
			return status;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public bool isConstrained()
		{
			// Equivalent to referenceCount > 0, so it is true while fix or includeInSolution holds
			// a reference.
			return (referenceCount > 0 ? 1 : 0) != 0;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public bool isEqual(com.renvonix.constraint.IReferenceFigureUV other)
		{
			return Equals(other);
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public bool isFixed()
		{
			return @fixed;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public int getReference()
		{
			return reference;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void setReference(int reference)
		{
			this.reference = reference;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public int getType()
		{
			return type;
		}

		// The solver's queries: each hands the implement method's answer back through the
		// one-element arrays.
		public void getBasePoint(double[] pU, double[] pV)
		{
			com.renvonix.geometry.PointUV point = implementGetBasePoint();
			pU[0] = point.u;
			pV[0] = point.v;
		}

		public void getCircleCenter(double[] pU, double[] pV)
		{
			com.renvonix.geometry.PointUV center = implementGetCircleCenter();
			pU[0] = center.u;
			pV[0] = center.v;
		}

		public void getEllipseCenter(double[] u, double[] v)
		{
			com.renvonix.geometry.PointUV center = implementGetEllipseCenter();
			u[0] = center.u;
			v[0] = center.v;
		}

		/// <summary>The unit direction of the major axis.</summary>
		public void getEllipseDirection(double[] u, double[] v)
		{
			// Cosine and sine of the same angle satisfy cos²+sin²=1, so the returned (u,v) has
			// unit length.
			com.renvonix.geometry.AngleUV angle = implementGetEllipseMajorAxisAngle();
			u[0] = angle.getCosine();
			v[0] = angle.getSine();
		}

		public void getLineDirection(double[] pU, double[] pV)
		{
			com.renvonix.geometry.VectorUV direction = implementGetLineDirection();
			pU[0] = direction.u;
			pV[0] = direction.v;
		}

		public void getPointPoint(double[] pU, double[] pV)
		{
			com.renvonix.geometry.PointUV point = implementGetPointPoint();
			pU[0] = point.u;
			pV[0] = point.v;
		}

		public void getOffsetDistance(int parentReference, double[] distance)
		{
			implementGetOffsetDistance(parentReference, distance);
		}

		public void getOffsetOrientation(int parentReference, int[] orientation)
		{
			implementGetOffsetOrientation(parentReference, orientation);
		}

		public void getParametricNDiscon(int[] ncondis)
		{
			implementGetParametricNDiscon(ncondis);
		}

		public void updateOffsetData(int parentReference, int side, double distance, int mask)
		{
			implementUpdateOffsetData(parentReference, side, distance, mask);
		}

		/// <summary>The solver moved the geometry by this transform.</summary>
		public void transform(double m00, double m01, double m10, double m11, double m20, double m21)
		{
			// The six values go to TransformUV in the order received, with no reordering.
			implementTransform(new com.renvonix.geometry.TransformUV(m00, m01, m10, m11, m20, m21));
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public double getCircleRadius()
		{
			return implementGetCircleRadius();
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void setCircleRadius(double radius)
		{
			implementSetCircleRadius(radius);
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public double getEllipseMajorRadius()
		{
			return implementGetEllipseMajorRadius();
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public double getEllipseMinorRadius()
		{
			return implementGetEllipseMinorRadius();
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void setEllipseMinorRadius(double radius)
		{
			implementSetEllipseMinorRadius(radius);
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void setEllipseMajorRadius(double radius)
		{
			implementSetEllipseMajorRadius(radius);
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void getParametricDisconData(int dconIndx, int side, double[] t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			implementGetParametricDisconData(dconIndx, side, t, u, v, u1, v1, u2, v2);
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void getParametricLimits(double[] upper, double[] lower)
		{
			implementGetParametricLimits(upper, lower);
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void getParametricPeriod(double[] period)
		{
			implementGetParametricPeriod(period);
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void getParametricDirection(double[] u, double[] v)
		{
			implementGetParametricDirection(u, v);
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void parametricEvaluator(double t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			implementParametricEvaluator(t, u, v, u1, v1, u2, v2);
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void parametricRegenerate()
		{
			implementParametricRegenerate();
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public int getDOF()
		{
			// Returns 0 for every instance and every subclass, because nothing overrides it here.
			return 0;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public int getDOFStatus()
		{
			return dofStatus;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void setNewUnderdefinedStatus(int oldStatus, int newStatus)
		{
			// oldStatus is ignored. setStatus below stores newStatus the same way but clears
			// underdefined instead of setting it.
			status = newStatus;
			underdefined = true;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void setStatus(int oldStatus, int newStatus)
		{
			status = newStatus;
			underdefined = false;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void setSplineGeometryChanged()
		{
			implementSplineGeometryChanged();
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void setSplineStatusChanged()
		{
			implementSplineStatusChanged();
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void setUpdateSpline(int dataMask)
		{
			implementUpdateSpline(dataMask);
		}

		public virtual void applyScale(com.renvonix.geometry.ScaleFactor scaleFactor)
		{
			// Moves the geometry through the subclass's transform, then marks the adapter dirty.
			// makeDirty does nothing while context is null.
			implementTransform(scaleFactor.transformUV);
			makeDirty();
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void fix()
		{
			// The guard makes fix idempotent: a second call takes no extra reference. addReference
			// must run before context.getSystem(), because after a prior removeReference context
			// is null until addReference restores it from circularReferenceHack.
			if (!@fixed)
			{
				@fixed = true;
				addReference();
				// Each call wraps this instance in a new callback object. getApplicationGeometry
				// recovers the instance through that wrapper's getHandler.
				context.getSystem().fix(COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(this));
			}
		}

		public virtual com.renvonix.constraint.server.ConstraintContextUV getConstraintContext()
		{
			return context;
		}

		public virtual bool evaluator(double t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			// The default evaluator reports an invalid invocation and answers false.
			context.invalidInvocation();
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public DimensionSystemAdapterUV getOwner()
		{
			return context;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public bool isForcedInSolution()
		{
			return forceInSolution;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public bool isUnderdefined()
		{
			return underdefined;
		}

		public virtual void includeInSolution()
		{
			// Like fix, this holds at most one reference at a time, no matter how often it is
			// called.
			if (!forceInSolution)
			{
				forceInSolution = true;
				addReference();
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void preApplyFixed(bool @fixed)
		{
			// Takes effect only while reference is 0, meaning never set or reset by the last
			// removeReference. It changes the flag without adding or releasing a reference.
			if (reference == 0)
			{
				this.@fixed = @fixed;
			}
		}

		public virtual void removeFromSolution()
		{
			if (forceInSolution)
			{
				forceInSolution = false;
				removeReference();
			}
		}

		public virtual void setContext(DimensionSystemAdapterUV context)
		{
			this.context = context;
		}

		public virtual void setDOFStatus(int dofStatus)
		{
			this.dofStatus = dofStatus;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void unfix()
		{
			if (@fixed)
			{
				@fixed = false;
				// This runs before removeReference because removeReference nulls context when the
				// count reaches 0.
				context.getSystem().fix(COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(this));
				removeReference();
			}
		}

		public static ApplicationGeometryUV getApplicationGeometry(DCMUTILSLib.IApplicationGeometryUV geom)
		{
			// Throws InvalidCastException if geom is not a callback wrapper, or if its handler is
			// not an ApplicationGeometryUV.
			return (ApplicationGeometryUV)(object)((COMCallbackWrappers.dcm.ApplicationGeometryUVCallback)(object)geom).getHandler();
		}

		[com.ms.vjsharp.cor.JavaFlags(16)]
		public void addReference()
		{
			int previousCount;
			// Captures the count before the increment, so the registration below runs only on the
			// 0 to 1 transition.
			referenceCount = (previousCount = referenceCount) + 1;
			if (previousCount == 0)
			{
				// Takes the adapter back from circularReferenceHack before registering. A call at
				// count 0 with circularReferenceHack already null would pass null here.
				context = circularReferenceHack;
				circularReferenceHack = null;
				context.addGeometryNode(refFigure);
				context.rememberFigure(refFigure);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void reApply(DimensionSystemAdapterUV context, com.renvonix.constraint.server.ReferenceFigureUV refFigure)
		{
			// Only acts while reference is 0, for example after deserialization, when context is
			// null. It points both adapter fields at the new adapter and replaces the figure.
			if (reference == 0)
			{
				ApplicationGeometryUV contextOwner = this;
				ApplicationGeometryUV hackOwner = this;
				DimensionSystemAdapterUV newContext = context;
				DimensionSystemAdapterUV assignedContext = newContext;
				hackOwner.circularReferenceHack = newContext;
				contextOwner.context = assignedContext;
				this.refFigure = refFigure;
				if (@fixed)
				{
					// Clearing the flag first lets fix pass its guard, take a reference and notify
					// the new adapter's system. At count 0 this also registers the new figure.
					@fixed = false;
					fix();
				}
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(16)]
		public void removeReference()
		{
			// Decrements first, then tears down only when the count lands exactly on 0. Each call
			// must pair with an earlier addReference.
			if ((referenceCount += -1) == 0)
			{
				context.forgetFigure(refFigure);
				context.eraseGeometryNode(refFigure);
				// Resetting reference to 0 reopens preApplyFixed and reApply.
				reference = 0;
				// Parks the adapter so the next addReference can register again, and leaves
				// context null while the geometry is unreferenced.
				circularReferenceHack = context;
				context = null;
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.geometry.PointUV implementGetBasePoint()
		{
			// Defaults from here on report an invalid invocation and return a neutral value such
			// as the origin, 0.0, the (1,0) direction or a zero angle; void ones only report.
			// Subclasses override those their geometry supports.
			context.invalidInvocation();
			return com.renvonix.geometry.PointUV.ORIGIN_UV;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.geometry.PointUV implementGetCircleCenter()
		{
			context.invalidInvocation();
			return com.renvonix.geometry.PointUV.ORIGIN_UV;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual double implementGetCircleRadius()
		{
			context.invalidInvocation();
			return 0.0;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.geometry.VectorUV implementGetLineDirection()
		{
			context.invalidInvocation();
			return new com.renvonix.geometry.VectorUV(1.0, 0.0);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.geometry.PointUV implementGetPointPoint()
		{
			context.invalidInvocation();
			return com.renvonix.geometry.PointUV.ORIGIN_UV;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementSetCircleRadius(double radius)
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual double implementGetEllipseMajorRadius()
		{
			context.invalidInvocation();
			return 0.0;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual double implementGetEllipseMinorRadius()
		{
			context.invalidInvocation();
			return 0.0;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementSetEllipseMinorRadius(double radius)
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementSetEllipseMajorRadius(double radius)
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.geometry.PointUV implementGetEllipseCenter()
		{
			context.invalidInvocation();
			return com.renvonix.geometry.PointUV.ORIGIN_UV;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementGetParametricNDiscon(int[] n)
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementGetParametricDisconData(int dconIndx, int side, double[] t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.geometry.AngleUV implementGetEllipseMajorAxisAngle()
		{
			context.invalidInvocation();
			return com.renvonix.geometry.AngleUV.ZERO;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementGetOffsetOrientation(int parentReference, int[] orient)
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementGetOffsetDistance(int parentReference, double[] distance)
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementGetParametricLimits(double[] upper, double[] lower)
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementGetParametricPeriod(double[] period)
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementGetParametricDirection(double[] u, double[] v)
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementParametricEvaluator(double t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementParametricRegenerate()
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementSplineGeometryChanged()
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementSplineStatusChanged()
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementUpdateSpline(int dataMask)
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void implementUpdateOffsetData(int parentReference, int orient, double distance, int mask)
		{
			context.invalidInvocation();
		}

		[com.ms.vjsharp.cor.JavaFlags(20)]
		public void makeDirty()
		{
			// context is null while the geometry is unreferenced, so the dirty mark is skipped
			// then.
			if (context != null)
			{
				context.makeDirty();
			}
		}

		private void frustumFailure(java.lang.Exception exception)
		{
			// Writes the message and the exception's text to standard output.
			java.lang.System.@out.println(new java.lang.StringBuffer().append("Frustum Failure: ").append(exception).ToString());
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// The returned copy is shallow, so it shares context, circularReferenceHack and
			// refFigure with this instance.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			// The string comes from ObjectImpl.jloToString, not from any field of this class.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
