/*
 * Lets a properties editor read and change the drawing's thread representation settings for
 * external and internal threads, working on a private copy of the options rather than on the
 * context's own object. updateProperties takes that copy from the drawing context, and every
 * getter and setter reads or writes it. cancelPendingChanges discards edits by taking a fresh
 * copy. Each setter flags a change through noteDataChanged only when the value really differs.
 * setPrefixedProperties writes the working values to a Profile under prefixed keys.
 */
using System;
namespace com.renvonix.drawing.client
{
    
    public class ThreadRepresentationOptionsMediator:com.renvonix.engineering.client.EngineeringPropertiesMediator
    {
        /// <summary>
        /// Kept besides being passed to the base constructor because updateProperties casts it to
        /// DrawingContext, so the object passed in must be a DrawingContext at run time or that
        /// cast fails.
        /// </summary>
        private com.renvonix.engineering.client.EngineeringContext context;
        /// <summary>
        /// Working copy of the options. Only updateProperties assigns it, so updateProperties must
        /// run before any getter or setter below is used.
        /// </summary>
        private ThreadRepresentationOptions localOptions;
        public  ThreadRepresentationOptionsMediator(com.renvonix.engineering.client.EngineeringContext context):base(context)
        {
            this.context = context;
        }
        virtual public int getExternalMinorDiaRadialLayerID()
        {
            return localOptions.externalMinorDiaRadialLayerID;
        }
        virtual public int getExternalMinorDiaAxialLayerID()
        {
            return localOptions.externalMinorDiaAxialLayerID;
        }
        virtual public int getExternalThreadEndLayerID()
        {
            return localOptions.externalThreadEndLayerID;
        }
        virtual public bool getExternalRunoutVisible()
        {
            return localOptions.externalRunoutVisible;
        }
        virtual public com.renvonix.geometry.AngleUV getExternalStartAngle()
        {
            // Angles are stored in the options as plain degree numbers and are converted to an
            // AngleUV on each read.
            return com.renvonix.geometry.AngleUV.fromDegrees(localOptions.externalStartAngle);
        }
        virtual public com.renvonix.geometry.AngleUV getExternalEmptyAngle()
        {
            return com.renvonix.geometry.AngleUV.fromDegrees(localOptions.externalEmptyAngle);
        }
        virtual public int getInternalMinorDiaRadialLayerID()
        {
            return localOptions.internalMinorDiaRadialLayerID;
        }
        virtual public int getInternalMinorDiaAxialLayerID()
        {
            return localOptions.internalMinorDiaAxialLayerID;
        }
        virtual public com.renvonix.geometry.AngleUV getInternalStartAngle()
        {
            return com.renvonix.geometry.AngleUV.fromDegrees(localOptions.internalStartAngle);
        }
        virtual public com.renvonix.geometry.AngleUV getInternalEmptyAngle()
        {
            return com.renvonix.geometry.AngleUV.fromDegrees(localOptions.internalEmptyAngle);
        }
        virtual public void  setExternalMinorDiaRadialLayerID(int externalMinorDiaRadialLayerID)
        {
            // Every setter follows this pattern: it writes and calls noteDataChanged only on a
            // real difference. Setting layer 5 over a stored 5, for example, marks nothing as
            // changed.
            if (localOptions.externalMinorDiaRadialLayerID != externalMinorDiaRadialLayerID)
            {
                localOptions.externalMinorDiaRadialLayerID = externalMinorDiaRadialLayerID;
                noteDataChanged();
            }
        }
        virtual public void  setExternalMinorDiaAxialLayerID(int externalMinorDiaAxialLayerID)
        {
            if (localOptions.externalMinorDiaAxialLayerID != externalMinorDiaAxialLayerID)
            {
                localOptions.externalMinorDiaAxialLayerID = externalMinorDiaAxialLayerID;
                noteDataChanged();
            }
        }
        virtual public void  setExternalThreadEndLayerID(int externalThreadEndLayerID)
        {
            if (localOptions.externalThreadEndLayerID != externalThreadEndLayerID)
            {
                localOptions.externalThreadEndLayerID = externalThreadEndLayerID;
                noteDataChanged();
            }
        }
        virtual public void  setExternalRunoutVisible(bool externalRunoutVisible)
        {
            if (localOptions.externalRunoutVisible != externalRunoutVisible)
            {
                localOptions.externalRunoutVisible = externalRunoutVisible;
                noteDataChanged();
            }
        }
        virtual public void  setExternalStartAngle(com.renvonix.geometry.AngleUV externalStartAngle)
        {
            // The comparison uses != on the degree value from getDegrees, so an angle that
            // converts to the stored number exactly is no change, while any differing value is
            // stored as given and flagged.
            if (localOptions.externalStartAngle != externalStartAngle.getDegrees())
            {
                localOptions.externalStartAngle = externalStartAngle.getDegrees();
                noteDataChanged();
            }
        }
        virtual public void  setExternalEmptyAngle(com.renvonix.geometry.AngleUV externalEmptyAngle)
        {
            if (localOptions.externalEmptyAngle != externalEmptyAngle.getDegrees())
            {
                localOptions.externalEmptyAngle = externalEmptyAngle.getDegrees();
                noteDataChanged();
            }
        }
        virtual public void  setInternalMinorDiaRadialLayerID(int internalMinorDiaRadialLayerID)
        {
            if (localOptions.internalMinorDiaRadialLayerID != internalMinorDiaRadialLayerID)
            {
                localOptions.internalMinorDiaRadialLayerID = internalMinorDiaRadialLayerID;
                noteDataChanged();
            }
        }
        virtual public void  setInternalMinorDiaAxialLayerID(int internalMinorDiaAxialLayerID)
        {
            if (localOptions.internalMinorDiaAxialLayerID != internalMinorDiaAxialLayerID)
            {
                localOptions.internalMinorDiaAxialLayerID = internalMinorDiaAxialLayerID;
                noteDataChanged();
            }
        }
        virtual public void  setInternalStartAngle(com.renvonix.geometry.AngleUV internalStartAngle)
        {
            if (localOptions.internalStartAngle != internalStartAngle.getDegrees())
            {
                localOptions.internalStartAngle = internalStartAngle.getDegrees();
                noteDataChanged();
            }
        }
        virtual public void  setInternalEmptyAngle(com.renvonix.geometry.AngleUV internalEmptyAngle)
        {
            if (localOptions.internalEmptyAngle != internalEmptyAngle.getDegrees())
            {
                localOptions.internalEmptyAngle = internalEmptyAngle.getDegrees();
                noteDataChanged();
            }
        }
        /// <summary>
        /// Replaces the working copy with a member-wise clone of the context's current options,
        /// dropping any edits made through the setters since the last call.
        /// </summary>
        override public void  updateProperties()
        {
            this.localOptions = (ThreadRepresentationOptions) ((DrawingContext) this.context).getThreadRepresentationOptions().MemberwiseClone();
        }
        
