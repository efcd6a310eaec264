/*
 * Holds the import options, import report and conversion log shown for an imported part, plus
 * which problem topology object in the report is selected. The four InterestArea constants name
 * the report tabs. The second constructor leaves options and report unset for subclasses that fill
 * them per part. InclusionInstance wraps one design inclusion inside an assembly instance and
 * builds a DesignInstance for the included design. It caches the configuration id, composes
 * transforms up the chain of owners, and in update recomputes suppression, missing configuration,
 * index and colour.
 */
using System;
using om = com.ms.vjsharp;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;
using java.util;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.design.client {
    public class ImportFileReportMediator : DesignMediator {

        public static readonly InterestArea SELECT_IMPORT_ADVISOR_TAB;
        
        public static readonly InterestArea SELECT_CHECK_BODY_TAB;
        
        public static readonly InterestArea SELECT_HEAL_ANALYSIS_TAB;
        
        public static readonly InterestArea SELECT_CONVERSION_TAB;
        
        private ImportFileOperationOptions importFileOptions = null;
        
        private ImportFileOperationReport importFileReport = null;
        
        private StringBuffer conversionLogBuffer = null;
        
        /// <summary>
        /// Starts true, so the first check reports a change before any report has been swapped.
        /// </summary>
        private bool importFileReportChanged = true;
        
        /// <summary>
        /// -1 means no problem topology object is selected.
        /// </summary>
        private int currentProbTopologyIndex = -1;

        public ImportFileReportMediator(DesignContext context, ImportFileOperationOptions importFileOptions, ImportFileOperationReport importFileReport, StringBuffer conversionLogBuffer) : base(context) {
            this.importFileOptions = importFileOptions;
            this.importFileReport = importFileReport;
            this.conversionLogBuffer = conversionLogBuffer;
        }
        
        public ImportFileReportMediator(DesignContext context, StringBuffer conversionLogBuffer) : base(context) {
            this.conversionLogBuffer = conversionLogBuffer;
        }
        
        public virtual ImportFileOperationOptions getImportFileOptions() {
            return this.importFileOptions;
        }
        
        public virtual void setImportFileOptions(ImportFileOperationOptions value) {
            this.importFileOptions = value;
        }
        
        public virtual ImportFileOperationReport getImportFileReport() {
            return this.importFileReport;
        }
        
        public virtual void setImportFileReport(ImportFileOperationReport value) {
            this.importFileReport = value;
        }
        
        public virtual PartInstance getCurrentPartInstance() {
            DesignInstance di = this.getContext().getCurrentDesign();
            // Only valid while the context's current design is a part; subclasses override this.
            ErrorHandling.assert(di is PartInstance);
            return (PartInstance)di;
        }
        
        public virtual Sequence getCurrentPartInstances() {
            Sequence seq = new Array();
            seq.add(this.getCurrentPartInstance());
            return seq;
        }
        
        public virtual bool getFileReportChanged() {
            return this.importFileReportChanged;
        }
        
        /// <summary>
        /// Does not call noteChanges; callers such as setCurrentPartIndex notify on their own.
        /// </summary>
        public virtual void setFileReportChanged(bool value) {
            this.importFileReportChanged = value;
        }
        
        public virtual StringBuffer getConversionLogBuffer() {
            return this.conversionLogBuffer;
        }
        
        public virtual int getCurrentProblemTopologyIndex() {
            return this.currentProbTopologyIndex;
        }
        
        public virtual void setCurrentProblemTopologyIndex(int value) {
            this.currentProbTopologyIndex = value;
            this.noteChanges();
        }
        
        public virtual ITopologyObject getCurrentProblemTopologyObject() {
            if (this.importFileReport == null) {
                return null;
            }
            else {
                Sequence seq = this.importFileReport.getUniqueBadTopologyObjects();
                // Bounds check; with 3 bad objects, index 3 gives 3 - 1 < 3 and returns null,
                // while index 2 returns the third object.
                if (this.currentProbTopologyIndex < 0 || seq.size() - 1 < this.currentProbTopologyIndex) {
                    return null;
                }
                else {
                    ForwardIterator iter = seq.start();
                    return (ITopologyObject)iter.get(this.currentProbTopologyIndex);
                }
            }
        }
        /// <summary>
        /// Each tab area is created once, labelled with its own field name.
        /// </summary>
        static ImportFileReportMediator() {
            SELECT_IMPORT_ADVISOR_TAB = new InterestArea("SELECT_IMPORT_ADVISOR_TAB");
            SELECT_CHECK_BODY_TAB = new InterestArea("SELECT_CHECK_BODY_TAB");
            SELECT_HEAL_ANALYSIS_TAB = new InterestArea("SELECT_HEAL_ANALYSIS_TAB");
            SELECT_CONVERSION_TAB = new InterestArea("SELECT_CONVERSION_TAB");
        }
    }
}

