/*
 * Holds the thread figure settings as an external set and an internal set of layer IDs, runout
 * visibility and radial arc angles, and moves them between these fields and a settings profile. A
 * profile gets its keys from setPrototypeDefaults when it is new, or from migrateToV11 when it is
 * older. initialize then copies each key into its field. Each equal method compares only the
 * fields for one kind of thread figure: axial, end or radial, external or internal.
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
using com.renvonix.engineering;
using utils = com.renvonix.utils;

namespace com.renvonix.drawing
{
	
	/// <summary> ThreadRepresentationOptions.java
	/// 
	/// Defines options for thread generation, placement, and deconfliction
	/// </summary>
    public class ThreadRepresentationOptions:OptionsStructure {
	    // external properties
	    public int externalMinorDiaRadialLayerID;
	    public int externalMinorDiaAxialLayerID;
	    public int externalThreadEndLayerID;
	    /// <summary>
	    /// Only equalExternalAxialThread compares this flag.
	    /// </summary>
	    public bool externalRunoutVisible;
        /// <summary>
        /// Angles are kept as plain doubles, and the radial equal methods compare them exactly.
        /// </summary>
        public double externalStartAngle;
        public double externalEmptyAngle;

	    // internal properties
	    public int internalMinorDiaRadialLayerID;
	    /// <summary>
	    /// Internal threads have no end layer or runout flag, so the internal set has four fields
	    /// against the external set's six.
	    /// </summary>
	    public int internalMinorDiaAxialLayerID;
        public double internalStartAngle;
        public double internalEmptyAngle;


        /// <summary>
        /// Writes every key with its default unconditionally. migrateToV11, by contrast, writes
        /// only the keys whose getValue returns null.
        /// </summary>
        public static void  setPrototypeDefaults(utils.Profile profile) {
            // external definitions
            profile.setValue(ThreadRepresentationConstants.EXT_MINOR_DIA_RADIAL_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_EXT_MINOR_DIA_RADIAL_LAYER_ID);
            profile.setValue(ThreadRepresentationConstants.EXT_MINOR_DIA_AXIAL_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_EXT_MINOR_DIA_AXIAL_LAYER_ID);
            profile.setValue(ThreadRepresentationConstants.EXT_THREAD_END_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_EXT_THREAD_END_LAYER_ID);
            profile.setValue(ThreadRepresentationConstants.EXT_RUNOUT_VISIBLE_KEY, ThreadRepresentationConstants.DEFAULT_EXT_RUNOUT_VISIBLE);
            profile.setValue(ThreadRepresentationConstants.EXT_START_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_EXT_START_ANGLE);
            profile.setValue(ThreadRepresentationConstants.EXT_EMPTY_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_EXT_EMPTY_ANGLE);
        
            // internal definitions
            profile.setValue(ThreadRepresentationConstants.INT_MINOR_DIA_RADIAL_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_INT_MINOR_DIA_RADIAL_LAYER_ID);
            profile.setValue(ThreadRepresentationConstants.INT_MINOR_DIA_AXIAL_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_INT_MINOR_DIA_AXIAL_LAYER_ID);
            profile.setValue(ThreadRepresentationConstants.INT_START_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_INT_START_ANGLE);
            profile.setValue(ThreadRepresentationConstants.INT_EMPTY_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_INT_EMPTY_ANGLE);
        }
        
        public static void  migrateToV11(utils.Profile inputProfile){
            // Read once and used for all four angle keys. A missing value counts as false. A
            // present value must be a jlang.Boolean for the casts below to succeed.
            object threeQuarterView = inputProfile.getValue("Use Three Quarter Circle View");

            // external definitions
            if(inputProfile.getValue(ThreadRepresentationConstants.EXT_MINOR_DIA_RADIAL_LAYER_ID_KEY) == null){
                inputProfile.setValue(ThreadRepresentationConstants.EXT_MINOR_DIA_RADIAL_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_EXT_MINOR_DIA_RADIAL_LAYER_ID);
            }
            if(inputProfile.getValue(ThreadRepresentationConstants.EXT_MINOR_DIA_AXIAL_LAYER_ID_KEY) == null){
                inputProfile.setValue(ThreadRepresentationConstants.EXT_MINOR_DIA_AXIAL_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_EXT_MINOR_DIA_AXIAL_LAYER_ID);
            }
            if(inputProfile.getValue(ThreadRepresentationConstants.EXT_THREAD_END_LAYER_ID_KEY) == null){
                inputProfile.setValue(ThreadRepresentationConstants.EXT_THREAD_END_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_EXT_THREAD_END_LAYER_ID);
            }
            if(inputProfile.getValue(ThreadRepresentationConstants.EXT_RUNOUT_VISIBLE_KEY) == null){
                inputProfile.setValue(ThreadRepresentationConstants.EXT_RUNOUT_VISIBLE_KEY, ThreadRepresentationConstants.DEFAULT_EXT_RUNOUT_VISIBLE);
            }
            // Example: a profile with no External_Start_Angle key gets 5.0 when the three-quarter
            // value is true, and 0.0 when that value is false or absent. An existing start angle
            // is kept in either case.
            if(inputProfile.getValue(ThreadRepresentationConstants.EXT_START_ANGLE_KEY) == null){
                if(threeQuarterView != null && ((jlang.Boolean)threeQuarterView).booleanValue())
                    inputProfile.setValue(ThreadRepresentationConstants.EXT_START_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_LEGACY_START_ANGLE);
                else
                    inputProfile.setValue(ThreadRepresentationConstants.EXT_START_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_EXT_START_ANGLE);
            }
            // This is decided separately from the start angle. A profile holding only the start
            // angle keeps it and gets just the empty angle filled in, for example 80.0 when the
            // three-quarter value is true.
            if(inputProfile.getValue(ThreadRepresentationConstants.EXT_EMPTY_ANGLE_KEY) == null){
                if(threeQuarterView != null && ((jlang.Boolean)threeQuarterView).booleanValue())
                    inputProfile.setValue(ThreadRepresentationConstants.EXT_EMPTY_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_LEGACY_EMPTY_ANGLE);
                else
                    inputProfile.setValue(ThreadRepresentationConstants.EXT_EMPTY_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_EXT_EMPTY_ANGLE);
            }
        
            // internal definitions
            if(inputProfile.getValue(ThreadRepresentationConstants.INT_MINOR_DIA_RADIAL_LAYER_ID_KEY) == null){
                inputProfile.setValue(ThreadRepresentationConstants.INT_MINOR_DIA_RADIAL_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_INT_MINOR_DIA_RADIAL_LAYER_ID);
            }
            if(inputProfile.getValue(ThreadRepresentationConstants.INT_MINOR_DIA_AXIAL_LAYER_ID_KEY) == null){
                inputProfile.setValue(ThreadRepresentationConstants.INT_MINOR_DIA_AXIAL_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_INT_MINOR_DIA_AXIAL_LAYER_ID);
            }
            // Internal angles follow the same rule as the external ones. Without the three-quarter
            // flag they get the internal defaults, which are also zero.
            if(inputProfile.getValue(ThreadRepresentationConstants.INT_START_ANGLE_KEY) == null){
                if(threeQuarterView != null && ((jlang.Boolean)threeQuarterView).booleanValue())
                    inputProfile.setValue(ThreadRepresentationConstants.INT_START_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_LEGACY_START_ANGLE);
                else
                    inputProfile.setValue(ThreadRepresentationConstants.INT_START_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_INT_START_ANGLE);
            }
            if(inputProfile.getValue(ThreadRepresentationConstants.INT_EMPTY_ANGLE_KEY) == null){
                if(threeQuarterView != null && ((jlang.Boolean)threeQuarterView).booleanValue())
                    inputProfile.setValue(ThreadRepresentationConstants.INT_EMPTY_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_LEGACY_EMPTY_ANGLE);
                else
                    inputProfile.setValue(ThreadRepresentationConstants.INT_EMPTY_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_INT_EMPTY_ANGLE);
            }
        }
        
        /// <summary>
        /// Reads every field from the profile keys that setPrototypeDefaults writes; an absent key
        /// gives the default.
        /// </summary>
        public override void initialize(utils.Profile properties) {
            // Each typed getter matches its field's type: int for layer IDs, boolean for runout
            // visibility and double for angles. Legacy angles of 5.0 and 80.0 written by
            // migrateToV11 are read here as doubles.
            externalMinorDiaRadialLayerID = getWorkspacePropertyIntValue(properties, ThreadRepresentationConstants.EXT_MINOR_DIA_RADIAL_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_EXT_MINOR_DIA_RADIAL_LAYER_ID);
            externalMinorDiaAxialLayerID = getWorkspacePropertyIntValue(properties, ThreadRepresentationConstants.EXT_MINOR_DIA_AXIAL_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_EXT_MINOR_DIA_AXIAL_LAYER_ID);
            externalThreadEndLayerID = getWorkspacePropertyIntValue(properties, ThreadRepresentationConstants.EXT_THREAD_END_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_EXT_THREAD_END_LAYER_ID);
            externalRunoutVisible = getWorkspacePropertyBooleanValue(properties, ThreadRepresentationConstants.EXT_RUNOUT_VISIBLE_KEY, ThreadRepresentationConstants.DEFAULT_EXT_RUNOUT_VISIBLE);
            externalStartAngle = getWorkspacePropertyDoubleValue(properties, ThreadRepresentationConstants.EXT_START_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_EXT_START_ANGLE);
            externalEmptyAngle = getWorkspacePropertyDoubleValue(properties, ThreadRepresentationConstants.EXT_EMPTY_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_EXT_EMPTY_ANGLE);
            internalMinorDiaRadialLayerID = getWorkspacePropertyIntValue(properties, ThreadRepresentationConstants.INT_MINOR_DIA_RADIAL_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_INT_MINOR_DIA_RADIAL_LAYER_ID);
            internalMinorDiaAxialLayerID = getWorkspacePropertyIntValue(properties, ThreadRepresentationConstants.INT_MINOR_DIA_AXIAL_LAYER_ID_KEY, ThreadRepresentationConstants.DEFAULT_INT_MINOR_DIA_AXIAL_LAYER_ID);
            internalStartAngle = getWorkspacePropertyDoubleValue(properties, ThreadRepresentationConstants.INT_START_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_INT_START_ANGLE);
            internalEmptyAngle = getWorkspacePropertyDoubleValue(properties, ThreadRepresentationConstants.INT_EMPTY_ANGLE_KEY, ThreadRepresentationConstants.DEFAULT_INT_EMPTY_ANGLE);
        }

        /// <summary>
        /// Builds a new instance, whose constructor sets the defaults, then copies all ten fields
        /// onto it. base.MemberwiseClone is not called. A field added to this class will therefore
        /// keep its default in the copy unless it is also copied here.
        /// </summary>
        public override System.Object  MemberwiseClone(){
            ThreadRepresentationOptions result = new ThreadRepresentationOptions();
            result.externalMinorDiaRadialLayerID = this.externalMinorDiaRadialLayerID;
            result.externalMinorDiaAxialLayerID = this.externalMinorDiaAxialLayerID;
            result.externalThreadEndLayerID = this.externalThreadEndLayerID;
            result.externalRunoutVisible = this.externalRunoutVisible;
            result.externalStartAngle = this.externalStartAngle;
            result.externalEmptyAngle = this.externalEmptyAngle;
            result.internalMinorDiaRadialLayerID = this.internalMinorDiaRadialLayerID;
            result.internalMinorDiaAxialLayerID = this.internalMinorDiaAxialLayerID;
            result.internalStartAngle = this.internalStartAngle;
            result.internalEmptyAngle = this.internalEmptyAngle;
            return result;
        }
        
        /// <summary>
        /// Compares only runout visibility and the external axial layer. The angles and other
        /// layers may differ and the method still returns true. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public virtual bool equalExternalAxialThread(ThreadRepresentationOptions that){
            if (this.externalRunoutVisible != that.externalRunoutVisible)
            {
                return false;
            }
            if (this.externalMinorDiaAxialLayerID != that.externalMinorDiaAxialLayerID)
            {
                return false;
            }
            return true;
        }
	
	    /// <summary>
	    /// Returns true when the external thread end layers match. No other field is compared.
	    /// </summary>
	    public virtual bool equalExternalAxialEndThread(ThreadRepresentationOptions that) {
		    if (this.externalThreadEndLayerID != that.externalThreadEndLayerID) {
			    return false;
		    }
		    return true;
	    }

	    /// <summary>
	    /// Uses exact double comparison. For example, 0.1 + 0.2 does not equal a stored 0.3, and a
	    /// NaN angle never equals anything, including itself. A difference in any one of the three
	    /// fields returns false.
	    /// </summary>
	    public virtual bool equalExternalRadialThread(ThreadRepresentationOptions that) {
            if (this.externalStartAngle != that.externalStartAngle)
            {
			    return false;
            }
            if (this.externalEmptyAngle != that.externalEmptyAngle)
            {
			    return false;
		    }
		    if (this.externalMinorDiaRadialLayerID != that.externalMinorDiaRadialLayerID) {
			    return false;
		    }
		    return true;
	    }

	    /// <summary>
	    /// Compares only the internal axial layer.
	    /// </summary>
	    public virtual bool equalInternalAxialThread(ThreadRepresentationOptions that) {
		    if (this.internalMinorDiaAxialLayerID != that.internalMinorDiaAxialLayerID) {
			    return false;
		    }
		    return true;
	    }

	    /// <summary>
	    /// Follows the same rule as equalExternalRadialThread, applied to the internal start angle,
	    /// empty angle and radial layer.
	    /// </summary>
	    public virtual bool equalInternalRadialThread(ThreadRepresentationOptions that) {
            if (this.internalStartAngle != that.internalStartAngle)
            {
			    return false;
            }
            if (this.internalEmptyAngle != that.internalEmptyAngle)
            {
			    return false;
		    }
		    if (this.internalMinorDiaRadialLayerID != that.internalMinorDiaRadialLayerID) {
			    return false;
		    }
		    return true;
	    }

        /// <summary>
        /// Sets each field to the default that setPrototypeDefaults writes for its key. The
        /// instance that MemberwiseClone creates therefore holds defaults until its fields are
        /// overwritten.
        /// </summary>
        public ThreadRepresentationOptions(){
            externalMinorDiaRadialLayerID = ThreadRepresentationConstants.DEFAULT_EXT_MINOR_DIA_RADIAL_LAYER_ID;
            externalMinorDiaAxialLayerID = ThreadRepresentationConstants.DEFAULT_EXT_MINOR_DIA_AXIAL_LAYER_ID;
            externalThreadEndLayerID = ThreadRepresentationConstants.DEFAULT_EXT_THREAD_END_LAYER_ID;
            externalRunoutVisible = ThreadRepresentationConstants.DEFAULT_EXT_RUNOUT_VISIBLE;
            externalStartAngle = ThreadRepresentationConstants.DEFAULT_EXT_START_ANGLE;
            externalEmptyAngle = ThreadRepresentationConstants.DEFAULT_EXT_EMPTY_ANGLE;
            internalMinorDiaRadialLayerID = ThreadRepresentationConstants.DEFAULT_INT_MINOR_DIA_RADIAL_LAYER_ID;
            internalMinorDiaAxialLayerID = ThreadRepresentationConstants.DEFAULT_INT_MINOR_DIA_AXIAL_LAYER_ID;
            internalStartAngle = ThreadRepresentationConstants.DEFAULT_INT_START_ANGLE;
            internalEmptyAngle = ThreadRepresentationConstants.DEFAULT_INT_EMPTY_ANGLE;
        }
    } // ThreadRepresentationOptions
} // com.renvonix.drawing