        /// <summary>
        /// Cancelling is just a reload: the working copy is cloned again from the context, so every
        /// setter edit since the previous reload is lost.
        /// </summary>
        override public void  cancelPendingChanges()
        {
            updateProperties();
        }
        
        /// <summary>
        /// Writes all ten working values to the profile. Each key is prefix plus a fixed name, so
        /// prefix "Thread." gives "Thread.External_Start_Angle". Angles go out as their stored
        /// degree numbers, not as AngleUV objects.
        /// </summary>
        override public void  setPrefixedProperties(com.renvonix.utils.Profile properties, System.String prefix)
        {
            properties.setValue(prefix + "External_Minor_Dia_Radial_Layer_ID", localOptions.externalMinorDiaRadialLayerID);
            properties.setValue(prefix + "External_Minor_Dia_Axial_Layer_ID", localOptions.externalMinorDiaAxialLayerID);
            properties.setValue(prefix + "External_Thread_End_Layer_ID", localOptions.externalThreadEndLayerID);
            properties.setValue(prefix + "External_Runout_Visible", localOptions.externalRunoutVisible);
            properties.setValue(prefix + "External_Start_Angle", localOptions.externalStartAngle);
            properties.setValue(prefix + "External_Empty_Angle", localOptions.externalEmptyAngle);
            properties.setValue(prefix + "Internal_Minor_Dia_Radial_Layer_ID", localOptions.internalMinorDiaRadialLayerID);
            properties.setValue(prefix + "Internal_Minor_Dia_Axial_Layer_ID", localOptions.internalMinorDiaAxialLayerID);
            properties.setValue(prefix + "Internal_Start_Angle", localOptions.internalStartAngle);
            properties.setValue(prefix + "Internal_Empty_Angle", localOptions.internalEmptyAngle);
        }
    }
}
