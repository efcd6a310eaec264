/*
 * Presents an engine sequence of faces as a COM collection. Each element is turned into its
 * automation wrapper through the part session whenever it is enumerated or indexed. GetEnumerator,
 * NewEnum and Enum each build a new list of wrappers from the sequence on every call, so the list
 * matches the sequence's contents at that moment.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.dll;
using com.ms.vjsharp.lang;
using ValreVo;
using com.renvonix.automation;
using com.fenvovio.jgl;
namespace com.renvonix.automation
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class RenvonixFaces : IADFaces
	{
		public virtual com.ms.com.IUnknown NewEnum
		{
			get
			{
				RenvonixFaces renvonixFaces = this;
				return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(renvonixFaces.getAutoEnum());
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			ArrayList arrayList = new System.Collections.ArrayList(faces.size());
			java.util.Enumeration enumeration = faces.elements();
			while (enumeration.hasMoreElements())
			{
				arrayList.Add(session.getAutomationWrapper(enumeration.nextElement()));
			}
			return arrayList.GetEnumerator();
		}

		public virtual int Count
		{
			get
			{
				// A null sequence counts as zero faces.
				return (this.faces == null) ? 0 : this.faces.size();
			}
		}

		public virtual DIEnum Enum
		{
			get
			{
				RenvonixFaces renvonixFaces = this;
				return renvonixFaces.getAutoEnum();
			}
		}

		public virtual IADFace Item(int index)
		{
			RenvonixFace renvonixFace = null;
			// When the session is invalid, the index is not checked and null is returned.
			if (session.isSessionValid())
			{
				// Indexes are zero-based: with three faces, 0 to 2 are accepted and 3 raises the
				// out-of-range custom exception.
				if (index < 0 || index >= faces.size())
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220986);
				}
				try
				{
					renvonixFace = (RenvonixFace)session.getAutomationWrapper(faces.at(index));
				}
				catch (Exception exception)
				{
					ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
				}
				// A failed or null wrapper lookup becomes a second custom exception rather than a
				// null return.
				if (renvonixFace == null)
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220976);
				}
			}
			return renvonixFace;
		}

		public virtual ValreVo.IADPartSession Session
		{
			get
			{
				ValreVo.IADPartSession result;
				if (session.isSessionValid())
				{
					result = session;
				}
				else
				{
					result = null;
				}
				return result;
			}
		}

		private EnumVariant getAutoEnum()
		{
			com.fenvovio.jgl.Array faceWrappers = new com.fenvovio.jgl.Array();
			java.util.Enumeration enumeration = faces.elements();
			while (enumeration.hasMoreElements())
			{
				faceWrappers.add(session.getAutomationWrapper(enumeration.nextElement()));
			}
			return new EnumVariant(faceWrappers);
		}

		public RenvonixFaces(RenvonixRoot root, RenvonixPartSession session, Sequence faces)
		{
			this.root = root;
			this.session = session;
			this.faces = faces;
		}
		RenvonixRoot root;

		RenvonixPartSession session;

		Sequence faces;
	}
}
