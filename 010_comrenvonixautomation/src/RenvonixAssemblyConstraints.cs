/*
 * Presents a sequence of design matings as an automation collection of assembly constraints. It
 * stores the matings themselves, and the session turns each one into a wrapper only when it is
 * enumerated or indexed. GetEnumerator, the COM enumerator and Item each ask the session for
 * wrappers again on every call. Lookups work by zero-based integer position or by exact ordinal
 * name match.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using com.ms.vjsharp.lang;
using ValreVo;
using com.renvonix.design;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.automation
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class RenvonixAssemblyConstraints : IADAssemblyConstraints
	{
		/// <summary>
		/// When one is given, this is the caller's own mating sequence, so later changes to it show
		/// through Count, Item and enumeration; otherwise it is an empty array.
		/// </summary>
		private Sequence allConstraints = null;
		private RenvonixRoot root = null;	
		private RenvonixAssemblySession session = null;
			
		#region Constructors
		/// <summary>
		/// A null allMatings leaves the collection empty rather than null.
		/// </summary>
		public RenvonixAssemblyConstraints(RenvonixRoot root, RenvonixAssemblySession session, Sequence allMatings)
		{
			allConstraints = new com.fenvovio.jgl.Array();
			this.root = root;
			this.session = session;

			if (allMatings != null)
			{
				allConstraints = allMatings;
			}
		}
		#endregion

		#region IADAssemblyConstraints methods
		/// <summary>
		/// Queries the wrapper enumerator from getAutoEnum for IUnknown so COM clients can iterate
		/// it.
		/// </summary>
		public virtual com.ms.com.IUnknown get_NewEnum()
		{
			EnumVariant enumerator = this.getAutoEnum();
			com.ms.com.IUnknown rc = com.ms.com.JCW.__IUnknown_Helper.AttemptQI(enumerator);

			return rc;
		}

		/// <summary>
		/// Builds a snapshot list of wrappers before enumerating, so later changes to the sequence
		/// are not seen. Each element is cast to IDesignMating.
		/// </summary>
		public virtual IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList(allConstraints.size());
			java.util.Enumeration enumeration = allConstraints.elements();
			while (enumeration.hasMoreElements())
			{
				IDesignMating design = (IDesignMating) enumeration.nextElement();
				list.Add(this.session.getAutomationWrapper(design));
			}

			IEnumerator rc = list.GetEnumerator();
            return rc;
		}

		public virtual int get_Count()
		{
			int rc = (allConstraints != null) ? allConstraints.size() : 0;

            return rc;
		}

		public virtual DIEnum get_Enum()
		{
			return this.getAutoEnum();
		}

		/// <summary>
		/// Returns null without looking at the index when the session is invalid, though a null
		/// vIndex already fails at GetType. Integer indexes are zero-based: with 3 constraints, 2
		/// returns the last and 3 raises the out-of-range custom error. A string returns the first
		/// mating whose name matches exactly, or null if none does. Any other index type raises a
		/// separate custom error.
		/// </summary>
		public virtual IADAssemblyConstraint Item(object vIndex)
		{
			int index = -1;

			Type argType = vIndex.GetType();
			if (this.session.isSessionValid())
			{
				switch (Type.GetTypeCode(argType))
				{
					case TypeCode.Int16:
						/* add any countable types to this list */
					case TypeCode.Int32:
						// Both index widths are converted from the boxed value; indexes are
						// zero-based.
						index = System.Convert.ToInt32(vIndex);

						// is it out of range
						if (index < 0 || index >= (allConstraints.size()))
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220986);
						}

						// Failures while fetching or wrapping go to the exception map; if that
						// returns, control breaks out and the method returns null.
						object constraint = null;
						try
						{
							constraint = allConstraints.at(index);
							IDesignMating data = (IDesignMating) constraint;
							return (RenvonixAssemblyConstraint) this.session.getAutomationWrapper(data);
						}
						catch(System.Exception ex)
						{
							Throwable jex;
							ExceptionMap.getSingleton().handleException(jex = ThrowableWrapper.wrapThrowable(ex));
						}

						break;

					case TypeCode.String:
						string key = (string) vIndex;
						try
						{
							java.util.Enumeration enumeration = allConstraints.elements();
							while (enumeration.hasMoreElements())
							{
								IDesignMating data = (IDesignMating) enumeration.nextElement();
								// An ordinal comparison, so names must match case for case.
								int compare = string.CompareOrdinal(key, data.getName());
								if (compare == 0)
								{
									return (RenvonixAssemblyConstraint) this.session.getAutomationWrapper(data);
								}
							}
						}
						catch(System.Exception ex)
						{
							Throwable jex;
							ExceptionMap.getSingleton().handleException(jex = ThrowableWrapper.wrapThrowable(ex));
						}

						break;

					default:
						throw ExceptionMap.getSingleton().getCustomException(-2147220987);
				}
			}

			return null;
		}
		#endregion

		/// <summary>
		/// Wraps every mating into a new array for the EnumVariant. If that fails, the exception
		/// map handles it and null is returned.
		/// </summary>
		private EnumVariant getAutoEnum()
		{
			try
			{
				com.fenvovio.jgl.Array constraintWrappers = new com.fenvovio.jgl.Array();
				java.util.Enumeration enumeration = allConstraints.elements();
				while (enumeration.hasMoreElements())
				{
					IDesignMating mating = (IDesignMating) enumeration.nextElement();
					constraintWrappers.add(this.session.getAutomationWrapper(mating));
				}

				return new EnumVariant(constraintWrappers);
			}
			catch(System.Exception ex)
			{
				Throwable jex;
				ExceptionMap.getSingleton().handleException(jex = ThrowableWrapper.wrapThrowable(ex));
			}
	
			return null;
		}
		int ValreVo.IADAssemblyConstraints.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADAssemblyConstraints.Enum { get { return get_Enum(); } }
	}
}
