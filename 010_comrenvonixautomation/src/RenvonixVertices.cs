/*
 * Presents a sequence of topology vertices as a COM collection supporting count, indexed access
 * and enumeration. Items are not stored as wrappers: Item, GetEnumerator and getAutoEnum each ask
 * the part session for the automation wrapper of the underlying vertex at call time. Enumerators
 * are therefore snapshots of the sequence as it was when they were requested.
 */
using System;
using System.Runtime.InteropServices;

using com.ms.com;
using ValreVo;

using java.lang;
using java.util;

using com.fenvovio.jgl;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

using com.renvonix.topology;
using com.renvonix.utils;

namespace com.renvonix.automation
{

[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
public class RenvonixVertices : IADVertices
{
	/// <exclude />
	public RenvonixVertices(RenvonixRoot root, RenvonixPartSession session, Sequence vertices)
	{
		this.root = root;
		this.session = session;
		this.vertices = vertices;
	}
	
	public virtual IUnknown get_NewEnum()
	{
		// COM enumeration goes through an EnumVariant built by getAutoEnum, which is then queried
		// for IUnknown.
		return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(getAutoEnum());
	}
	
	
	
	public virtual System.Collections.IEnumerator GetEnumerator()
	{
		System.Collections.ArrayList al = new System.Collections.ArrayList(vertices.size());
		Enumeration enumeration = vertices.elements();
		while (enumeration.hasMoreElements())
		{
			al.Add(session.getAutomationWrapper(enumeration.nextElement()));
		}
		return al.GetEnumerator();
	}
	
	public virtual int get_Count()
	{
		// A null sequence counts as zero.
		return vertices != null?vertices.size():0;
	}
	
	/// <exclude />
	public virtual DIEnum get_Enum()
	{
		return getAutoEnum();
	}
	
	/// <group>Methods</group>
	public virtual IADVertex Item(int index)
	{
		RenvonixVertex vertex = null;
		// If the session is no longer valid, no checks run and null is returned.
		if (this.session.isSessionValid())
		{
			// Valid indexes run from 0 to size minus one. With three vertices, index 3 or -1
			// throws a custom exception from ExceptionMap.
			if (index < 0 || index >= vertices.size())
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220986);
			}
			try
			{
				vertex = (RenvonixVertex) this.session.getAutomationWrapper(vertices.at(index));
			}
			catch (System.Exception throwable)
			{
				Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
				ExceptionMap.getSingleton().handleException(t);
			}
			// A lookup failure handled above or a missing wrapper both end here, so a valid index
			// in a valid session never returns null.
			if (vertex == null)
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220976);
			}
		}
		
		return vertex;
	}
	
	public virtual IADPartSession get_Session()
	{
		return session;
	}
	
	private EnumVariant getAutoEnum()
	{
		com.fenvovio.jgl.Array vertexWrappers = new com.fenvovio.jgl.Array();
		Enumeration enumeration = vertices.elements();
		while (enumeration.hasMoreElements())
		{
			vertexWrappers.add(session.getAutomationWrapper(enumeration.nextElement()));
		}
		return new EnumVariant(vertexWrappers);
	}
	
	/// <exclude />
	public virtual System.Object MemberwiseClone()
	{
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
	
	/// <exclude />
	public override System.String ToString()
	{
		return ObjectImpl.jloToString(this);
	}
	
	private RenvonixRoot root;
	private RenvonixPartSession session;
	private com.fenvovio.jgl.Sequence vertices;
	int ValreVo.IADVertices.Count { get { return get_Count(); } }
	ValreVo.DIEnum ValreVo.IADVertices.Enum { get { return get_Enum(); } }
	ValreVo.IADPartSession ValreVo.IADVertices.Session { get { return get_Session(); } }
} // end of class

}
