/*
 * Derives a plane from the start of an edge along one of its faces. calculateGeometry resolves the
 * edge and face proxies, requires an IEdge and an IFace, and takes the coedge start tangent for
 * that face using the stored reversed flag. It then applies the edge proxy's transform. The plane
 * is built from the tangent's origin and direction without scaling. getPlane maps
 * TopologyException to null, and the source and member accessors give callers the underlying
 * targets and members.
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
public class EdgeEndPlaneProducer : ReferenceGeometryProducer, IEdgeEndPlaneProducer
{
	public class TargetUnavailableException : TopologyException
	{
		public TargetUnavailableException(OperationTargetProxy proxy)
			: base(new StringBuffer().append(LString.getLocalizedString("SERVER_TARGET_NO_LONGER")).append(proxy).ToString(), false)
		{
		}
	}

	private OperationTargetProxy edgeProxy;

	private OperationTargetProxy faceProxy;

	/// <summary>
	/// Set at construction and passed to getCoedgeStartTangent on every calculation; there is no
	/// setter.
	/// </summary>
	private bool reversed;

	private const int SOME_BIG_NUMBER = 10000;

	public EdgeEndPlaneProducer(OperationTargetProxy edgeProxy, OperationTargetProxy faceProxy, bool isReversed)
		: base()
	{
		this.edgeProxy = edgeProxy;
		this.faceProxy = faceProxy;
		this.reversed = isReversed;
	}

	public override IGeometryXYZ calculateGeometry()
	{
		TransformXYZ transform = edgeProxy.getTransform();
		object topologyObject = edgeProxy.findTarget(getWorkspace());
		object topologyObject2 = faceProxy.findTarget(getWorkspace());
		// A target that is null or of the wrong type throws TargetUnavailableException naming the
		// proxy that failed. The edge is checked first.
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
		// Unlike the axis producer, this call passes the reversed flag, so the result depends on
		// the value chosen at construction.
		AxisXYZ coedgeStartTangent = edge.getCoedgeStartTangent(face.getHandle(), reversed);
		coedgeStartTangent = transform.transform(coedgeStartTangent);
		// The transformed tangent's origin and direction go straight into the plane, with no
		// scaling.
		return new PlaneXYZ(coedgeStartTangent.origin, coedgeStartTangent.direction);
	}

	public virtual PlaneXYZ getPlane()
	{
		PlaneXYZ result = null;
		try
		{
			result = (PlaneXYZ)(object)calculateGeometry();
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

	public override Sequence getAllProxies()
	{
		Array proxies = new Array();
		proxies.add(edgeProxy);
		proxies.add(faceProxy);
		return proxies;
	}

	public override string getAttributeName()
	{
		return "_EdgeEndPlaneProducer";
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

	/// <summary>
	/// Returns the edge proxy's target only when it is itself an IRemoteAxisProducerXYZ. A plain
	/// edge, or a lookup that throws TopologyException, gives null.
	/// </summary>
	public virtual IRemoteAxisProducerXYZ getSourceAxis()
	{
		object topologyObject = null;
		try
		{
			topologyObject = edgeProxy.findTarget(getWorkspace());
			if (topologyObject is IRemoteAxisProducerXYZ)
			{
				return (IRemoteAxisProducerXYZ)topologyObject;
			}
		}
		catch (TopologyException)
		{
			return null;
		}
		return null;
	}

	/// <summary>
	/// Same pattern for the face proxy: null unless the target is an IFace.
	/// </summary>
	public virtual IFace getSourceFace()
	{
		object topologyObject = null;
		try
		{
			topologyObject = faceProxy.findTarget(getWorkspace());
			if (topologyObject is IFace)
			{
				return (IFace)topologyObject;
			}
		}
		catch (TopologyException)
		{
			return null;
		}
		return null;
	}

	/// <summary>
	/// Both member accessors read straight from the proxies and do no workspace lookup.
	/// </summary>
	public virtual IMember getFaceMember()
	{
		return faceProxy.getMemberOriginal();
	}

	public virtual IMember getAxisMember()
	{
		return edgeProxy.getMemberOriginal();
	}

	public virtual bool isReversed()
	{
		return reversed;
	}
}
}
