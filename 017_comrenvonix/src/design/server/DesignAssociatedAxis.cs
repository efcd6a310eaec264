/*
 * Represents an axis computed from a geometry producer and keeps its axis and line in step with
 * that producer. In an assembly workspace the axis registers itself as a dependent transform of a
 * new reference set from the assembly's constraint context. applyTransform recomputes from the
 * source when it is usable, and otherwise moves the stored axis and line by the given transform.
 * updateAxis sets and clears the apk flag, which isSourceGeometryAvailable checks before it
 * inspects the producer's proxies.
 */
namespace com.renvonix.design.server
{
	using com.renvonix.constraint;
	using com.renvonix.design;
	using com.renvonix.design.ops;
	using com.renvonix.geometry;
	using com.renvonix.parametrics;
	using com.renvonix.parametrics.server;
	using com.renvonix.utils;
	using com.ms.vjsharp.lang;

	using com.fenvovio.jgl;

	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/design/IDesignAssociatedAxis;com/renvonix/geometry/ITransformHolderXYZ;")]
	public class DesignAssociatedAxis : DesignAxis, com.renvonix.design.IDesignAssociatedAxis, com.renvonix.geometry.ITransformHolderXYZ
	{
		// Even though the source geometry may be bad, our AxisXYZ is still available in an AssociatedAxis.
		// But we don't want to let the API try to calculateValidGeometry if our source geometry is bad,
		// because a calculateValidGeometry could throw an exception.
		// So we maintain (apk) along with line and axis to let us know if our source geometry has been compromized.
		// This variable must be maintained.
		private bool apk;

		private IGeometryProducer geometryProducer;
		private IReferenceSetXYZ referenceSet;

		/// <summary>
		/// Geometry is computed eagerly here and the axis starts out healthy; an exception from
		/// calculateValidGeometry reaches the caller.
		/// </summary>
		public DesignAssociatedAxis(DesignWorkspace workspace, System.String name, IGeometryProducer geometryProducer) : this(workspace, name, geometryProducer.calculateValidGeometry(), geometryProducer, false)
		{
		}
		
		/// <summary>
		/// geometry must be an AxisXYZ for the base call's cast, and geometryProducer must be
		/// non-null because setAxisProducer reads its parameters.
		/// </summary>
		public DesignAssociatedAxis(DesignWorkspace workspace, System.String name, com.renvonix.geometry.IGeometryXYZ geometry, IGeometryProducer geometryProducer, bool isUnHealthy) : base(workspace, (com.renvonix.geometry.AxisXYZ) geometry, name)
		{
			apk = isUnHealthy;

			setAxisProducer(geometryProducer);

			if (workspace.getOwnedDesignLocal() is DesignAssembly)
			{
				DesignAssembly designAssembly = (DesignAssembly) workspace.getOwnedDesignLocal();

				referenceSet = designAssembly.getConstraintContext().newReferenceSet();
				// Only assembly workspaces get a reference set; elsewhere referenceSet stays null
				// and getReferenceSet returns null.
				referenceSet.addDependentTransform(this);
			}
		}
		
		public virtual void applyTransform(com.renvonix.geometry.TransformXYZ transform)
		{
			if (isSourceGeometryAvailable())
			{
				updateAxis();
			}
			else
			{
                setAxis(transform.transform(getAxis()));
                setLine(transform.transform(getLine()));
            }
		}

		/// <summary>
		/// Only sketch-based producers can match, and the sketch is compared by reference.
		/// </summary>
		public override bool dependsOnSketch(IDesignSketch targetDesignSketch)
		{
			if (geometryProducer is ISketchGeometryProducer)
			{
				IDesignSketch sketch = ((ISketchGeometryProducer)geometryProducer).getSketch();

				if (sketch == targetDesignSketch)
					return true;
			}

			return false;
		}

		public virtual IGeometryProducer getGeometryProducer()
		{
			IGeometryProducer retProducer = geometryProducer;

			return retProducer;
		}
		
		public override Sequence getParameters()
		{
			Sequence retSequence = base.getParameters();
			
			// The producer's offset, when it has one, is appended to the base parameters.
			if (geometryProducer != null && geometryProducer.getOffset() != null)
			{
				retSequence.add(geometryProducer.getOffset());
			}

			return retSequence;
		}

