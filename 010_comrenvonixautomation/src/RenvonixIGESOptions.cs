/*
 * Exposes IGES export settings to COM clients by reading and writing one IgesOptions object kept
 * in the user profile under the key "IGES". Every getter and setter starts from getOptions, which
 * fetches that object and creates and stores a default one when the profile has none. Setters
 * change it and then store it back with setValue. The setters keep three output flags exclusive:
 * AutoCAD, JAMA and SolidWorks. Choosing trimmed curves forces the trimmed-surface NURBS flag on.
 * Each method catches any exception and passes it, wrapped as a Throwable, to the ExceptionMap
 * singleton. If that call returns, a getter yields the value it started with.
 */
using System;
using System.Runtime.InteropServices;

namespace com.renvonix.automation
{
    #region Imports
    using com.renvonix.automation;
    using com.renvonix.client;
    using com.renvonix.topology;
    using com.renvonix.utils;
    using com.ms.vjsharp.lang;
    using java.lang;
    using ValreVo;
    #endregion
    /// <summary>
    /// ClassInterfaceType.None means COM clients reach this class only through IADIGESOptions,
    /// whose explicit members at the end of the class route to the get_ and set_ methods.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class RenvonixIGESOptions : IADIGESOptions
	{
		// Default constructor
		public RenvonixIGESOptions()
		{
            return;
		}
		virtual public bool get_IsMSBO()
		{
			// Stays false when reading the options fails and handleException returns. Each boolean
			// getter below follows the same pattern.
			bool empty_IsMSBO = false;
			RenvonixIGESOptions @this = this;
			try
			{
				empty_IsMSBO = @this.getOptions().getWriteMSBO() ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
                ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
			return empty_IsMSBO;
		}
		virtual public void set_IsMSBO(bool pIsMSBO)
		{
			RenvonixIGESOptions @this = this;
			try
			{
                // The fetched object is changed in place, and the setValue call after it stores
                // the object back in the profile so later reads see the change.
                IgesOptions options = @this.getOptions();
				options.setWriteMSBO(pIsMSBO) ;
				ClientContext.getSingleton().getUserProfile().setValue("IGES", options) ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
		}
		virtual public bool get_IsAutoCAD()
		{
			bool empty_IsAutoCAD = false;
			RenvonixIGESOptions @this = this;
			try
			{
				empty_IsAutoCAD = @this.getOptions().getWriteForAutocad() ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
			return empty_IsAutoCAD;
		}
		virtual public void set_IsAutoCAD(bool pIsAutoCAD)
		{
			RenvonixIGESOptions @this = this;
			try
			{
                IgesOptions options = @this.getOptions();
				// Turning AutoCAD output on clears the JAMA and SolidWorks flags, so these setters
				// leave at most one of the three set. Turning it off touches only the AutoCAD
				// flag, so all three may end up false.
				if (pIsAutoCAD == true)
				{
					options.setWriteForJAMA(false) ;
					options.setWriteForSolidWorks(false) ;
				}
				options.setWriteForAutocad(pIsAutoCAD) ;
				ClientContext.getSingleton().getUserProfile().setValue("IGES", options) ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
		}
		virtual public bool get_IsJAMA()
		{
			bool empty_IsJAMA = false;
			RenvonixIGESOptions @this = this;
			try
			{
				empty_IsJAMA = @this.getOptions().getWriteForJAMA() ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
			return empty_IsJAMA;
		}
		virtual public void set_IsJAMA(bool pIsJAMA)
		{
			RenvonixIGESOptions @this = this;
			try
			{
				IgesOptions options = @this.getOptions();
				// Same exclusion as set_IsAutoCAD: true clears the AutoCAD and SolidWorks flags,
				// while false clears only the JAMA flag.
				if (pIsJAMA == true)
				{
					options.setWriteForAutocad(false) ;
					options.setWriteForSolidWorks(false) ;
				}
				options.setWriteForJAMA(pIsJAMA) ;
				ClientContext.getSingleton().getUserProfile().setValue("IGES", options) ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
		}
		virtual public bool get_HasWireAsCopiousData()
		{
			bool empty_HasWireAsCopiousData = false;
			RenvonixIGESOptions @this = this;
			try
			{
				empty_HasWireAsCopiousData = @this.getOptions().getWriteWireAsCopious() ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
			return empty_HasWireAsCopiousData;
		}
		virtual public void set_HasWireAsCopiousData(bool pHasWireAsCopiousData)
		{
			RenvonixIGESOptions @this = this;
			try
			{
                IgesOptions options = @this.getOptions();
				options.setWriteWireAsCopious(pHasWireAsCopiousData) ;
				ClientContext.getSingleton().getUserProfile().setValue("IGES", options) ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
		}
		virtual public bool get_HasTrimmedCurves()
		{
			bool empty_HasTrimmedCurves = false;
			RenvonixIGESOptions @this = this;
			try
			{
				// Only preference code 1 counts as trimmed curves. Code 2, which the setter writes
				// for false, or any other code reads as false.
				empty_HasTrimmedCurves = (@this.getOptions().getWriteTrimCurvePreferences() == 1) ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
			return empty_HasTrimmedCurves;
		}
		virtual public void set_HasTrimmedCurves(bool pHasTrimmedCurves)
		{
			RenvonixIGESOptions @this = this;
			try
			{
				IgesOptions options = @this.getOptions();
				// Choosing trimmed curves writes code 1 and also switches on trimmed surfaces as
				// NURBS. Choosing against them writes code 2 and leaves the NURBS flag as it was.
				if (pHasTrimmedCurves == true)
				{
					options.setWriteTrimCurvePreferences(1) ;
					options.setWriteTrimSurfaceAsNurbs(true) ;
				}
				else
				{
					options.setWriteTrimCurvePreferences(2) ;
				}
				ClientContext.getSingleton().getUserProfile().setValue("IGES", options) ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
		}
		virtual public bool get_HasTrimSurfacesAsNURBS()
		{
			bool empty_HasTrimSurfacesAsNURBS = false;
			RenvonixIGESOptions @this = this;
			try
			{
				empty_HasTrimSurfacesAsNURBS = @this.getOptions().getWriteTrimSurfaceAsNurbs() ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
			return empty_HasTrimSurfacesAsNURBS;
		}
		virtual public void set_HasTrimSurfacesAsNURBS(bool pHasTrimSurfacesAsNURBS)
		{
			RenvonixIGESOptions @this = this;
			try
			{
				IgesOptions options = @this.getOptions();
				// While the trim-curve preference is 1, the NURBS flag is forced true and the
				// argument is ignored. For example, after set_HasTrimmedCurves(true), a call to
				// set_HasTrimSurfacesAsNURBS(false) still leaves the flag true.
				if (options.getWriteTrimCurvePreferences() == 1)
				{
					options.setWriteTrimSurfaceAsNurbs(true) ;
				}
				else
				{
					options.setWriteTrimSurfaceAsNurbs(pHasTrimSurfacesAsNURBS) ;
				}
				ClientContext.getSingleton().getUserProfile().setValue("IGES", options) ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
		}
		virtual public bool get_HasEllipsesAsNURBS()
		{
			bool empty_HasEllipsesAsNURBS = false;
			RenvonixIGESOptions @this = this;
			try
			{
				// This property reads and writes the SolidWorks output flag; there is no separate
				// ellipse setting behind it.
				empty_HasEllipsesAsNURBS = @this.getOptions().getWriteForSolidWorks() ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
			return empty_HasEllipsesAsNURBS;
		}
		virtual public void set_HasEllipsesAsNURBS(bool pHasEllipsesAsNURBS)
		{
			RenvonixIGESOptions @this = this;
			try
			{
				IgesOptions options = @this.getOptions();
				// Setting true clears the AutoCAD and JAMA flags, matching the exclusion kept by
				// set_IsAutoCAD and set_IsJAMA.
				if (pHasEllipsesAsNURBS == true)
				{
					options.setWriteForAutocad(false) ;
					options.setWriteForJAMA(false) ;
				}
				options.setWriteForSolidWorks(pHasEllipsesAsNURBS) ;
				ClientContext.getSingleton().getUserProfile().setValue("IGES", options) ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
		}
		virtual public bool get_HasBoundedSurfaces()
		{
			bool empty_HasBoundedSurfaces = false;
			RenvonixIGESOptions @this = this;
			try
			{
				empty_HasBoundedSurfaces = @this.getOptions().getWriteBounded143Surface() ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
			return empty_HasBoundedSurfaces;
		}
		virtual public void set_HasBoundedSurfaces(bool pHasBoundedSurfaces)
		{
			RenvonixIGESOptions @this = this;
			try
			{
                IgesOptions options = @this.getOptions();
				options.setWriteBounded143Surface(pHasBoundedSurfaces) ;
				ClientContext.getSingleton().getUserProfile().setValue("IGES", options) ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
		}
		virtual public ADUnits get_Units()
		{
			// Centimeters is returned for any unmapped code, and also after a failure if
			// handleException returns.
			ADUnits empty_Units = ADUnits.ADUnits_centimeters;
			RenvonixIGESOptions @this = this;
			try
			{
                int unitsCode = @this.getOptions().getWriteOverideUnitCode() ;
				// The two switches together map override codes 1 to 5: 1 is millimeters, 2
				// degrees, 3 radians, 4 inches and 5 meters. Any other code, such as 0 or 6, falls
				// to the default and reads as centimeters.
				switch (unitsCode) {
					case 2 : 
						return ADUnits.ADUnits_degrees;
					case 3 : 
						return ADUnits.ADUnits_radian;
				} // switch
				switch (unitsCode)
				{
					case 1 : 
						return ADUnits.ADUnits_millimeters;
					case 4 : 
						return ADUnits.ADUnits_inches;
					case 5 : 
						return ADUnits.ADUnits_meters;
					default : 
						return empty_Units;
				} // switch
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
			return empty_Units;
		}
		virtual public void set_Units(ADUnits pUnits)
		{
			RenvonixIGESOptions @this = this;
			try
			{
                IgesOptions options = @this.getOptions();
				// This is the inverse of the mapping in get_Units, with ADUnits values compared
				// through Equals.
				if (pUnits.Equals(ADUnits.ADUnits_degrees))
				{
					options.setWriteOverideUnitCode(2) ;
				}
				else if (pUnits.Equals(ADUnits.ADUnits_radian))
				{
						options.setWriteOverideUnitCode(3) ;
				}
				else if (pUnits.Equals(ADUnits.ADUnits_millimeters))
				{
						options.setWriteOverideUnitCode(1) ;
				}
				else if (pUnits.Equals(ADUnits.ADUnits_inches))
				{
						options.setWriteOverideUnitCode(4) ;
				}
				else if (pUnits.Equals(ADUnits.ADUnits_meters))
				{
						options.setWriteOverideUnitCode(5) ;
				}
				else
				{
					// Centimeters and every other unit without a code land here. The method's own
					// catch passes the exception to ExceptionMap, and setValue is never reached,
					// so the stored options stay as they were.
					throw ExceptionMap.getSingleton().getCustomException(- 2147220730) ;
				}
				ClientContext.getSingleton().getUserProfile().setValue("IGES", options) ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
		}
		virtual public int get_EOLLength()
		{
			// Returned after a failure if handleException returns. It lies outside the 1 to 4
			// range that set_EOLLength accepts.
			int empty_EOLLength = - 1;
			RenvonixIGESOptions @this = this;
			try
			{
				empty_EOLLength = @this.getOptions().getWriteEndLineCharacter() ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
			return empty_EOLLength;
		}
		virtual public void set_EOLLength(int pEOLLength)
		{
			RenvonixIGESOptions @this = this;
			try
			{
                IgesOptions options = @this.getOptions();
				// Accepts 1 through 4 inclusive. A value such as 0 or 5 skips the write and raises
				// the custom exception, which the catch below passes to ExceptionMap, so the
				// stored value is unchanged.
				if ((pEOLLength >= 1) && (pEOLLength <= 4))
				{
					options.setWriteEndLineCharacter(pEOLLength) ;
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(- 2147220986) ;
				}
				ClientContext.getSingleton().getUserProfile().setValue("IGES", options) ;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
		}
		/// <summary>
		/// Returns the profile's "IGES" entry cast to IgesOptions. A missing entry is replaced by a
		/// new IgesOptions that is stored at once, so later calls share that object. After a
		/// handled exception it returns null.
		/// </summary>
		private IgesOptions getOptions()
		{
			IgesOptions options = null;
			try
			{
				options = (IgesOptions)ClientContext.getSingleton().getUserProfile().getValue("IGES");
				if (options == null)
				{
					options = new IgesOptions() ;
					ClientContext.getSingleton().getUserProfile().setValue("IGES", options) ;
				}
				return options;
			}
			catch (global::System.Exception __1st_ex)
			{
			    Throwable __2nd_ex;
				ExceptionMap.getSingleton().handleException(__2nd_ex = ThrowableWrapper.wrapThrowable(__1st_ex)) ;
			}
			return null;
		}
		/// <summary>
		/// The explicit IADIGESOptions properties are the COM entry points. Each only forwards to
		/// the matching get_ or set_ method, so the rules above apply to COM callers as well.
		/// </summary>
		int ValreVo.IADIGESOptions.EOLLength { get { return get_EOLLength(); } set { set_EOLLength(value); } }
		bool ValreVo.IADIGESOptions.HasBoundedSurfaces { get { return get_HasBoundedSurfaces(); } set { set_HasBoundedSurfaces(value); } }
		bool ValreVo.IADIGESOptions.HasEllipsesAsNURBS { get { return get_HasEllipsesAsNURBS(); } set { set_HasEllipsesAsNURBS(value); } }
		bool ValreVo.IADIGESOptions.HasTrimSurfacesAsNURBS { get { return get_HasTrimSurfacesAsNURBS(); } set { set_HasTrimSurfacesAsNURBS(value); } }
		bool ValreVo.IADIGESOptions.HasTrimmedCurves { get { return get_HasTrimmedCurves(); } set { set_HasTrimmedCurves(value); } }
		bool ValreVo.IADIGESOptions.HasWireAsCopiousData { get { return get_HasWireAsCopiousData(); } set { set_HasWireAsCopiousData(value); } }
		bool ValreVo.IADIGESOptions.IsAutoCAD { get { return get_IsAutoCAD(); } set { set_IsAutoCAD(value); } }
		bool ValreVo.IADIGESOptions.IsJAMA { get { return get_IsJAMA(); } set { set_IsJAMA(value); } }
		bool ValreVo.IADIGESOptions.IsMSBO { get { return get_IsMSBO(); } set { set_IsMSBO(value); } }
		ValreVo.ADUnits ValreVo.IADIGESOptions.Units { get { return get_Units(); } set { set_Units(value); } }
	} // end of class RenvonixIGESOptions
} // end of namespace com.renvonix.automation
