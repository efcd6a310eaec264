/*
 * Exposes a sequence of design points to COM automation clients as a collection. It supports
 * lookup by index or exact name, a count, enumeration, and creation of new points. Lookups and
 * enumerations read the shared designPoints sequence and hand back the session's automation
 * wrapper for each point, not the raw point. Both creation methods open a parameter transaction on
 * the engineering session, build a geometry producer from an info holder, and commit through
 * newCurrentState; the finally block cancels the transaction if that commit was never reached.
 * Caught exceptions are wrapped as throwables and passed to the ExceptionMap singleton, after
 * which the method returns null.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.renvonix.design;
using com.renvonix.executive;
using com.renvonix.parametrics;
using com.fenvovio.jgl;
using com.renvonix.engineering;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	[JavaInterfaces("1;ValreVo/IADDesignPoints;")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ObnoFenPoints : ValreVo.IADDesignPoints
	{
		private RenvonixRoot root;

		private RenvonixSession session;

		/// <summary>
		/// Read afresh by each lookup and enumeration, so counts and lookups follow whatever the
		/// sequence holds at call time.
		/// </summary>
		private Sequence designPoints;

		private MeasurementParser distanceParser;

		[JavaFlags(0)]
		public ObnoFenPoints(RenvonixRoot root, RenvonixSession session, Sequence designPoints)
		{
			// Built before the other fields are set; the parser keeps only this reference and
			// reaches the session lazily in getFactory, so the order is harmless.
			this.distanceParser = new DistanceParser(this);
			this.root = root;
			this.session = session;
			this.designPoints = designPoints;
		}
		
		public virtual com.ms.com.IUnknown get_NewEnum()
		{
			// Queries the EnumVariant from getAutoEnum for IUnknown, giving COM clients the
			// standard _NewEnum iteration object.
			return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(this.getAutoEnum());
		}

		public virtual IEnumerator GetEnumerator()
		{
			// Builds a snapshot list of wrappers, so the returned enumerator is not affected by
			// later changes to designPoints. Unlike the other members, it does not check session
			// validity.
			ArrayList list = new ArrayList(this.designPoints.size());
			java.util.Enumeration enumeration = this.designPoints.elements();
			while (enumeration.hasMoreElements())
			{
				IDesignPoint target = (IDesignPoint)enumeration.nextElement();
				list.Add(this.session.getAutomationWrapper(target));
			}
			return list.GetEnumerator();
		}

		public virtual ValreVo.IADDesignPoint Item(object vIndex)
		{
			// Stays -1 until a numeric index is read. Short and int values are positions, strings
			// are names, and any other type raises a custom error. If the session is invalid, null
			// is returned.
			int pointIndex = -1;
			Type type = vIndex.GetType();
			if (this.session.isSessionValid())
			{
				switch (Type.GetTypeCode(type))
				{
					case TypeCode.Int16:
						// Unboxes as short and widens to int; a boxed short cannot be unboxed
						// directly as int.
						pointIndex = (short) vIndex;
						break;
					case TypeCode.Int32:
						pointIndex = (int) vIndex;
						break;
					case TypeCode.String:
						string pointName = (string)vIndex;
						try
						{
							java.util.Enumeration enumeration = this.designPoints.elements();
							while (enumeration.hasMoreElements())
							{
								IDesignPoint target = (IDesignPoint)enumeration.nextElement();
								// Ordinal comparison is case-sensitive, so "Point1" does not match
								// "point1". With duplicate names, the first point in sequence
								// order wins.
								int comparison = string.CompareOrdinal(pointName, target.getName());
								if (comparison == 0)
								{
									return (ObnoFenPoint)this.session.getAutomationWrapper(target);
								}
							}
						}
						catch (System.Exception exception)
						{
							java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
							ExceptionMap.getSingleton().handleException(throwable);
						}
						// An unknown name yields null rather than an error, unlike an out-of-range
						// numeric index.
						return null;
					default:
						throw ExceptionMap.getSingleton().getCustomException(-2147220987);
				}
				// Indices are zero-based: with three points, 0 to 2 succeed, while 3 or -1 raise
				// the custom error.
				if ((pointIndex < 0) || (pointIndex >= this.designPoints.size()))
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220986);
				}
				try
				{
					IDesignPoint target = (IDesignPoint)this.designPoints.at(pointIndex);
					return (ObnoFenPoint)this.session.getAutomationWrapper(target);
				}
				catch (System.Exception exception2)
				{
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception2);
					ExceptionMap.getSingleton().handleException(throwable);
				}
			}
			// Reached when the session is invalid or when fetching the wrapper failed and the
			// handler returned.
			return null;
		}

		public virtual int get_Count()
		{
			if (this.session.isSessionValid())
			{
				return this.designPoints.size();
			}
			// -1 marks an invalid session, distinct from 0 for an empty collection.
			return -1;
		}

		public virtual ValreVo.DIEnum get_Enum()
		{
			return this.getAutoEnum();
		}

		public virtual ValreVo.IADDesignSession get_Session()
		{
			if (this.session.isSessionValid())
			{
				return (ValreVo.IADDesignSession)(object)this.session;
			}
			return null;
		}

		public virtual ValreVo.IADDesignPoint CreatePoint(double xCoord, double yCoord, double zCoord, String name)
		{
			IDoubleParameter[] dps = null;
			IDoubleParameter dp1 = null;
			IDoubleParameter dp2 = null;
			IDoubleParameter dp3 = null;
			IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
			IParameterTransaction transaction = designSession.openParameterTransaction();
			// A null or empty name is replaced by an indexed new state name built from the
			// localized base string.
			if (name == null || name.Equals(""))
			{
				designSession = (IDesignSession)this.session.getEngineeringSession();
				name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_POINT"));
			}
			try
			{
				java.lang.Double value2 = null;
				GeometryInfoHolder enteredState = new NullPointInfoHolder();
				// With a multiplier of 1.0, coordinates pass through unchanged: x = 2.5 gives a
				// parameter value of 2.5.
				double usermultiplier = 1.0;
				// Each coordinate parameter is created at 0.0 and then set to its value through
				// the session.
				dp1 = designSession.newDoubleParameter(null, new java.lang.Double(0.0));
				value2 = new java.lang.Double(xCoord / usermultiplier);
                designSession.setParameterValue(dp1, value2);
				dp2 = designSession.newDoubleParameter(null, new java.lang.Double(0.0));
				value2 = new java.lang.Double(yCoord / usermultiplier);
                designSession.setParameterValue(dp2, value2);
				dp3 = designSession.newDoubleParameter(null, new java.lang.Double(0.0));
				value2 = new java.lang.Double(zCoord / usermultiplier);
                designSession.setParameterValue(dp3, value2);
				// The parameter order x, y, z is what DirectEntryPointInfoHolder receives.
				dps = new IDoubleParameter[] { dp1, dp2, dp3 };
				enteredState = new DirectEntryPointInfoHolder(dps);
				IGeometryProducer producer = designSession.getGeometryProducer(enteredState);
				IDesignGeometryOperation operation = designSession.getOperationFactory().newDesignGeometryOperation(null, producer);
				operation.setGeometryName(name);
				((IDesignSessionReplicated)this.session.getEngineeringSession()).newCurrentState(transaction, operation, name);
				IDesignPoint point = (IDesignPoint)operation.getGeometry();
				// Clearing the reference after newCurrentState marks the transaction as handed
				// off, so the finally block will not cancel it.
				transaction = null;
				if (point != null)
				{
					return (ObnoFenPoint)this.session.getAutomationWrapper(point);
				}
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(throwable);
			}
			finally
			{
				// Runs only when a failure happened before the hand-off; an open transaction is
				// cancelled so the session is not left mid-transaction.
				if (transaction != null)
				{
					if (transaction.isOpen())
					{
                        this.session.getEngineeringSession().cancelParameterTransaction();
					}
					transaction = null;
				}
			}
			// Returned when the created geometry was null or an exception was handled.
			return null;
		}

		public virtual ValreVo.IADDesignPoint CreatePointFromCircularEdge(ValreVo.IADOccurrence occurrence, ValreVo.IADEdge edge, String name)
		{
			IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
			IParameterTransaction transaction = designSession.openParameterTransaction();
			IMember owningMember = null;
			object changeToken = null;
			if (name == null || name.Equals(""))
			{
				designSession = (IDesignSession)this.session.getEngineeringSession();
				name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_POINT"));
			}
			if (occurrence != null)
			{
				// Without an occurrence the owning member stays null, and the edge is used with no
				// member context.
				owningMember = ((RenvonixOccurrence)occurrence).getMember();
			}
			// The edge must be both valid and circular; otherwise the transaction is cancelled and
			// a custom error is thrown.
			if (((RenvonixEdge)edge).isObjectValid() && ((RenvonixEdge)edge).getEdge().isCircular())
			{
				try
				{
					// The token from startChanging is released in the finally block on every path,
					// including the successful return.
					changeToken = ((ObnoFenSession)this.session).startChanging();
					GeometryInfoHolder enteredState = new NullPointInfoHolder();
					// The producer is built from the centre of the circular edge, taken with the
					// owning member.
					enteredState = new CenterPointInfoHolder(owningMember, ((RenvonixEdge)edge).getEdge());
					IGeometryProducer producer = designSession.getGeometryProducer(enteredState);
					IDesignGeometryOperation operation = designSession.getOperationFactory().newDesignGeometryOperation(null, producer);
					operation.setGeometryName(name);
					((IDesignSessionReplicated)this.session.getEngineeringSession()).newCurrentState(transaction, operation, name);
					IDesignPoint point = (IDesignPoint)operation.getGeometry();
					transaction = null;
					if (point != null)
					{
						return (ObnoFenPoint)this.session.getAutomationWrapper(point);
					}
				}
				catch (System.Exception exception)
				{
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					ExceptionMap.getSingleton().handleException(throwable);
				}
				finally
				{
					((ObnoFenSession)this.session).stopChanging(changeToken);
					if (transaction != null)
					{
						if (transaction.isOpen())
						{
                            this.session.getEngineeringSession().cancelParameterTransaction();
						}
						transaction = null;
					}
				}
			}
			else
			{
				// This path builds no geometry, so the transaction opened at entry must be
				// cancelled before throwing.
				if (transaction.isOpen())
				{
                    this.session.getEngineeringSession().cancelParameterTransaction();
				}
				throw ExceptionMap.getSingleton().getCustomException(-2147220960);
			}
			return null;
		}
		
		/// <summary>
		/// Wraps each point the same way GetEnumerator does, but in a jgl Array for EnumVariant.
		/// Returns null if wrapping fails and the handler returns.
		/// </summary>
		private EnumVariant getAutoEnum()
		{
			try
			{
				com.fenvovio.jgl.Array wrappers = new com.fenvovio.jgl.Array();
				java.util.Enumeration enumeration = this.designPoints.elements();
				while (enumeration.hasMoreElements())
				{
					IDesignPoint target = (IDesignPoint)enumeration.nextElement();
					wrappers.add(this.session.getAutomationWrapper(target));
				}
				return new EnumVariant(wrappers);
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(throwable);
			}
			return null;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		[JavaFlags(32), InnerAttribute]
		public class DistanceParser : MeasurementParser
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private ObnoFenPoints owner;

			public override MeasurementFactory getFactory()
			{
				// The distance factory is looked up through the owner's session on every call, so
				// it follows the current engineering workspace.
				return this.owner.session.getEngineeringSession().getEngineeringWorkspace().getDistanceFactory();
			}

			public DistanceParser(ObnoFenPoints owner)
			{
				this.owner = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// The explicit interface properties forward to the get_ methods, so COM property reads go
		/// through the same session checks.
		/// </summary>
		int ValreVo.IADDesignPoints.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADDesignPoints.Enum { get { return get_Enum(); } }
		ValreVo.IADDesignSession ValreVo.IADDesignPoints.Session { get { return get_Session(); } }
	}
}