		public virtual IReferenceSetXYZ getReferenceSet()
		{
			IReferenceSetXYZ retSet = referenceSet;

			return retSet;
		}

		/// <summary>
		/// The line is fetched from the producer only when none is cached. A failure is logged
		/// rather than thrown, and the cached value is returned, which may be null.
		/// </summary>
		public override com.renvonix.geometry.LineXYZ getLine()
		{
			com.renvonix.geometry.LineXYZ retLine = null;

			try
			{
				// if we're not already set/have a cached Line, and we atleast have a geometryProducer...
				if (line == null && geometryProducer != null)
				{
					setLine(geometryProducer.getLine());
				}	
			}
			catch (System.Exception e)
			{
				ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}

			retLine = line;

			return retLine;
		}
		
		public virtual com.renvonix.geometry.TransformXYZ getTransform()
		{
			// Always returns the identity transform; the axis carries no transform of its own.
			com.renvonix.geometry.TransformXYZ retXForm = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;

			return retXForm;
		}

		public virtual void setAxisProducer(IGeometryProducer geometryProducer)
		{
			this.geometryProducer = geometryProducer;

			// Each Parameter of the producer gets this axis as its owner, and other elements are
			// left alone. nextElement both reads and advances the cursor, so no separate advance
			// is needed.
			ForwardIterator cursor = geometryProducer.getParameters().start();

			while (cursor.hasMoreElements())
			{
				object element = cursor.nextElement();

				if (element is com.renvonix.parametrics.server.Parameter)
					((com.renvonix.parametrics.server.Parameter) element).setOwner(this);
			}
		}

		public virtual bool isConstrainable()
		{
			// For an axis-plane producer, the axis is constrainable only when both proxies resolve
			// to the same original member object. Every other kind of producer is constrainable.
			if (geometryProducer is AxisPlaneAxisProducer)
			{
				AxisPlaneAxisProducer axisPlaneAxisProducer = (AxisPlaneAxisProducer) geometryProducer;
				IMember axisMember = axisPlaneAxisProducer.getAxisProxy().getMemberOriginal(true);
				IMember planeMember = axisPlaneAxisProducer.getPlaneProxy().getMemberOriginal(true);

				if (axisMember == planeMember)
					return true;
				
				return false;
			}

			return true;
		}

		public virtual bool isSourceGeometryAvailable()
		{
			// A failed last computation wins over the proxies. Otherwise every proxy must be
			// valid, and an empty proxy list counts as available. The producer must be a
			// ReferenceGeometryProducer for the cast below.
			if (apk)
				return false;
			
			Sequence targets = ((ReferenceGeometryProducer) geometryProducer).getAllProxies();
			ForwardIterator cursor = targets.start();

			// each of these guys must be viable
			while (!cursor.atEnd())
			{
				OperationTargetProxy proxy = (OperationTargetProxy) cursor.nextElement();

				if (!proxy.isValid())
					return false;
			}

			return true;
		}
		
		public virtual bool isUnHealthy()
		{
			bool retIsUnHealthy = apk;
			
			return retIsUnHealthy;
		}

		public override void updateAxis()
		{
			try
			{
				// apk is cleared first, so a successful recompute marks the axis healthy again. A
				// null or invalid result, or any exception, sets it back to true, and exceptions
				// are logged rather than rethrown.
				apk = false;

				com.renvonix.geometry.AxisXYZ axis = (com.renvonix.geometry.AxisXYZ) geometryProducer.calculateValidGeometry();
				
				if (axis != null && axis.isValid())
				{
                    setAxis(axis);
                    setLine(geometryProducer.getLine());

					// update the scale transform in the proxies
					ForwardIterator cursor = ((ReferenceGeometryProducer) geometryProducer).getAllProxies().start();

					while (!cursor.atEnd())
					{
						// With the update of our helper OperationTargetProxy we'll maintain the transform at
						// the proxy level.
						((OperationTargetProxy) cursor.nextElement()).updateCache();
					}
				}
				else
					apk = true;
			}
			catch (System.Exception e)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                apk = true;
				ApplicationContext.logException(throwable);
            }
		}
	}
}
