/*
 * Wraps a sequence of parametric parameters as a COM-visible automation collection: each element
 * is handed out as a RenvonixParameter obtained from session.getAutomationWrapper, for
 * enumeration, counting or lookup by position or name. NewParameter and the three transaction
 * methods drive the session's engineering parameter transaction. NewParameter refuses to run while
 * a transaction is already open, then opens and closes its own around the creation call. The
 * parameters field may be null; every read goes through getParameters, which substitutes an empty
 * Array so the collection simply reports zero items.
 */
namespace com.renvonix.automation
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;
	
	using com.ms.vjsharp.cor;
	using com.ms.com;
	using com.renvonix.parametrics;
	using com.fenvovio.jgl;
	using java.lang;
	using java.util;
	
	/// <summary>
	/// Provides an implementation of the IADParameters interface exposed by the ValreVo automation layer.
	/// </summary>
	[ComVisible(true)]
	[JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADParameters;com/ms/vjsharp/com/ICOMAccessable;")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RenvonixParameters : com.ms.com.IUnknown, 
		ValreVo.IADParameters, 
		com.ms.vjsharp.com.ICOMAccessable
	{
		private RenvonixRoot root;

		/// <summary>
		/// Supplies the validity check, the engineering session that owns parameter transactions,
		/// and the automation wrappers handed back to callers.
		/// </summary>
		private RenvonixSession session;

		/// <summary>
		/// May be null; read it only through getParameters.
		/// </summary>
		private com.fenvovio.jgl.Sequence parameters;

		public RenvonixParameters(RenvonixRoot root, RenvonixSession session, com.fenvovio.jgl.Sequence parameters)
		{
			this.root = root;
			this.session = session;
			this.parameters = parameters;
		}

		// IADParameters

		public virtual com.ms.com.IUnknown get_NewEnum()
		{
			return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(getAutoEnum());
		}

		public virtual global::System.Collections.IEnumerator GetEnumerator()
		{
			// Builds a snapshot list of wrappers in sequence order, so changes to the underlying
			// sequence after this call are not seen by the returned enumerator.
			global::System.Collections.ArrayList list = new global::System.Collections.ArrayList(getParameters().size());
			java.util.Enumeration e = getParameters().elements();
			while (e.hasMoreElements())
			{
				IParameter param = (IParameter)e.nextElement();
				list.Add((RenvonixParameter)session.getAutomationWrapper(param));
			}
			global::System.Collections.IEnumerator i = list.GetEnumerator();
			return i;
		}

		public virtual int get_Count()
		{
			return getParameters().size();
		}

		public virtual ValreVo.DIEnum get_Enum()
		{
			return getAutoEnum();
		}

		public virtual ValreVo.IADParameter Item( object vIndex)
		{
			// An invalid session yields null rather than an exception, unlike an out-of-range
			// index or an unknown name.
			if (!(session.isSessionValid()))
			{
				return null;
			}

			int i = -1;
			global::System.Type indexType = vIndex.GetType();
			switch (global::System.Type.GetTypeCode(indexType))
			{
				case global::System.TypeCode.Int16:
				
					// Int16 indexes are converted here; Int32 falls through to the check after the
					// switch, and any type other than Int16, Int32 or String is rejected by the
					// default case.
					i = (short) vIndex; 
					break;
				
				case global::System.TypeCode.Int32:

					break;

				case global::System.TypeCode.String:
				{
					string name = (string)vIndex;
					try
					{
						java.util.Enumeration e = getParameters().elements();
						while (e.hasMoreElements())
						{
							IParameter param = (IParameter)e.nextElement();
							// Names match by exact ordinal comparison, so a case difference is not
							// a match; the first matching parameter in sequence order wins.
							if (string.CompareOrdinal(name, param.getName()) == 0)
							{
								return (RenvonixParameter)session.getAutomationWrapper(param);
							}
						}
					}
					catch (global::System.Exception) 
					{
						// Any exception raised while walking the sequence is replaced by the same
						// custom exception used for a name that is not found.
						throw ExceptionMap.getSingleton().getCustomException(-2147220969);
					}
					throw ExceptionMap.getSingleton().getCustomException(-2147220969);
				}
				
				default:

					throw ExceptionMap.getSingleton().getCustomException(-2147220987);
			}

			if (global::System.Type.GetTypeCode(indexType) == global::System.TypeCode.Int32)
			{
				i = (int) vIndex; 
			}
			
			// Indexes are zero-based; with three parameters, 0 to 2 are accepted while -1 and 3
			// both throw.
			if ((i < 0) || (i >= getParameters().size()))
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220969);
			}
			
			try {
				IParameter param = (IParameter)getParameters().at(i);
				return (RenvonixParameter)session.getAutomationWrapper(param);
			}
			catch (global::System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			// Reached only when handleException returns without throwing.
			throw ExceptionMap.getSingleton().getCustomException(-2147220969);
		}

		public virtual ValreVo.IADParameter NewParameter( string name,
			ValreVo.ADParameterType type)
		{
			// Checked first so that the transaction opened below, and closed in the finally block,
			// belongs to this call.
			if (session.getEngineeringSession().getCurrentParameterTransaction() != null)
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220968);
			}
					
			// Validation order sets which exception a caller sees: an invalid name is reported
			// before a duplicate name, and both before an unsupported type.
			if (!(ParametricsHelper.isNameValid(name)))
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220973);
			}
							
			if (session.getEngineeringSession().findParameter(name) != null)		
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220974);
			}
		
			if (!(type.Equals(ValreVo.ADParameterType.DISTANCE) ||
				type.Equals(ValreVo.ADParameterType.ANGLE) ||
				type.Equals(ValreVo.ADParameterType.INTEGER) ||
				type.Equals(ValreVo.ADParameterType.SCALE)))
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220975);
			}			
									
			IParameter p = null;

			try 
			{
				// Every new parameter starts at zero, or zero degrees for an angle, inside its own
				// transaction.
				session.getEngineeringSession().openParameterTransaction();
	
				switch (type)
				{
					case ValreVo.ADParameterType.DISTANCE: 
						p = session.getEngineeringSession().newDistanceParameter(name, new java.lang.Double(0));
						break;
				
					case ValreVo.ADParameterType.ANGLE:
						p = session.getEngineeringSession().newAngleParameter(name, (com.renvonix.geometry.AngleUV.fromDegrees(0)));
						break;
				
					case ValreVo.ADParameterType.INTEGER:
						p = session.getEngineeringSession().newIntegerParameter(name, new java.lang.Integer(0));
						break;
				
					case ValreVo.ADParameterType.SCALE: 
						p = session.getEngineeringSession().newScaleParameter(name, new java.lang.Double(0));
						break;
				
					default:
						throw ExceptionMap.getSingleton().getCustomException(-2147220975);
				} 
			}
			catch (global::System.Exception e) 
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			finally
			{
				// Runs on success and on failure, so the transaction opened above is closed even
				// when creation throws.
				session.getEngineeringSession().closeParameterTransaction();
			}

			// p stays null if creation failed and handleException returned, in which case the
			// caller gets null.
			return (p != null) ? ((RenvonixParameter)session.getAutomationWrapper(p)) : null;
		}

		public virtual void OpenParameterTransaction()
		{
			// Only one parameter transaction may be open at a time; a second open throws.
			if (session.getEngineeringSession().getCurrentParameterTransaction() == null)
			{
				session.getEngineeringSession().openParameterTransaction();
			}
			else
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220968);
			}
		}
	
		public virtual void CancelParameterTransaction()
		{
			// Cancel and close both require an open transaction and throw the same custom
			// exception when none exists.
			if (session.getEngineeringSession().getCurrentParameterTransaction() != null)
			{
				session.getEngineeringSession().cancelParameterTransaction();
			}
			else
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220722);
			}
		}
		
		public virtual void CloseParameterTransaction()
		{
 			if (session.getEngineeringSession().getCurrentParameterTransaction() != null) 
			{
				session.getEngineeringSession().closeParameterTransaction();			
			}
			else 
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220722);
			}
		}

		private EnumVariant getAutoEnum()
		{
			// Wraps each parameter in sequence order into a fresh Array, so each call to
			// get_NewEnum or get_Enum gets its own EnumVariant.
			com.fenvovio.jgl.Array parameterWrappers = new com.fenvovio.jgl.Array();
			java.util.Enumeration e = getParameters().elements();
			while (e.hasMoreElements())
			{
				IParameter param = (IParameter)e.nextElement();
				parameterWrappers.add((RenvonixParameter)session.getAutomationWrapper(param));
			}
			return new EnumVariant(parameterWrappers);
		}
		
		private com.fenvovio.jgl.Sequence getParameters()
		{
			return (parameters != null) ? parameters : new com.fenvovio.jgl.Array();
		}
		private object _ncw_obj;

		public virtual object getNETCallableWrapper()
		{
			// Created lazily on first request and reused afterwards.
			if (_ncw_obj == null)
			{
				_ncw_obj = new RenvonixParameters_NCW(this);
			}
			return _ncw_obj;
		}
		int ValreVo.IADParameters.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADParameters.Enum { get { return get_Enum(); } }
	}
}
