/*
 * Performs a boolean operation on a part, using as its tool the assembly owned by a second
 * workspace. applyBooleanToPart aligns the assembly's configuration with the part's and reapplies
 * its matings. It then collects solid body transformations, removes repeated bodies through an
 * index map, and has SolidBodyFactory copy and combine them into one body that is applied as the
 * tool. For display, getAllToolInfoHolders builds a ToolInfoHolder tree once, mirroring inclusions
 * and component patterns recursively and flagging missing designs or configurations; it then
 * derives hidden states from the assembly's members. The remaining queries report tool versions
 * and configurations by walking or asking the assembly.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using java;
using Object = System.Object;
using Exception = System.Exception;
using AppDomain = System.AppDomain;
using Activator = System.Activator;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters.Binary;

using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using Array = com.fenvovio.jgl.Array;
using Container = com.fenvovio.jgl.Container;
using HashSet = com.fenvovio.jgl.HashSet;
using Guid = com.renvonix.utils.Guid;

using com.renvonix.utils;
using com.renvonix.executive;

using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.design.server;

using com.renvonix.executive.locale;
using com.renvonix.topology;
using com.renvonix.topology.server;

namespace com.renvonix.design.ops
{
    [JavaInterfaces("1;com/renvonix/design/IDesignBooleanOperation;")]
    public class DesignBooleanOperation : BooleanOperation, IDesignBooleanOperation
    {
        /// <summary>
        /// May be null. The version, configuration and tree methods then treat the operation as
        /// having no tool assembly and return empty results or false.
        /// </summary>
        private DesignWorkspace assemblyWorkspace;

        // linear sequence of tool trees beginning with the topmost children
        private Sequence toolInfoHolders;
        /// <summary>
        /// Set to true by the inclusion walk when a design or configuration is missing, and not
        /// cleared again after construction. It therefore reflects only trees built through
        /// getAllToolInfoHolders.
        /// </summary>
        private bool anyToolsMissing;

        public DesignBooleanOperation(DesignWorkspace workspace, DesignWorkspace assemblyWorkspace,
            BooleanOperator @operator)
            : base(workspace, @operator)
        {

            this.toolInfoHolders = null;
            this.anyToolsMissing = false;

            this.assemblyWorkspace = assemblyWorkspace;

            // Marks this operation as not patternable.
            setIsPatternable(false);

            this.anyToolsMissing = false;
            this.toolInfoHolders = null;
        }

        public virtual IDesignWorkspace getAssemblyWorkspace()
        {
            return assemblyWorkspace;
        }

        /// <summary> <p>Returns a set of all tool versions in use by the boolean operation.</p> </summary>
        public virtual Container getAllToolVersions()
        {
            // A HashSet is used so that inclusions sharing a version collapse to one entry. The
            // result is empty when there is no workspace or when its design is not an assembly.
            HashSet configIds = new HashSet();
            if (assemblyWorkspace != null)
            {
                DesignAssembly assy = null;

                // The type test uses getOwnedDesign, while the cast is applied to
                // getOwnedDesignLocal.
                if (assemblyWorkspace.getOwnedDesign() is IDesignAssembly)
                {
                    assy = (DesignAssembly)
                        assemblyWorkspace.getOwnedDesignLocal();
                }
                if (assy != null)
                {
                    InputIterator iter = assy.getAllInclusions().start();
                    while (!(iter.atEnd()))
                    {
                        DesignInclusion inclusion =
                            (DesignInclusion)iter.nextElement();
                        if (!inclusion.isBlankPart())
                        {
                            configIds.add(inclusion.getVersion());
                        }
                    }
                }
            }
            return configIds;
        }

        /// <summary>
        /// Fills the caller's map from inclusion version to design configuration id. Inclusions are
        /// skipped when suppressed, when their configuration is unavailable, or when they are blank
        /// parts.
        /// </summary>
        public virtual void getAllToolVersionsAndConfigurations(HashMap rvrConfigIdMap)
        {
            if (assemblyWorkspace != null)
            {
                DesignAssembly assy = null;

                if (assemblyWorkspace.getOwnedDesign() is IDesignAssembly)
                {
                    assy = (DesignAssembly)
                        assemblyWorkspace.getOwnedDesignLocal();
                }
                if (assy != null)
                {
                    InputIterator iter = assy.getAllInclusions().start();
                    while (!(iter.atEnd()))
                    {
                        DesignInclusion inclusion =
                            (DesignInclusion)iter.nextElement();
                        if (inclusion.isSuppressed(
                            null))
                        {
                            continue;
                        }
                        if (!inclusion.
                            isDesignConfigurationAvailable(null))
                        {
                            continue;
                        }
                        if (!inclusion.isBlankPart())
                        {
                            java.lang.Integer configId =
                                inclusion.getDesignConfigurationId();
                            rvrConfigIdMap.add(inclusion.getVersion(), configId);
                        }
                    }
                }
            }
        }

        /// <summary> Returns true if there is an inclusion (direct, or indirect) that has a
        ///  missing configuration. </summary>
        public virtual bool hasInclusionsWithMissingConfig(bool recurseIntoSubAssemblies)
        {
            if (assemblyWorkspace != null && assemblyWorkspace.getOwnedDesign() is IDesignAssembly)
            {
                DesignAssembly assembly = (DesignAssembly)
                    assemblyWorkspace.getOwnedDesignLocal();
                // Delegates to the assembly with a null first argument; a missing workspace or a
                // non-assembly design yields false.
                return assembly.hasInclusionsWithMissingConfig(
                    null, recurseIntoSubAssemblies);
            }
            return false;
        }

        public virtual void getInclusionsWithMissingConfig(Sequence missingInclusionPaths,
            bool recurseIntoSubAssemblies, Array parentInclusionPath)
        {
            if (assemblyWorkspace != null)
            {
                DesignAssembly assembly = null;
                if (assemblyWorkspace.getOwnedDesign() is IDesignAssembly)
                {
                    assembly = (DesignAssembly)
                        assemblyWorkspace.getOwnedDesignLocal();
                }
                if (assembly != null)
                {
                    Sequence missingInclusions = null;
                    missingInclusions = assembly.getInclusionsWithMissingConfig(
                        null, recurseIntoSubAssemblies, parentInclusionPath);
                    // Appends the assembly's results to the caller's sequence rather than
                    // replacing its contents.
                    Copying.copy(missingInclusions, missingInclusionPaths);
                }
            }
        }

        /// <summary> <p>Returns the tree structure of tool info holders.  This can be recursively traversed to
        ///  get the full list of parent - child - subchild dependencies.</p> </summary>
        public virtual Sequence getAllToolInfoHolders()
        {
            // The tree is built only on the first call and is cached after that. It starts from
            // the owned assembly with configuration id 0 and not suppressed, and visibility is
            // applied once the tree is complete.
            if (toolInfoHolders == null)
            {
                toolInfoHolders = new Array();
                DesignAssembly assemblyToCheck = null;
                if (assemblyWorkspace != null)
                {
                    assemblyToCheck = (DesignAssembly)assemblyWorkspace.getOwnedDesignLocal();
                }
                this.createToolInfoHolders(
                    null, assemblyToCheck, new java.lang.Integer(0),
                    false);
                setVisibilityOnToolInfoHolders();
            }
            // Only the top-level list is copied. Callers get their own sequence, but the
            // ToolInfoHolder nodes are shared with the cache.
            Sequence transferSequence = new Array();
            Copying.copy(toolInfoHolders, transferSequence);
            return transferSequence;
        }

        /// <summary> <p>Returns true if any inclusions that this operation uses are missing from
        /// the assembly that owns them.</p> </summary>
        public virtual bool areAnyToolsMissing()
        {
            // Stays false until getAllToolInfoHolders has built the tree.
            return anyToolsMissing;
        }

        /// <summary> <p>Combines the solid bodies of the tool assembly and applies them
        /// to the part.</p> </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        [JavaFlags(4)]
        protected internal override void applyBooleanToPart(DesignPartState state, TopologyTransaction transaction)
        {
            DesignAssembly assembly = getDedicatedDesignAssembly();
            // Takes the active configuration from the part design behind getState(), not from the
            // state argument, so the tool assembly is evaluated in the part's configuration.
            assembly.setBlankConfiguration(
                ((DesignPartState)
                    getState()).getDesign().getActiveConfiguration());
            // Matings are reapplied before the transformations are read, so the body positions
            // reflect the configuration just set.
            assembly.reApplyMatings();
            Sequence transformations = new Array();
            Sequence subBodyLocations = new Array();
            Sequence guids = new Array();
            // Fills three parallel sequences, so each index refers to the same body in
            // transformations, subBodyLocations and guids.
            assembly.getSolidBodyTransformations(transformations,
                subBodyLocations, guids, true,
                true);
            int sequenceSize = transformations.size();
            TopologyContainer containerWrapGet =
                transaction.getContext().newContainer();
            string[] guidStrings = convertGUIDsToStringArray(guids);
            // Each entry in the map gives the container slot of the body at that transformation
            // index, so repeated bodies share a single slot.
            int[] map = createBodyTransformMapping(containerWrapGet,
                transformations);
            int flags = 0;
            flags = (flags | 2);

            // The container is identified to the factory by its hash code. The GUID strings and
            // locations follow the order of the transformations.
            SolidBody combined =
                SolidBodyFactory.getSingleton().makeBodyCopiesAndCombine(transaction,
                    ObjectImpl.hashCode(containerWrapGet), map, subBodyLocations, guidStrings, flags);
            applyToolToPart(state, transaction, combined);
        }

        private DesignAssembly getDedicatedDesignAssembly()
        {
            DesignAssembly design =
                (DesignAssembly)
                    assemblyWorkspace.getOwnedDesignLocal();
            return design;
        }

        private int[] createBodyTransformMapping(TopologyContainer container, Sequence solidBodies)
        {
            // The container is cleared first because the slot numbers assume it starts empty. A
            // body is treated as seen before when its ObjectImpl.hashCode is already in the
            // visited list. For example, bodies A, B, A, C give container contents A, B, C and the
            // map 0, 1, 0, 2.
            container.clearContents();
            int solidBodiesSize = solidBodies.size();
            int counter = 0;
            int returnValue = 0;
            int[] transMapping = new int[solidBodiesSize];
            Container visitedContainers = new Array();
            InputIterator solidBodiesIter = solidBodies.start();
            while (!(solidBodiesIter.atEnd()))
            {
                SolidBody sb = (SolidBody)
                    solidBodiesIter.get();
                if (counter == 0)
                {
                    container.add(sb);
                    ((Array)visitedContainers).add(new java.lang.Integer(ObjectImpl.hashCode(sb)));
                    transMapping[counter] = 0;
                }
                else
                {
                    returnValue = ((Array)visitedContainers).indexOf(new java.lang.Integer(ObjectImpl.hashCode(sb)));
                    if (returnValue >= 0)
                    {
                        transMapping[counter] = returnValue;
                    }
                    else
                    {
                        container.add(sb);
                        ((Array)visitedContainers).add(new java.lang.Integer(ObjectImpl.hashCode(sb)));
                        // Since the visited list and the container grow together, the newest slot
                        // is count minus one, which also equals the body's visited index.
                        transMapping[counter] = container.countContents() - 1;
                    }
                }
                solidBodiesIter.advance();
                ++counter;
            }
            return transMapping;
        }

        private string[] convertGUIDsToStringArray(Sequence instanceGUIDs)
        {
            string[] instanceGuidsArray;
            int instancesSize = instanceGUIDs.size();

            instanceGuidsArray = new string[instancesSize];
            int counter = 0;
            InputIterator guidIter = instanceGUIDs.start();
            while (!(guidIter.atEnd()))
            {
                // Each string is the GUID's unformatted hex form, stored at the same index the
                // GUID had in the input sequence.
                instanceGuidsArray[counter] = ((Guid)
                    guidIter.get()).getUnformattedHexString();
                guidIter.advance();
                ++counter;
            }
            return instanceGuidsArray;
        }

        /// <summary> <p>Builds the ToolInfoHolder tree for the inclusions and component
        /// patterns of the assembly.</p> </summary>
        private void createToolInfoHolders(ToolInfoHolder parent, DesignAssembly assembly,
            java.lang.Integer assemblyConfigID, bool assemblySuppressed)
        {

            DesignBooleanOperation thisF = this;
            // A null assembly adds nothing, which also ends the recursion.
            if (assembly != null)
            {
                Sequence inclusions = new Array();
                InputIterator iter = assembly.getAllInclusions().start();
                while (iter.hasMoreElements())
                {
                    DesignInclusion inclusion = (DesignInclusion)iter.get();
                    // Blank parts and pattern inclusions are left out here, because pattern
                    // members are added below under their pattern's own holder.
                    if (inclusion.isBlankPart() == false && inclusion.isPatternInclusion() == false)
                    {
                        inclusions.add(inclusion);
                    }
                    iter.advance();
                }
                thisF.createToolInfoHolders(parent, inclusions, assemblyConfigID,
                    assemblySuppressed);
                // Each non-constraint mating is treated as a component pattern. Its operation is
                // cast to IComponentPatternOperation, and it gets a holder named after the mating,
                // placed at the top level when there is no parent.
                InputIterator iter2 = assembly.getNonConstraintMatings().start();
                while (!(iter2.atEnd()))
                {
                    IMating mating = (IMating)iter2.nextElement();
                    IComponentPatternOperation patternOpp = (IComponentPatternOperation)
                    mating.getOperation();
                    ToolInfoHolder patternHolder = 
                        new ToolInfoHolder(mating.getName(), thisF);
                    if (parent == null)
                    {
                        toolInfoHolders.add(patternHolder);
                    }
                    else
                    {
                        parent.addChildTool(patternHolder);
                    }
                    // Circular patterns get type 3 and linear patterns type 4; any other pattern
                    // operation keeps the holder's default type.
                    if (patternOpp is ICircularComponentPatternOperation)
                    {
                        patternHolder.setToolType(3/* CIRCULAR PATTERN TOOL*/);
                    }
                    else if (patternOpp is ILinearComponentPatternOperation)
                    {
                        patternHolder.setToolType(4/* LINEAR PATTERN TOOL*/);
                    }
                    // The pattern's inclusions are fetched for the current assembly configuration
                    // and hung under the pattern holder.
                    thisF.createToolInfoHolders(patternHolder,
                        patternOpp.getInclusionsForConfiguration(assemblyConfigID), assemblyConfigID,
                        assemblySuppressed);
                }
            }
        }

        /// <summary> <p>Creates a ToolInfoHolder for each of the inclusions and descends
        ///  into included assemblies.</p></summary>
        private void createToolInfoHolders(ToolInfoHolder parent, Sequence inclusions, java.lang.Integer assemblyConfigID, bool assemblySuppressed)
        {

            DesignBooleanOperation thisF = this;
            InputIterator iter = inclusions.start();
            while (!(iter.atEnd()))
            {
                DesignInclusion inclusion = (DesignInclusion)iter.nextElement();
                IDesign included = inclusion.getIncludedDesign();
                java.lang.Integer configId = null;
                string includedDesign = null;
                bool isSuppressed = false;
                bool isMissingConfig = false;
                if (included != null)
                {
                    // Suppression is inherited, so everything below a suppressed assembly is
                    // marked suppressed too.
                    if (assemblySuppressed || inclusion.isSuppressed(assemblyConfigID))
                    {
                        isSuppressed = true;
                    }
                    includedDesign = inclusion.getIncludedDesignName();
                    // The displayed index is one-based. Included design index 0 for a design named
                    // Bolt gives "Bolt<1>".
                    int index = inclusion.getIncludedDesignIndex() + 1;
                    includedDesign += "<" + index + ">";
                    int numberOfConfigs =
                        included.getConfigurationCount();
                    // When the design has no configurations, "Not found" is appended and configId
                    // stays null.
                    if (numberOfConfigs == 0)
                    {
                        includedDesign += " - " +
                            "Not found";
                    }
                    else
                    {
                        configId = inclusion.getDesignConfigurationId(assemblyConfigID);
                        // A configuration name is appended only when there are several
                        // configurations; a design with a single configuration gets no suffix.
                        if (numberOfConfigs > 1)
                        {
                            IDesignConfiguration conf = included.
                                getConfigurationById(configId);
                            if (conf != null)
                            {
                                string confName =
                                    conf.getName();
                                includedDesign += " - " + confName;
                            }
                            else
                            {
                                // When the configuration id cannot be resolved, the holder shows
                                // the configuration name that the assembly's active configuration
                                // assigns to this inclusion, and the tool is recorded as missing.
                                isMissingConfig = true;
                                anyToolsMissing = true;
                                IDesignConfiguration activeConfig = inclusion.
                                    getAssembly().getConfigurationById(assemblyConfigID);
                                string assignedConfigName =
                                    activeConfig.getInclusionConfigName(inclusion);
                                includedDesign += " - " + assignedConfigName;
                            }
                        }
                    }
                }
                else
                {
                    // An inclusion without an included design is labelled with localized text
                    // only.
                    includedDesign =
                        
                    LString.getLocalizedString("DLG_ExceptionDialog_238");
                }
                ToolInfoHolder holder = new ToolInfoHolder(includedDesign, thisF);
                if (parent == null)
                {
                    toolInfoHolders.add(holder);
                }
                else
                {
                    parent.addChildTool(holder);
                }
                holder.setIsMissingConfiguration(isMissingConfig);
                holder.setIsSuppressed(isSuppressed);
                // A missing design marks both this holder and the whole operation as having a
                // missing tool.
                if (inclusion.getIncludedDesign() == null)
                {
                    holder.setIsMissing(true);
                    anyToolsMissing = true;
                }
                if (inclusion.getIncludedDesign() is IDesignAssembly)
                {
                    holder.setToolType(1/* ASSEMBLY*/);
                    // A sub-assembly whose configuration is missing gets no children. Otherwise
                    // the recursion passes on the resolved configId and this holder's suppression.
                    if (!isMissingConfig)
                    {
                        thisF.
                            createToolInfoHolders(holder, (DesignAssembly)inclusion.getIncludedDesign(),
                                configId, isSuppressed);
                    }
                }
                else if ((inclusion.getIncludedDesign() != null) &&
                    (((IDesignPart)inclusion.getIncludedDesign()).isSheetMetalPart() == true))
                {
                    holder.setToolType(2/* SHEET METAL PART*/);
                }
            }
        }

        /// <summary>
        /// Collects the holders of types 0 and 2 in depth-first tree order, leaving out any that
        /// are missing or missing a configuration. Every other type, including assemblies and
        /// patterns, is descended into.
        /// </summary>
        private void collectAllPartToolInfoHolders(Sequence infoHolders, Sequence partToolInfoHolders)
        {

            DesignBooleanOperation thisF = this;
            InputIterator iter = infoHolders.start();
            while (!(iter.atEnd()))
            {
                ToolInfoHolder tih =
                    (ToolInfoHolder)iter.nextElement();
                if ((tih.getToolType() == 0/* PART*/) || (tih.getToolType() == 2/* SHEET METAL PART*/))
                {

                    if (!tih.isMissing() && !tih.isMissingConfiguration())
                    {
                        partToolInfoHolders.add(tih);
                    }
                }
                else
                {
                    // continue down the tree to get to the bottom-most parts. 
                    thisF.collectAllPartToolInfoHolders(tih.
                        getChildTools(), partToolInfoHolders);
                }
            }
        }

        /// <summary> <p> get all of the assembly tools below the given holders and push them
        ///  onto the front of the sequence. We work depth first.</p> </summary>
        private void collectAllAssemblyToolInfoHolders(Sequence infoHolders, Sequence assemblyToolInfoHolders)
        {

            // Only assembly holders are pushed and descended into, so assemblies that sit below
            // pattern holders are not collected. pushFront before recursing places deeper
            // assemblies first; a chain A containing B containing C ends up as C, B, A.
            DesignBooleanOperation thisF = this;
            InputIterator iter = infoHolders.start();
            while (!(iter.atEnd()))
            {
                ToolInfoHolder tih =
                    (ToolInfoHolder)iter.nextElement();
                if (tih.getToolType() ==
                    1/* ASSEMBLY*/)
                {
                    assemblyToolInfoHolders.pushFront(tih);
                    thisF.collectAllAssemblyToolInfoHolders(tih.
                        getChildTools(), assemblyToolInfoHolders);
                }
            }
        }

        /// <summary> <p>Set visibility on the tree of tool info holders from the visibility of the
        ///  members of the target assembly.  An assembly tool is hidden when all of its children are hidden.</p> </summary>
        [JavaFlags(0)]
        public virtual void setVisibilityOnToolInfoHolders()
        {

            DesignBooleanOperation thisF = this;
            // This needs the tree to have been built already, and it returns without changes when
            // there is no target assembly.
            DesignAssembly targetAssembly = (assemblyWorkspace == null ? null : (DesignAssembly)
                assemblyWorkspace.getOwnedDesignLocal());
            if (targetAssembly == null)
            {
                return;
            }
            Sequence members = targetAssembly.getAllMembers(true, false,
                null);
            if (members.size() > 0)
            {

                Sequence parts = new Array();
                thisF.collectAllPartToolInfoHolders(toolInfoHolders, parts);
                int i, length;
                // Member visibility is copied only when the member count minus one equals the
                // number of part holders. Members and holders are paired by position with an
                // offset of one, so with four members and three part holders, holder i takes
                // member i+1. On a mismatch the part holders keep their current state.
                if ((members.size() - 1) == parts.size())
                {
                    for (i = 0, length = members.size() - 1; i < length; ++i)
                    {
                        ToolInfoHolder tih =
                            (ToolInfoHolder)parts.at(i);
                        IDesignMember member =
                            (IDesignMember)members.at(i + 1);
                        tih.setIsHidden(!(member.isVisible()));
                    }
                }
                // Assemblies are handled deepest first, so a child assembly's hidden state is
                // settled before its parent inspects it.
                Sequence assemblies = new DList();
                thisF.collectAllAssemblyToolInfoHolders(toolInfoHolders, assemblies);
                InputIterator iter = assemblies.start();
                while (!(iter.atEnd()))
                {
                    bool hasVisibleChild = false;
                    ToolInfoHolder holder =
                        (ToolInfoHolder)iter.nextElement();
                    InputIterator kids = holder.getChildTools().start();
                    while (!(kids.atEnd()))
                    {
                        ToolInfoHolder kidTih =
                            (ToolInfoHolder)kids.nextElement();
                        if (!(kidTih.isHidden()))
                        {
                            hasVisibleChild = true;
                            break;
                        }
                    }
                    // An assembly holder with no children is hidden, since hasVisibleChild stays
                    // false.
                    holder.setIsHidden((hasVisibleChild == false));
                }
            }
        }
    }
} /* class */
