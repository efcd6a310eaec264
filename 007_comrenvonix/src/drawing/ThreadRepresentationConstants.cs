/*
 * Pairs each profile key name for thread drawing settings with the default value for that key.
 * ThreadRepresentationOptions writes these defaults into a new profile and fills gaps in older
 * profiles. It reads the keys back into its fields and seeds its constructor from the same
 * defaults.
 */
using System;
using vjcor = com.ms.vjsharp.cor;
using vjlang = com.ms.vjsharp.lang;
using jlang = java.lang;
using jmath = java.math;
using jio = java.io;
using jnet = java.net;
using jsecurity = java.security;
using jutil = java.util;
using jzip = java.util.zip;
using com.renvonix.geometry;


namespace com.renvonix.drawing
{
	/// <summary> 
    /// ThreadRepresentationConstants.java
    /// 
    /// Defines constants used for thread generation, placement, and deconfliction
    /// </summary>
    public class ThreadRepresentationConstants {

	    // add external values
	    public const System.String EXT_MINOR_DIA_RADIAL_LAYER_ID_KEY = "External_Minor_Dia_Radial_Layer_ID";
	    public const System.String EXT_MINOR_DIA_AXIAL_LAYER_ID_KEY = "External_Minor_Dia_Axial_Layer_ID";
	    public const System.String EXT_THREAD_END_LAYER_ID_KEY = "External_Thread_End_Layer_ID";
	    public const System.String EXT_RUNOUT_VISIBLE_KEY = "External_Runout_Visible";
	    public const System.String EXT_START_ANGLE_KEY = "External_Start_Angle";
	    public const System.String EXT_EMPTY_ANGLE_KEY = "External_Empty_Angle";
	
	    // add internal values
	    public const System.String INT_MINOR_DIA_RADIAL_LAYER_ID_KEY = "Internal_Minor_Dia_Radial_Layer_ID";
	    public const System.String INT_MINOR_DIA_AXIAL_LAYER_ID_KEY = "Internal_Minor_Dia_Axial_Layer_ID";
	    public const System.String INT_START_ANGLE_KEY = "Internal_Start_Angle";
	    public const System.String INT_EMPTY_ANGLE_KEY = "Internal_Empty_Angle";
    	// add external constants
	    public const int DEFAULT_EXT_MINOR_DIA_RADIAL_LAYER_ID = 2;
	    public const int DEFAULT_EXT_MINOR_DIA_AXIAL_LAYER_ID = 2;
	    public const int DEFAULT_EXT_THREAD_END_LAYER_ID = 0;
	    public const bool DEFAULT_EXT_RUNOUT_VISIBLE = true;
	    /// <summary>
	    /// Both thread kinds start with zero angles. With an empty angle of zero, the radial arc's
	    /// end point equals its start point.
	    /// </summary>
	    public const double DEFAULT_EXT_START_ANGLE = 0.0;
	    public const double DEFAULT_EXT_EMPTY_ANGLE = 0.0;
    	// add internal constants
	    public const int DEFAULT_INT_MINOR_DIA_RADIAL_LAYER_ID = 2;
	    public const int DEFAULT_INT_MINOR_DIA_AXIAL_LAYER_ID = 2;
	    public const double DEFAULT_INT_START_ANGLE = 0.0;
	    public const double DEFAULT_INT_EMPTY_ANGLE = 0.0;
    	// pre 11 parts
	    public const double DEFAULT_LEGACY_START_ANGLE = 5.0;
	    public const double DEFAULT_LEGACY_EMPTY_ANGLE = 80.0;

        /// <summary>
        /// Calls ObjectImpl.clone, then returns the base class's MemberwiseClone of this object.
        /// </summary>
        [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [vjcor.JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone()
        {
            vjlang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [vjcor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return vjlang.ObjectImpl.jloToString(this);
        }
    } // ThreadRepresentationConstants
} // com.renvonix.drawing
