/*
 * Keeps a list of objects, tagged with an object type and backed by a jgl Array. Add, Clear, Item
 * and Remove read or change the list. get_Enum and get_NewEnum hand out EnumVariant enumerators
 * built over it, while GetEnumerator returns an enumerator over a copy taken at call time. Item
 * and Remove take a boxed Int16 or Int32 zero-based index, and Remove also accepts the element
 * itself. Bad index types and out-of-range positions are reported as exceptions built from HRESULT
 * codes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using ValreVo;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using java.util;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using com.ms.com.JCW;


namespace com.renvonix.automation
{
	/// <include file='doc\ObjectCollector.uex' path='docs/doc[@for="ObjectCollector"]/*' />
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ObjectCollector : com.ms.com.IUnknown, IObjectCollector, com.ms.vjsharp.com.ICOMAccessable 
	{
		/// <summary>
		/// Every member reads or changes this single list, which is created in the constructor.
		/// </summary>
		private Sequence list;
		private ADObjectType objectType;
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32898)]
		private object _ncw_obj;
		
		
		/// <include file='doc\ObjectCollector.uex' path='docs/doc[@for="ObjectCollector.Add"]/*' />
		public virtual void Add(Object pObject) 
		{
		    // Null arguments are dropped without error, so Add never puts a null into the list.
		    if (pObject != null) {
				list.add(pObject);
		    }
		}
		
		/// <include file='doc\ObjectCollector.uex' path='docs/doc[@for="ObjectCollector.Clear"]/*' />
		public virtual void Clear() 
		{
			list.clear();
		}
		
		/// <include file='doc\ObjectCollector.uex' path='docs/doc[@for="ObjectCollector.NewEnum"]/*' />
		public virtual com.ms.com.IUnknown get_NewEnum() 
		{
			return __IUnknown_Helper.AttemptQI(new EnumVariant(list));
		}

		/// <include file='doc\ObjectCollector.uex' path='docs/doc[@for="ObjectCollector.GetEnumerator"]/*' />
		public virtual System.Collections.IEnumerator GetEnumerator() 
		{
			// The elements are copied into an ArrayList first, so adding or removing items while a
			// caller enumerates does not affect that enumeration.
			System.Collections.ArrayList snapshot = new System.Collections.ArrayList(list.size());
			Enumeration elements = list.elements();
			while (elements.hasMoreElements())
			{
				snapshot.Add(elements.nextElement());
			}
			return snapshot.GetEnumerator();
		} 

		/// <include file='doc\ObjectCollector.uex' path='docs/doc[@for="ObjectCollector.Count"]/*' />
		public virtual int get_Count() 
		{
			return list.size();
		}
		
		/// <include file='doc\ObjectCollector.uex' path='docs/doc[@for="ObjectCollector.Enum"]/*' />
		public virtual DIEnum get_Enum() 
		{
			return new EnumVariant(list);
		}
		
		/// <include file='doc\ObjectCollector.uex' path='docs/doc[@for="ObjectCollector.ObjectType"]/*' />
		public virtual ADObjectType get_ObjectType() 
		{
			return objectType;
		}
		
		/// <include file='doc\ObjectCollector.uex' path='docs/doc[@for="ObjectCollector.Item"]/*' />
		public virtual Object Item(Object vIndex) 
		{
		    Object item = null;
		    int index = -1;
		    // Only boxed Int16 and Int32 values select by position. A string index fails with a
		    // COM HRESULT, and any other type fails with a custom ExceptionMap error.
		    Type indexType = vIndex.GetType();
		    TypeCode typeCode = Type.GetTypeCode(indexType);
		    switch (typeCode)
		    {
                case TypeCode.Int16:
				    index = (short) vIndex;
				    break;
                case TypeCode.Int32:
				    index = (int) vIndex;
				    break;
                case TypeCode.String:
				    throw new com.ms.com.ComFailException(-2147467263);
				default:
				    throw ExceptionMap.getSingleton().getCustomException(-2147220987);
		    }
		    // Positions run from 0 to Count-1; with three items, index 3 or -1 is rejected here
		    // before the list is touched.
		    if (index < 0 || index >= list.size())
		    {
			    throw ExceptionMap.getSingleton().getCustomException(-2147220986);
		    }

			try
			{
				item = list.at(index);
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(e));
			}

		    // This is also reached when list.at threw and handleException returned, because item
		    // then stays null.
		    if (item == null) {
			    throw ExceptionMap.getSingleton().getCustomException(-2147220976);
		    }
		    return item;
		}
		
		/// <include file='doc\ObjectCollector.uex' path='docs/doc[@for="ObjectCollector.Remove"]/*' />
		public virtual void Remove(Object vIndex) 
		{
			Object realObject = null;
			int index = -1;
			Type indexType = vIndex.GetType();
			TypeCode typeCode = Type.GetTypeCode(indexType);
			// Int16 and Int32 select by position as in Item. Any value whose TypeCode is Object is
			// taken as the element to remove, while strings and other primitive types are
			// rejected.
			switch (typeCode) 
			{
				case TypeCode.Int16:
					index = (short) vIndex;
					break;
				case TypeCode.Int32:
					index = (int) vIndex;
					break;
				case TypeCode.String:
					throw new com.ms.com.ComFailException(-2147467263);
				default:
					TypeCode code = Type.GetTypeCode(indexType);
					if(code.Equals(TypeCode.Object)) 
					{
						realObject = vIndex;
					}
					else 
					{
						throw ExceptionMap.getSingleton().getCustomException(-2147220987);
					}
					break;
			}
		    // A positional request is bounds-checked and then resolved to its element, so both
		    // paths end by removing a value from the list.
		    if (typeCode != TypeCode.Object)
		    {
			    if (index < 0 || index >= list.size())
			    {
				    throw ExceptionMap.getSingleton().getCustomException(-2147220986);
			    }
			    realObject = list.at(index);
		    }
			if (realObject != null) 
			{
				try 
				{
					list.remove(realObject);
				}
				catch (Exception e)
				{
					ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(e));
				}
			}
		}
		
		
		/// <include file='doc\ObjectCollector.uex' path='docs/doc[@for="ObjectCollector.setObjectType"]/*' />
		public virtual void setObjectType(ADObjectType pObjectType) 
		{
			this.objectType = pObjectType;
		}
		
		
		
		public ObjectCollector() 
		{
			list = new com.fenvovio.jgl.Array();
			// objectType starts as -1 cast to ADObjectType and keeps that value until
			// setObjectType is called.
			objectType = unchecked((ADObjectType)(-1));
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone() 
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() 
		{
			return ObjectImpl.jloToString(this);
		}

		/// <include file='doc\ObjectCollector.uex' path='docs/doc[@for="ObjectCollector.getNETCallableWrapper"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32769)]
		public virtual object getNETCallableWrapper() 
		{
			if (_ncw_obj == null)
				_ncw_obj = new ObjectCollector_NCW(this);
			return _ncw_obj;
		}
		/// <summary>
		/// Only these three read-only properties are mapped explicitly, each forwarding to its get_
		/// method.
		/// </summary>
		int ValreVo.IObjectCollector.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IObjectCollector.Enum { get { return get_Enum(); } }
		ValreVo.ADObjectType ValreVo.IObjectCollector.ObjectType { get { return get_ObjectType(); } }
	}

}
