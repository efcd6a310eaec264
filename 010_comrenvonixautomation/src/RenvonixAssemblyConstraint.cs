/*
 * Wraps one design mating as an automation assembly constraint, holding the root, the owning
 * assembly session and the mating. Every accessor first asks the session whether this wrapper is
 * still valid, and returns null or false when it is not. The mate operation fetched from the
 * mating decides the constraint type, the two participant proxies and the first parameter.
 * Suppression changes go through the session's design session. The explicit interface properties
 * at the end forward to the get_ and set_ methods.
 */
using System;
using System.Runtime.InteropServices;

using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using ValreVo;
using com.fenvovio.jgl;
using java.lang;


namespace com.renvonix.automation
{
	/// <summary>
	/// Exposed to COM with no class interface, so COM clients reach it only through the interfaces
	/// it implements, such as IADAssemblyConstraint.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class RenvonixAssemblyConstraint : IADAssemblyConstraint, IAdapter, com.ms.com.IUnknown
	{
		[JavaFlags(4)]
		public RenvonixRoot root = null;

		[JavaFlags(4)]
		public RenvonixAssemblySession session = null;
        /// <summary>
        /// The wrapped mating. The accessors cast it to IMating, ISuppressible and INameProducer,
        /// so the object passed in must implement those interfaces for them to succeed.
        /// </summary>
        [JavaFlags(4)]
        public IDesignMating dsnMating = null;
		
		/// <summary>
		/// Stores the three references as given, with no null checks.
		/// </summary>
		public RenvonixAssemblyConstraint(RenvonixRoot root, RenvonixAssemblySession aSession, IDesignMating dsnMating)
		{
			this.root = root;
			this.session = aSession;
			this.dsnMating = dsnMating;
		}

		/// <summary>
		/// Returns the assembly-constraint object type without checking validity.
		/// </summary>
		public virtual ADObjectType get_Type()
		{
			ADObjectType rc = ADObjectType.adObjTypeAssemblyConstraint;

			return rc;
		}

		/// <summary>
		/// Tests the mate operation's runtime interface in a fixed order, and the first match wins.
		/// An operation implementing several of these interfaces is classified by the earliest
		/// test. A null operation, which getOperation returns for an invalid wrapper, matches none
		/// and yields adUnknownConstraint.
		/// </summary>
		public virtual ADAssemblyConstraintType get_ConstraintType()
		{
			bool preferAlignment = true;
			IMateOperation mateOperation = this.getOperation();
					
			if (mateOperation is IConcentricMateOperation)
			{
				return ADAssemblyConstraintType.adConcentric;
			}
			else if (mateOperation is ICoincidentMateOperation)
			{
				ICoincidentMateOperation coincidentMateOp = (ICoincidentMateOperation) mateOperation;
				if (coincidentMateOp.getAligned() == preferAlignment)
				{
					return ADAssemblyConstraintType.adConcentric;
				}
				else
				{
					return ADAssemblyConstraintType.adCoincident;
				}
			}
			else if (mateOperation is IDistanceMateOperation)
			{
				IDistanceMateOperation distanceMateOp = (IDistanceMateOperation) mateOperation;
				if (distanceMateOp.getAligned() == preferAlignment)
				{
					return ADAssemblyConstraintType.adConcentric;
				}
				else
				{
					return ADAssemblyConstraintType.adCoincident;
				}
			}
			else if (mateOperation is IParallelMateOperation)
			{
				return ADAssemblyConstraintType.adParallel;
			}
			else if (mateOperation is IAngleMateOperation)
			{
				return ADAssemblyConstraintType.adAngle;
			}
			else if (mateOperation is ITangentMateOperation)
			{
				ITangentMateOperation tangentMateOperation = (ITangentMateOperation) mateOperation;
				// A tangent flag of 0 maps to exterior tangency; any other value, such as 1, maps
				// to interior.
				if (tangentMateOperation.getTangentFlag() == 0)
				{
					return ADAssemblyConstraintType.adTangentExterior;
				}
				else
				{
					return ADAssemblyConstraintType.adTangentInterior;
				}
			}
			else
			{
				return ADAssemblyConstraintType.adUnknownConstraint;
			}
		}

		/// <summary>
		/// Returns null when the wrapper is invalid. Otherwise it returns a collector holding the
		/// first member's target proxy followed by the second's. If a fetch throws, the exception
		/// goes to the shared exception map; if the handler returns, the collector is still
		/// returned, possibly holding one proxy or none.
		/// </summary>
		public virtual IObjectCollector get_Participants()
		{
			IObjectCollector rc = null;

			if (this.isObjectValid())
			{
				IMateOperation mateOp = (IMateOperation) ((IMating) this.dsnMating).getOperation();
				ObjectCollector collector = new ObjectCollector();
				try
				{
					object oTarget1 = mateOp.getFirstTarget(false);
					IMember member1 = mateOp.getFirstMember();
					object oTarget2 = mateOp.getSecondTarget(false);
					IMember member2 = mateOp.getSecondMember();

					// The session builds each proxy from a member paired with its target.
					IADTargetProxy proxy1 = this.session.getRenvonixTargetProxy(member1, oTarget1);
					collector.Add(proxy1);
					IADTargetProxy proxy2 = this.session.getRenvonixTargetProxy(member2, oTarget2);
					collector.Add(proxy2);
				}
				catch(System.Exception ex)
				{
					Throwable jex;
					ExceptionMap.getSingleton().handleException(jex = ThrowableWrapper.wrapThrowable(ex));
				}
				
				rc = collector;
			}

			return rc;
		}

		/// <summary>
		/// Reports false rather than failing when the wrapper is no longer valid.
		/// </summary>
		public virtual bool get_IsSuppressed()
		{
			bool rc = false;

			if (this.isObjectValid())
			{
				rc = ((ISuppressible) this.dsnMating).isSuppressed();
			}

			return rc;
		}
	
		/// <summary>
		/// Does nothing when the wrapper is invalid or when the session's engineering session is
		/// not a design session. Otherwise the mating is reached back through the operation and
		/// passed to suppressObjects, as the only element of a sequence, with the requested flag.
		/// </summary>
		public virtual void set_IsSuppressed(bool pIsSuppressed)
		{
			if (this.isObjectValid())
			{
				IMateOperation aOperation = this.getOperation();

				// get engineering session
				IEngineeringSession aEngSession = this.session.getEngineeringSession();
				if (aEngSession is IDesignSession)
				{
					// set up the list of objects
					Sequence aList = new com.fenvovio.jgl.Array();
					IDesignSession aDesignSession = (IDesignSession)aEngSession;
					IDesignAssemblyOperation operation = aOperation;
					ISuppressible mpISuppressible = (IDesignMating)operation.getMating();

					// add the mating
					aList.add(mpISuppressible);

					// call functions to do that
					aDesignSession.suppressObjects(aList, pIsSuppressed);
				}
			}

			return;
		}

		/// <summary>
		/// Gives the same result as getText: the mating's name, or null when invalid.
		/// </summary>
		public virtual string get_Name()
		{
			string rc = null;

			if (this.isObjectValid())
			{
				rc = (this.dsnMating != null) ? ((INameProducer) this.dsnMating).getName() : null;
			}

			return rc;
		}

		public virtual bool get_HasError()
		{
			bool rc = false;

			if (this.isObjectValid())
			{
				rc = ((IMating) this.dsnMating).hasErrors();
			}

			return rc;
		}

		/// <summary>
		/// Returns the mating even when the wrapper is no longer valid.
		/// </summary>
		public virtual object getSource()
		{
			return this.dsnMating;
		}

		public virtual string getText()
		{
			string rc = null;

			if (this.isObjectValid())
			{
				rc = (this.dsnMating != null) ? ((INameProducer) this.dsnMating).getName() : null;
			}

			return rc;
		}
	
		/// <summary>
		/// Returns null when invalid; get_ConstraintType and set_IsSuppressed rely on this instead
		/// of checking validity themselves.
		/// </summary>
		[JavaFlags(4)]
		public virtual IMateOperation getOperation()
		{
			IMateOperation rc = null;

			if (this.isObjectValid())
			{
				IMateOperation mateOperation = (IMateOperation) ((IMating) this.dsnMating).getOperation();
				rc = mateOperation;
			}

			return rc;
		}

		/// <summary>
		/// Uses only the first entry of the operation's parameter list. The session maps that entry
		/// to its automation wrapper, which must be a RenvonixParameter or the cast throws. A
		/// thrown exception goes to the exception map, leaving null if the handler returns.
		/// </summary>
		[JavaFlags(4)]
		public virtual IADParameter getParameter()
		{
			IADParameter rc = null;
	
			if (this.isObjectValid() && this.getOperation() != null)
			{
				IMateOperation mateOperation = this.getOperation();
				if (mateOperation.hasParameters())
				{
					try
					{
						IParameter parameter = (IParameter)mateOperation.getParameters().at(0);
						rc = (parameter != null) ? (RenvonixParameter) this.session.getAutomationWrapper(parameter) : null;
					}
					catch(System.Exception ex)
					{
						Throwable jex;
						ExceptionMap.getSingleton().handleException(jex = ThrowableWrapper.wrapThrowable(ex));
					}
				}
			}
			
			return rc;
		}

		/// <summary>
		/// Delegates to the session, passing this wrapper; every accessor except get_Type and
		/// getSource depends on it.
		/// </summary>
		private bool isObjectValid()
		{
			bool rc = this.session.isObjectValid(this);

			return rc;
		}
		/// <summary>
		/// Explicit interface properties that forward to the get_ and set_ methods above.
		/// </summary>
		ValreVo.ADAssemblyConstraintType ValreVo.IADAssemblyConstraint.ConstraintType { get { return get_ConstraintType(); } }
		bool ValreVo.IADAssemblyConstraint.HasError { get { return get_HasError(); } }
		bool ValreVo.IADAssemblyConstraint.IsSuppressed { get { return get_IsSuppressed(); } set { set_IsSuppressed(value); } }
		string ValreVo.IADAssemblyConstraint.Name { get { return get_Name(); } }
		ValreVo.IObjectCollector ValreVo.IADAssemblyConstraint.Participants { get { return get_Participants(); } }
		ValreVo.ADObjectType ValreVo.IADAssemblyConstraint.Type { get { return get_Type(); } }
	}
}