namespace com.renvonix.design.client {


    using com.renvonix.design;
    using com.renvonix.repository;
    using com.renvonix.geometry;
    using com.ms.vjsharp.cor;
    using com.renvonix.utils;
    using java.lang;

	[JavaInterfaces("1;com/renvonix/utils/IAdapter;")]
	public class InclusionInstance : IAdapter {
		
		private DesignContext context;
		
		private AssemblyInstance owner;
		
		private IDesignInclusion inclusion;
		
		private DesignInstance design;
		
		private bool topLevel;
		
		private int color;
		
		/// <summary>
		/// -1 means not yet read; update refreshes it from the inclusion when it is -1.
		/// </summary>
		private int index = -1;
		
		/// <summary>
		/// Cached result of getDesignConfigurationId; cleared by clearInclusionCache.
		/// </summary>
		private Integer inclusionConfigurationID;

		
		[JavaFlags(0)]
		public InclusionInstance(DesignContext context, AssemblyInstance owner, IDesignInclusion inclusion) {
			this.context = context;
			this.owner = owner;
			this.inclusion = inclusion;
			IDesign includedDesign = inclusion.getIncludedDesign();
			// With no included design, design stays null and the configuration checks and update
			// skip it.
			if (includedDesign != null) {
				this.design = DesignInstance.newInstance(context, this, includedDesign);
			}
		}

		public virtual object getSource() {
			return this.inclusion;
		}
		
		public virtual String getText() {
			return null;
		}
		
		
		/// <summary>
		/// Uses the active configuration when the included design is itself the context's current
		/// design, otherwise asks the owning assembly; either way the id is kept until the cache is
		/// cleared.
		/// </summary>
		public virtual Integer getDesignConfigurationId() {
			if (this.inclusionConfigurationID != null) {
				return this.inclusionConfigurationID;
			}
			else {
				DesignInstance included = this.getIncludedDesign();
				if (included == this.context.getCurrentDesign()) {
					this.inclusionConfigurationID = included.getDesign().getActiveConfiguration().getId();
					return this.inclusionConfigurationID;
				}
				else {
					this.inclusionConfigurationID = owner.getConfigurationID(this);
					return this.inclusionConfigurationID;
				}
			}
		}
		
		public virtual void clearInclusionCache() {
			this.inclusionConfigurationID = null;
		}
		
		/// <summary>
		/// Not cached, unlike the parameterless overload.
		/// </summary>
		public virtual Integer getDesignConfigurationId(Integer assemblyConfigID) {
			return this.owner.getConfigurationID(this, assemblyConfigID);
		}
		
		public virtual String getDeletedDesignConfigurationName() {
			return this.owner.getDeletedConfigurationName(this);
		}
		
		public virtual DesignInstance getIncludedDesign() {
			return this.design;
		}
		
		public virtual IDesignInclusion getInclusion() {
			return this.inclusion;
		}
		
		public virtual int getIncludedDesignIndex() {
			return this.index;
		}
		
		public virtual AssemblyInstance getOwner() {
			return this.owner;
		}
		
		/// <summary>
		/// Climbs from the owning assembly to the inclusion that owns it, repeating until an
		/// assembly with no owning inclusion is reached.
		/// </summary>
		public virtual InclusionInstance getRoot() {
			InclusionInstance result = isRoot()
					? this
					: (InclusionInstance) ((AssemblyInstance) this.owner).getOwner().getRoot();
			return result;
		}
		
		/// <summary>
		/// Only root inclusions get a colour in update, so nested ones take their root's.
		/// </summary>
		public virtual int getRootColor() {
			return this.getRoot().color;
		}
		
		public virtual IDesignInclusion getRootInclusion() {
			return this.getRoot().getInclusion();
		}
		
		/// <summary>
		/// A missing inclusion counts as identity; with an owner the unit, inclusion and owner
		/// transforms are concatenated in that order, and without one only the inclusion transform
		/// is used.
		/// </summary>
		public virtual TransformXYZ getTransform() {
			TransformXYZ inclusionTransform = this.inclusion != (IDesignInclusion) null
					? ((IDesignInclusion) this.inclusion).getTransform()
					: TransformXYZ.IDENTITY_TRANSFORM;
			TransformXYZ unitTransform = this.inclusion != (IDesignInclusion) null
					? ((IDesignInclusion) this.inclusion).getUnitTransform()
					: TransformXYZ.IDENTITY_TRANSFORM;
			TransformXYZ result = this.owner != null
                    ? TransformXYZ.newConcatenation(new TransformXYZ[] {
										 unitTransform,
										 inclusionTransform,
										 this.owner.getTransform()})
					: inclusionTransform;
			return result;
		}

