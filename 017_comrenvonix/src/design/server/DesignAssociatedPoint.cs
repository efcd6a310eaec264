/*
 * Keeps a design point tied to a geometry producer and registers it as a dependent transform in
 * the owning assembly's reference set. updatePoint recalculates the point from the producer,
 * records failure in the unHealthy flag and refreshes the proxies' caches. applyTransform uses
 * that flag and the proxies' validity to choose between recalculating and moving the stored point.
 * The producer's parameters are owned by the point and reported along with its own.
 */
using System;
using com.ms.vjsharp.lang;
using java.lang;
using com.renvonix.design.ops;
using com.renvonix.design;
using com.renvonix.parametrics.server;
using com.renvonix.net.collaboration;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.constraint;
using com.renvonix.geometry;

using System.Security;
namespace com.renvonix.design.server {
[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/design/IDesignAssociatedPoint;com/renvonix/geometry/ITransformHolderXYZ;")]
public class DesignAssociatedPoint : com.renvonix.design.server.DesignPoint, com.renvonix.design.IDesignAssociatedPoint, com.renvonix.geometry.ITransformHolderXYZ
{
	/// <summary>
	/// Set when the last calculation yielded no valid point or threw; the second constructor can
	/// also start with it set.
	/// </summary>
	private bool unHealthy;

	private com.renvonix.design.IGeometryProducer geometryProducer;

	/// <summary>
	/// Null unless the workspace's owned design is a DesignAssembly.
	/// </summary>
	private com.renvonix.constraint.IReferenceSetXYZ referenceSet;

	/// <summary>
	/// Computes the starting point from the producer, which must not be null, and starts healthy.
	/// </summary>
	public DesignAssociatedPoint(com.renvonix.design.server.DesignWorkspace workspace, string name, com.renvonix.design.IGeometryProducer geometryProducer) : this(workspace, geometryProducer.calculateValidGeometry(), name, geometryProducer, false)
	{}

	public DesignAssociatedPoint(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.geometry.IGeometryXYZ geometry, string name, com.renvonix.design.IGeometryProducer geometryProducer, bool isUnHealthy) : base(workspace, (com.renvonix.geometry.PointXYZ)geometry, name)
	{
		unHealthy = isUnHealthy;
		setPointProducer(geometryProducer);
		if (workspace.getOwnedDesignLocal() is com.renvonix.design.server.DesignAssembly)
		{
			com.renvonix.design.server.DesignAssembly da = (com.renvonix.design.server.DesignAssembly)workspace.getOwnedDesignLocal();
			referenceSet = da.getConstraintContext().newReferenceSet();
			referenceSet.addDependentTransform(this);
		}
	}

	/// <summary>
	/// Scales the base point, then the producer's offset parameter by the factor's magnitude in the
	/// same transaction. Failures are only logged.
	/// </summary>
	public override void applyScale(com.renvonix.parametrics.server.ParameterTransaction transaction, com.renvonix.geometry.ScaleFactor scaleFactor)
	{
		try
		{
			base.applyScale(transaction, scaleFactor);
			com.renvonix.parametrics.server.DoubleParameter offsetParam = (com.renvonix.parametrics.server.DoubleParameter)geometryProducer.getOffset();
			if (offsetParam != null)
			{
				transaction.applyScale(offsetParam, scaleFactor.magnitude);
			}
		}
		catch (System.Exception ex)
		{
			java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
			ApplicationContext.logException(e);
		}
	}

	/// <summary>
	/// With valid sources the point is recomputed and the transform is not used; otherwise the
	/// transform moves the stored point.
	/// </summary>
	public virtual void applyTransform(com.renvonix.geometry.TransformXYZ transform)
	{
		if (isSourceGeometryAvailable())
		{
			updatePoint();
		}
		else
		{
			setPoint(transform.transform(getPoint()));
		}
	}

	public virtual com.renvonix.design.IGeometryProducer getGeometryProducer()
	{
		return geometryProducer;
	}

	public override com.fenvovio.jgl.Sequence getParameters()
	{
		com.fenvovio.jgl.Sequence parameters = base.getParameters();
		if (geometryProducer != null)
		{
			ForwardIterator iterator = geometryProducer.getParameters().start();
			while (iterator.hasMoreElements())
			{
				parameters.add(iterator.nextElement());
			}
		}
		return parameters;
	}

	public virtual com.renvonix.constraint.IReferenceSetXYZ getReferenceSet()
	{
		return referenceSet;
	}

	public virtual com.renvonix.geometry.TransformXYZ getTransform()
	{
		return com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
	}

	/// <summary>
	/// False for PlaneProjectedPointProducer and MidRatioPointProducer, and true for any other
	/// producer.
	/// </summary>
	public virtual bool isConstrainable()
	{
		bool result;
		if (geometryProducer is com.renvonix.design.server.PlaneProjectedPointProducer)
		{
			result = false;
		}
		else 
		{
			if (geometryProducer is com.renvonix.design.server.MidRatioPointProducer)
			{
				result = false;
			}
			else
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns false on the flag or on the first invalid proxy; no proxies means true. The producer
	/// must be a ReferenceGeometryProducer.
	/// </summary>
	public virtual bool isSourceGeometryAvailable()
	{
		bool result;
		if (unHealthy)
		{
			result = false;
		}
		else
		{
			result = true;
			Sequence proxies = ((com.renvonix.design.server.ReferenceGeometryProducer)geometryProducer).getAllProxies();
			InputIterator iterator = proxies.start();
			while (!iterator.atEnd())
			{
				OperationTargetProxy proxy = (OperationTargetProxy)iterator.nextElement();
				if (!proxy.isValid())
				{
					result = false;
					break;
				}
			}
		}
		return result;
	}

	public virtual bool isUnHealthy()
	{
		return unHealthy;
	}

	/// <summary>
	/// Sets this point as owner of every Parameter among the producer's parameters.
	/// </summary>
	public virtual void setPointProducer(com.renvonix.design.IGeometryProducer geometryProducer)
	{
		this.geometryProducer = geometryProducer;
		ForwardIterator it = geometryProducer.getParameters().start();
		while (it.hasMoreElements())
		{
			object param = it.nextElement();
			if (param is com.renvonix.parametrics.server.Parameter)
			{
				((com.renvonix.parametrics.server.Parameter)param).setOwner(this);
			}
		}
	}

	/// <summary>
	/// Clears the flag, then sets the point only if the result is non-null and valid. Unlike the
	/// plane, proxy caches are refreshed even when the result is invalid. An exception marks the
	/// point unhealthy and is logged.
	/// </summary>
	public override void updatePoint()
	{
		try
		{
			unHealthy = false;
			com.renvonix.geometry.PointXYZ point = (com.renvonix.geometry.PointXYZ)geometryProducer.calculateValidGeometry();
			if (point != null && point.isValid())
			{
				setPoint(point);
			}
			else 
			{
				unHealthy = true;
			}
			Sequence proxies = ((com.renvonix.design.server.ReferenceGeometryProducer)geometryProducer).getAllProxies();
			ForwardIterator iterator = proxies.start();
			while (!iterator.atEnd())
			{
				OperationTargetProxy proxy = (OperationTargetProxy)iterator.nextElement();
				proxy.updateCache();
			}
		}
		catch (System.Exception ex)
		{
			java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
			unHealthy = true;
			ApplicationContext.logException(e);
		}
	}
}

}
