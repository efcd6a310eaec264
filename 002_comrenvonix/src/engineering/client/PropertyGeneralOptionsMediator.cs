namespace com.renvonix.engineering.client {
    
    
    /**
     * This mediator handles the 'General' Properties tab of the Properties dialog
     */
    public class PropertyGeneralOptionsMediator : EngineeringPropertiesMediator {
        
        private string generalDesignDescription;
        
        private string generalDesignName;
        
        private string generalDesignNumber;
        
        private string generalDesignVersionComments;
        
        private string generalDrawingDescription;
        
        private string generalDrawingName;
        
        private string generalDrawingNumber;
        
        private string generalDrawingVersionComments;
        
        private StandardDesignProperties stdDesignProperties;
        
        private com.fenvovio.jgl.Sequence subProperties;
        
        /**
         * True if this is an assembly or part, used to also update the standard
         * properties when true.
         */
        private bool isDesign;
        
        /**
         * True if the part/assembly should be shown in the Bill Of Materials
         */
        private bool showInBom;
        
        public PropertyGeneralOptionsMediator(EngineeringContext context) : 
                base(context) {
            stdDesignProperties = new StandardDesignProperties();
            // The standard property list is fetched once. It is compared in
            // hasDesignPropertiesChanged and written in commitPendingChanges.
            subProperties = stdDesignProperties.getProperties(false, false);
        }
        
        /**
         * Method to get the description represented by this display.
         * 
         * @return Description of the design.
         */
        public virtual string getGeneralDesignDescription() {
            return generalDesignDescription;
        }
        
        /**
         * Method to get the name represented by this display.
         * 
         * @return Name of the design.
         */
        public virtual string getGeneralDesignName() {
            return generalDesignName;
        }
        
        /**
         * Method to get the number represented by this display.
         * 
         * @return Number of the design.
         */
        public virtual string getGeneralDesignNumber() {
            return generalDesignNumber;
        }
        
        /**
         * Method to get the version comments represented by this display.
         * 
         * @return Version comments of the design.
         */
        public virtual string getGeneralDesignVersionComments() {
            return generalDesignVersionComments;
        }
        
        /**
         * Method to get the description represented by this display.
         * 
         * @return Description of the drawing.
         */
        public virtual string getGeneralDrawingDescription() {
            return generalDrawingDescription;
        }
        
        /**
         * Method to get the name represented by this display.
         * 
         * @return Name of the drawing.
         */
        public virtual string getGeneralDrawingName() {
            return generalDrawingName;
        }
        
        /**
         * Method to get the number represented by this display.
         * 
         * @return Number of the drawing.
         */
        public virtual string getGeneralDrawingNumber() {
            return generalDrawingNumber;
        }
        
        /**
         * Method to get the version comments represented by this display.
         * 
         * @return Version comments of the drawing.
         */
        public virtual string getGeneralDrawingVersionComments() {
            return generalDrawingVersionComments;
        }
        
        /**
         * Method to get the specified standard design property.
         * 
         * @param uniqueID the ID of the desired property
         * @return The Engineering Property, if the ID was valid
         */
        public virtual EngineeringProperty getStandardDesignProperty(string uniqueID) {
            return stdDesignProperties.getProperty(uniqueID);
        }
        
        /**
         * Method to get the show as part in BOM flag
         * 
         * @return True if the part/assembly is being represented as a part in the Bill Of Materials
         */
        public virtual bool showAsPartInBom() {
            return showInBom;
        }
        
        /**
         * Method to set the 'Show As Part In Bom' flag
         * 
         * @param show True if the part/assembly will be represented as a part in the Bill Of Materials
         */
        public virtual void setShowAsPartInBom(bool show) {
            // A change is noted only when the flag actually differs.
            if (showInBom != show) {
                showInBom = show;
                this.noteDataChanged();
            }
        }
        
        public virtual bool hasDesignPropertiesChanged() {
            EngineeringContext context = this.getEngineeringContext();
            // When the workspace has no standard properties, an empty profile stands in. Each
            // property is then compared against a missing value.
            com.renvonix.utils.Profile standardProperties = ((com.renvonix.utils.Profile)(context.getWorkspaceProperty("standardDesignProperties")));
            if ((standardProperties == null)) {
                standardProperties = new com.renvonix.utils.Profile();
            }
            com.fenvovio.jgl.ForwardIterator it = subProperties.start();
            while (!(it.atEnd())) {
                java.util.Enumeration propertyEnum = it;
                EngineeringProperty property = ((EngineeringProperty)(propertyEnum.nextElement()));
                object ownerProperty = standardProperties.getValue(property.getID());
                // The first standard property that differs from the workspace value reports a
                // change. The name, number and other fields are not checked in that case.
                if ((property.isValueEqual(ownerProperty) == false)) {
                    return true;
                }
            }
            // The four general fields are compared with the workspace values using equality that
            // tolerates null. If any one differs, a change is reported.
            if ((((com.ms.vjsharp.lang.StringImpl.equals(generalDesignName, context.getWorkspaceProperty("name")) 
                        && com.ms.vjsharp.lang.StringImpl.equals(generalDesignNumber, context.getWorkspaceProperty("number"))) 
                        && com.ms.vjsharp.lang.StringImpl.equals(generalDesignDescription, context.getWorkspaceProperty("description"))) 
                        && com.ms.vjsharp.lang.StringImpl.equals(generalDesignVersionComments, context.getWorkspaceProperty("Version_Comment"))) 
                        == false) {
                return true;
            }
            return false;
        }
        
        public virtual bool hasDrawingPropertiesChanged() {
            EngineeringContext context = this.getEngineeringContext();
            if ((((com.ms.vjsharp.lang.StringImpl.equals(generalDrawingName, context.getWorkspaceProperty("name")) 
                        && com.ms.vjsharp.lang.StringImpl.equals(generalDrawingNumber, context.getWorkspaceProperty("number"))) 
                        && com.ms.vjsharp.lang.StringImpl.equals(generalDrawingDescription, context.getWorkspaceProperty("description"))) 
                        && com.ms.vjsharp.lang.StringImpl.equals(generalDrawingVersionComments, context.getWorkspaceProperty("Version_Comment"))) 
                        == false) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// This marks the mediator as handling a design, so commit writes the design fields and the
        /// standard properties.
        /// </summary>
        public virtual void initDesignProperties(string generalDesignDescription, string generalDesignName, string generalDesignNumber, string generalDesignVersionComments, com.renvonix.utils.Profile stdPropertiesProfile, bool showAsPartInBom) {
            this.isDesign = true;
            this.generalDesignDescription = generalDesignDescription;
            this.generalDesignName = generalDesignName;
            this.generalDesignNumber = generalDesignNumber;
            this.generalDesignVersionComments = generalDesignVersionComments;
            this.showInBom = showAsPartInBom;
            // A null profile leaves the list empty, so every standard property is reset to null
            // below.
            com.fenvovio.jgl.Sequence stdPropertyList = new com.fenvovio.jgl.Array();
            if ((stdPropertiesProfile != null)) {
                stdPropertyList = stdPropertiesProfile.getFlattenedProfile();
            }
            // This iterates a fresh getProperties call, while commit and the change check use the
            // stored subProperties list. Both are expected to hold the same property objects.
            com.fenvovio.jgl.ForwardIterator it = stdDesignProperties.getProperties(false, false).start();
            while (!(it.atEnd())) {
                bool found = false;
                java.util.Enumeration propertyEnum = it;
                EngineeringProperty property = ((EngineeringProperty)(propertyEnum.nextElement()));
                com.fenvovio.jgl.ForwardIterator nvpIterator = stdPropertyList.start();
                while (!(nvpIterator.atEnd())) {
                    java.util.Enumeration nvpEnum = nvpIterator;
                    com.renvonix.utils.NameValuePair nvp = ((com.renvonix.utils.NameValuePair)(nvpEnum.nextElement()));
                    // The first name-value pair whose name matches the property ID wins. A
                    // property with no match is cleared to null, so values from earlier calls do
                    // not linger.
                    if (com.ms.vjsharp.lang.StringImpl.equals(nvp.getName(), property.getID())) {
                        property.setValue(nvp.getValue());
                        found = true;
                        break;
                    }
                }
                if ((found == false)) {
                    property.setValue(null);
                }
            }
        }
        
        public virtual void initDrawingProperties(string generalDrawingDescription, string generalDrawingName, string generalDrawingNumber, string generalDrawingVersionComments) {
            // This marks the mediator as handling a drawing, so commit writes only the four
            // drawing fields.
            this.isDesign = false;
            this.generalDrawingDescription = generalDrawingDescription;
            this.generalDrawingName = generalDrawingName;
            this.generalDrawingNumber = generalDrawingNumber;
            this.generalDrawingVersionComments = generalDrawingVersionComments;
        }
        
        /**
         * Method to set the general design description
         */
        public virtual void setGeneralDesignDescription(string generalDesignDescription) {
            this.generalDesignDescription = generalDesignDescription;
            this.noteDataChanged();
        }
        
        /**
         * Method to set the general design name
         */
        public virtual void setGeneralDesignName(string generalDesignName) {
            this.generalDesignName = generalDesignName;
            this.noteDataChanged();
        }
        
        /**
         * Method to set the general design number
         */
        public virtual void setGeneralDesignNumber(string generalDesignNumber) {
            this.generalDesignNumber = generalDesignNumber;
            this.noteDataChanged();
        }
        
        /**
         * Method to set the general design version comments
         */
        public virtual void setGeneralDesignVersionComments(string generalDesignVersionComments) {
            this.generalDesignVersionComments = generalDesignVersionComments;
            this.noteDataChanged();
        }
        
        /**
         * Method to set the general drawing description
         */
        public virtual void setGeneralDrawingDescription(string generalDrawingDescription) {
            this.generalDrawingDescription = generalDrawingDescription;
            this.noteDataChanged();
        }
        
        /**
         * Method to set the general drawing name
         */
        public virtual void setGeneralDrawingName(string generalDrawingName) {
            this.generalDrawingName = generalDrawingName;
            this.noteDataChanged();
        }
        
        /**
         * Method to set the general drawing number
         */
        public virtual void setGeneralDrawingNumber(string generalDrawingNumber) {
            this.generalDrawingNumber = generalDrawingNumber;
            this.noteDataChanged();
        }
        
        /**
         * Method to set the general drawing version comments
         */
        public virtual void setGeneralDrawingVersionComments(string generalDrawingVersionComments) {
            this.generalDrawingVersionComments = generalDrawingVersionComments;
            this.noteDataChanged();
        }
        
        /**
         * Method to set the specified standard design property.
         * 
         * @param uniqueID the ID of the desired property
         * @param value the value to set the property to
         */
        public virtual bool isValidPropertyValue(string uniqueID, string value) {
            EngineeringProperty property = stdDesignProperties.getProperty(uniqueID);
            // Numbers and dates (a Time long) must parse; empty values and text are always valid.
            if (property == null || com.renvonix.utils.StringUtil.isEmpty(value)) {
                return property != null;
            }
            try {
                if (property.getDataType() == IEngineeringProperties.DATA_TYPE_NUMBER) {
                    java.lang.Double.parseDouble(value);
                }
                else if (property.getDataType() == IEngineeringProperties.DATA_TYPE_DATE) {
                    java.lang.Long.parseLong(value);
                }
            }
            catch (java.lang.NumberFormatException) {
                return false;
            }
            return true;
        }
        
        public virtual void setStandardDesignProperty(string uniqueID, object value) {
            EngineeringProperty property = stdDesignProperties.getProperty(uniqueID);
            // An unknown ID is ignored, and no change is noted.
            if ((property != null)) {
                property.setValue(value);
                this.noteDataChanged();
            }
        }
        
        /// <summary>
        /// Both update methods are empty, so refreshing is a no-op for this tab.
        /// </summary>
        public virtual void update() {
        }
        
        public override void updateProperties() {
        }
        
        public override void commitPendingChanges() {
            com.renvonix.utils.Profile properties = new com.renvonix.utils.Profile();
            // The isDesign flag set by the last init call chooses which field set is written. If
            // neither init call was made, the flag is false and the drawing fields are written,
            // all null.
            if (isDesign) {
                properties.setValue("name", generalDesignName);
                properties.setValue("number", generalDesignNumber);
                properties.setValue("description", generalDesignDescription);
                properties.setValue("Version_Comment", generalDesignVersionComments);
                com.renvonix.utils.Profile stdProperties = new com.renvonix.utils.Profile();
                com.fenvovio.jgl.ForwardIterator it = subProperties.start();
                while (!(it.atEnd())) {
                    java.util.Enumeration propertyEnum = it;
                    EngineeringProperty property = ((EngineeringProperty)(propertyEnum.nextElement()));
                    object value = property.getValue();
                    // Properties with a null value are left out of the standard properties
                    // profile, not stored as null.
                    if ((value != null)) {
                        stdProperties.setValue(property.getID(), value);
                    }
                }
                properties.setValue("standardDesignProperties", stdProperties);
                // The BOM flag is stored boxed as a Boolean, under a key that contains spaces.
                properties.setValue("show as part in BOM", new java.lang.Boolean(showInBom));
            }
            else {
                properties.setValue("name", generalDrawingName);
                properties.setValue("number", generalDrawingNumber);
                properties.setValue("description", generalDrawingDescription);
                properties.setValue("Version_Comment", generalDrawingVersionComments);
            }
            this.getEngineeringContext().getEngineeringSession().setWorkspaceProperties(properties);
        }
        
        /// <summary>
        /// This builds the same content as commitPendingChanges, but the prefix argument is not
        /// applied to any key.
        /// </summary>
        public override void setPrefixedProperties(com.renvonix.utils.Profile properties, string prefix) {
            if (isDesign) {
                properties.setValue("name", generalDesignName);
                properties.setValue("number", generalDesignNumber);
                properties.setValue("description", generalDesignDescription);
                properties.setValue("Version_Comment", generalDesignVersionComments);
                com.renvonix.utils.Profile stdProperties = new com.renvonix.utils.Profile();
                com.fenvovio.jgl.ForwardIterator it = subProperties.start();
                while (!(it.atEnd())) {
                    java.util.Enumeration propertyEnum = it;
                    EngineeringProperty property = ((EngineeringProperty)(propertyEnum.nextElement()));
                    object value = property.getValue();
                    if ((value != null)) {
                        stdProperties.setValue(property.getID(), value);
                    }
                }
                properties.setValue("standardDesignProperties", stdProperties);
                properties.setValue("show as part in BOM", new java.lang.Boolean(showInBom));
            }
            else {
                // The drawing branch writes the same four keys that the design branch uses.
                properties.setValue("name", generalDrawingName);
                properties.setValue("number", generalDrawingNumber);
                properties.setValue("description", generalDrawingDescription);
                properties.setValue("Version_Comment", generalDrawingVersionComments);
            }
        }
    }
}
