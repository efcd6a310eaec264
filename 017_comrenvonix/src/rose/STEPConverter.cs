/*
 * Converts between engineering workspaces held in a session and STEP designs by handing each
 * object to a registered conversion sponsor. Sponsors are kept in a list plus lookup maps by
 * entity name and by handled class. From the list two maps are built: the export map, keyed by
 * class, and the import map, keyed by upper-cased entity name. Each pairs a sponsor with a cache
 * of objects it has already converted. exportSTEPFile creates a new design and walks out from the
 * root through getExportObject, while importRootObject opens a design and pulls objects through
 * getImportObject. Sponsors receive this converter and call back into it for nested objects and
 * shared contexts.
 */
namespace com.renvonix.rose {

    public abstract class STEPConverter {

        /// <summary>
        /// Session that supplies workspace lookup, temporary versions and error reporting during
        /// conversion.
        /// </summary>
        private com.renvonix.engineering.server.EngineeringSession targetSession;

        /// <summary>
        /// Every registered sponsor in registration order; both conversion maps are built from this
        /// list.
        /// </summary>
        private com.fenvovio.jgl.Sequence sponsors;

        private RoseDesign roseDesign;

        /// <summary>
        /// Built lazily by initializeExportMap; maps a sponsor's handled class to a pair of the
        /// sponsor and its cache from source object to exported RoseObject.
        /// </summary>
        private com.renvonix.utils.LinearMap exportMap;

        /// <summary>
        /// Built lazily by initializeImportMap; maps an upper-cased entity name to a pair of the
        /// sponsor and its cache from RoseObject to imported object.
        /// </summary>
        private com.fenvovio.jgl.HashMap importMap;

        /// <summary>
        /// Latest sponsor per entity name; registering the same name again overwrites the entry,
        /// while the sponsors list keeps both.
        /// </summary>
        private com.fenvovio.jgl.HashMap sponsorNameObjectMap;

        /// <summary>
        /// Latest sponsor per handled class, used by replaceConversionSponsor to find the sponsor
        /// to swap out.
        /// </summary>
        private com.fenvovio.jgl.HashMap sponsorClassObjectMap;

        /// <summary>
        /// Profile of the import in progress; set by importRootObject and cleared when it ends.
        /// </summary>
        private com.renvonix.utils.Profile profile;

        private com.renvonix.design.rose.AP203CMConversionHelper ap203CMConversionHelper;

        private com.renvonix.utils.IStorage rootStorage;

        /// <summary>
        /// Shared context entities for the current export design, created on first use and reset by
        /// exportSTEPFile.
        /// </summary>
        private RoseObject applicationContext;

        private RoseObject mechanicalContext;

        private RoseObject designContext;

        private com.renvonix.design.rose.ConverterBroker converterBroker = null;

        /// <summary>
        /// Cleared by exportSTEPFile when writing to a file, and stays false until
        /// setIsRepositoryIOOperation sets it again.
        /// </summary>
        private bool isRepositoryIOOperation = true;

        /// <summary>
        /// Set by getImportObject on any import failure and read by importRootObject.
        /// </summary>
        private bool exceptionsOnLoading = false;

        private bool convertingIncludedWorkspace;

        /// <summary>
        /// Name of the entity that importRootObject looks up as the root of a design.
        /// </summary>
        public abstract string getRootObject();

        /// <summary>
        /// Schema used when exportSTEPFile creates a new design.
        /// </summary>
        public abstract string getSchema();

        /// <summary>
        /// The collections are created before any sponsor is registered, because
        /// registerConversionSponsor writes into them. Twenty AP203 sponsors are then registered,
        /// each given this converter so it can call back for nested objects; subclasses can add or
        /// swap sponsors afterwards.
        /// </summary>
        public STEPConverter(com.renvonix.engineering.server.EngineeringSession targetSession) {
            this.sponsors = new com.fenvovio.jgl.Array();
            this.sponsorNameObjectMap = new com.fenvovio.jgl.HashMap();
            this.sponsorClassObjectMap = new com.fenvovio.jgl.HashMap();
            this.profile = null;
            this.rootStorage = null;
            this.convertingIncludedWorkspace = false;

            this.targetSession = targetSession;
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203ApprovalSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203DateSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203DateTimeSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203DateTimeAssignmentSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203DateTimeRoleSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203OrganizationSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203PersonSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203PersonOrganizationSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203PersonOrganizationAssignmentSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203PersonOrganizationRoleSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203ProductSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203ProductRelatedCategorySponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203ProductCategorySponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203ProductCategoryRelationshipSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203ProductVersionSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203ProductDefinitionSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203ProductDefinitionWithDocumentsSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203SecurityClassificationSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203TimeSponsor(this));
            this.registerConversionSponsor(new com.renvonix.design.rose.AP203TimeZoneSponsor(this));
        }