        public virtual RepositoryVersionReference getVersion() {
			return ((IDesignInclusion)this.inclusion).getVersion();
		}
		
		public virtual bool isInUse() {
			return this.owner.getAssembly().isInclusionInUse((IDesignInclusion)this.inclusion);
		}
		
		/// <summary>
		/// Needs a non-null owner; true when the owning assembly is not itself included elsewhere.
		/// </summary>
		public virtual bool isRoot() {
			bool result = ((AssemblyInstance) this.owner).getOwner() == (InclusionInstance) null
					? true
					: false;
			return result;
		}
		
		public virtual bool isConfigurationAvailable() {
			return this.isConfigurationAvailable(null);
		}
		
		/// <summary>
		/// A null id falls back to getDesignConfigurationId; false when there is no design, no id,
		/// or no configuration with that id.
		/// </summary>
		public virtual bool isConfigurationAvailable(Integer includedDesignConfigID) {
			if (this.design != null) {
				if (includedDesignConfigID == null) {
					includedDesignConfigID = this.getDesignConfigurationId();
				}
				if (includedDesignConfigID != null) {
					IDesignConfiguration result = null;
					result = this.design.getDesign().getConfigurationById(includedDesignConfigID);
					if (result != null) {
						return true;
					}
				}
			}
			return false;
		}
		
		public virtual bool isCurrent() {
			bool result = this.owner != (AssemblyInstance) null
					&& ((AssemblyInstance) this.owner).Equals(this.context.getCurrentDesign())
					? true
					: false;
			return result;
		}
		
		[JavaFlags(0)]
		public virtual void terminate() {
			if (this.design != null) {
				this.design.terminate();
			}
			this.context = null;
			this.owner = null;
			this.inclusion = null;
		}
		
		[JavaFlags(0)]
		public virtual void update(Integer assemblyConfigurationID, bool inputSuppression, bool isPartOfCurrent, bool forceUpdate, DesignContext.ChangeRecorder changeRecorder) {
			bool configChanged = true;
			if (this.inclusion != null && this.design != null) {
				Integer includedDesignConfID = this.getDesignConfigurationId(assemblyConfigurationID);
				bool configAvailable = this.isConfigurationAvailable(includedDesignConfID);
				bool inclusionSuppression = false;
				// Recomputes configuration data when forced, when no change recorder is available,
				// or when the recorder asks for inclusions to be reinitialised.
				bool updateConfigInfo = forceUpdate
						? forceUpdate
						: !changeRecorder.isAvailable() || changeRecorder.reinitializeInclusions();
				if (updateConfigInfo) {
					// Inclusion suppression is only queried when the configuration exists and the
					// input is not already suppressed.
					if (configAvailable && !inputSuppression) {
						inclusionSuppression = this.inclusion.isSuppressed(assemblyConfigurationID);
					}
					this.design.setIsMissingConfiguration(!configAvailable);
					// Unsuppressed only if the input is not suppressed, the inclusion is not
					// suppressed and the configuration exists; e.g. false, false, available gives
					// false.
					this.design.setSuppressed(!inputSuppression && !inclusionSuppression && configAvailable
							? false
                            : true);
					// Forces the index to be re-read from the inclusion below.
					this.index = -1;
				}
				else {
					// Reuses the flags stored on the design by an earlier update.
					configAvailable = !this.design.isMissingConfiguration();
					inclusionSuppression = this.design.isSuppressed();
				}
				this.design.updateAll(includedDesignConfID, !inputSuppression && !inclusionSuppression && configAvailable
						? false
                        : true, isPartOfCurrent, forceUpdate, changeRecorder);
			}
			if (this.inclusion != null) {
				if (this.index == -1) {
					this.index = this.inclusion.getIncludedDesignIndex();
				}
			}
			// Colour resets to 0 each update; only a root takes the default colour of the owner
			// design's active configuration.
			this.color = 0;
			if (this.isRoot()) {
				IDesignConfiguration activeConfig = this.owner.getDesign().getActiveConfiguration();
				if (activeConfig != null) {
					this.color = activeConfig.getDefaultColor();
				}
			}
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
	}
}
