/*
 * Wraps a topology vertex for COM clients, answering questions about its owning body, edges,
 * faces, location and persistent key. Every query first asks the part session whether this wrapper
 * is still valid and returns null if not. Other failures are caught, turned into a Java throwable
 * and passed to the ExceptionMap singleton, after which the result is null. Related topology comes
 * back as automation objects: the body through the session's wrapper lookup, and edges and faces
 * as new collection wrappers sharing this root and session.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using com.ms.com;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;
using com.renvonix.topology;
using com.renvonix.geometry;
using com.renvonix.utils;
using ValreVo;

namespace com.renvonix.automation
{

[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
public class RenvonixVertex : IUnknown, IADVertex, IAdapter, ICOMAccessable
{
	/// <exclude />
	public RenvonixVertex(RenvonixRoot root, RenvonixPartSession session, IVertex vertex)
	{
		this.root = root;
		this.session = session;
		this.vertex = vertex;
	}
	
	public virtual ADObjectType get_Type()
	{
		return ADObjectType.AD_OBJECT_VERTEX;
	}
	
	public virtual ADTopologyType get_TopologyType()
	{
		return ADTopologyType.AD_TOPOLOGY_TYPE_VERTEX;
	}
	
	public virtual String get_Reference()
	{
		// Always throws; a vertex offers no reference string here.
		throw new ComFailException(-2147467263);
	}
	
	public virtual IADPartSession get_Part()
	{
		return this.session;
	}
	
	public virtual IADBody get_Body()
	{
		IADBody body;
		try
		{
			if (isObjectValid())
			{
				// Vertices of surface bodies have no solid body to return. The exception raised
				// here is caught by the handler below, so the outcome depends on
				// ExceptionMap.handleException, and body is null if that handler returns.
				if (vertex.belongsToSurface())
				{
					/// ComFailException is thrown
					/// <br>Exception is "E_FAIL - Unspecified error" 
					throw new ComFailException(-2147467263);
				}
				// The session maps the owning body to its automation wrapper. The cast assumes
				// that wrapper is a RenvonixBody, and a failed cast goes through the same catch.
				body = (RenvonixBody)this.session.getAutomationWrapper(vertex.getOwningBody());
			}
			else
				body = null;
		}
		catch (System.Exception throwable)
		{
			java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
			ExceptionMap.getSingleton().handleException(t);
			body = null;
		}
		return body;
	}
	
	public virtual IADEdges get_Edges()
	{
		IADEdges edges;
		try
		{
			if (isObjectValid())
			{
				// The vertex is cast to IEdgeSource to list its edges. A vertex that does not
				// implement it lands in the catch and yields null.
				edges = new RenvonixEdges(this.root, this.session, ((IEdgeSource) this.vertex).getEdges());
			}
			else
				edges = null;
		}
		catch (System.Exception throwable)
		{
			java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
			ExceptionMap.getSingleton().handleException(t);
			edges = null;
		}
		return edges;
	}
	
	public virtual IADFaces get_Faces()
	{
		IADFaces faces;
		try
		{
			if (isObjectValid())
			{
				faces = new RenvonixFaces(this.root, this.session, vertex.getFaces());
			}
			else
				faces = null;
		}
		catch (System.Exception throwable)
		{
			java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
			ExceptionMap.getSingleton().handleException(t);
			faces = null;
		}
		return faces;
	}
	
	public virtual IADPoint get_Point()
	{
		IADPoint point;
		try
		{
			if (isObjectValid())
			{
				PointXYZ xyz = vertex.getPoint();
				// The coordinates are read out of the vertex point and passed to a fresh geometry
				// factory, which builds a new point object on each call.
				point = new RenvonixGeometryFactory().CreatePoint(xyz.x, xyz.y, xyz.z);
			}
			else
				point = null;
		}
		catch (System.Exception throwable)
		{
			java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
			ExceptionMap.getSingleton().handleException(t);
			point = null;
		}
		return point;
	}
	
	public virtual System.Array get_Key()
	{
		System.Array key;
		try
		{
			key = null;
			if (isObjectValid())
			{
				// The fullautograph is a string of numbers and commas.  
				// It can be very long (200+ chars).
				String fullAutograph = vertex.getFullAutograph();
				// A vertex can either belong to a body or to a surface body.  If the
				// vertex belongs to a surface body, we have to encode the state ID 
				// else the vertex & edges will have the same "fullautograph"
				// Since a surface body can never have a state ID of -1, this is a valid token
				String stateID = "-1";
				if (vertex.belongsToSurface())
				{
					//    The body is a surfacebody, so get the stateID token.
					stateID = System.Convert.ToString(vertex.getStateID());
				}
				// For autograph 12,3 a solid-body vertex yields -1_12,3, while a surface vertex
				// with state ID 5 yields 5_12,3. The prefix is what separates the surface case
				// from edges sharing the same autograph.
				fullAutograph = stateID + "_" + fullAutograph;
				ItemKey itemKey = new ItemKey(7, fullAutograph);
				// Get the compressed version of the fullAutograph
				sbyte[] theKey = itemKey.toCompressedByteArray();
				byte[] itemKeyBytes = null;
				// Convert the compressed sbyte[] to the ubyte[] for use with this
				// variant creation...
				itemKeyBytes = FileHelper.byteToUbyte(theKey);
				// assign the created array
				key = itemKeyBytes;
			}
			else
				key = null;
		}
		catch (System.Exception throwable)
		{
			java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
			ExceptionMap.getSingleton().handleException(t);
			key = null;
		}
		return key;
	}
	
	/// <exclude />
	public virtual Object getSource()
	{
		return vertex;
	}
	
	/// <exclude />
	public virtual String getText()
	{
		return null;
	}
	
	/// <exclude />
	public virtual bool isObjectValid()
	{
		// Validity is decided by the session, and every getter above relies on this check before
		// touching the vertex.
		return session.isObjectValid(this);
	}
	
	/// <exclude />
	public virtual System.Object MemberwiseClone()
	{
		com.ms.vjsharp.lang.ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
	
	/// <exclude />
	public override System.String ToString()
	{
		return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}
	
	/// <exclude />
	[NonSerialized]
	[JavaFlags(32898)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	private System.Object _ncw_obj;
	private RenvonixRoot root;
	private RenvonixPartSession session;
	private com.renvonix.topology.IVertex vertex;
	
	/// <exclude />
	[JavaFlags(32769)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual System.Object getNETCallableWrapper()
	{
		// The .NET callable wrapper is created on first request and reused afterwards.
		if (_ncw_obj == null)
		{
			_ncw_obj = new com.renvonix.automation.RenvonixVertex_NCW(this);
		}
		
		return _ncw_obj;
	}
	ValreVo.IADBody ValreVo.IADVertex.Body { get { return get_Body(); } }
	ValreVo.IADEdges ValreVo.IADVertex.Edges { get { return get_Edges(); } }
	ValreVo.IADFaces ValreVo.IADVertex.Faces { get { return get_Faces(); } }
	global::System.Array ValreVo.IADVertex.Key { get { return get_Key(); } }
	ValreVo.IADPartSession ValreVo.IADVertex.Part { get { return get_Part(); } }
	ValreVo.IADPoint ValreVo.IADVertex.Point { get { return get_Point(); } }
	ValreVo.ADTopologyType ValreVo.IADVertex.TopologyType { get { return get_TopologyType(); } }
	ValreVo.ADObjectType ValreVo.IADVertex.Type { get { return get_Type(); } }
} // end of class

}
