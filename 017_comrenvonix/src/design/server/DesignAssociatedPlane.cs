/*
 * Keeps a design plane tied to a geometry producer that recalculates it from referenced geometry,
 * and registers the plane with the owning assembly's constraint context. The producer supplies the
 * plane, its extents, its offset parameter and the proxies of the referenced targets. updatePlane
 * recomputes from these and records failure in the unHealthy flag. applyTransform uses that flag
 * and the proxies' validity to choose between recomputing and moving the stored plane.
 * selfConstrain and unConstrain walk the same proxies and ask slaved targets that have a master to
 * enforce their constraint against this plane.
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
[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/design/IDesignAssociatedPlane;com/renvonix/geometry/ITransformHolderXYZ;")]
public class DesignAssociatedPlane : com.renvonix.design.server.DesignPlane, com.renvonix.design.IDesignAssociatedPlane, com.renvonix.geometry.ITransformHolderXYZ
{
	/// <summary>
	/// True when the last calculation gave no valid plane or threw. While it is set,
	/// isSourceGeometryAvailable reports false and applyTransform moves the stored plane instead of
	/// recomputing it.
	/// </summary>
	private bool unHealthy;

	private com.renvonix.design.IGeometryProducer geometryProducer;

	/// <summary>
	/// Stays null unless the workspace's owned design is a DesignAssembly, so getReferenceSet can
	/// return null.
	/// </summary>
	private com.renvonix.constraint.IReferenceSetXYZ referenceSet;

	/// <summary>
	/// Computes the initial plane from the producer and starts healthy. The producer must not be
	/// null, since it is called before any other step.
	/// </summary>
	public DesignAssociatedPlane(com.renvonix.design.server.DesignWorkspace workspace, string name, com.renvonix.design.IGeometryProducer geometryProducer) : this(workspace, name, geometryProducer.calculateValidGeometry(), geometryProducer, false)
	{}

	/// <summary>
	/// The geometry must be a PlaneXYZ, as it is cast for the base constructor. The producer is
	/// attached before the reference set is made, so its parameters are already owned by this
	/// plane.
	/// </summary>
	public DesignAssociatedPlane(com.renvonix.design.server.DesignWorkspace workspace, string name, com.renvonix.geometry.IGeometryXYZ geometry, com.renvonix.design.IGeometryProducer geometryProducer, bool isUnHealthy) : base(workspace, (com.renvonix.geometry.PlaneXYZ)geometry, name)
	{
		unHealthy = isUnHealthy;
		setPlaneProducer(geometryProducer);
		if (workspace.getOwnedDesignLocal() is com.renvonix.design.server.DesignAssembly)
		{
			com.renvonix.design.server.DesignAssembly da = (com.renvonix.design.server.DesignAssembly)workspace.getOwnedDesignLocal();
			referenceSet = da.getConstraintContext().newReferenceSet();
			// Registering this plane as a dependent transform gives the assembly's reference set
			// access to it through the ITransformHolderXYZ methods.
			referenceSet.addDependentTransform(this);
		}
	}

	/// <summary>
	/// Scales the base geometry, then scales the producer's offset parameter in the same
	/// transaction by the factor's magnitude. Any exception, including an offset that is not a
	/// DoubleParameter, is logged and not rethrown.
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
	/// For example, with one invalid proxy the stored plane is moved by the transform. With all
	/// proxies valid and the flag clear, the producer recalculates the plane and the transform is
	/// not used.
	/// </summary>
	public virtual void applyTransform(com.renvonix.geometry.TransformXYZ transform)
	{
		if (isSourceGeometryAvailable())
		{
			updatePlane();
		}
		else
		{
			setPlane(transform.transform(getPlane()));
		}
	}

	/// <summary>
	/// Fills extents lazily from the producer on first request. It returns null if there is no
	/// producer or the producer call fails, and the failure is logged.
	/// </summary>
	public override com.renvonix.geometry.ExtentUV getExtents()
	{
		try
		{
			if (extents == null && geometryProducer != null)
			{
				setExtents(geometryProducer.getExtents());
			}
		}
		catch (System.Exception ex)
		{
			java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
			ApplicationContext.logException(e);
		}
		return extents;
	}

	public virtual com.renvonix.design.IGeometryProducer getGeometryProducer()
	{
		return geometryProducer;
	}

	/// <summary>
	/// Appends the producer's parameters after the base parameters, so callers see one combined
	/// list.
	/// </summary>
	public override com.fenvovio.jgl.Sequence getParameters()
	{
		com.fenvovio.jgl.Sequence parameters = base.getParameters();
		if (geometryProducer != null)
		{
			Sequence producerParams = geometryProducer.getParameters();
			ForwardIterator iterator = producerParams.start();
			while (iterator.hasMoreElements())
			{
				object param = iterator.nextElement();
				parameters.add(param);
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
	/// Planes made by a TangentPlaneProducer report false; every other producer gives true.
	/// </summary>
	public virtual bool isConstrainable()
	{
		bool result;
		if (geometryProducer is com.renvonix.design.server.TangentPlaneProducer)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// False if the flag is set or any proxy of the producer is invalid, and an empty proxy list
	/// gives true. The producer is cast to ReferenceGeometryProducer, so it must be of that type.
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

	/// <summary>
	/// Makes this plane the owner of each Parameter the producer lists; elements of other types are
	/// skipped.
	/// </summary>
	public virtual void setPlaneProducer(com.renvonix.design.IGeometryProducer geometryProducer)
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

	public override void updatePlane()
	{
		updatePlane(true);
	}

	/// <summary>
	/// Clears the flag first so it reflects only this attempt. A null or invalid result leaves the
	/// old plane and extents in place and marks the plane unhealthy. A valid result replaces plane
	/// and extents and, if asked, refreshes each proxy's cache. Any exception also sets the flag
	/// and is logged.
	/// </summary>
	public virtual void updatePlane(bool updateProxyCache)
	{
		try
		{
			unHealthy = false;
			com.renvonix.geometry.PlaneXYZ plane = (com.renvonix.geometry.PlaneXYZ)geometryProducer.calculateValidGeometry();
			if (plane != null && plane.isValid())
			{
				setPlane(plane);
				setExtents(geometryProducer.getExtents());
				if (updateProxyCache)
				{
					Sequence proxies = ((com.renvonix.design.server.ReferenceGeometryProducer)geometryProducer).getAllProxies();
					ForwardIterator iterator = proxies.start();
					while (!iterator.atEnd())
					{
						OperationTargetProxy proxy = (OperationTargetProxy)iterator.nextElement();
						proxy.updateCache();
					}
				}
			}
			else 
			{
				unHealthy = true;
			}
		}
		catch (System.Exception ex)
		{
			java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
			unHealthy = true;
			ApplicationContext.logException(e);
		}
	}

	/// <summary>
	/// Asks each proxied target that is an IDesignSlave with a master to enforce its constraint
	/// against this plane, passing false as the last argument; selfConstrain makes the same call
	/// with true.
	/// </summary>
	public virtual void unConstrain()
	{
		Sequence proxies = ((com.renvonix.design.server.ReferenceGeometryProducer)geometryProducer).getAllProxies();
		ForwardIterator iterator = proxies.start();
		while (!iterator.atEnd())
		{
			OperationTargetProxy proxy = (OperationTargetProxy)iterator.nextElement();
			if (proxy.getProxiedTarget() is com.renvonix.design.server.IDesignSlave && ((com.renvonix.design.server.IDesignSlave)proxy.getProxiedTarget()).getMaster() != null)
			{
				((com.renvonix.design.server.IDesignSlave)proxy.getProxiedTarget()).enforceConstraint(proxy, this, false);
			}
		}
	}

	public virtual bool isUnHealthy()
	{
		return unHealthy;
	}

	/// <summary>
	/// For an EdgeEndPlaneProducer only the edge proxy is considered. Otherwise every proxy of the
	/// producer is visited, as in unConstrain.
	/// </summary>
	public virtual void selfConstrain()
	{
		if (getGeometryProducer() is com.renvonix.design.server.EdgeEndPlaneProducer)
		{
			com.renvonix.design.server.EdgeEndPlaneProducer eepProducer = (com.renvonix.design.server.EdgeEndPlaneProducer)getGeometryProducer();
			OperationTargetProxy proxy = (OperationTargetProxy)eepProducer.getEdgeProxy();
			if (proxy.getProxiedTarget() is com.renvonix.design.server.IDesignSlave && ((com.renvonix.design.server.IDesignSlave)proxy.getProxiedTarget()).getMaster() != null)
			{
				((com.renvonix.design.server.IDesignSlave)proxy.getProxiedTarget()).enforceConstraint(proxy, this, true);
			}
		}
		else 
		{
			Sequence proxies = ((com.renvonix.design.server.ReferenceGeometryProducer)geometryProducer).getAllProxies();
			ForwardIterator iterator = proxies.start();
			while (!iterator.atEnd())
			{
				OperationTargetProxy proxy = (OperationTargetProxy)iterator.nextElement();
				if (proxy.getProxiedTarget() is com.renvonix.design.server.IDesignSlave && ((com.renvonix.design.server.IDesignSlave)proxy.getProxiedTarget()).getMaster() != null)
				{
					((com.renvonix.design.server.IDesignSlave)proxy.getProxiedTarget()).enforceConstraint(proxy, this, true);
				}
			}
		}
	}
}

}
