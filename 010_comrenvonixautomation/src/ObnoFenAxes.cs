/*
 * Exposes a sequence of design axes as a COM-visible automation collection, with enumeration,
 * lookup by position or by name, a count, and three factory methods that build a new axis from two
 * points, from a cylindrical face, or from two planes. Every axis handed out first passes through
 * the session's getAutomationWrapper, so callers receive wrapper objects rather than raw
 * IDesignAxis instances. The three create methods follow the same sequence: take the session's
 * change lock with startChanging, open a parameter transaction, build a geometry info holder, let
 * a geometry producer compute an AxisXYZ, and, if it is valid, commit it through newCurrentState
 * as a named design geometry operation. Their finally blocks release the lock and cancel the
 * transaction if it is still held and open. Caught exceptions are wrapped and passed to the
 * ExceptionMap singleton.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using com.renvonix.net;
using com.renvonix.topology;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.engineering;
using com.ms.vjsharp.lang;
using ValreVo;

using java.lang;
using java.util;


namespace com.renvonix.automation
{

/*******************************************************************************
	ObnoFenAxes Class - Coordinates access to design axes collections.
	
*******************************************************************************/
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ObnoFenAxes: IADDesignAxes
	{
/******* Data Members *********************************************************/

        private RenvonixRoot root; 
        private RenvonixSession session;
        /// <summary>
        /// Held by reference rather than copied, so Count, Item and the enumerators see the
        /// sequence's contents as they are at the time of each call.
        /// </summary>
        private com.fenvovio.jgl.Sequence designAxes;
        /// <summary>
        /// Zero means no error for the local error codes in this class; a nonzero code is passed to
        /// getCustomException.
        /// </summary>
        private int SUCCESS = 0;

/******* Constructors *********************************************************/

		public ObnoFenAxes(RenvonixRoot root, RenvonixSession session, com.fenvovio.jgl.Sequence designAxes)
		{
            this.root = root;
            this.session = session;
            this.designAxes = designAxes;
		}

/****** IEnumerable Interface *****************************************************/
		public com.ms.com.IUnknown get_NewEnum() 
		{
			// The EnumVariant from getAutoEnum is cast through System.Object so it can be returned
			// as IUnknown; if getAutoEnum returned null after an error, null is returned.
			return (com.ms.com.IUnknown)(System.Object)this.getAutoEnum();
		}

		public IEnumerator GetEnumerator() 
		{
			// Copies wrappers into a new list sized to the current count, so the returned
			// enumerator is not affected by later changes to designAxes.
			ArrayList designAxesList = new ArrayList( designAxes.size() );
			java.util.Enumeration axisEnum = designAxes.elements();
			while (axisEnum.hasMoreElements() )
			{
				// Assumes every element is an IDesignAxis; unlike getAutoEnum, this method has no
				// catch, so a failing cast or wrapper call propagates to the caller.
				IDesignAxis axis = (IDesignAxis)axisEnum.nextElement();
				designAxesList.Add( session.getAutomationWrapper(axis) );
			} 
			return designAxesList.GetEnumerator();
		}

/******* IADDesignAxes Interface **********************************************/

		public IADDesignAxis Item(System.Object vIndex)
		{
			// Stays -1 only until a case assigns it; an Int32 argument is unboxed after the
			// switch.
			int index = -1;
			// vIndex must be non-null, because GetType is called on it before any check.
			Type type = vIndex.GetType();
			// With an invalid session nothing is looked up and the method falls through to return
			// null.
			if ( session.isSessionValid() )
			{
				switch (System.Type.GetTypeCode(type))
				{
					case TypeCode.Int16:
						index = (short) vIndex;
						break;
					// Int32 leaves the switch here so that it shares the range check and lookup
					// with Int16 below.
					case TypeCode.Int32:
						break;
					case TypeCode.String:
						// A linear scan compares the name with each axis name and returns the
						// first exact match; if no axis matches, the method returns null rather
						// than throwing.
						String axisName = (String)vIndex;
						try
						{
                            java.util.Enumeration axisEnum = designAxes.elements();
                            while (axisEnum.hasMoreElements() )
                                {
                                    IDesignAxis designAxis = (IDesignAxis)axisEnum.nextElement();
                                    int foundIt = StringImpl.compareTo(axisName,designAxis.getName());
                                    if (foundIt == 0)
                                    {
                                        // found it; return the wrapper
                                        return (ObnoFenAxis)session.getAutomationWrapper(designAxis); 
                                    }
                                }
						}
						catch (System.Exception exception)
						{
							// Errors during the scan go to ExceptionMap; if handleException
							// returns, the method returns null.
							Throwable wrapped = ThrowableWrapper.wrapThrowable(exception);
							ExceptionMap.getSingleton().handleException(wrapped);
						}
						return null;
					default:
						// Any other argument type, such as Double or Int64, is rejected with a
						// custom exception.
						throw ExceptionMap.getSingleton().getCustomException(-2147220987);
				}
				// If we are sent an Int32 we get here
				if (System.Type.GetTypeCode(type).Equals(System.TypeCode.Int32))
				{
				    index = (int) vIndex;
				}


				// If the index value we are given is not in range either -throw an error
				if ((index < 0) || (index >= designAxes.size()))
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220986);
				}
				try
				{
                    IDesignAxis axis = (IDesignAxis)designAxes.at(index);
					return (ObnoFenAxis)session.getAutomationWrapper(axis);
				}
				catch (System.Exception exception)
				{
					Throwable wrapped = ThrowableWrapper.wrapThrowable(exception);
					ExceptionMap.getSingleton().handleException(wrapped);
				}
			}
			return null;
		}

		public int get_Count() 
		{
			// Returns -1 only when the collection was built with a null sequence; an empty
			// sequence gives 0.
			if ( designAxes != null)
			{
				return designAxes.size();
			}

			return -1;
		}

		public DIEnum get_Enum() 
		{
			return this.getAutoEnum();
		}

		public IADDesignSession get_Session() 
		{
			// Returns the session object itself, cast to the automation interface, or null when
			// the session is no longer valid.
			if ( session.isSessionValid() )
			{
				return (IADDesignSession)session;
			}

			return null;
		}

        /// <summary>
        /// Each point may be an ObnoFenPoint or a RenvonixVertex; an occurrence, when given,
        /// supplies the member that the point is taken relative to.
        /// </summary>
        public IADDesignAxis CreateBy2Points(IADOccurrence occurrence1, Object pnt1, IADOccurrence occurrence2, Object pnt2, String name) 
        {
            IDesignAxis designAxis = null;
            int pointError = SUCCESS;
            Object lockToken = null;
            com.renvonix.parametrics.IParameterTransaction pt = null;

	        try
		    {       
			    if ( session.isSessionValid() )
			    {
                    // Both points are required; a missing point records an error code, and that
                    // error is thrown after the branch below.
                    if (pnt1 == null || pnt2 == null)
                        {
                            pointError = -2147220930;
                        }

                    if(pointError == SUCCESS)
                        {
                            // getRemotePoint returns null for unsupported or invalid point
                            // objects, and these nulls are passed unchanged to
                            // TwoPointAxisInfoHolder; nothing here rejects them.
                            IRemote point1 = getRemotePoint(pnt1);
                            IRemote point2 = getRemotePoint(pnt2);

                            IMember axisOccurrence1 = null;
			                IMember axisOccurrence2 = null;

                            // If the session is invalid or a point is missing, lockToken stays
                            // null, and that null is what stopChanging receives in the finally
                            // block.
                            lockToken = ((ObnoFenSession)session).startChanging();
                            if (occurrence1 != null)
                            {
                                    axisOccurrence1 = ((RenvonixOccurrence)occurrence1).getMember();
                            }
                            if (occurrence2 != null)
                            {
                                    axisOccurrence2 = ((RenvonixOccurrence)occurrence2).getMember();
                            }
                            // An empty or null name is replaced by an indexed new state name built
                            // from the localized SERVER_AXIS string.
                            if (name == null || String.Equals(name, "") || name == "")
                            {
                                IDesignSession designSession = (IDesignSession)session.getEngineeringSession();
                                name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_AXIS"));
                            }

                            IDesignSession designSession2 = ((IDesignSession)session.getEngineeringSession());
                            pt = designSession2.openParameterTransaction();
      				        // The null holder is replaced at once; only the two-point holder is
      				        // used.
      				        GeometryInfoHolder method = new NullGeometryInfoHolder();
                            method = new TwoPointAxisInfoHolder(axisOccurrence1,point1,axisOccurrence2,point2);

                            // If canCommit fails, or the computed axis is null or invalid, no
                            // operation is created and designAxis stays null, so the caller gets
                            // null without an exception.
                            if ( method.canCommit() )
                            {
			                    IGeometryProducer producer = designSession2.getGeometryProducer(method);
			                    AxisXYZ sval = (AxisXYZ)producer.calculateValidGeometry();
			                    if ( (sval != null) && sval.isValid() )
			                    {
				                    IDesignGeometryOperation operation = designSession2.getOperationFactory().newDesignGeometryOperation(null,producer);
				                    operation.setGeometryName(name);

				                    ((IDesignSession)session.getEngineeringSession()).newCurrentState(pt, operation, name);
				                    designAxis = (IDesignAxis)operation.getGeometry();
			                    }
		                    }
			                // pt is cleared on every path through this branch, so the cancel in
			                // the finally block runs only when an exception interrupted the work
			                // after the transaction was opened.
			                pt = null;
                        }
                    else
                        {
                            // Thrown inside the try, so it is caught below and routed through
                            // ExceptionMap rather than reaching the caller directly.
                            throw ExceptionMap.getSingleton().getCustomException(pointError);
                        }
				    // An invalid session skips all of this and falls through to the null return at
				    // the end.
				    return designAxis == null ? null : (ObnoFenAxis)this.session.getAutomationWrapper(designAxis);
			    }
		    }
		    catch (System.Exception exception)
		    {
			    Throwable wrapped = ThrowableWrapper.wrapThrowable(exception);
			    ExceptionMap.getSingleton().handleException(wrapped);
		    }
		    finally
		    {
			    ((ObnoFenSession)session).stopChanging(lockToken);
                // Cancellation goes through the engineering session, not through pt itself, and
                // happens only while the transaction is still open.
                if (pt != null)
			    {
				    if ( pt.isOpen() )
					    {
                        session.getEngineeringSession().cancelParameterTransaction();
					    }
				    pt = null;
			    }
		    }
			return null;
        }    

        public IADDesignAxis CreateFromCylindricalFace(IADOccurrence occurrence, IADFace face, String name) 
        {
		    // Requires a valid RenvonixFace whose underlying face has a symmetry axis; any other
		    // input throws the custom exception in the else branch, outside the try, so it reaches
		    // the caller without passing through ExceptionMap.
		    if ( face is RenvonixFace 
				&& isObjectValid(face) 
				&& (((RenvonixFace)face).getFace().hasSymmetryAxis()))
			    {
                    // The default name is resolved before the lock is taken.
                    if (name == null || String.Equals(name, "") || name== "")
                    {
                        IDesignSession designSession = (IDesignSession)session.getEngineeringSession();
                        name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_AXIS"));
                    }

                    IDesignSession designSession2 = ((IDesignSession)session.getEngineeringSession());
                    GeometryInfoHolder method = new NullGeometryInfoHolder();
				    com.renvonix.parametrics.IParameterTransaction pt = null;
				    IMember axisOccurrence = null;
				    IDesignAxis designAxis = null;
				    Object lockToken = null;
				    try
				    {
					    lockToken = ((ObnoFenSession)session).startChanging();
					    pt = designSession2.openParameterTransaction();
					    if (occurrence != null)
					    {
						    axisOccurrence = ((RenvonixOccurrence)occurrence).getMember();
					    }

                        // The face's own symmetry axis defines the new axis; the occurrence
                        // member, if given, is passed along with it.
                        method = new RevolvedFaceAxisInfoHolder(axisOccurrence, ((RenvonixFace)face).getFace());
					    if ( method.canCommit() )
					    {
						    IGeometryProducer producer = designSession2.getGeometryProducer(method);
						    AxisXYZ sval = (AxisXYZ)producer.calculateValidGeometry();
						    if ((sval != null) && sval.isValid() )
						    {
							    IDesignGeometryOperation operation = designSession2.getOperationFactory().newDesignGeometryOperation(null,producer);
							    operation.setGeometryName(name);

							    ((IDesignSession)session.getEngineeringSession()).newCurrentState(pt, operation, name);
							    designAxis = (IDesignAxis)operation.getGeometry();
						    } 
						    else 
						    {
							    // Unlike CreateBy2Points, an invalid computed axis raises an error
							    // here; it is caught below.
							    throw ExceptionMap.getSingleton().getCustomException(-2147220966); 
						    }
					    }
					    pt = null;
				    }
				    catch (System.Exception exception)
				    {
					    Throwable wrapped = ThrowableWrapper.wrapThrowable(exception);
					    ExceptionMap.getSingleton().handleException(wrapped);
				    }
                    finally
				    {
					    ((ObnoFenSession)session).stopChanging(lockToken);
					    if ( pt != null)
					    {
						    if ( pt.isOpen() )
						    {
                            session.getEngineeringSession().cancelParameterTransaction();
						    }
						    pt = null;
					    }
				    }
				// Null when canCommit failed or the exception handler returned; otherwise the
				// wrapper for the new axis.
				return designAxis == null ? null : (ObnoFenAxis)this.session.getAutomationWrapper(designAxis);
                }
			else
			    {
				  throw ExceptionMap.getSingleton().getCustomException(-2147220961); 
			    }
        }

        /// <summary>
        /// Each plane may be an ObnoFenPlane or a RenvonixFace; a face must have a normal plane
        /// before it can be used.
        /// </summary>
        public IADDesignAxis CreateBy2Planes(IADOccurrence occurrence1, Object plane1, IADOccurrence occurrence2, Object plane2, String name) 
        {
            // The session and the default name are resolved before the try, so failures here are
            // not handled by the catch below.
            IDesignSession designSession = (IDesignSession)session.getEngineeringSession();

            if (name == null || String.Equals(name, "") || name == "")
            {
                name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_AXIS"));
            }

            IMember axisOccurrence1 = null;
            IMember axisOccurrence2 = null;
            com.renvonix.parametrics.IParameterTransaction pt = null;
            IDesignAxis designAxis = null;
            IRemote planeRemote1 = null;
            IRemote planeRemote2 = null;
            // Holds the first error found; each later stage runs only while it is still 0, so the
            // first failure decides the code that is thrown.
            int axisError = 0;
            Object lockToken = null;

            try
            {
                lockToken = ((ObnoFenSession)session).startChanging();
                pt = designSession.openParameterTransaction();

                // A plane that is neither a RenvonixFace nor a ObnoFenPlane fails here,
                // because isObjectValid returns false for any other type. Both inputs are checked
                // before either is resolved.
                if (plane1 == null || !isObjectValid(plane1) || plane2 == null || !isObjectValid(plane2))
                    {
                    axisError = -2147220962;
                    }

                if (axisError == 0)
                    {
                    // An ObnoFenPlane that reports invalid here falls to the final else and gets
                    // the same code as an unsupported type.
                    if (plane1 is ObnoFenPlane && ((ObnoFenPlane)plane1).isObjectValid())
                    {
                        planeRemote1 = ((ObnoFenPlane)plane1).get_Plane();
                    }
                    else if (plane1 is RenvonixFace)
                    {
                        planeRemote1 = ((RenvonixFace)plane1).getFace();
                        // A face without a normal plane has its own error code, separate from the
                        // one for an unsupported type.
                        if (!((IFace)planeRemote1).hasNormalPlane())
                        {
                            axisError = -2147220959;
                        }
                    }
                    else
                    {
                        axisError = -2147220962;
                    }

                    if (axisError == 0)
                    {
                        // The validity of plane2 relies on the earlier isObjectValid check, so it
                        // is not re-checked here.
                        if (plane2 is ObnoFenPlane)
                            {
                            planeRemote2 = ((ObnoFenPlane)plane2).get_Plane();
                            }
                        else if (plane2 is RenvonixFace)
                            {
                            planeRemote2 = ((RenvonixFace)plane2).getFace();
                            if(!((IFace)planeRemote2).hasNormalPlane())
                                {
                                axisError = -2147220959;
                                }
                            }
                        else
                            {
                            axisError = -2147220962;
                            }

                        if (axisError == 0)
                            {
                            if (occurrence1 != null)
                            {
                                axisOccurrence1 = ((RenvonixOccurrence)occurrence1).getMember();
                            }
                            if (occurrence2 != null)
                            {
                                axisOccurrence2 = ((RenvonixOccurrence)occurrence2).getMember();
                            }

                            GeometryInfoHolder method = new NullGeometryInfoHolder(); 
                            method = new TwoPlaneAxisInfoHolder(axisOccurrence1, planeRemote1, axisOccurrence2, planeRemote2);

                            // If canCommit is false, no axis is built and no error is raised; the
                            // method then returns null.
                            if (method.canCommit())
                                {
                                IGeometryProducer producer = designSession.getGeometryProducer(method);
                                AxisXYZ sval = (AxisXYZ)producer.calculateValidGeometry();
                                if (sval != null && sval.isValid())
                                    {
                                    IDesignGeometryOperation operation = designSession.getOperationFactory().newDesignGeometryOperation(null, producer);
                                    operation.setGeometryName(name);

                                    ((IDesignSession)session.getEngineeringSession()).newCurrentState(pt, operation, name);

                                    designAxis = (IDesignAxis)operation.getGeometry();
                                    }
                                else
                                    {
                                        throw ExceptionMap.getSingleton().getCustomException(-2147220966); 
                                    }
                                }
                            pt = null;
                            }
                        }
                    }

                    // Any recorded error is thrown inside the try, so it reaches ExceptionMap
                    // through the catch below.
                    if (axisError != 0)
                        {
                        throw ExceptionMap.getSingleton().getCustomException(axisError);
                        }
            }
            catch (System.Exception exception)
            {
                Throwable wrapped = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(wrapped);
            }
            finally
            {
                ((ObnoFenSession)session).stopChanging(lockToken);
                if (pt != null)
                {
                    if (pt.isOpen())
                    {
                        session.getEngineeringSession().cancelParameterTransaction();
                    }
                    pt = null;
                }
            }
            return designAxis == null ? null : (ObnoFenAxis)this.session.getAutomationWrapper(designAxis);
        }

        private IRemote getRemotePoint(object pnt)
        {
	        IRemote remote = null;
	        // Resolution order: a valid ObnoFenPoint yields its point, a RenvonixVertex yields its
	        // source as an IVertex, and anything else, including an invalid ObnoFenPoint, yields
	        // null.
	        if ( pnt is ObnoFenPoint )
	        {
		        if (((ObnoFenPoint)pnt).isObjectValid())
		        {
			        remote = ((ObnoFenPoint)pnt).get_Point();
		        }
	        } 
	        else if (pnt is RenvonixVertex)
	        {
                remote = (IVertex)((RenvonixVertex)pnt).getSource();
	        }
	        else
	        {
		        remote = null;
	        }
	        return remote;
        }

        private bool isObjectValid(Object automationObject)
        {
	        // Only RenvonixFace and ObnoFenPlane are recognized; every other type, and null,
	        // returns false.
	        if (automationObject is RenvonixFace)
		    {
		        return ((RenvonixFace)automationObject).isObjectValid(); 
		    }
	        else if (automationObject is ObnoFenPlane)
		    {
		        return ((ObnoFenPlane)automationObject).isObjectValid(); 
		    }
		    return false;
        }
	
        private EnumVariant getAutoEnum()
        {
            try
            {
                // Builds a fresh array of wrappers for the COM enumerator, so the returned
                // enumerator reflects the axes present at this call.
                com.fenvovio.jgl.Array newDesignAxesArray = new com.fenvovio.jgl.Array();
                java.util.Enumeration axisEnum = designAxes.elements();
                while (axisEnum.hasMoreElements())
                {
                    IDesignAxis axis = (IDesignAxis)axisEnum.nextElement();
                    newDesignAxesArray.add(session.getAutomationWrapper(axis));
                }

                return new EnumVariant(newDesignAxesArray);
            }
            catch (System.Exception exception)
            {
                Throwable wrapped = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(wrapped);
            }
            // Reached only after an exception has been handled; callers of get_Enum and
            // get_NewEnum then receive null.
            return null;
        }
		/// <summary>
		/// The explicit interface properties forward to the get_ methods, so property access
		/// through the interface and the method-style accessors share the same logic.
		/// </summary>
		int ValreVo.IADDesignAxes.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADDesignAxes.Enum { get { return get_Enum(); } }
		ValreVo.IADDesignSession ValreVo.IADDesignAxes.Session { get { return get_Session(); } }
    }
}
