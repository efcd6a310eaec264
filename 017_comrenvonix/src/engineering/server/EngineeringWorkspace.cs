    /*
     * Abstract base for engineering workspaces. It holds the workspace's setting profile, its
     * original, current and restore version references, unit and annotation options, and a map of
     * dimension styles keyed by integer ID with a running next-ID counter. Property writes go
     * through setProperty or setProperties, which call updateOptions: the default dimension style
     * is refreshed first, then the unit and annotation options are re-initialized from the
     * profile. Measurement keys also rebuild the measurement factories and call the subclass's
     * updateAllFormats. Sub-session lookups and template loading go through the EngineeringSession
     * given by setSession. The PDF methods share one lazily created converter until
     * onPDFWizardClosed.
     */
    using System;
    using com.renvonix.BOM;
    using com.renvonix.design;
    using com.renvonix.repository;
    using com.renvonix.utils;
    using com.renvonix.net;
    using com.fenvovio.jgl;
    using com.renvonix.admin;
    using com.renvonix.parametrics.server;
    using com.renvonix.publishing;
    using java.lang;
    using java.util;
    using com.renvonix.engineering;
    using com.ms.win32;
    using com.ms.vjsharp.lang;
    using String = System.String;
    using Object = System.Object;
    using Double = java.lang.Double;
    using Exception = System.Exception;
    using HashMap = com.fenvovio.jgl.HashMap;
    using HashSet = com.fenvovio.jgl.HashSet;
    using Array = com.fenvovio.jgl.Array;

    namespace com.renvonix.engineering.server
    {
        [Serializable()]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IEngineeringWorkspace;")]
        public abstract partial class EngineeringWorkspace : IEngineeringWorkspace
        {
            /// <summary>
            /// Every workspace setting, keyed by name. getProperties returns the result of this
            /// profile's MemberwiseClone rather than the instance, so callers change settings only
            /// through the setters, which keep the options in step.
            /// </summary>
            private Profile properties = new Profile();
            /// <summary>
            /// Assigned only in the constructor and read back by getOriginalVersion.
            /// </summary>
            private RepositoryVersionReference originalVersion;
            /// <summary>
            /// Starts equal to originalVersion and changes only through setCurrentVersion.
            /// restoreConstituents uses that setter to point a constituent back at its original
            /// reference.
            /// </summary>
            private RepositoryVersionReference currentVersion;
            /// <summary>
            /// NonSerialized, so it is not carried through .NET serialization and is null until
            /// setSession runs. While it is null, the sub-session getters return null.
            /// </summary>
            [NonSerialized()]
            [com.ms.vjsharp.cor.JavaFlags(130)]
            private EngineeringSession session = null;
            /// <summary>
            /// Set only by setSession-style code through setSerializedWorkspaceFile.
            /// getSerializedWorkspaceFile returns null while it is unset.
            /// </summary>
            [NonSerialized()]
            [com.ms.vjsharp.cor.JavaFlags(130)]
            private RemoteFile serializedDataFile = null;
            /// <summary>
            /// Only ever set to true, by setDirtyWhenLoading. No method in this class resets it.
            /// </summary>
            [NonSerialized()]
            [com.ms.vjsharp.cor.JavaFlags(130)]
            private bool dirtyWhenLoading = false;
            /// <summary>
            /// Created only by instantiateOptions. While it is null, every measurement factory
            /// getter returns null and initializeMeasurementFactories does nothing.
            /// </summary>
            [NonSerialized()]
            [com.ms.vjsharp.cor.JavaFlags(130)]
            private UnitOptions unitOptions = null;
            /// <summary>
            /// Created alongside unitOptions by instantiateOptions. updateOptions skips it while it
            /// is null.
            /// </summary>
            [NonSerialized()]
            [com.ms.vjsharp.cor.JavaFlags(130)]
            private AnnotationOptions annotationOptions = null;
            /// <summary>
            /// Key of the default style in dimStyleMap. It is null until updateDefaultDimStyle
            /// first runs, and it changes through updateDefaultDimStyle or resetDefaultDimStyle.
            /// </summary>
            private Integer defaultDimStyleId = null;
            /// <summary>
            /// The ID that renumbering in addDimensionStyles hands out next. addDimensionStyles and
            /// updateDefaultDimStyle only ever raise it past the IDs they store, so removed IDs are
            /// not reused.
            /// </summary>
            private int nextDimStyleId = 1;
            /// <summary>
            /// Live dimension styles keyed by their Integer ID. Callers that need copies use
            /// getDimStyles, while getDimStylesEnum enumerates these same objects.
            /// </summary>
            private OrderedMap dimStyleMap = new OrderedMap();
            private RepositoryVersionReference restoreTarget = null;
            /// <summary>
            /// The pdfConverter field is cleared so the first PDF call builds a fresh converter.
            /// </summary>
            public EngineeringWorkspace(RepositoryVersionReference originalVersion, bool instantiateOptions)
            {
                EngineeringWorkspace _ = this;
                this.originalVersion = originalVersion;
                this.currentVersion = originalVersion;
                this.pdfConverter = null;
                this.initializeMeasurementFactories();
                // Without the flag, unitOptions and annotationOptions stay null. Factory getters
                // then return null, and updateOptions only refreshes the default dimension style.
                if (instantiateOptions)
                {
                    _.instantiateOptions();
                }
            }
            /// <summary>
            /// Defaults to renumbering, so added styles never collide with IDs already in the map.
            /// </summary>
            public virtual HashMap addDimensionStyles(OrderedMap addedDimensionStyles)
            {
                return this.addDimensionStyles(addedDimensionStyles, true);
            }
            /// <summary>
            /// Stores the incoming style objects themselves, after changing their IDs in place when
            /// renumbering. The returned map sends each incoming ID to its stored ID. Example with
            /// renumbering and nextDimStyleId 5: incoming IDs 2 and 7 become 5 and 6, the result is
            /// {2→5, 7→6}, and nextDimStyleId ends at 7. Example without renumbering: incoming 3
            /// and 9 keep their IDs, the result is {3→3, 9→9}, and nextDimStyleId rises from 5 to
            /// 10.
            /// </summary>
            public virtual HashMap addDimensionStyles(OrderedMap addedDimensionStyles, bool preventIdConflicts)
            {
                HashMap idRenameMap = new HashMap();
                // Null or empty input returns an empty map and leaves the style map and the
                // counter untouched.
                if (addedDimensionStyles == null || addedDimensionStyles.size() < 1)
                {
                    return idRenameMap;
                }
                Enumeration dimStyles = addedDimensionStyles.elements();
                int maxNewId = -1;
                while (dimStyles.hasMoreElements())
                {
                    DimensionStyle dimStyle = (DimensionStyle)dimStyles.nextElement();
                    int newId = dimStyle.getId().intValue();
                    if (preventIdConflicts)
                    {
                        // The first style takes nextDimStyleId itself, and each later one takes
                        // the previous new ID plus one.
                        if (maxNewId < 0)
                        {
                            maxNewId = this.nextDimStyleId;
                        }
                        else
                        {
                            maxNewId++;
                        }
                        idRenameMap.add(new Integer(newId), new Integer(maxNewId));
                        dimStyle.setId(new Integer(maxNewId));
                    }
                    else
                    {
                        // In this mode maxNewId tracks the largest incoming ID, so the counter can
                        // be moved past it after the loop.
                        if (newId > maxNewId)
                        {
                            maxNewId = newId;
                        }
                        // Add entry for sake of convenience. Index lookups in this map will succeed
                        idRenameMap.add(new Integer(newId), new Integer(newId));
                    }
                    // Keyed by getId() after any renumbering, so the map key always matches the
                    // style's own ID.
                    this.dimStyleMap.add(dimStyle.getId(), dimStyle);
                }
                // Only raises the counter. An input whose largest ID is below the current counter
                // leaves the counter unchanged.
                if (this.nextDimStyleId <= maxNewId)
                {
                    this.nextDimStyleId = maxNewId + 1;
                }
                return idRenameMap;
            }
            /// <summary>
            /// Sorts candidate styles by name against the styles already present. Names are
            /// compared in lower case after trimming, so " Standard" matches "standard". A
            /// candidate with a new name goes to uniqueNameDimStyles under its own ID. A candidate
            /// whose name matches an existing style always gets an entry mapping its old ID to that
            /// style's ID. It is added to conflictingNameDimStyles, under the existing ID, only
            /// when the property mask is above zero. The three output maps are filled, not cleared.
            /// </summary>
            public virtual void separateConflictingDimStyles(OrderedMap candidateDimStyles, OrderedMap uniqueNameDimStyles, OrderedMap conflictingNameDimStyles, HashMap confilictingOldToNewDimStyleIds)
            {
                HashSet existingNameSet = new HashSet();
                HashMap existingDimStyleMap = new HashMap();
                Enumeration existingDimStyles = this.dimStyleMap.elements();
                while (existingDimStyles.hasMoreElements())
                {
                    DimensionStyle existingDimStyle = (DimensionStyle)existingDimStyles.nextElement();
                    String nameString = existingDimStyle.getName();
                    // Builds a name index of the current styles so that each candidate needs only
                    // one lookup.
                    String normalizedNameString = nameString.ToLower().Trim();
                    existingNameSet.add(normalizedNameString);
                    existingDimStyleMap.add(normalizedNameString, existingDimStyle);
                }
                Enumeration candidateDimStyles2 = candidateDimStyles.elements();
                while (candidateDimStyles2.hasMoreElements())
                {
                    DimensionStyle candidateDimStyle = (DimensionStyle)candidateDimStyles2.nextElement();
                    String nameString = candidateDimStyle.getName();
                    String normalizedNameString = nameString.ToLower().Trim();
                    if (existingNameSet.get(normalizedNameString) == null)
                    {
                        uniqueNameDimStyles.add(candidateDimStyle.getId(), candidateDimStyle);
                    }
                    else
                    {
                        DimensionStyle existingStyle = (DimensionStyle)existingDimStyleMap.get(normalizedNameString);
                        // Starts the bit mask at 0 and compares the existing style against the
                        // candidate.
                        long mask = existingStyle.setDifferentDimPropBits(0, candidateDimStyle);
                        Integer oldId = candidateDimStyle.getId();
                        if (mask > 0)
                        {
                            // Takes over the existing style's ID so the conflicting entry is keyed
                            // as a replacement for that style. The old ID is captured above so the
                            // rename entry can still be recorded.
                            candidateDimStyle.setId(existingStyle.getId());
                            conflictingNameDimStyles.add(candidateDimStyle.getId(), candidateDimStyle);
                        }
                        // Recorded even when nothing differs. References to the candidate's ID can
                        // then be redirected to the existing style, although the candidate lands
                        // in neither output map.
                        confilictingOldToNewDimStyleIds.add(oldId, existingStyle.getId());
                    }
                }
            }
            /// <summary>
            /// Removes styles by ID only. nextDimStyleId and defaultDimStyleId are left as they
            /// are, so removing the default ID leaves getDefaultDimStyle pointing at a missing key.
            /// </summary>
            public virtual void removeDimensionStyles(HashSet deletedDimStyleIds)
            {

                if (deletedDimStyleIds == null || deletedDimStyleIds.size() < 1)
                {
                    return;
                }
                Enumeration deletedDimStyles = deletedDimStyleIds.elements();
                while (deletedDimStyles.hasMoreElements())
                {
                    Integer deletedDimStyleId = (Integer)deletedDimStyles.nextElement();
                    this.dimStyleMap.remove(deletedDimStyleId);
                }
            }
            /// <summary>
            /// Puts styles back under the listed IDs, taking each one from deletedDimensionStyles.
            /// Given the same ID set and the removed styles, it reverses
            /// removeDimensionStyles(HashSet). nextDimStyleId is not raised here.
            /// </summary>
            public virtual void restoreDimensionStyles(OrderedMap deletedDimensionStyles, HashSet deletedDimStyleIds)
            {
                if (deletedDimStyleIds == null || deletedDimStyleIds.size() < 1)
                {
                    return;
                }
                Enumeration deletedDimStyleIdEnum = deletedDimStyleIds.elements();
                while (deletedDimStyleIdEnum.hasMoreElements())
                {
                    Integer deletedDimStyleId = (Integer)deletedDimStyleIdEnum.nextElement();
                    DimensionStyle deletedDimStyle = (DimensionStyle)deletedDimensionStyles.get(deletedDimStyleId);
                    this.dimStyleMap.add(deletedDimStyleId, deletedDimStyle);
                }
            }
            /// <summary>
            /// Removes by each style's current ID. After addDimensionStyles has renumbered the
            /// style objects in place, passing the same map removes exactly what it stored.
            /// </summary>
            public virtual void removeDimensionStyles(OrderedMap addedDimensionStyles)
            {

                if (addedDimensionStyles == null || addedDimensionStyles.size() < 1)
                {
                    return;
                }
                Enumeration addedDimStyles = addedDimensionStyles.elements();
                while (addedDimStyles.hasMoreElements())
                {
                    DimensionStyle addedDimStyle = (DimensionStyle)addedDimStyles.nextElement();
                    this.dimStyleMap.remove(addedDimStyle.getId());
                }
            }
            /// <summary>
            /// Copies each modified style's settings into the existing instance with setEqualTo, so
            /// anything already holding that instance sees the change. The name is then set only
            /// when it differs by more than letter case, so a case-only rename is not applied here.
            /// </summary>
            public virtual void modifyDimensionStyles(OrderedMap modifiedDimensionStyles, HashSet modifiedDimStyleIds)
            {
                if (modifiedDimensionStyles == null || modifiedDimStyleIds == null || modifiedDimStyleIds.size() < 1)
                {
                    return;
                }
                Enumeration modifiedDimStyleIdEnum = modifiedDimStyleIds.elements();
                while (modifiedDimStyleIdEnum.hasMoreElements())
                {
                    Integer modifiedDimStyleId = (Integer)modifiedDimStyleIdEnum.nextElement();
                    DimensionStyle modifiedDimStyle = (DimensionStyle)modifiedDimensionStyles.get(modifiedDimStyleId);
                    DimensionStyle existingDimStyle = (DimensionStyle)this.dimStyleMap.get(modifiedDimStyleId);
                    existingDimStyle.setEqualTo(modifiedDimStyle);
                    // Compares only lowercased names.
                    if (!existingDimStyle.getName().ToLower().Equals(modifiedDimStyle.getName().ToLower()))
                    {
                        existingDimStyle.setName(modifiedDimStyle.getName());
                    }
                }
                // If the default dim style was modified, re-initialize several fields
                if (modifiedDimStyleIds.get(this.defaultDimStyleId) != null)
                {
                    this.getDefaultDimStyle().setPrefixedUnitOptionsProperties(this.properties, "", this.unitOptions);
                    this.updateOptions();
                    this.initializeMeasurementFactories();
                }
            }
            /// <summary>
            /// Drops the old default from the map before switching. newDefaultId must already be a
            /// key in dimStyleMap, because getDefaultDimStyle reads it from there before its
            /// settings are written into the profile with an empty prefix. updateOptions and the
            /// factory refresh then follow the same order as in modifyDimensionStyles.
            /// </summary>
            public virtual void resetDefaultDimStyle(Integer newDefaultId)
            {
                this.dimStyleMap.remove(this.defaultDimStyleId);
                this.defaultDimStyleId = newDefaultId;
                this.getDefaultDimStyle().setPrefixedUnitOptionsProperties(this.properties, "", this.unitOptions);
                this.updateOptions();
                this.initializeMeasurementFactories();
            }
            /// <summary>
            /// True when the profile holds a non-null value under any of five exact key names.
            /// setProperties uses it to decide whether formats must be rebuilt.
            /// </summary>
            public static bool hasMeasurementChanges(Profile profile)
            {
                return ((profile.getValue("Default Units") != null) || (profile.getValue("Angle Format") != null) || (profile.getValue("Distance Format") != null) || (profile.getValue("Dual Distance Format") != null) || (profile.getValue("Volume Format") != null));
            }
            /// <summary>
            /// The same five keys as hasMeasurementChanges, matched ignoring case, so "distance
            /// format" counts. "Distance Units" and "Angle Units" are not in this list.
            /// </summary>
            public static bool isMeasurementChange(String key)
            {
                return key.ToLower() == "Default Units".ToLower() || key.ToLower() == "Angle Format".ToLower() || key.ToLower() == "Distance Format".ToLower() || key.ToLower() == "Dual Distance Format".ToLower() || key.ToLower() == "Volume Format".ToLower();
            }
            /// <summary>
            /// Nine identity and bookkeeping keys, matched ignoring case. setProperty stores these
            /// without refreshing any options.
            /// </summary>
            public static bool isWorkspaceDescriptorKey(String key)
            {
                return ((key.ToLower() == "name".ToLower()) || (key.ToLower() == "number".ToLower()) || (key.ToLower() == "description".ToLower()) || (key.ToLower() == "Version_Comment".ToLower()) || (key.ToLower() == "secureObjectType".ToLower()) || (key.ToLower() == "Locale ID".ToLower()) || (key.ToLower() == "codepage".ToLower()) || (key.ToLower() == "snapshot".ToLower()) || (key.ToLower() == "Browser Properties".ToLower()));
            }
            /// <summary>
            /// Passes this workspace so the conversion can use its unit settings.
            /// </summary>
            public virtual String convertEquationFromV6ToPostV6(int paramType, String inputString)
            {
                return EquationTranslator.getStringConvertedToDisplayUnits(paramType, inputString, this);
            }
            /// <summary>
            /// Null unless the options were instantiated.
            /// </summary>
            public virtual AnnotationOptions getAnnotationOptions()
            {
                return (AnnotationOptions)this.annotationOptions;
            }
            /// <summary>
            /// The workspace of a stored version (a template), read from its repository into this
            /// workspace's session under a temporary version; null when it cannot be read.
            /// </summary>
            public virtual EngineeringWorkspace getWorkspaceForVersionLocal(RepositoryVersionReference version, UserContext userContext)
            {
                // The repository is chosen by the version's repository identifier under the
                // caller's user context.
                IRepository repository = RepositoryProviderManager.getSingleton().getRepository(userContext, version.getRepositoryIdentifier());
                ISerializedWorkspace serializedWorkspace = repository.getItemVersionWorkspace(userContext, version, version.getVersionNumber(), false);
                // The serialized workspace is moved local before it is narrowed and handed to the
                // session loader.
                Orb.getSingleton().moveObjectLocal(serializedWorkspace);
                // Needs setSession to have run, since loading goes through this workspace's own
                // session.
                return (EngineeringWorkspace)this.getEngineeringSession().loadWorkspace((ISerializedWorkspace)Orb.getSingleton().narrow(serializedWorkspace));
            }
            /// <summary>
            /// The block definition of a template version: a drawing's first sheet, or a block.
            /// </summary>
            public virtual BlockDefinition getBlockDefinitionForVersionLocal(RepositoryVersionReference version, UserContext userContext)
            {
                // Any workspace type other than a drawing or a block gives null.
                EngineeringWorkspace template = this.getWorkspaceForVersionLocal(version, userContext);
                return (template is com.renvonix.drawing.server.DrawingWorkspace) ? (BlockDefinition)((com.renvonix.drawing.server.DrawingWorkspace)template).getOwnedDrawing().getSheetByIndex(0).getBlockDefinition() : ((template is BlockWorkspace) ? (BlockDefinition)((BlockWorkspace)template).getOwnedBlock() : null);
            }
            /// <summary>
            /// The dimension styles of a template version and the ID of its default style.
            /// </summary>
            public virtual Pair getDimStylesAndDefaultIdForVersionLocal(RepositoryVersionReference version, UserContext userContext)
            {
                // getDimStyles yields copies, so the caller can edit the template's styles without
                // changing the loaded template.
                EngineeringWorkspace template = this.getWorkspaceForVersionLocal(version, userContext);
                return new Pair(template.getDimStyles(), new Integer(template.getDefaultDimStyleId()));
            }
            public virtual IBlockDefinition getBlockDefinitionForVersion(RepositoryVersionReference version, UserContext userContext)
            {
                return this.getBlockDefinitionForVersionLocal(version, userContext);
            }
            public virtual RepositoryVersionReference getCurrentVersion()
            {
                return (RepositoryVersionReference)this.currentVersion;
            }
            /// <summary>
            /// Maps the default unit string to the internal unit index used by DelimiterSet.
            /// </summary>
            public virtual int getDefaultUnits()
            {
                return DelimiterSet.getInternalUnitIndex(this.getDefaultUnitString());
            }
            public virtual double getDefaultUnitConversionFactor()
            {
                return DistanceDelimiterSet.DEFAULT_SET.getConversionFactor(this.getDefaultUnitString());
            }
            /// <summary>
            /// Falls back to the default string of DistanceDelimiterSet.DEFAULT_SET when "Default
            /// Units" is unset.
            /// </summary>
            public virtual String getDefaultUnitString()
            {
                String defaultUnits = (String)this.properties.getValue("Default Units");
                return defaultUnits == null ? DistanceDelimiterSet.DEFAULT_SET.getDefaultUnitString() : defaultUnits;
            }
            public virtual double getDefaultTextSize()
            {
                double result;
                Object textObj = this.properties.getValue("Text Size");
                // Only a stored Double is used. Any other type, including an Integer, falls back
                // to TextConstants.DEFAULT_TEXT_FONTSIZE.
                result = !(textObj is Double) ? TextConstants.DEFAULT_TEXT_FONTSIZE : ((Double)textObj).doubleValue();
                return result;
            }
            public virtual DimensionStyle getDimStyleByID(Integer dimID)
            {
                DimensionStyle result;
                // A null ID returns null without touching the map.
                if (dimID == null)
                {
                    result = null;
                }
                else
                {
                    DimensionStyle dimStyle = (DimensionStyle)this.dimStyleMap.get(dimID);
                    result = dimStyle;
                }
                return result;
            }
            /// <summary>
            /// Each style is rebuilt from its ID and name and then filled with setEqualTo, so edits
            /// to the result do not reach dimStyleMap.
            /// </summary>
            public virtual OrderedMap getDimStyles()
            {
                OrderedMap result = new OrderedMap();
                Enumeration dimStyles = this.dimStyleMap.elements();
                while (dimStyles.hasMoreElements())
                {
                    DimensionStyle dimStyle = (DimensionStyle)dimStyles.nextElement();
                    DimensionStyle dimStyleCopy = new DimensionStyle(dimStyle.getId(), dimStyle.getName());
                    dimStyleCopy.setEqualTo(dimStyle);
                    result.add(dimStyleCopy.getId(), dimStyleCopy);
                }
                return result;
            }
            public virtual HashSet getIdsOfUsedDimStyles()
            {
                HashSet result = null;
                // Workspaces only maintain info about their dim style ids in derived workspace (like design workspaces).
                return result;
            }
            /// <summary>
            /// Enumerates the live style objects, so changes made through it affect this workspace.
            /// </summary>
            public virtual Enumeration getDimStylesEnum()
            {
                return this.dimStyleMap.elements();
            }
            public virtual int getNextDimStyleId()
            {
                return this.nextDimStyleId;
            }
            /// <summary>
            /// Stored as given with no check against IDs in use. The next renumbering in
            /// addDimensionStyles starts from this value.
            /// </summary>
            public virtual void setNextDimStyleId(int targetVal)
            {
                this.nextDimStyleId = targetVal;
            }
            public virtual DimensionStyle getDefaultDimStyle()
            {
                return (DimensionStyle)this.dimStyleMap.get(this.defaultDimStyleId);
            }
            /// <summary>
            /// Unboxes defaultDimStyleId, which is set once updateDefaultDimStyle has run.
            /// </summary>
            public virtual int getDefaultDimStyleId()
            {
                return this.defaultDimStyleId.intValue();
            }
            /// <summary>
            /// "Distance Units" holds an options term, not an internal index, so it is translated.
            /// A missing or non-Integer value falls back to the default units' index.
            /// </summary>
            public virtual int getDistanceUnit()
            {
                Object distUnitObj = this.properties.getValue("Distance Units");
                return !(distUnitObj is Integer) ? this.getDefaultUnits() : com.renvonix.engineering.DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(((Integer)distUnitObj).intValue());
            }
            public virtual String getName()
            {
                return (String)this.properties.getValue("name");
            }
            public virtual RepositoryVersionReference getOriginalVersion()
            {
                return (RepositoryVersionReference)this.originalVersion;
            }
            public virtual UnitOptions getUnitOptions()
            {
                return (UnitOptions)this.unitOptions;
            }
            public virtual void setDirtyWhenLoading()
            {
                this.dirtyWhenLoading = true;
            }
            public virtual bool getDirtyWhenLoading()
            {
                return this.dirtyWhenLoading;
            }
            /// <summary>
            /// Empty in this class, so registering a change has no effect unless a subclass
            /// overrides it.
            /// </summary>
            public virtual void registerConstituentChange(RepositoryVersionReference parentReference, RepositoryVersionReference childReference)
            {

            }
            public virtual void updateAllVersions()
            {

                // The parameterless form always asks for a shallow update.
                this.updateAllVersions(false);
            }
            public virtual MeasurementFactory getAngleFactory()
            {
                // Each factory getter returns null while unitOptions is null.
                return this.unitOptions != null ? this.unitOptions.getCurrentAngleFactory() : null;
            }
            public virtual MeasurementFactory getMassFactory()
            {
                return this.unitOptions != null ? this.unitOptions.getCurrentMassFactory() : null;
            }
            /// <summary>
            /// Passing forceCreation through lets the session create the sub-session when it is not
            /// already open.
            /// </summary>
            public virtual IBOMTable getBOMTableForVersion(RepositoryVersionReference version, bool forceCreation)
            {
                IBOMTableSession session = this.getBOMTableSessionForVersion(version, forceCreation);
                return session != null ? session.getBOMTableWorkspace().getOwnedBOMTable() : null;
            }
            public virtual IBOMTableSession getBOMTableSessionForVersion(RepositoryVersionReference version, bool forceCreation)
            {
                IBOMTableSession result;
                try
                {
                    // The sub-session is cast to the BOM session type inside the try. A
                    // sub-session of another type therefore ends in the catch and yields null,
                    // just as any lookup failure does.
                    IBOMTableSession session = this.session != null ? (IBOMTableSession)this.session.getSubSessionForVersion(version, forceCreation) : null;
                    if (session != null && session.isDirty())
                    {
                        // A dirty child marks this workspace's session dirty too, so the parent
                        // records unsaved changes.
                        this.session.makeDirty();
                    }
                    result = session;
                }
                catch (Exception)
                {
                    result = null;
                }
                return result;
            }
            /// <summary>
            /// These overloads default reloadDesignSession to false and the config ID to null
            /// before reaching the four-argument form.
            /// </summary>
            public virtual IDesign getDesignForVersion(RepositoryVersionReference version, bool forceCreation)
            {
                return this.getDesignForVersion(version, forceCreation, null);
            }
            public virtual IDesign getDesignForVersion(RepositoryVersionReference version, bool forceCreation, Integer subSessionConfigID)
            {
                IDesignSession session = this.getDesignSessionForVersion(version, forceCreation, subSessionConfigID);
                return session != null ? session.getWorkspace().getOwnedDesign() : null;
            }
            public virtual IDesignSession getDesignSessionForVersion(RepositoryVersionReference version, bool forceCreation)
            {
                return this.getDesignSessionForVersion(version, forceCreation, false);
            }
            public virtual IDesignSession getDesignSessionForVersion(RepositoryVersionReference version, bool forceCreation, bool reloadDesignSession)
            {
                return this.getDesignSessionForVersion(version, forceCreation, reloadDesignSession, null);
            }
            public virtual IDesignSession getDesignSessionForVersion(RepositoryVersionReference version, bool forceCreation, Integer subSessionConfigID)
            {
                return this.getDesignSessionForVersion(version, forceCreation, false, subSessionConfigID);
            }
            /// <summary>
            /// Unlike the BOM lookup, there is no try here, so failures from the session propagate
            /// to the caller. A dirty sub-session is reported upward the same way.
            /// </summary>
            public virtual IDesignSession getDesignSessionForVersion(RepositoryVersionReference version, bool forceCreation, bool reloadDesignSession, Integer subSessionConfigID)
            {
                IDesignSession session = null;
                if (this.session != null)
                {
                    session = (IDesignSession)this.session.getSubSessionForVersion(version, forceCreation, reloadDesignSession, subSessionConfigID);
                }
                if (session != null && session.isDirty())
                {
                    this.session.makeDirty();
                }
                return session;
            }
            /// <summary>
            /// Always forces creation, so a design not yet open in the session is created.
            /// </summary>
            public virtual IDesignWorkspace getDesignWorkspaceForVersion(RepositoryVersionReference version)
            {
                IDesignSession session = this.getDesignSessionForVersion(version, true);
                return session != null ? session.getWorkspace() : null;
            }
            public virtual MeasurementFactory getDistanceFactory()
            {
                return this.unitOptions != null ? this.unitOptions.getCurrentDistanceFactory() : null;
            }
            /// <summary>
            /// No parameter table at this level.
            /// </summary>
            public virtual ParameterTable getParameterTable()
            {
                return null;
            }
            public virtual MeasurementFactory getDualDistanceFactory()
            {
                return this.unitOptions != null ? this.unitOptions.getCurrentDualDistanceFactory() : null;
            }
            public virtual Profile getProperties()
            {
                return (Profile)this.properties.MemberwiseClone();
            }
            public virtual void dumpProperties()
            {
                this.dumpProperties(null);
            }
            /// <summary>
            /// Prints a header line to standard output, then lets the profile dump the requested
            /// names. The no-argument form passes null for targetNames.
            /// </summary>
            public virtual void dumpProperties(Array targetNames)
            {
                java.lang.System.@out.println("EngineeringWorkspace.dumpProperties ()");
                this.properties.debugDumpProfile(targetNames);
            }
            public virtual Object getProperty(String key)
            {
                return this.properties.getValue(key);
            }
            public virtual Enumeration getPropertyKeys()
            {
                return this.properties.getKeys();
            }
            /// <summary>
            /// The local file of the remote serialized file, or null before
            /// setSerializedWorkspaceFile.
            /// </summary>
            public virtual java.io.File getSerializedWorkspaceFile()
            {
                return this.serializedDataFile != null ? this.serializedDataFile.getFile() : null;
            }
            public virtual bool getShowReferenceNodes()
            {
                return true;
            }
            public virtual EngineeringSession getEngineeringSession()
            {
                return this.session;
            }
            public virtual MeasurementFactory getVolumeFactory()
            {
                return this.unitOptions != null ? this.unitOptions.getCurrentVolumeFactory() : null;
            }
            /// <summary>
            /// Empty in this class.
            /// </summary>
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;System/Exception;")]
            public virtual void persist(String storageFilename, int meshProviderHandle)
            {
            }
            public virtual void setCurrentVersion(RepositoryVersionReference currentVersion)
            {
                this.currentVersion = currentVersion;
            }
            /// <summary>
            /// Builds one profile with the default units, display units, distance increment and the
            /// three measurement formats. It then applies everything in a single setProperties
            /// call, which also triggers updateAllFormats. The increment is 0.1 divided by the
            /// conversion factor between the default and display unit indices: a factor of 10 gives
            /// 0.01.
            /// </summary>
            public virtual void setDistanceProperties(String defaultDistanceUnitString, int displayDistanceExternalUnitIndex)
            {
                Profile newProfile = new Profile();
                newProfile.setValue("Default Units", defaultDistanceUnitString);
                newProfile.setValue("Distance Units", new Integer(displayDistanceExternalUnitIndex));
                int workspaceDefaultDistUnitIndex = DelimiterSet.getInternalUnitIndex(defaultDistanceUnitString);
                int editableExternalUnitIndex = com.renvonix.engineering.DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(displayDistanceExternalUnitIndex);
                double convFactor = DelimiterSet.getConversionFactor(workspaceDefaultDistUnitIndex, editableExternalUnitIndex);
                double distanceIncrementV7 = 0.1 / convFactor;
                newProfile.setValue("Distance Increment V7", new Double(distanceIncrementV7));
                // Distance format
                MeasurementFactory tempFtr = new MeasurementFactory(this.getDistanceFactory());
                tempFtr.resetDelimiters(defaultDistanceUnitString);
                tempFtr.setCurrentFormat(editableExternalUnitIndex);
                MeasurementFormat distFmt = tempFtr.newFormat();
                newProfile.setValue("Distance Format", distFmt);
                // Volume format
                MeasurementFormat volFmt = tempFtr.newFormat();
                newProfile.setValue("Volume Format", volFmt);
                // Dual distance format
                Object dualDistUnitOpt = this.getProperty("Dual Distance Units");
                // A missing or non-Integer "Dual Distance Units" value falls back to the startup
                // dual-display options term.
                int dualDisplayDistIndex = !(dualDistUnitOpt is Integer) ? com.renvonix.engineering.DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(UnitOptions.RENVONIX_STARTUP_DUAL_DISPLAY_UNITS) : com.renvonix.engineering.DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(((Integer)dualDistUnitOpt).intValue());
                tempFtr.setCurrentFormat(dualDisplayDistIndex);
                MeasurementFormat dualDistFmt = tempFtr.newFormat();
                newProfile.setValue("Dual Distance Format", dualDistFmt);
                this.setProperties(newProfile);
            }
            /// <summary>
            /// The local update runs first. updateAllFormats is left to the subclass and runs only
            /// when the incoming profile carries one of the measurement keys.
            /// </summary>
            public virtual void setProperties(Profile properties)
            {
                this.setPropertiesWithoutUpdateAllFormats(properties);
                // Possible measurement changes means we have to propagate this down into the constituents
                if (hasMeasurementChanges(properties))
                {
                    this.updateAllFormats();
                }
            }
            public virtual void setPropertiesWithoutUpdateAllFormats(Profile properties)
            {
                // Set the properties
                bool reinitializeMeasurements = hasMeasurementChanges(properties);
                this.properties.setValues(properties);
                // updateOptions runs before the factories are rebuilt, so the default style and
                // unit options already reflect the merged values.
                this.updateOptions();
                if (reinitializeMeasurements)
                {
                    this.initializeMeasurementFactories();
                }
            }
            /// <summary>
            /// A descriptor key is only stored. Any other key refreshes the options. A measurement
            /// key, matched ignoring case unlike setProperties, also rebuilds the factories and
            /// then calls updateAllFormats.
            /// </summary>
            public virtual void setProperty(String key, Object value)
            {
                bool workspaceDescriptorKey = isWorkspaceDescriptorKey(key);
                bool measurementChange = false;
                if (!workspaceDescriptorKey)
                {
                    measurementChange = isMeasurementChange(key);
                }
                this.properties.setValue(key, value);
                if (!workspaceDescriptorKey)
                {
                    this.updateOptions();
                }
                // Possible measurement change means we have to propagate this down into the constituents
                if (measurementChange)
                {
                    this.initializeMeasurementFactories();
                    this.updateAllFormats();
                }
            }
            public virtual void setSerializedWorkspaceFile(RemoteFile file)
            {
                this.serializedDataFile = file;
            }
            /// <summary>
            /// Uses this workspace's own profile as the target.
            /// </summary>
            public virtual void synchronizeDensityWithModelUnits(String newDefaultUnitString)
            {
                this.synchronizeDensityWithModelUnits(newDefaultUnitString, this.properties);
            }
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public virtual void synchronizeDensityWithModelUnits(String newDefaultUnitString, Profile targetProfile)
            {
                Object defaultUnitObject = targetProfile.getValue("Default Units");
                // A missing or non-String "Default Units" leaves the density untouched.
                if (!(defaultUnitObject is String))
                {
                    return;
                }
                String defaultUnitString = (String)defaultUnitObject;
                // Unit names that differ only by case are treated as the same unit.
                if (!defaultUnitString.ToLower().Equals(newDefaultUnitString.ToLower()))
                {
                    Object densityObject = targetProfile.getValue("Density");
                    if (densityObject is Double)
                    {
                        int currentDefaultUnitIndex = DelimiterSet.getInternalUnitIndex(defaultUnitString);
                        int newDefaultUnitIndex = DelimiterSet.getInternalUnitIndex(newDefaultUnitString);
                        double conversionFactor = DelimiterSet.getConversionFactor(currentDefaultUnitIndex, newDefaultUnitIndex);
                        double currentDensity = ((Double)densityObject).doubleValue();
                        double newDensity = currentDensity / (conversionFactor * conversionFactor * conversionFactor);
                        targetProfile.setValue("Density", newDensity);
                    }
                }
            }
            /// <summary>
            /// Needs setSession first. Tool versions are added into the container that the session
            /// returns for its versions. Every reference flagged as a restore item then has its
            /// constituent's current version set back to its original reference.
            /// </summary>
            public virtual void restoreConstituents()
            {

                Container allVersions = this.session.getAllVersions();
                // Tool references are merged in with all the other references of the session.
                ForwardIterator allToolConstituents = this.session.getAllToolVersions().start();
                while (!allToolConstituents.atEnd())
                {
                    RepositoryVersionReference nextVersion = (RepositoryVersionReference)allToolConstituents.get();
                    allVersions.add(nextVersion);
                    allToolConstituents.advance();
                }
                // This workspace has potentially been switched to a restore item. Go through all the constituents and
                // restore any of them to their original as well to prevent inconsistencies with minor version numbers.
                ForwardIterator allConstituents = allVersions.start();
                while (!allConstituents.atEnd())
                {
                    RepositoryVersionReference maybeUpdatedVersion = (RepositoryVersionReference)allConstituents.get();
                    // Passes forceCreation false, so only sub-sessions that are already open are
                    // used.
                    IEngineeringSession constituentSession = this.session.getSubSessionForVersion(maybeUpdatedVersion, false);
                    if (maybeUpdatedVersion.IsRestoreItem())
                    {
                        constituentSession.getEngineeringWorkspace().setCurrentVersion(maybeUpdatedVersion.getOriginalReference());
                    }
                    allConstituents.advance();
                }
            }
            /// <summary>
            /// Rewrites the "constituents" sub-profile from scratch. Every regular and tool version
            /// becomes a key, in its archivable string form, with an empty value, so constituents
            /// that are gone drop out.
            /// </summary>
            public virtual void updateConstituents()
            {

                Profile constituentsProp = new Profile();
                // Part and sub-assemblies
                ForwardIterator allConstituents = this.getAllVersions().start();
                while (allConstituents.hasMoreElements())
                {
                    RepositoryVersionReference nextVersion = (RepositoryVersionReference)allConstituents.nextElement();
                    String refAsString = nextVersion.toArchivableString();
                    constituentsProp.setValue(refAsString, "");
                }
                // Tools (and possibly other files with weirder relationships.
                // List continues to grow. i.e. base-sheets as sub-sheets.
                ForwardIterator allToolConstituents = this.getAllToolVersions().start();
                while (allToolConstituents.hasMoreElements())
                {
                    RepositoryVersionReference nextVersion = (RepositoryVersionReference)allToolConstituents.nextElement();
                    String refAsString = nextVersion.toArchivableString();
                    constituentsProp.setValue(refAsString, "");
                }
                // Replaces the previous sub-profile rather than merging into it.
                this.properties.setValue("constituents", constituentsProp);
            }

            /// <summary>
            /// Rebuilds the "__ConstituentMinorVersions" sub-profile over the current constituents.
            /// A minor version from the map wins. Otherwise a non-empty stored value is kept.
            /// Otherwise the constituent is left out. Example: map {A→3}, stored {A:"1", B:"2",
            /// C:""}, constituents A, B, C gives {A:"3", B:"2"}. Entries for versions that are no
            /// longer constituents are dropped.
            /// </summary>
            public virtual void updateConstituentsMinorVersions(HashMap versionToMinorVersionMap)
            {

                // constituents can be used on next restart to determine if precache is valid
                // but only if all constituents have minor versions attached to them.
                // normally they are attached on open but for new files we have to use this hack.
                Profile curMinorProp = (Profile)this.properties.getValue("__ConstituentMinorVersions");
                // A null map leaves the stored minor versions exactly as they were.
                if (versionToMinorVersionMap == null)
                {
                    return;
                }
                Profile newMinorProp = new Profile();
                // Part and sub-assemblies
                ForwardIterator allConstituents = this.getAllVersions().start();
                while (allConstituents.hasMoreElements())
                {
                    RepositoryVersionReference nextVersion = (RepositoryVersionReference)allConstituents.nextElement();
                    String nextKey = nextVersion.toArchivableString();
                    // Looked up by the reference object itself, while the result is keyed by its
                    // archivable string.
                    Integer newMinorVersion = (Integer)versionToMinorVersionMap.get(nextVersion);
                    if (newMinorVersion != null)
                    {
                        newMinorProp.setValue(nextKey, newMinorVersion.ToString());
                    }
                    else if (curMinorProp != null)
                    {
                        String minValue = (String)curMinorProp.getValue(nextKey);
                        if (minValue != null && minValue.Length > 0)
                        {
                            newMinorProp.setValue(nextKey, minValue);
                        }
                    }
                }
                // Tools (and possibly other files with weirder relationships.
                // List continues to grow. i.e. base-sheets as sub-sheets.
                ForwardIterator allToolConstituents = this.getAllToolVersions().start();
                while (allToolConstituents.hasMoreElements())
                {
                    RepositoryVersionReference nextVersion = (RepositoryVersionReference)allToolConstituents.nextElement();
                    String nextKey = nextVersion.toArchivableString();
                    Integer newMinorVersion = (Integer)versionToMinorVersionMap.get(nextVersion);
                    if (newMinorVersion != null)
                    {
                        newMinorProp.setValue(nextKey, newMinorVersion.ToString());
                    }
                    else if (curMinorProp != null)
                    {
                        String minValue = (String)curMinorProp.getValue(nextKey);
                        if (minValue != null && minValue.Length > 0)
                        {
                            newMinorProp.setValue(nextKey, minValue);
                        }
                    }
                }
                this.properties.setValue("__ConstituentMinorVersions", newMinorProp);
            }
            /// <summary>
            /// A new empty set on each call, so adding to it changes nothing in this workspace.
            /// </summary>
            public virtual Container getAllToolVersions()
            {
                return new HashSet();
            }
            /// <summary>
            /// A new empty array on each call.
            /// </summary>
            public virtual Sequence getIncludedWorkspaces()
            {
                return new Array();
            }
            /// <summary>
            /// Empty in this class.
            /// </summary>
            public virtual void updateConstituentMap(ConstituentMap constituentMap)
            {
            }
            public virtual void setRestoreTarget(RepositoryVersionReference version)
            {
                this.restoreTarget = version;
            }
            public virtual RepositoryVersionReference getRestoreTarget()
            {
                return this.restoreTarget;
            }
            /// <summary>
            /// Reads the digits from the rightmost one and ORs each into place shifted by four bits
            /// per position. Example: "1A" gives 10 from 'A' plus 1&lt;&lt;4 from '1', so 26. A
            /// character that is not a hex digit counts as 0 but still takes up its position, so
            /// "1G" gives 16. C# masks int shift counts to five bits, so a ninth digit from the
            /// right shifts by 0 and ORs into the lowest digit.
            /// </summary>
            private static int fromHexString(StringBuffer hexString)
            {
                // Decode hex
                int result = 0;
                int len = hexString.length();
                for (int i = 0; i < len; ++i)
                {
                    // Values 0 to 15 fit in an sbyte, and the shift below promotes it to int.
                    sbyte val = 0;
                    char c = hexString.charAt((len - i) - 1);
                    switch (c)
                    {
                        case 'F':
                        case 'f':
                            {
                                val = 15;
                            }
                            break;
                        case 'E':
                        case 'e':
                            {
                                val = 14;
                            }
                            break;
                        case 'D':
                        case 'd':
                            {
                                val = 13;
                            }
                            break;
                        case 'C':
                        case 'c':
                            {
                                val = 12;
                            }
                            break;
                        case 'B':
                        case 'b':
                            {
                                val = 11;
                            }
                            break;
                        case 'A':
                        case 'a':
                            {
                                val = 10;
                            }
                            break;
                        case '9':
                            {
                                val = 9;
                            }
                            break;
                        case '8':
                            {
                                val = 8;
                            }
                            break;
                        case '7':
                            {
                                val = 7;
                            }
                            break;
                        case '6':
                            {
                                val = 6;
                            }
                            break;
                        case '5':
                            {
                                val = 5;
                            }
                            break;
                        case '4':
                            {
                                val = 4;
                            }
                            break;
                        case '3':
                            {
                                val = 3;
                            }
                            break;
                        case '2':
                            {
                                val = 2;
                            }
                            break;
                        case '1':
                            {
                                val = 1;
                            }
                            break;
                        default:
                            {
                                val = 0;
                            }
                            break;
                    }
                    // i counts positions from the right, so the last character lands in the lowest
                    // four bits.
                    result |= val << (i * 4);
                }
                return result;
            }
            /// <summary>
            /// Builds the starting profile for a new workspace. The name, empty descriptor fields
            /// and the type come from the arguments, and the locale values are read from Windows.
            /// Everything else is copied from the user profile under the key formed from
            /// propertiesKey, a backslash and the setting name, so "Prefs" and "Density" read
            /// "Prefs\Density". Absent user settings are copied as null, except the five symbol
            /// settings, which are added only when present.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(12)]
            public static Profile newEngineeringDefaults(Profile userProfile, String name, int type, String propertiesKey)
            {

                Profile userDefaults = new Profile();
                userDefaults.setValue("name", name);
                userDefaults.setValue("description", "");
                userDefaults.setValue("number", "");
                userDefaults.setValue("Version_Comment", "");
                userDefaults.setValue("secureObjectType", new Integer(type));
                // Hex language encoding
                StringBuffer localeIDBuffer = new StringBuffer(5);
                // Fills a buffer of capacity 5 with the system locale value, which is then read as
                // hex by fromHexString.
                Kernel32.GetLocaleInfo(0, 9, localeIDBuffer, 5);
                int localeID = EngineeringWorkspace.fromHexString(localeIDBuffer);
                // Decimal country code
                localeIDBuffer = new StringBuffer(6);
                Kernel32.GetLocaleInfo(0, 10, localeIDBuffer, 6);
                // This buffer is parsed as a decimal number with parseInt, unlike the one above.
                int countryCode = java.lang.Integer.parseInt(localeIDBuffer.ToString());
                localeIDBuffer = new StringBuffer(6);
                Kernel32.GetLocaleInfo(0, 4100, localeIDBuffer, 6);
                int codePage = java.lang.Integer.parseInt(localeIDBuffer.ToString());
                userDefaults.setValue("Locale ID", localeID);
                userDefaults.setValue("Country Code", countryCode);
                userDefaults.setValue("codepage", codePage);
                userDefaults.setValue("EnableAdvancedRendering", userProfile.getValue("EnableAdvancedRendering"));
                // The C# + operator concatenates the prefix, the backslash char and the setting
                // name into one string key.
                userDefaults.setValue("Default Units", userProfile.getValue(propertiesKey + '\\' + "Default Units".ToString()));
                userDefaults.setValue("Distance Format", userProfile.getValue(propertiesKey + '\\' + "Distance Format".ToString()));
                userDefaults.setValue("Volume Format", userProfile.getValue(propertiesKey + '\\' + "Volume Format".ToString()));
                userDefaults.setValue("Angle Format", userProfile.getValue(propertiesKey + '\\' + "Angle Format".ToString()));
                userDefaults.setValue("Distance Units", userProfile.getValue(propertiesKey + '\\' + "Distance Units".ToString()));
                userDefaults.setValue("Angle Units", userProfile.getValue(propertiesKey + '\\' + "Angle Units".ToString()));
                userDefaults.setValue("Distance Increment V7", userProfile.getValue(propertiesKey + '\\' + "Distance Increment V7".ToString()));
                userDefaults.setValue("Angle Increments", userProfile.getValue(propertiesKey + '\\' + "Angle Increments".ToString()));
                userDefaults.setValue("Auto Explode Distance", userProfile.getValue(propertiesKey + '\\' + "Auto Explode Distance".ToString()));
                userDefaults.setValue("Text Size", userProfile.getValue(propertiesKey + '\\' + "Text Size".ToString()));
                userDefaults.setValue("Text Size In Points", userProfile.getValue(propertiesKey + '\\' + "Text Size In Points".ToString()));
                userDefaults.setValue("Show Dimension Units", userProfile.getValue(propertiesKey + '\\' + "Show Dimension Units".ToString()));
                userDefaults.setValue("Show Leading Zero", userProfile.getValue(propertiesKey + '\\' + "Show Leading Zero".ToString()));
                userDefaults.setValue("Trailing Zeros Status", userProfile.getValue(propertiesKey + '\\' + "Trailing Zeros Status".ToString()));
                userDefaults.setValue("Mass Units", userProfile.getValue(propertiesKey + '\\' + "Mass Units".ToString()));
                userDefaults.setValue("Use Adaptive Meshing", userProfile.getValue(propertiesKey + '\\' + "Use Adaptive Meshing".ToString()));
                userDefaults.setValue("Segments Per Circle", userProfile.getValue(propertiesKey + '\\' + "Segments Per Circle".ToString()));
                userDefaults.setValue("Density", userProfile.getValue(propertiesKey + '\\' + "Density".ToString()));
                userDefaults.setValue("Density Mass Units", userProfile.getValue(propertiesKey + '\\' + "Density Mass Units".ToString()));
                userDefaults.setValue("Density Distance Units", userProfile.getValue(propertiesKey + '\\' + "Density Distance Units".ToString()));
                userDefaults.setValue("Use Density Material", userProfile.getValue(propertiesKey + '\\' + "Use Density Material".ToString()));
                userDefaults.setValue("Density Material Name", userProfile.getValue(propertiesKey + '\\' + "Density Material Name".ToString()));
                // Dual Distance Prefs
                userDefaults.setValue("Show Dual Dimensions", userProfile.getValue(propertiesKey + '\\' + "Show Dual Dimensions".ToString()));
                userDefaults.setValue("Dual Distance Units", userProfile.getValue(propertiesKey + '\\' + "Dual Distance Units".ToString()));
                userDefaults.setValue("Dual Show Leading Zero", userProfile.getValue(propertiesKey + '\\' + "Dual Show Leading Zero".ToString()));
                userDefaults.setValue("Dual Trailing Zeros Status", userProfile.getValue(propertiesKey + '\\' + "Dual Trailing Zeros Status".ToString()));
                userDefaults.setValue("Dual Placement", userProfile.getValue(propertiesKey + '\\' + "Dual Placement".ToString()));
                userDefaults.setValue("Dual Distance Format", userProfile.getValue(propertiesKey + '\\' + "Dual Distance Format".ToString()));
                // Defaults only in part documents
                Object oVal = userProfile.getValue(propertiesKey + '\\' + "Diameter Symbol".ToString());
                if (oVal != null)
                {
                    userDefaults.setValue("Diameter Symbol", oVal);
                }
                oVal = userProfile.getValue(propertiesKey + '\\' + "Radius Symbol".ToString());
                if (oVal != null)
                {
                    userDefaults.setValue("Radius Symbol", oVal);
                }
                oVal = userProfile.getValue(propertiesKey + '\\' + "THRU Symbol".ToString());
                if (oVal != null)
                {
                    userDefaults.setValue("THRU Symbol", oVal);
                }
                oVal = userProfile.getValue(propertiesKey + '\\' + "MIN Symbol".ToString());
                if (oVal != null)
                {
                    userDefaults.setValue("MIN Symbol", oVal);
                }
                oVal = userProfile.getValue(propertiesKey + '\\' + "MAX Symbol".ToString());
                if (oVal != null)
                {
                    userDefaults.setValue("MAX Symbol", oVal);
                }
                userDefaults.setValue("Text Size", userProfile.getValue(propertiesKey + '\\' + "Text Size".ToString()));
                userDefaults.setValue("Text Size In Points", userProfile.getValue(propertiesKey + '\\' + "Text Size In Points".ToString()));
                userDefaults.setValue("Dimension Text Font", userProfile.getValue(propertiesKey + '\\' + "Dimension Text Font".ToString()));
                userDefaults.setValue("Default Dimension Style Name", userProfile.getValue(propertiesKey + '\\' + "Default Dimension Style Name".ToString()));
                userDefaults.setValue("Default Dimension Style Id", userProfile.getValue(propertiesKey + '\\' + "Default Dimension Style Id".ToString()));
                userDefaults.setValue("Arrow Length", userProfile.getValue(propertiesKey + '\\' + "Arrow Length".ToString()));
                userDefaults.setValue("Arrow Style", userProfile.getValue(propertiesKey + '\\' + "Arrow Style".ToString()));
                userDefaults.setValue("Arrow Width", userProfile.getValue(propertiesKey + '\\' + "Arrow Width".ToString()));
                userDefaults.setValue("Arrow Second Length", userProfile.getValue(propertiesKey + '\\' + "Arrow Second Length".ToString()));
                userDefaults.setValue("Arrow Second Style", userProfile.getValue(propertiesKey + '\\' + "Arrow Second Style".ToString()));
                userDefaults.setValue("Arrow Second Width", userProfile.getValue(propertiesKey + '\\' + "Arrow Second Width".ToString()));
                userDefaults.setValue("Dimension Annotation Placement", userProfile.getValue(propertiesKey + '\\' + "Dimension Annotation Placement".ToString()));
                userDefaults.setValue("Diametric Dimension Option", userProfile.getValue(propertiesKey + '\\' + "Diametric Dimension Option".ToString()));
                userDefaults.setValue("Dimension Line Placement", userProfile.getValue(propertiesKey + '\\' + "Dimension Line Placement".ToString()));
                userDefaults.setValue("Dimension Line Overshoot", userProfile.getValue(propertiesKey + '\\' + "Dimension Line Overshoot".ToString()));
                userDefaults.setValue("Extention Gap", userProfile.getValue(propertiesKey + '\\' + "Extention Gap".ToString()));
                userDefaults.setValue("Extention Overshoot", userProfile.getValue(propertiesKey + '\\' + "Extention Overshoot".ToString()));
                userDefaults.setValue("Shoulder Length", userProfile.getValue(propertiesKey + '\\' + "Shoulder Length".ToString()));
                userDefaults.setValue("Show Equations", userProfile.getValue(propertiesKey + '\\' + "Show Equations".ToString()));
                userDefaults.setValue("Text Gap", userProfile.getValue(propertiesKey + '\\' + "Text Gap".ToString()));
                userDefaults.setValue("Diametric Dimension Option", userProfile.getValue(propertiesKey + '\\' + "Diametric Dimension Option".ToString()));
                // Untyped BOM Callout Preferences (Type specific classes need to save them)
                userDefaults.setValue("Bom Callout Shape", userProfile.getValue(propertiesKey + '\\' + "Bom Callout Shape".ToString()));
                userDefaults.setValue("Callout Diameter", userProfile.getValue(propertiesKey + '\\' + "Callout Diameter".ToString()));
                userDefaults.setValue("Bom Callout Font", userProfile.getValue(propertiesKey + '\\' + "Bom Callout Font".ToString()));
                // Untyped Annotation Prefs
                userDefaults.setValue("Annotation Arrow Style", userProfile.getValue(propertiesKey + '\\' + "Annotation Arrow Style".ToString()));
                userDefaults.setValue("Annotation Arrow Length", userProfile.getValue(propertiesKey + '\\' + "Annotation Arrow Length".ToString()));
                userDefaults.setValue("Aannotation Arrow Width", userProfile.getValue(propertiesKey + '\\' + "Aannotation Arrow Width".ToString()));
                userDefaults.setValue("Annotation Bent Leader", userProfile.getValue(propertiesKey + '\\' + "Annotation Bent Leader".ToString()));
                userDefaults.setValue("Annotation Font", userProfile.getValue(propertiesKey + '\\' + "Annotation Font".ToString()));
                // Datum Target Preferences
                userDefaults.setValue("Datum Arrow Style", userProfile.getValue(propertiesKey + '\\' + "Datum Arrow Style".ToString()));
                userDefaults.setValue("Datum Arrow Width", userProfile.getValue(propertiesKey + '\\' + "Datum Arrow Width".ToString()));
                userDefaults.setValue("Datum Target Color", userProfile.getValue(propertiesKey + '\\' + "Datum Target Color".ToString()));
                userDefaults.setValue("Datum Target Draw Arrowhead", userProfile.getValue(propertiesKey + '\\' + "Datum Target Draw Arrowhead".ToString()));
                userDefaults.setValue("Datum Target PointSize", userProfile.getValue(propertiesKey + '\\' + "Datum Target PointSize".ToString()));
                // New tr91 display preferences
                userDefaults.setValue("BAM_CoarseDisplay", userProfile.getValue(propertiesKey + '\\' + "BAM_CoarseDisplay".ToString()));
                userDefaults.setValue("BAM_SimplifiedMeshes", userProfile.getValue(propertiesKey + '\\' + "BAM_SimplifiedMeshes".ToString()));
                userDefaults.setValue("BAM_RemoveDetails", userProfile.getValue(propertiesKey + '\\' + "BAM_RemoveDetails".ToString()));
                userDefaults.setValue("BAM_RemoveEdges", userProfile.getValue(propertiesKey + '\\' + "BAM_RemoveEdges".ToString()));
                userDefaults.setValue("BAM_MousePause", userProfile.getValue(propertiesKey + '\\' + "BAM_MousePause".ToString()));
                userDefaults.setValue("BAM_PauseLength", userProfile.getValue(propertiesKey + '\\' + "BAM_PauseLength".ToString()));
                // Display Preferences
                userDefaults.setValue("Face Color", userProfile.getValue(propertiesKey + '\\' + "Face Color".ToString()));
                userDefaults.setValue("Edge Color", userProfile.getValue(propertiesKey + '\\' + "Edge Color".ToString()));
                userDefaults.setValue("Face Reflectivity", userProfile.getValue(propertiesKey + '\\' + "Face Reflectivity".ToString()));
                // Untyped Tolerance Preferences
                userDefaults.setValue("Distance Precision", userProfile.getValue(propertiesKey + '\\' + "Distance Precision".ToString()));
                userDefaults.setValue("Segment Format", userProfile.getValue(propertiesKey + '\\' + "Segment Format".ToString()));
                userDefaults.setValue("Angle Precision", userProfile.getValue(propertiesKey + '\\' + "Angle Precision".ToString()));
                userDefaults.setValue("Dimension Show Parenthesis", userProfile.getValue(propertiesKey + '\\' + "Dimension Show Parenthesis".ToString()));
                userDefaults.setValue("Tolerance Lower Value", userProfile.getValue(propertiesKey + '\\' + "Tolerance Lower Value".ToString()));
                userDefaults.setValue("Tolerance Lower Angle Value", userProfile.getValue(propertiesKey + '\\' + "Tolerance Lower Angle Value".ToString()));
                userDefaults.setValue("Tolerance Type", userProfile.getValue(propertiesKey + '\\' + "Tolerance Type".ToString()));
                userDefaults.setValue("Tolerance Upper Value", userProfile.getValue(propertiesKey + '\\' + "Tolerance Upper Value".ToString()));
                userDefaults.setValue("Tolerance Upper Angle Value", userProfile.getValue(propertiesKey + '\\' + "Tolerance Upper Angle Value".ToString()));
                userDefaults.setValue("Tolerance Font", userProfile.getValue(propertiesKey + '\\' + "Tolerance Font".ToString()));
                userDefaults.setValue("Dual Distance Units", userProfile.getValue(propertiesKey + '\\' + "Dual Distance Units".ToString()));
                userDefaults.setValue("Dual Distance Precision", userProfile.getValue(propertiesKey + '\\' + "Dual Distance Precision".ToString()));
                userDefaults.setValue("Dual Distance Precision", userProfile.getValue(propertiesKey + '\\' + "Dual Distance Precision".ToString()));
                userDefaults.setValue("Dual Angle Untis", userProfile.getValue(propertiesKey + '\\' + "Dual Angle Untis".ToString()));
                userDefaults.setValue("Dual Angle Precision", userProfile.getValue(propertiesKey + '\\' + "Dual Angle Precision".ToString()));
                return userDefaults;
            }
            /// <summary>
            /// updateOptions runs right after construction, so both option objects are initialized
            /// from the current profile.
            /// </summary>
            private void instantiateOptions()
            {

                this.unitOptions = new UnitOptions();
                this.annotationOptions = new AnnotationOptions();
                this.updateOptions();
            }
            /// <summary>
            /// Picks the default style from the profile's "Default Dimension Style Id", using 0
            /// when it is unset. When no style has that ID, a new one is created with a null ID and
            /// name. The chosen style is then re-initialized from the profile on every call, so
            /// profile values overwrite its settings. Finally, defaultDimStyleId takes whatever ID
            /// the style carries after initialize.
            /// </summary>
            private void updateDefaultDimStyle()
            {
                // grab the default dim style from the profile.
                Integer dimStyleDefaultId = null;
                dimStyleDefaultId = (Integer)this.properties.getValue("Default Dimension Style Id");
                if (dimStyleDefaultId == null)
                {
                    dimStyleDefaultId = new Integer(0);
                }
                // The previous default ID is kept so that a lone previous default can be replaced
                // below.
                Integer existingDimStyleId = this.defaultDimStyleId;
                this.defaultDimStyleId = dimStyleDefaultId;
                // Get the previous default dim style. If it doesn't exist, create one.
                DimensionStyle dimStyle = null;
                if (this.defaultDimStyleId != null)
                {
                    dimStyle = (DimensionStyle)this.dimStyleMap.get(this.defaultDimStyleId);
                }
                bool newDefaultDimStyle = false;
                if (dimStyle == null)
                {
                    dimStyle = new DimensionStyle(null, null);
                    newDefaultDimStyle = true;
                }
                // Runs for existing and new styles alike, which is why modifyDimensionStyles
                // writes the default style back into the profile first.
                dimStyle.initialize(this.properties);
                // Update the default dim style id
                this.defaultDimStyleId = dimStyle.getId();
                // The default annotation style is defined as the first one in the Dimension Styles dialog.
                // If necessary, remove the current default from the map if it just has the basic default name because another style is
                // being passed to the session as the new default.
                if (newDefaultDimStyle && this.dimStyleMap.size() == 1 && existingDimStyleId != null && dimStyleDefaultId.intValue() != 999)
                {
                    DimensionStyle existingDefaultDimStyleInDimMap = (DimensionStyle)this.dimStyleMap.get(existingDimStyleId);
                    if (existingDefaultDimStyleInDimMap != null)
                    {
                        String newStyleName = dimStyle.getName();
                        String oldStyleName = existingDefaultDimStyleInDimMap.getName();
                        if (newStyleName.ToLower() == oldStyleName.ToLower())
                        {
                            this.dimStyleMap.remove(existingDimStyleId);
                        }
                    }
                }
                // Put it into the dimension style map
                if (newDefaultDimStyle)
                {
                    this.dimStyleMap.add(dimStyle.getId(), dimStyle);
                }
                // Keeps the counter above the default ID: a default of 7 with a counter of 3 moves
                // the counter to 8.
                if (this.defaultDimStyleId.intValue() >= this.nextDimStyleId)
                {
                    this.nextDimStyleId = this.defaultDimStyleId.intValue() + 1;
                }
            }
            /// <summary>
            /// Must run before the sub-session getters, getWorkspaceForVersionLocal and
            /// restoreConstituents can reach the session.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public virtual void setSession(EngineeringSession session)
            {
                this.session = session;
            }
			
            /// <summary>
            /// Null after construction and after onPDFWizardClosed. Otherwise it holds the
            /// converter that getPDFConverter reuses.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public com.renvonix.publishing.RenvonixToPDFConverter pdfConverter;

            /// <summary>
            /// The workspace keeps one converter for the wizard's whole run, handed the caller's
            /// automation hook and session each time, until onPDFWizardClosed.
            /// </summary>
            private com.renvonix.publishing.RenvonixToPDFConverter getPDFConverter(object pAutomationHook, string sessionIdentifier)
            {
                if (this.pdfConverter == null)
                    this.pdfConverter = new com.renvonix.publishing.RenvonixToPDFConverter(pAutomationHook, sessionIdentifier);
                else
                    this.pdfConverter.setAutomationHookAndSessionID(pAutomationHook, sessionIdentifier);
                return this.pdfConverter;
            }
            /// <summary>
            /// Routes through getPDFConverter, so the latest hook and session ID are installed
            /// before publishing. publishingError is passed on for the converter to fill.
            /// </summary>
            public virtual void publishToPDF(object pAutomationHook, string sessionIdentifier, bool preview, string PDFFilePath, bool overwrite, com.fenvovio.jgl.Array constituentFilePaths, com.fenvovio.jgl.Array additionalAttachFilePaths, int[] physicalPropertiesIDs, int[] designPropertiesIDs, string logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, bool publishLogoOnAllPages, PDFPublishItem itemToBePublished, bool isPerspective, int backgroundTopColor, int backgroundBottomColor, com.renvonix.geometry.PointXYZ cameraPosition, com.renvonix.geometry.PointXYZ targetPosition, double nearClippingPlaneDistanceFromCamera, double farClippingPlaneDistanceFromCamera, double fieldOfView, double orthoScaleFactor, double screenRatio, com.fenvovio.jgl.Sequence savedViewNamesToBePublished, com.fenvovio.jgl.Sequence savedViewNamesWithButtonsToBePublished, bool isXpressUser, int[] fileIOError, string[] publishingError, com.fenvovio.jgl.Array defectivePartList, bool launchPDF, bool sendForReview)
            {
                this.getPDFConverter(pAutomationHook, sessionIdentifier).publishToPDF(preview, PDFFilePath, overwrite, constituentFilePaths, additionalAttachFilePaths, physicalPropertiesIDs, designPropertiesIDs, logoImagePath, logoWidth, logoHeight, logoLeft, logoTop, logoRight, logoBottom, publishLogoOnAllPages, itemToBePublished, isPerspective, backgroundTopColor, backgroundBottomColor, cameraPosition, targetPosition, nearClippingPlaneDistanceFromCamera, farClippingPlaneDistanceFromCamera, fieldOfView, orthoScaleFactor, screenRatio, savedViewNamesToBePublished, savedViewNamesWithButtonsToBePublished, isXpressUser, publishingError, launchPDF, sendForReview);
            }
            /// <summary>
            /// The converter's returned message is stored in error[0], so the caller must pass an
            /// array with at least one element.
            /// </summary>
            public virtual void mergePDFs(object pAutomationHook, string sessionIdentifier, string[] pdfFilePaths, string outputFilePath, string[] error)
            {
                error[0] = this.getPDFConverter(pAutomationHook, sessionIdentifier).mergePDFs(pdfFilePaths, outputFilePath);
            }
            /// <summary>
            /// Like the other PDF helpers, this refreshes the shared converter's hook and session
            /// ID, then forwards its arguments unchanged.
            /// </summary>
            public virtual void addTextFieldToPDF(object pAutomationHook, string sessionIdentifier, string pdfFileName, int pageNumber, int left, int top, int right, int bottom, int pageWidth, int pageHeight, string text, string textFieldName, string fieldToolTip, com.ms.wfc.ui.Font textFont, com.ms.wfc.ui.Color textColor)
            {
                this.getPDFConverter(pAutomationHook, sessionIdentifier).addTextFieldToPDF(pdfFileName, pageNumber, left, top, right, bottom, pageWidth, pageHeight, text, textFieldName, fieldToolTip, textFont, textColor);
            }
            public virtual void addTitleAndFooterToPDFPage(object pAutomationHook, string sessionIdentifier, string pdfFileName, int pageNumber, int pageWidth, int pageHeight, string title, com.ms.wfc.ui.Font titleFont, com.ms.wfc.ui.Color titleColor, int spaceForTitle, string footer, com.ms.wfc.ui.Font footerFont, com.ms.wfc.ui.Color footerColor)
            {
                this.getPDFConverter(pAutomationHook, sessionIdentifier).addTitleAndFooterToPDFPage(pdfFileName, pageNumber, pageWidth, pageHeight, title, titleFont, titleColor, spaceForTitle, footer, footerFont, footerColor);
            }
            public virtual void addNonScrollableText(object pAutomationHook, string sessionIdentifier, string pdfFileName, string logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, string PDFPageTitle, com.ms.wfc.ui.Font PDFPageTitleFont, com.ms.wfc.ui.Color PDFPageTitleColor, string PDFFooter, com.ms.wfc.ui.Font PDFFooterFont, com.ms.wfc.ui.Color PDFFooterColor, int pageNumber, int left, int top, int pageWidth, int pageHeight, string text, com.ms.wfc.ui.Font textFont, com.ms.wfc.ui.Color textColor)
            {
                this.getPDFConverter(pAutomationHook, sessionIdentifier).addNonScrollableText(pdfFileName, logoImagePath, logoWidth, logoHeight, logoLeft, logoTop, logoRight, logoBottom, PDFPageTitle, PDFPageTitleFont, PDFPageTitleColor, PDFFooter, PDFFooterFont, PDFFooterColor, pageNumber, left, top, pageWidth, pageHeight, text, textFont, textColor);
            }
            /// <summary>
            /// Forwards the image placement and page arguments to the shared converter.
            /// </summary>
            public virtual void publishImageToPDF(object pAutomationHook, string sessionIdentifier, string imageToBePublished, string pdfPath, int pageWidth, int pageHeight, int imageWidth, int imageHeight, int left, int top, int right, int bottom, int pageNumber)
            {
                this.getPDFConverter(pAutomationHook, sessionIdentifier).publishImageToPDF(imageToBePublished, pdfPath, pageWidth, pageHeight, imageWidth, imageHeight, left, top, right, bottom, pageNumber);
            }
            /// <summary>
            /// Tells the converter the wizard closed and then drops it, so the next PDF call builds
            /// a new one. Does nothing when no converter exists.
            /// </summary>
            public virtual void onPDFWizardClosed()
            {
                if (this.pdfConverter != null)
                {
                    this.pdfConverter.onPDFWizardClosed();
                    this.pdfConverter = null;
                }
            }
            /// <summary>
            /// Resets each factory to a base unit and then sets its display format from the
            /// profile. Missing or wrongly typed values fall back to startup defaults. Angles use
            /// radians as the base and default to degrees for display. Distance, dual distance and
            /// volume use "Default Units" as the base, and volume shares the distance display
            /// index. Mass uses options term 0 both as its base and as its display default.
            /// </summary>
            public virtual void initializeMeasurementFactories()
            {
                if (this.unitOptions != null)
                {
                    this.unitOptions.getCurrentAngleFactory().resetDelimiters(DelimiterSet.RADIANS_STRING);
                    Object oVal = this.properties.getValue("Angle Units");
                    // "Angle Units" holds an options term, translated to an internal index. A
                    // non-Integer value falls back to the special degrees index.
                    int startupAngleUnitIndex = !(oVal is Integer) ? DelimiterSet.getInternalUnitIndex(DelimiterSet.SPECIAL_DEGREES_STRING) : AngleDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(((Integer)oVal).intValue());
                    this.unitOptions.getCurrentAngleFactory().setCurrentFormat(startupAngleUnitIndex);
                    oVal = this.properties.getValue("Default Units");
                    String defUnitsString = !(oVal is String) ? UnitOptions.RENVONIX_STARTUP_MODEL_UNITS : oVal.ToString();
                    this.unitOptions.getCurrentDistanceFactory().resetDelimiters(defUnitsString);
                    oVal = this.properties.getValue("Distance Units");
                    int startupDistUnitIndex = !(oVal is Integer) ? DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(UnitOptions.RENVONIX_STARTUP_DISPLAY_UNITS) : DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(((Integer)oVal).intValue());
                    this.unitOptions.getCurrentDistanceFactory().setCurrentFormat(startupDistUnitIndex);
                    this.unitOptions.getCurrentDualDistanceFactory().resetDelimiters(defUnitsString);
                    oVal = this.properties.getValue("Dual Distance Units");
                    int startupDualDistUnitIndex = !(oVal is Integer) ? DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(UnitOptions.RENVONIX_STARTUP_DUAL_DISPLAY_UNITS) : DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(((Integer)oVal).intValue());
                    this.unitOptions.getCurrentDualDistanceFactory().setCurrentFormat(startupDualDistUnitIndex);
                    this.unitOptions.getCurrentVolumeFactory().resetDelimiters(defUnitsString);
                    this.unitOptions.getCurrentVolumeFactory().setCurrentFormat(startupDistUnitIndex);
                    oVal = this.properties.getValue("Mass Units");
                    int startupMassUnitIndex = !(oVal is Integer) ? MassDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(0) : MassDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(((Integer)oVal).intValue());
                    this.unitOptions.getCurrentMassFactory().resetDelimiters(MassDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(0));
                    this.unitOptions.getCurrentMassFactory().setCurrentFormat(startupMassUnitIndex);
                }
            }
            /// <summary>
            /// The default style is refreshed before unitOptions.initialize because that call takes
            /// getDefaultDimStyle() as an argument.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public virtual void updateOptions()
            {
                EngineeringWorkspace _ = this;
                _.updateDefaultDimStyle();
                if (this.unitOptions != null)
                {
                    this.unitOptions.initialize(this.properties, this.getDefaultDimStyle());
                }
                if (this.annotationOptions != null)
                {
                    this.annotationOptions.initialize(this.properties);
                }
            }
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            /// <summary>
            /// Text form comes from the vjsharp runtime helper rather than from any workspace
            /// fields.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            /// <summary>
            /// Supplies the regular constituents read by updateConstituents and
            /// updateConstituentsMinorVersions.
            /// </summary>
            public abstract Container getAllVersions();
            public abstract void replaceVersion(RepositoryVersionReference parentVersion, RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion);
            public abstract void replaceVersion(RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion);
            /// <summary>
            /// Called by setProperties and setProperty after a measurement setting changes, so that
            /// subclass content is reformatted.
            /// </summary>
            public abstract void updateAllFormats();
            /// <summary>
            /// The parameterless updateAllVersions calls this with false.
            /// </summary>
            public abstract void updateAllVersions(bool deepUpdate);
            public abstract void updateAllVersions(bool deepUpdate, Integer configID);
            public abstract com.renvonix.utils.IWorkspace copy();
            public abstract bool isEquivalent(com.renvonix.utils.IWorkspace p0);
        }
    }