        /// <summary>
        /// The base version ignores the flag and returns getRootObject().
        /// </summary>
        public virtual string getRootObject(bool checkSTEPImportOverride) {
            return this.getRootObject();
        }

        public virtual RoseObject exportAP203CMData(com.renvonix.design.StepPDM.Product product) {
            // The export map is built only when missing, so sponsors replaced after it was built
            // are not seen by it.
            this.initializeExportMap();
            return this.getExportObject(product);
        }

        /// <summary>
        /// Synchronized on the instance, so two exports through one converter cannot interleave
        /// their use of the shared maps and contexts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void exportSTEPFile(object root, string filename, bool isFileExported) {
            // Each file gets a fresh export map and fresh contexts, because earlier ones belong to
            // a previous design.
            this.exportMap = null;
            this.applicationContext = null;
            this.mechanicalContext = null;
            this.designContext = null;
            this.initializeExportMap();
            // For file output, this calls the setExportMode hook, which is empty here, and marks
            // the run as not repository I/O, which sponsors can read through
            // repositoryIOOperation.
            if (isFileExported) {
                this.setExportMode();
                this.isRepositoryIOOperation = false;
            }
            // The SchemaVersion entity is written into the new design before any exported object.
            this.roseDesign = RoseDesign.newDesign(filename, this.getSchema());
            this.writeSchemaVersionInfo();
            // root must be an EngineeringWorkspace or the cast throws; the workspace is stamped
            // with the current product version before it is exported.
            com.renvonix.engineering.server.EngineeringWorkspace engineeringworkspace = (com.renvonix.engineering.server.EngineeringWorkspace)root;
            engineeringworkspace.setProperty("stepFileVersion", new com.renvonix.utils.ProductVersion().getProductVersion());
            this.getExportObject(root);
            // The design is saved in STEP format only after the whole object graph reachable from
            // the root has been exported.
            this.roseDesign.setFormat("step");
            this.roseDesign.saveDesign();
        }

        public virtual com.renvonix.engineering.IEngineeringWorkspace findWorkspaceForVersion(com.renvonix.repository.RepositoryVersionReference originalVersion) {
            // Returns null when no workspace in the session broker matches the version.
            return this.targetSession.getSessionBroker().findWorkspaceForVersion(originalVersion);
        }

        public virtual com.renvonix.design.rose.AP203CMConversionHelper getAP203CMConversionHelper() {
            if (this.ap203CMConversionHelper == null) {
                this.ap203CMConversionHelper = new com.renvonix.design.rose.AP203CMConversionHelper(this);
            }
            return this.ap203CMConversionHelper;
        }

        /// <summary>
        /// Returns null if no sponsor is registered under that exact entity name.
        /// </summary>
        public virtual ConversionSponsor getCurrentConversionSponsor(string entityName) {
            return (ConversionSponsor)this.sponsorNameObjectMap.get(entityName);
        }

        public virtual ConversionSponsor getCurrentConversionSponsor(java.lang.Class sponsorClass) {
            return (ConversionSponsor)this.sponsorClassObjectMap.get(sponsorClass);
        }

        public virtual RoseObject getApplicationContext() {
            if (this.applicationContext == null) {
                // Created once per design; the first call also adds an
                // Application_protocol_definition that points back at it. putString and putInteger
                // take the value first and the attribute name second.
                this.applicationContext = this.getRoseDesign().newInstance("application_context", null);
                this.applicationContext.putString("control the configuration of three dimensional design", "application");
                RoseObject apd_instance = this.getRoseDesign().newInstance("Application_protocol_definition", null);
                apd_instance.putString("AP definition status", "status");
                apd_instance.putString("config_control_design", "application_interpreted_model_schema_name");
                apd_instance.putInteger(1994, "application_protocol_year");
                apd_instance.putObject(this.applicationContext, "application");
            }
            return this.applicationContext;
        }

        public virtual com.renvonix.repository.RepositoryVersionReference getCurrentVersion(com.renvonix.repository.RepositoryVersionReference originalVersion) {
            com.renvonix.engineering.IEngineeringWorkspace affectedWorkspace = this.targetSession.getSessionBroker().findWorkspaceForVersion(originalVersion);
            // If the version is loaded as a workspace in the session, that workspace's current
            // version is returned; otherwise the reference comes back unchanged.
            return affectedWorkspace == null ? originalVersion : affectedWorkspace.getCurrentVersion();
        }

        public virtual bool isVersionLoaded(com.renvonix.repository.RepositoryVersionReference version) {
            return this.targetSession.getSessionBroker().findWorkspaceForVersion(version) == null ? false : true;
        }

        public virtual com.renvonix.repository.RepositoryVersionReference newTemporaryVersion(string name) {
            return this.targetSession.newTemporaryVersion(name);
        }

        public virtual void registerConverterBroker(com.renvonix.design.rose.ConverterBroker converterBroker) {
            this.converterBroker = converterBroker;
        }

        public virtual void registerWorkspace(com.renvonix.engineering.server.EngineeringWorkspace workspace) {
            this.targetSession.registerWorkspace(workspace);
        }

        public virtual bool repositoryIOOperation() {
            return this.isRepositoryIOOperation;
        }

        public virtual bool isConvertingIncludedWorkspace() {
            return this.convertingIncludedWorkspace;
        }

        public virtual void setConvertingIncludedWorkspace(bool isConvertingIncludedWorkspace) {
            this.convertingIncludedWorkspace = isConvertingIncludedWorkspace;
        }

        public virtual void setDesignContext(RoseObject roseDefinition) {
            // A single design_context is shared by every definition in the export, and it hangs
            // off the shared application context.
            if (this.designContext == null) {
                this.designContext = this.getRoseDesign().newInstance("design_context", null);
                this.designContext.putString("design", "life_cycle_stage");
                this.designContext.putString("detailed design", "name");
                this.designContext.putObject(this.getApplicationContext(), "frame_of_reference");
            }
            roseDefinition.putObject(this.designContext, "frame_of_reference");
        }

        public virtual void setMechanicalContext(RoseObject roseProduct) {
            RoseDesign roseDesign = this.getRoseDesign();
            // A single mechanical_context is shared by all products in the export.
            if (this.mechanicalContext == null) {
                this.mechanicalContext = roseDesign.newInstance("mechanical_context", null);
                this.mechanicalContext.putString("mechanical", "discipline_type");
                this.mechanicalContext.putString("detailed design", "name");
                this.mechanicalContext.putObject(this.getApplicationContext(), "frame_of_reference");
            }
            // The product's frame_of_reference is a set; when absent it is created as a
            // product_context set aggregation, and the shared mechanical context is then added to
            // it.
            RoseAggregate aggregate = roseProduct.getAggregate("frame_of_reference");
            if (aggregate == null) {
                aggregate = roseDesign.newSetAggregation("product_context");
                roseProduct.putAggregate(aggregate, "frame_of_reference");
            }
            aggregate.addObject(this.mechanicalContext);
        }

        /// <summary>
        /// Maps a source object to its RoseObject and creates that object at most once per export
        /// map. The sponsor is found by the source's runtime class, so initializeExportMap must
        /// have run first. A null source yields null.
        /// </summary>
        public virtual RoseObject getExportObject(object source) {
            RoseObject result = null;
            if (source == null) {
                return result;
            }
            try {
                com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)this.exportMap.get(com.ms.vjsharp.lang.ObjectImpl.getClass(source));
                if (pair == null) {
                    throw new RoseException(new java.lang.StringBuffer().append("No sponsor found for ").append(source).ToString(), false);
                }
                ConversionSponsor sponsor = (ConversionSponsor)pair.first;
                com.fenvovio.jgl.HashMap objectMap = (com.fenvovio.jgl.HashMap)pair.second;
                result = (RoseObject)objectMap.get(source);
                // The new RoseObject is cached before the sponsor fills it in. If the sponsor's
                // export reaches this same source again through the converter, it gets the same
                // object back instead of recursing. The export flag feeds the coverage report in
                // SponsorUsageLog.
                if (result == null) {
                    result = this.newExportObject(sponsor.getEntityName(), source);
                    objectMap.add(source, result);
                    sponsor.exportObject(result, source);
                    sponsor.setExportFlag(true);
                }
                return result;
            } catch (System.Exception throwable) {
                java.lang.Throwable t;
                com.renvonix.utils.ApplicationContext.log(new java.lang.StringBuffer().append("Exception in getExportObject for ").append(source).append(" :").append((t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable)).getMessage()).ToString());
                throw new RoseException(t.getMessage(), false);
            }
        }

        /// <summary>
        /// A null aggregate leaves the container unchanged. Failed imports add null entries, so
        /// positions stay aligned with the aggregate.
        /// </summary>
        public virtual void getImportAggregate(RoseAggregate aggregate, com.fenvovio.jgl.Container container) {
            if (aggregate != null) {
                int count = aggregate.getCount();
                for (int a = 0; a < count; ++a) {
                    container.add(this.getImportObject(aggregate.getObject(a)));
                }
            }
        }

        /// <summary>
        /// Pre-registers target as the import result for source, so a later getImportObject on
        /// source returns target without the sponsor building one. A null target does nothing, and
        /// errors such as an unknown entity are logged and swallowed.
        /// </summary>
        public virtual void forceAssociation(RoseObject source, object target) {
            if (source != null) {
                try {
                    com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)this.importMap.get(com.ms.vjsharp.lang.StringImpl.toUpperCase(source.name));
                    if (pair == null) {
                        throw new RoseException(new java.lang.StringBuffer().append("No sponsor found for ").append(source.name).ToString(), false);
                    }
                    ConversionSponsor sponsor = (ConversionSponsor)pair.first;
                    com.fenvovio.jgl.HashMap objectMap = (com.fenvovio.jgl.HashMap)pair.second;
                    if (target != null) {
                        objectMap.add(source, target);
                        sponsor.doForceAssociation(source, target);
                    }
                } catch (System.Exception exception) {
                    java.lang.Throwable t;
                    com.renvonix.utils.ApplicationContext.logException(t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
                }
            }
        }

        /// <summary>
        /// Maps a RoseObject to its imported object and caches the result per source. The sponsor
        /// is chosen by the source's entity name, matched regardless of case because both sides are
        /// upper-cased.
        /// </summary>
        public virtual object getImportObject(RoseObject source) {
            object result = null;
            if (source == null) {
                return result;
            }
            try {
                com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)this.importMap.get(com.ms.vjsharp.lang.StringImpl.toUpperCase(source.name));
                if (pair == null) {
                    throw new RoseException(new java.lang.StringBuffer().append("No sponsor found for ").append(source.name).ToString(), false);
                }
                ConversionSponsor sponsor = (ConversionSponsor)pair.first;
                com.fenvovio.jgl.HashMap objectMap = (com.fenvovio.jgl.HashMap)pair.second;
                result = objectMap.get(source);

                // makeObject is tried first. When it yields an object, that object is cached
                // before doForceAssociation, so references back to source during that step find
                // it. Otherwise importObject builds the result; a null result is not cached, so
                // the next call tries again.
                if (result == null) {
                    result = sponsor.makeObject(source);
                    if (result != null) {
                        objectMap.add(source, result);
                        sponsor.doForceAssociation(source, result);
                    } else {
                        result = sponsor.importObject(source);
                        if (result != null) {
                            objectMap.add(source, result);
                        }
                    }
                    // Set whenever a conversion was attempted, even if nothing was produced.
                    sponsor.setImportFlag(true);
                }
            } catch (System.Exception throwable) {
                java.lang.Throwable t;
                com.renvonix.utils.ApplicationContext.logException(t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable));
                this.targetSession.addException(t);
                result = null;
                this.exceptionsOnLoading = true;
            }
            return result;
        }

        public virtual com.renvonix.utils.Profile getProfile() {
            return this.profile;
        }

        public virtual com.renvonix.engineering.server.EngineeringSession getTargetSession() {
            return this.targetSession;
        }

        public virtual RoseDesign getRoseDesign() {
            return this.roseDesign;
        }

        public virtual com.renvonix.utils.IStorage getWorkspaceRootStorage() {
            return this.rootStorage;
        }

        /// <summary>
        /// Reuses the import map if it was already built, so its cached objects are shared with
        /// earlier imports.
        /// </summary>
        public virtual com.renvonix.design.StepPDM.Product importAP203CMData(RoseObject roseProduct) {
            this.initializeImportMap();
            return (com.renvonix.design.StepPDM.Product)this.getImportObject(roseProduct);
        }

        /// <summary>
        /// Applies function to each element of sources in order; null or empty sources yield an
        /// empty aggregate of typeName.
        /// </summary>
        public virtual RoseAggregate newExportAggregate(string typeName, com.fenvovio.jgl.Sequence sources, AggregateFunction function) {
            RoseAggregate aggregate = this.roseDesign.newAggregate(typeName);
            if (sources != null) {
                com.fenvovio.jgl.ForwardIterator it = sources.start();
                for (; !it.atEnd(); function.execute(aggregate, it.nextElement())) {
                }
            }
            return aggregate;
        }

        public virtual RoseObject newExportObject(string entityName, object source) {
            return this.roseDesign.newInstance(entityName, source);
        }

        public virtual void setAP203CMConversionHelper(com.renvonix.design.rose.AP203CMConversionHelper ap203CMConversionHelper) {
            this.ap203CMConversionHelper = ap203CMConversionHelper;
        }

        public virtual void setRoseDesign(RoseDesign roseDesign) {
            this.roseDesign = roseDesign;
        }

        public virtual void setWorkspaceRootStorage(com.renvonix.utils.IStorage rootStorage) {
            this.rootStorage = rootStorage;
        }

        /// <summary>
        /// profile must be non-null, because its stepFileVersion value selects, through
        /// SchemaVersionManager, the schema the file is opened with. The entity named by
        /// getRootObject is imported, and the sponsors pull in the rest of the design from there.
        /// </summary>
        public virtual object importRootObject(string filename, com.renvonix.utils.Profile profile) {
            this.profile = profile;
            string fileVersion = (string)profile.getValue("stepFileVersion");
            SchemaVersionManager schemaManager = new SchemaVersionManager(this, fileVersion);
            this.roseDesign = com.renvonix.rose.RoseDesign.useDesign(filename, schemaManager.getSchemaName());
            this.initializeImportMap();
            object result = this.getImportObject(this.roseDesign.findObject(this.getRootObject()));
            // When any import failed and the result is a workspace, its original version is
            // recorded as problematic in both the root session and the target session.
            if (this.exceptionsOnLoading && (result is com.renvonix.engineering.server.EngineeringWorkspace) && this.exceptionsOnLoading == true) {
                if (result != null) {
                    this.targetSession.getRootSession().addProblematicReference(((com.renvonix.engineering.server.EngineeringWorkspace)result).getOriginalVersion());
                    this.targetSession.addProblematicReference(((com.renvonix.engineering.server.EngineeringWorkspace)result).getOriginalVersion());
                } else {
                    this.targetSession.addFailedReference(null);
                }
            }
            // The profile is added to the root session's constituent profiles.
            if (this.targetSession != null && profile != null) {
                ((com.renvonix.engineering.server.EngineeringSession)this.targetSession.getRootSession()).addConstituentProfile(profile);
            }
            // The design's contents are discarded and the profile is cleared, so getProfile
            // returns null after the import.
            this.roseDesign.emptyYourself();
            this.profile = null;
            return result;
        }

        public virtual RoseAggregate newExportAggregate(string typeName, com.fenvovio.jgl.Sequence sources) {
            // By default each source is exported through getExportObject and the result is added
            // to the aggregate.
            return this.newExportAggregate(typeName, sources, new STEPConverter.ExportObjectAggregateFunction(this));
        }

        /// <summary>
        /// Builds the map only once; a later call keeps the existing map and its caches. Each
        /// sponsor is keyed by its handled class and gets a fresh object cache.
        /// </summary>
        public virtual void initializeExportMap() {
            if (this.exportMap == null) {
                this.exportMap = new com.renvonix.utils.LinearMap(new STEPConverter.ClassAssignablePredicate(this));
                com.fenvovio.jgl.ForwardIterator it = this.sponsors.start();
                for (; !it.atEnd(); ) {
                    ConversionSponsor sponsor = (ConversionSponsor)it.nextElement();
                    this.exportMap.add(sponsor.getSponsorClass(), new com.fenvovio.jgl.Pair(sponsor, new com.fenvovio.jgl.HashMap()));
                }
            }
        }

        public virtual com.renvonix.repository.RepositoryVersionReference getRepositoryReference() {
            // The base version has no repository reference.
            return null;
        }

        /// <summary>
        /// Built once per converter. Entity names are upper-cased so that getImportObject can match
        /// names written in any case. Because the map is never reset here, imported objects stay
        /// cached across imports through this converter.
        /// </summary>
        public virtual void initializeImportMap() {
            if (this.importMap == null) {
                this.importMap = new com.fenvovio.jgl.HashMap();
                com.fenvovio.jgl.ForwardIterator it = this.sponsors.start();
                for (; !it.atEnd(); ) {
                    ConversionSponsor sponsor = (ConversionSponsor)it.nextElement();
                    this.importMap.add(com.ms.vjsharp.lang.StringImpl.toUpperCase(sponsor.getEntityName()), new com.fenvovio.jgl.Pair(sponsor, new com.fenvovio.jgl.HashMap()));
                }
            }
        }

        /// <summary>
        /// Opens an existing design directly, without building the import map.
        /// </summary>
        public void initializeRoseDesign(string fileName, string schemaName) {
            this.roseDesign = RoseDesign.useDesign(fileName, schemaName);
        }

        /// <summary>
        /// Appends to the sponsor list and overwrites any earlier entry with the same entity name
        /// or class in the lookup maps.
        /// </summary>
        public virtual void registerConversionSponsor(ConversionSponsor sponsor) {
            this.sponsors.add(sponsor);
            this.sponsorNameObjectMap.put(sponsor.getEntityName(), sponsor);
            this.sponsorClassObjectMap.put(sponsor.getSponsorClass(), sponsor);
        }

        /// <summary>
        /// Finds the sponsor currently registered for the new sponsor's class and puts the new one
        /// in its place in the list and the class map; when the entity names differ, the old name
        /// entry is dropped. If no sponsor handles that class, the new one is simply registered.
        /// Conversion maps that are already built are not updated.
        /// </summary>
        public virtual void replaceConversionSponsor(ConversionSponsor newSponsor) {
            string entityName = newSponsor.getEntityName();
            java.lang.Class sponsorClass = newSponsor.getSponsorClass();
            ConversionSponsor newXSponsor = this.getCurrentConversionSponsor(sponsorClass);
            if (newXSponsor != null) {
                this.sponsors.replace(newXSponsor, newSponsor);
                this.sponsorClassObjectMap.put(sponsorClass, newSponsor);
                if (!com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(entityName, newXSponsor.getEntityName())) {
                    this.sponsorNameObjectMap.remove(newXSponsor.getEntityName());
                }
                this.sponsorNameObjectMap.put(entityName, newSponsor);
            } else {
                this.registerConversionSponsor(newSponsor);
            }
        }

        /// <summary>
        /// Hook for subclasses, called by exportSTEPFile before a file is written; it does nothing
        /// here.
        /// </summary>
        public virtual void setExportMode() {
        }

        public virtual void setIsRepositoryIOOperation(bool repositoryIOOperation) {
            this.isRepositoryIOOperation = repositoryIOOperation;
        }

        /// <summary>
        /// Records the product version and the ROSE library version in a SchemaVersion entity of
        /// the current design.
        /// </summary>
        private void writeSchemaVersionInfo() {
            com.renvonix.utils.ProductVersion productVersion = new com.renvonix.utils.ProductVersion();
            RoseObject result = this.roseDesign.newInstance("SchemaVersion", null);
            result.putString(productVersion.getProductVersion(), "version");
            ROSEUTILSLib.IROSEGetVersionInfo roseVersionGetter = new ROSEUTILSLib.ROSEGetVersionInfoClass();
            result.putString(roseVersionGetter.getVersionInfo(), "roseVersion");
        }

        /// <summary>
        /// Aggregate function that exports each element through the converter and adds the
        /// resulting RoseObject to the aggregate.
        /// </summary>
        public class ExportObjectAggregateFunction : AggregateFunction {

            private STEPConverter converter;

            public override void executeAggregate(RoseAggregate aggregate, object source) {
                aggregate.addObject(this.converter.getExportObject(source));
            }

            public ExportObjectAggregateFunction(STEPConverter converter) {
                this.converter = converter;
            }
        }

        /// <summary>
        /// Returns true when the second class is the first class or derives from or implements it.
        /// The export map is built with this predicate, so a source's runtime class can match the
        /// class a sponsor handles.
        /// </summary>
        public class ClassAssignablePredicate : com.fenvovio.jgl.BinaryPredicate {

            private STEPConverter converter;

            public virtual bool execute(object first, object second) {
                return ((java.lang.Class)first).isAssignableFrom((java.lang.Class)second);
            }

            public ClassAssignablePredicate(STEPConverter converter) {
                this.converter = converter;
            }
        }
    }
}
