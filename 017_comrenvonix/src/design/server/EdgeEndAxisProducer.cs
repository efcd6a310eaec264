/*
 * Derives an axis from where an edge starts along one of its faces. calculateGeometry resolves
 * both proxies in the workspace and requires an IEdge and an IFace. It asks the edge for the
 * coedge start tangent relative to that face, moves it by the edge proxy's transform and stretches
 * its direction by 10000. getAxis turns any TopologyException into null. No parameters drive this
 * producer, so getParameters is empty and getAllProxies lists only the edge and face proxies.
 */
using System;
using com;
using com.renvonix.acis;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.io;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.design.server{[Serializable]
public class EdgeEndAxisProducer : ReferenceGeometryProducer, IGeometryProducer, IAxisProducerXYZ
{
	/// <summary>
	/// The message is the localized text followed by the proxy's string form; the false flag is
	/// passed on to TopologyException unchanged.
	/// </summary>
	public class TargetUnavailableException : TopologyException
	{
		public TargetUnavailableException(OperationTargetProxy proxy)
			: base(new StringBuffer().append(LString.getLocalizedString("SERVER_TARGET_NO_LONGER")).append(proxy).ToString(), false)
		{
		}
	}

	private OperationTargetProxy edgeProxy;

	private OperationTargetProxy faceProxy;

	private const int SOME_BIG_NUMBER = 10000;

	public EdgeEndAxisProducer(OperationTargetProxy edgeProxy, OperationTargetProxy faceProxy)
		: base()
	{
		this.edgeProxy = edgeProxy;
		this.faceProxy = faceProxy;
	}

	public override IGeometryXYZ calculateGeometry()
	{
		TransformXYZ transform = edgeProxy.getTransform();
		object topologyObject = edgeProxy.findTarget(getWorkspace());
		object topologyObject2 = faceProxy.findTarget(getWorkspace());
		// A target that is null or of the wrong type is reported through the proxy that failed.
		// The edge is checked before the face.
		if (!(topologyObject is IEdge))
		{
			throw new TargetUnavailableException(edgeProxy);
		}
		if (!(topologyObject2 is IFace))
		{
			throw new TargetUnavailableException(faceProxy);
		}
		IEdge edge = (IEdge)topologyObject;
		IFace face = (IFace)topologyObject2;
		AxisXYZ coedgeStartTangent = edge.getCoedgeStartTangent(face.getHandle());
		// The tangent is transformed before scaling, so the 10000 factor is applied to the
		// transformed direction.
		coedgeStartTangent = transform.transform(coedgeStartTangent);
		// For example, a direction of (0, 1, 0) becomes (0, 10000, 0); the origin is kept as it
		// is.
		VectorXYZ direction = coedgeStartTangent.direction.scale(10000.0);
		coedgeStartTangent = new AxisXYZ(coedgeStartTangent.origin, direction);
		return coedgeStartTangent;
	}

	/// <summary>
	/// Callers get null instead of an exception when either target is missing or has the wrong
	/// type.
	/// </summary>
	public virtual AxisXYZ getAxis()
	{
		AxisXYZ result = null;
		try
		{
			result = (AxisXYZ)(object)calculateGeometry();
			return result;
		}
		catch (TopologyException)
		{
			return null;
		}
	}

	public override LineXYZ getLine()
	{
		return null;
	}

	/// <summary>
	/// Edge proxy first, then face proxy.
	/// </summary>
	public override Sequence getAllProxies()
	{
		Array proxies = new Array();
		proxies.add(edgeProxy);
		proxies.add(faceProxy);
		return proxies;
	}

	public override string getAttributeName()
	{
		return "_EdgeEndAxisProducer";
	}

	public override Sequence getParameters()
	{
		return new Array();
	}

	public virtual object getEdgeProxy()
	{
		return edgeProxy;
	}

	public virtual object getFaceProxy()
	{
		return faceProxy;
	}
}
}
