/*
 * Converts a DesignConfiguration to and from a STEP entity through the Rose conversion framework.
 * On export, exportObject writes scalar fields directly and flattens each of the configuration's
 * containers and maps into one or more aggregate attributes, often as parallel aggregates where
 * position n in one matches position n in another. The nested AggregateFunction classes turn each
 * sequence element into an aggregate entry, choosing a union branch by runtime type. On import,
 * importObject returns null and doForceAssociation fills an existing configuration from the same
 * attribute names, reading the union branch names back to decide how to rebuild each value, so the
 * two methods depend on sharing attribute names, branch names and element order.
 */
namespace com.renvonix.design.rose {
    using System;
    using com.renvonix.parametrics.server;
    using com.renvonix.utils;
    using full=com.renvonix.design.server;
    using com.renvonix.design.server;
    using com.renvonix.design.ops;
    using com.renvonix.parametrics;
    using com.renvonix.design.sketchXYZ;
    using com.renvonix.engineering;
    using com.renvonix.geometry;
    using com.renvonix.rose;
    using com.fenvovio.jgl;
    using Array = com.fenvovio.jgl.Array;
    using Integer = java.lang.Integer;
    using Double = java.lang.Double;
    using Boolean = java.lang.Boolean;
    using Class = java.lang.Class;
    using Enumeration = java.util.Enumeration;

    /// <summary>
    /// Abstract sponsor that maps DesignConfiguration objects to the entity named at construction;
    /// the constructor only forwards the converter, class and entity name to ConversionSponsor.
    /// </summary>
    public abstract class DesignConfigurationSponsor : com.renvonix.rose.ConversionSponsor {
        public DesignConfigurationSponsor(STEPConverter converter, Class SponsorClass, String entityName) :
            base(converter, SponsorClass, entityName) {
        }

        /// <summary>
        /// Writes every part of the configuration onto the entity. Scalars are stored directly, and
        /// each container or map is turned into one aggregate or into several parallel aggregates
        /// whose positions doForceAssociation matches up again.
        /// </summary>
        public override void exportObject(RoseObject entity, Object source) {
            DesignConfiguration designConfiguration = (DesignConfiguration) source;
            STEPConverter rc = getConverter();

            // Scratch sequences shared by the blocks below. Each block fills them, turns them into
            // aggregates and clears them at its end, so the next block starts from empty
            // sequences; jTemp2 and jTemp3 hold values that run parallel to jTemp.
            Sequence jTemp = new Array();
            Sequence jTemp2 = new Array();
            Sequence jTemp3 = new Array();

            entity.putString(designConfiguration.getName(), "name");
            entity.putInteger(designConfiguration.getId().intValue(), "id");
            entity.putInteger(designConfiguration.getDefaultColor(), "defaultColor");
            entity.putInteger(designConfiguration.getControlSetting(), "localControlSetting");
            entity.putInteger(designConfiguration.getCustomLocks(), "customLocks");

            // The sync flag is stored as an integer, 1 when in sync and 2 otherwise, rather than
            // as a boolean.
            int inSync = 0;
            if (designConfiguration.isInSyncWithActiveConfig()) {
                inSync = 1;
            } else {
                inSync = 2;
            }
            entity.putInteger(inSync, "inSyncWithActiveConfig");

            // If a design state became invalid, that means it was a tracer, and we 
            // removed it.  In that case we want the configuraiton to be updated to
            // reflect the new state.
            int activeState = designConfiguration.getValidTopologyStateForCurrentState();
            entity.putInteger(activeState, "activeStateID");

            // -1 marks that there is no current section view; doForceAssociation ignores any
            // negative index when restoring.
            int dsvIndex = -1;
            DesignSectionView currentSectionView = designConfiguration.getCurrentSectionView();
            if (currentSectionView != null) {
                dsvIndex = designConfiguration.getDesign().getSectionViewIndex(currentSectionView);
            }
            entity.putInteger(dsvIndex, "sectionViewIndex");

            {
                // suppression map
                Container m = designConfiguration.getSuppressedItems();
                // Each element of the suppressed container goes into jTemp unchanged;
                // SuppressionItemFunction picks the union branch for it by type.
                ForwardIterator iter = m.start();
                while (!iter.atEnd()) {
                    jTemp.add(iter.nextElement());
                }

                RoseAggregate assoc = newExportAggregate("SuppressionConfigurableType", jTemp,
                    new SuppressionItemFunction(this, rc));
                entity.putAggregate(assoc, "suppressedItems");
                jTemp.clear();
            }

            {
                // hidden item map
                Container m = designConfiguration.getHiddenItems();
                // Each hidden item goes into jTemp unchanged; VisibilityItemFunction picks the
                // union branch for it by type.
                ForwardIterator iter = m.start();
                while (!iter.atEnd()) {
                    jTemp.add(iter.nextElement());
                }

                RoseAggregate assoc = newExportAggregate("VisibilityConfigurableType", jTemp,
                    new VisibilityItemFunction(this, rc));
                entity.putAggregate(assoc, "hiddenItems");
                jTemp.clear();
            }

            {
                // the reason this one is so ugly is that we convert a Pair, containing two 
                // boolean and two Pair<Integer,Integer> objects into it's constituent parts.
                // Pairs can't be included in an Association because their values are interpreted
                // instead of being stored as a single unit.  To fix this, we create a pair of 
                // sequences for each entry in the color override map.  (FenvoVio Pairs are WAY
                // overkill and not used elsewhere in the system, preferring to use efficient Sequences.) 
                Container m = designConfiguration.getOverridenColorMap();
                ForwardIterator iter = m.start();
                while (!iter.atEnd()) {
                    // Each element is a Pair of (target, Pair(Pair(faceColor, edgeColor),
                    // Pair(plateTH, opacity))). The target goes to one aggregate and the four
                    // values to a second, flattened aggregate.
                    Pair colors = (Pair) iter.nextElement();
                    Pair usePartColorPair = (Pair) colors.second;
                    Pair faceEdgePair = (Pair) usePartColorPair.first;
                    Integer faceColor = (Integer) faceEdgePair.first;
                    Integer edgeColor = (Integer) faceEdgePair.second;
                    Pair plateOpacityPair = (Pair) usePartColorPair.second;
                    Integer plateTH = (Integer) plateOpacityPair.first;
                    Integer opacity = (Integer) plateOpacityPair.second;
                    // An opacity of zero is treated the same as no opacity, so it neither causes
                    // the entry to be exported on its own nor is written as a value.
                    if (opacity is Integer && opacity.intValue() == 0) {
                        opacity = null;
                    }

                    // Entries whose four values are all null are dropped entirely, so the target
                    // sequence and the value sequence stay in step.
                    if ((faceColor != null) || (edgeColor != null)
                        || (plateTH != null) || (opacity != null)) {

                        Object dim = colors.first;
                        jTemp.add(dim);
                        // Seven integers are added per entry, in fixed order: face color,
                        // face-null flag, edge color, edge-null flag, plateTH, plateTH-null flag,
                        // opacity. Each flag is 0 when the value is present and 1 when it is null,
                        // and a null value is written as 0. For example, faceColor 5 with a null
                        // edgeColor fills the first four slots with 5, 0, 0, 1.
                        jTemp2.add((faceColor != null) ? faceColor : new Integer(0));
                        jTemp2.add((faceColor != null) ? new Integer(0) : new Integer(1));
                        jTemp2.add((edgeColor != null) ? edgeColor : new Integer(0));
                        jTemp2.add((edgeColor != null) ? new Integer(0) : new Integer(1));
                        jTemp2.add((plateTH != null) ? plateTH : new Integer(0));
                        jTemp2.add((plateTH != null) ? new Integer(0) : new Integer(1));
                        jTemp2.add((opacity != null) ? opacity : new Integer(0));
                    }
                    } // while loop

                // Targets and values become two separate aggregates; doForceAssociation recovers
                // the number of integers per entry by dividing the value count by the target
                // count.
                RoseAggregate assoc = newExportAggregate("ColorConfigurableType", jTemp, new ColorItemFunction(this, rc));
                entity.putAggregate(assoc, "colorOverridenItems");
                jTemp.clear();
                assoc = newExportAggregate("Integer", jTemp2, new ColorValueFunction(this));
                            entity.putAggregate(assoc, "colorValues");
                jTemp2.clear();
                }

            {
                Container m = designConfiguration.getOverridenParamsMap();
                ForwardIterator iter = m.start();
                while (!iter.atEnd()) {
                    // Each entry is Pair(parameter, value). The parameter goes to jTemp and the
                    // value goes to jTemp2 at the same position.
                    Pair param = (Pair) iter.nextElement();
                    jTemp.add(param.first);
                    // A Pair-valued expression holds two strings that are joined with a colon into
                    // one string, and a null second string is written as a single space. For
                    // example ("a", "b") gives "a:b" and ("a", null) gives "a: ", which
                    // doForceAssociation turns back into ("a", null).
                    if (param.second is Pair) {
                        Pair p = (Pair) param.second;
                        String temp = (String) p.first;
                        String temp2 = (String) p.second;
                        if (temp2 != null) {
                            jTemp2.add(temp + ":" + temp2);
                        } else {
                            jTemp2.add(temp + ":" + " ");
                        }
                    } else {
                        // Any other value is passed through as it is, for ParameterValueFunction
                        // to classify by its runtime type.
                        jTemp2.add(param.second);
                    }
                }

                // Parameters and their values are written as two parallel aggregates, which
                // doForceAssociation reads back by position.
                entity.putAggregate(newExportAggregate("Parameter", jTemp), "overridenParameters");
                jTemp.clear();
                RoseAggregate assoc = newExportAggregate("ParameterExpressionType", jTemp2,
                    new ParameterValueFunction(this, rc));
                entity.putAggregate(assoc, "parameterValues");
                jTemp2.clear();
            }

            {
                // property map
                Container m = designConfiguration.getoverridenPropertiesMap();
                ForwardIterator iter = m.start();
                while (!iter.atEnd()) {
                    // we could allocate each elemnet at construction and create the array here as well
                    Pair pair = (Pair) iter.nextElement();
                    // Each property entry is Pair(name, value), wrapped as a NameValuePair so that
                    // it is exported as a single entity.
                    jTemp.add(new NameValuePair((String) pair.first, pair.second));
                }

                entity.putAggregate(newExportAggregate("NameValuePair", jTemp), "overridenProperties");
                jTemp.clear();
            }

            {
                Container m = designConfiguration.getOverridenInclusionsMap();
                ForwardIterator iter = m.start();
                while (!iter.atEnd()) {
                    // Each inclusion entry yields three parallel values: the inclusion itself, the
                    // config id from the inner pair, and the first element of the innermost pair
                    // as the config name; the innermost pair's second element is not exported.
                    Pair p = (Pair) iter.nextElement();
                    jTemp.add(p.first);

                    Pair inner = (Pair) p.second;  // Pair<config id, (Pair <String/null name, name user defined>)>
                    jTemp2.add(inner.first);  // source

                    Pair inner2 = (Pair) inner.second;
                    jTemp3.add(inner2.first);  // source config name
                }

                entity.putAggregate(newExportAggregate("DesignInclusion", jTemp), "configOverridenInclusions");

                // configIds and configNames are written with functions that add plain integers and
                // plain strings, matching the getInteger(n) and getString(n) reads in
                // doForceAssociation.
                RoseAggregate assoc = newExportAggregate("Integer", jTemp2, new ConfigIdFunction(this));
                entity.putAggregate(assoc, "configIds");

                assoc = newExportAggregate("String", jTemp3, new ConfigNameFunction(this));
                entity.putAggregate(assoc, "configNames");
                jTemp.clear();
                jTemp2.clear();
                jTemp3.clear();
            }

            {
                Sequence temp = new Array();
                Sequence temp2 = new Array();

                Map m = designConfiguration.getStateInfoBagMap();

                // Only DesignState keys are exported, each stored by its index in its design
                // rather than as an object reference; the bag goes to temp and the index to temp2
                // at the same position.
                Enumeration keys = m.keys();
                while (keys.hasMoreElements()) {
                    Object key = keys.nextElement();

                    if (key is DesignState) {
                        DesignState st = (DesignState) key;

                        int indx = st.getDesign().findStateIndex(st);

                        // A state its design cannot find (index -1) is skipped together with its
                        // bag, so the two sequences keep the same length.
                        if (indx != -1) {
                            Object val = m.get(st);
                            temp.add(val);
                            temp2.add(new Integer(indx));
                        }
                    }
                }

                entity.putAggregate(newExportAggregate("DesignStateInfoBag", temp), "stateInfoBags");

                RoseAggregate assoc = newExportAggregate("Integer", temp2, new StateIndexFunction(this));
                entity.putAggregate(assoc, "infoBagStateIndices");
                temp.clear();
                temp2.clear();
            }

            {
                // configurable easements and constraint primitives
                Sequence temp = new Array();
                Sequence temp2 = new Array();

                Map m = designConfiguration.getSlaveInfoBagMap();
                // Every key is cast to DesignSlave, so this map is expected to hold only
                // DesignSlave keys. Keys go to temp2 and bags to temp in the same order, giving
                // the parallel aggregates slaveKeys and slaveInfoBags.
                Enumeration enum1 = m.keys();

                while (enum1.hasMoreElements()) {
                    DesignSlave slave = (DesignSlave) enum1.nextElement();
                    Object bag = m.get(slave);

                    temp.add(bag);
                    temp2.add(slave);
                }

                entity.putAggregate(newExportAggregate("DesignSlave", temp2), "slaveKeys");
                entity.putAggregate(newExportAggregate("DesignSlaveInfoBag", temp), "slaveInfoBags");
                temp.clear();
                temp2.clear();
            }
        }

        /// <summary>
        /// Restores an already created configuration from the attributes written by exportObject.
        /// Each section is guarded so that a missing aggregate leaves that part of the
        /// configuration untouched, and parallel aggregates are read by the same position.
        /// </summary>
        public override void doForceAssociation(RoseObject entity, Object target) {
            DesignConfiguration dc = (DesignConfiguration) target;

            // find the current state
            int state = entity.getInteger("activeStateID");

            // A negative state id leaves the current state unchanged.
            if (state >= 0) {
                DesignState st = dc.getDesign().findStateForID(state);
                dc.setCurrentState(st);
            }

            // find the section view
            int dsvIndex = entity.getInteger("sectionViewIndex");
            // The -1 written when there was no section view lands here and is ignored.
            if (dsvIndex >= 0) {
                DesignSectionView dsv = dc.getDesign().findSectionViewAtIndex(dsvIndex);
                dc.setCurrentSectionView(dsv);
            }

            RoseAggregate suppressions = entity.getAggregate("suppressedItems");
            if (suppressions != null) {
                int count = suppressions.getCount();
                for (int jj = 0; jj < count; ++jj) {
                    RoseObject supObj = suppressions.getObject(jj);
                    // The attribute name is the union branch chosen on export, and the object
                    // stored under it is mapped back to the imported model object.
                    String name = supObj.getAttribute();
                    Object item = getImportObject(supObj.getObject(name));
                    // Only the listed items are changed here; items not in the aggregate keep
                    // whatever suppression they already had.
                    dc.setSuppression(item, true);
                }
            }

            RoseAggregate hidden = entity.getAggregate("hiddenItems");
            if (hidden != null) {
                int count = hidden.getCount();
                for (int jj = 0; jj < count; ++jj) {
                    RoseObject rObj = hidden.getObject(jj);
                    String name = rObj.getAttribute();
                    Object item = getImportObject(rObj.getObject(name));
                    // Each listed item is made hidden; items not listed are left as they are.
                    dc.setVisibility(item, false);
                }
            }

            RoseAggregate colorOverrides = entity.getAggregate("colorOverridenItems");
            RoseAggregate colorValues = entity.getAggregate("colorValues");

            if (colorOverrides != null && colorValues != null) {
                int count = colorOverrides.getCount();
                if (count > 0) {
                    // The stride is the number of integers per color entry, found by integer
                    // division. With 3 targets and 21 values the stride is 7, so entry 2 reads
                    // values 14 to 20; any leftover values are never read.
                    int stride = colorValues.getCount() / count;
                    for (int ii = 0; ii < count; ++ii) {
                        RoseObject cObj = colorOverrides.getObject(ii);

                        Object colorTarget = null;
                        if (cObj != null) {
                            String name = cObj.getAttribute();
                            // A state id is stored as a plain integer rather than an object
                            // reference, so it is rebuilt as an Integer target instead of being
                            // looked up.
                            if (String.Equals(name, "_DesignStateID", StringComparison.OrdinalIgnoreCase)) {
                                colorTarget = new Integer(cObj.getInteger(name));
                            } else {
                                colorTarget = getImportObject(cObj.getObject(name));
                            }
                        }
                        // values
                        int faceColor = colorValues.getInteger(stride * ii);
                        int faceColorIsNull = colorValues.getInteger((stride * ii) + 1);
                        int edgeColor = colorValues.getInteger((stride * ii) + 2);
                        int edgeColorIsNull = colorValues.getInteger((stride * ii) + 3);
                        int plateTH = colorValues.getInteger((stride * ii) + 4);
                        int opacity = colorValues.getInteger((stride * ii) + 5);

                        int bitFlags = 0;
                        if (stride > 6) {
                            bitFlags = colorValues.getInteger((stride * ii) + 6);
                        }
                        // When the target resolves to null and no edge color is present (flagged
                        // null or stored as 0), the edge color falls back to the workspace
                        // default, passed through ColorScheme.setColorIntOpacity with the face
                        // color, and is then treated as present.
                        if (colorTarget == null) {
                            if ((edgeColorIsNull == 1) || (edgeColor == 0)) {
                                edgeColor = IEngineeringWorkspace.DEFAULT_EDGE_COLOR.intValue();
                                edgeColor = ColorScheme.setColorIntOpacity(edgeColor, faceColor);
                                edgeColorIsNull = 0;
                            }
                        }
                        // Each color is passed as null when its flag is 1, and plateTH is dropped
                        // when the value read at offset 5 is 1. The two Boolean arguments come
                        // from testing bitFlags with DesignConfiguration's bit checks.
                        dc.setColorProperties(colorTarget, ((faceColorIsNull == 1) ? null : new Integer(faceColor)),
                            ((edgeColorIsNull == 1) ? null : new Integer(edgeColor)), ((opacity == 1) ? null : new Integer(plateTH)),
                            new Boolean(DesignConfiguration.isHideFeatureColorsBitSet(bitFlags)),
                            new Boolean(DesignConfiguration.isUsePartColorBitSet(bitFlags)));
                    }
                }
            }

            {
                RoseAggregate overridenParamsNames = entity.getAggregate("overridenParameters");
                RoseAggregate scalarParamOverrideMass = entity.getAggregate("parameterValues");

                if ((overridenParamsNames != null) && (scalarParamOverrideMass != null)) {
                    // Parameters and values are matched by position, and the loop runs over the
                    // parameter count, so the value aggregate must have at least as many entries
                    // as the parameter aggregate.
                    int kk = overridenParamsNames.getCount();
                    for (int jj = 0; jj < kk; ++jj) {
                        Parameter parameter = (Parameter) getImportObject(overridenParamsNames.getObject(jj));
                        RoseObject ro = scalarParamOverrideMass.getObject(jj);
                        String str = ro.getAttribute();

                        Object paramValue = null;
                        // The union branch name written by ParameterValueFunction decides how the
                        // value is rebuilt. An unknown branch leaves paramValue null, and that
                        // null is still passed to setParameterExpression.
                        if (String.Equals(str, "_ParameterEquation", StringComparison.OrdinalIgnoreCase)) {
                            paramValue = ro.getString(str);
                            String astr = (String) paramValue;
                            String uMap = null;
                            String localstr = null;

                            // The string is split at its first colon. A colon at position 0, or no
                            // colon at all, gives no split, and the whole string is used for both
                            // halves. A second half that is empty or only whitespace becomes null,
                            // so "a: " yields ("a", null) and "a:b" yields ("a", "b").
                            int index = astr.IndexOf(':');
                            if (index > 0) {
                                uMap = astr.Substring(0, index);
                                localstr = astr.Substring(index + 1);
                                if (localstr.Trim().Length == 0) {
                                    localstr = null;
                                }
                            } else {
                                uMap = astr;
                                localstr = astr;
                            }

                            paramValue = new Pair(uMap, localstr);
                        } else if (String.Equals(str, "_DoubleParameterValue", StringComparison.OrdinalIgnoreCase)) {
                            paramValue = new Double(ro.getDouble(str));
                        } else if (String.Equals(str, "_IntegerParameterValue", StringComparison.OrdinalIgnoreCase)) {
                            paramValue = new Integer(ro.getInteger(str));
                        } else if (String.Equals(str, "_AngleParameterValue", StringComparison.OrdinalIgnoreCase)) {
                            // Angles are stored in radians and are rebuilt with
                            // AngleUV.fromRadians.
                            paramValue = AngleUV.fromRadians(ro.getDouble(str));
                        } else if (String.Equals(str, "_DrivenParameterDataHolder", StringComparison.OrdinalIgnoreCase)) {
                            Object inner = getImportObject(ro.getObject(str));

                            // The imported object is used only if it really is a
                            // DrivenParameterDataHolder; otherwise the value stays null.
                            if (inner is DrivenParameterDataHolder) {
                                paramValue = inner;
                            }
                        }

                        dc.setParameterExpression(parameter, paramValue);
                    }
                }
            }

            {
                RoseAggregate propertyTypes = entity.getAggregate("overridenProperties");

                if (propertyTypes != null) {
                    int count = propertyTypes.getCount();
                    for (int jj = 0; jj < count; ++jj) {
                        RoseObject ro2 = propertyTypes.getObject(jj);
                        // The branch name tells which field of the pair entity holds the value,
                        // while the key is always read from "key".
                        String str12 = ro2.getAttribute();
                        RoseObject value = ro2.getObject(str12);
                        String k = value.getString("key");

                        Object propValue = null;
                        if (String.Equals(str12, "_StringValuePair", StringComparison.OrdinalIgnoreCase)) {
                            propValue = value.getString("stringValue");
                        } else if (String.Equals(str12, "_IntegerValuePair", StringComparison.OrdinalIgnoreCase)) {
                            propValue = new Integer(value.getInteger("integerValue"));
                        } else if (String.Equals(str12, "_BooleanValuePair", StringComparison.OrdinalIgnoreCase)) {
                            propValue = new Boolean(value.getBoolean("booleanValue"));
                        } else if (String.Equals(str12, "_RealValuePair", StringComparison.OrdinalIgnoreCase)) {
                            propValue = new Double(value.getDouble("realValue"));
                        }
                        // Branches other than the four known ones yield no value, and then the
                        // property is not set at all.
                        if (propValue != null) {
                            dc.setPropertyValue(k, propValue);
                        }
                    }
                }
            }

            RoseAggregate intSources = entity.getAggregate("configOverridenInclusions");
            RoseAggregate intIndexes = entity.getAggregate("configIds");
            RoseAggregate configNames = entity.getAggregate("configNames");

            // configNames is optional: without it each inclusion is restored with a null config
            // name, while the sources and ids are both required.
            if ((intSources != null) && (intIndexes != null)) {
                int sCount = intSources.getCount();
                for (int n = 0; n < sCount; n++) {
                    DesignInclusion source = (DesignInclusion) getImportObject(intSources.getObject(n));
                    Integer indx = new Integer(intIndexes.getInteger(n));
                    String configName = null;
                    if (configNames != null) {
                        configName = configNames.getString(n);
                    }
                    dc.setInclusionConfiguration(source, indx, configName);
                }
            }

            {
                RoseAggregate stateInfoAttributes = entity.getAggregate("stateInfoBags");
                RoseAggregate stateIndexes = entity.getAggregate("infoBagStateIndices");

                if ((stateInfoAttributes != null) && (stateIndexes != null)) {

                    // A new map is built and set as a whole, replacing the configuration's state
                    // info bag map rather than merging into it.
                    HashMap infoBagMap = new HashMap();
                    Design design = dc.getDesign();

                    int stateCount = stateIndexes.getCount();
                    for (int ii = 0; ii < stateCount; ++ii) {
                        RoseObject bagObj = stateInfoAttributes.getObject(ii);
                        DesignConfiguration.DesignStateInfoBag bag =
                            (DesignConfiguration.DesignStateInfoBag) getImportObject(bagObj);
                        int idx = stateIndexes.getInteger(ii);

                        // States are found by the index written on export, and the same bag is
                        // also keyed by any sketch or XYZ sketch that the state's operation
                        // defines.
                        DesignState bagState = design.findIndexedState(idx);
                        infoBagMap.add(bagState, bag);

                        IDesignOperation operation = bagState.getOperation();

                        // add any sketches for easier lookup
                        if (operation is DefineSketchOperation) {
                            IDesignSketch sketch = ((DefineSketchOperation) operation).getDefinedSketch();
                            infoBagMap.add(sketch, bag);
                        }
                        if (operation is DefineSketchXYZOperation) {
                            IDesignSketchXYZ sketchXYZ = ((DefineSketchXYZOperation) operation).getDefinedSketchXYZ();
                            infoBagMap.add(sketchXYZ, bag);
                        }
                    }
                    dc.setStateInfoBagMap(infoBagMap);
                }
            }

            {
                RoseAggregate slaveBags = entity.getAggregate("slaveInfoBags");
                RoseAggregate slaveKeys = entity.getAggregate("slaveKeys");

                if ((slaveBags != null) && (slaveKeys != null)) {

                    HashMap infoBagMap = new HashMap();
                    Design design = dc.getDesign();

                    // The count comes from slaveKeys, and both aggregates are read at the same
                    // position, matching the order exportObject wrote them in.
                    int bagCount = slaveKeys.getCount();
                    for (int ii = 0; ii < bagCount; ++ii) {
                        RoseObject bagObj = slaveBags.getObject(ii);
                        DesignConfiguration.DesignSlaveInfoBag bag =
                            (DesignConfiguration.DesignSlaveInfoBag) getImportObject(bagObj);
                        RoseObject keyObject = slaveKeys.getObject(ii);
                        DesignSlave key = (DesignSlave) getImportObject(keyObject);

                        infoBagMap.add(key, bag);
                    }
                    // Like the state info bag map, this map replaces the configuration's slave
                    // info bag map as a whole.
                    dc.setSlaveInfoBagMap(infoBagMap);
                }
            }
        }

        /// <summary>
        /// Creates no object here; the configuration is filled in doForceAssociation instead.
        /// </summary>
        public override Object importObject(RoseObject entity) {
            // done in force association
            return null;
        }

        /// <summary>
        /// Wraps each suppressed item in a SuppressionConfigurableType union, choosing the branch
        /// by runtime type. An element of any other type still adds an instance, with no branch
        /// set.
        /// </summary>
        public class SuppressionItemFunction : AggregateFunction {
            private DesignConfigurationSponsor sponsor;
            public readonly STEPConverter converter;

            public override void executeAggregate(RoseAggregate aggregate, Object source) {
                RoseObject ref1 = converter.getRoseDesign().newInstance("SuppressionConfigurableType", null);
                if (source is DesignState) {
                    ref1.putUnionObject(sponsor.getExportObject(source), "_DesignState");
                } else if (source is DesignInclusion) {
                    ref1.putUnionObject(sponsor.getExportObject(source), "_DesignInclusion");
                } else if (source is Mating) {
                    ref1.putUnionObject(sponsor.getExportObject(source), "_Mating");
                }
                aggregate.addObject(ref1);
            }
            public SuppressionItemFunction(DesignConfigurationSponsor sponsor, STEPConverter converter) {
                this.sponsor = sponsor;
                this.converter = converter;
            }
        }

        /// <summary>
        /// Wraps each hidden item in a VisibilityConfigurableType union, using the _DesignState
        /// branch for states and _DesignMember for members. An element of any other type still adds
        /// an instance, with no branch set.
        /// </summary>
        public class VisibilityItemFunction : AggregateFunction {
            private DesignConfigurationSponsor sponsor;
            public readonly STEPConverter converter;

            public override void executeAggregate(RoseAggregate aggregate, Object source) {
                RoseObject ref1 = converter.getRoseDesign().newInstance("VisibilityConfigurableType", null);
                if (source is DesignState) {
                    ref1.putUnionObject(sponsor.getExportObject(source), "_DesignState");
                } else if (source is DesignMember) {
                    ref1.putUnionObject(sponsor.getExportObject(source), "_DesignMember");
                }
                aggregate.addObject(ref1);
            }
            public VisibilityItemFunction(DesignConfigurationSponsor sponsor, STEPConverter converter) {
                this.sponsor = sponsor;
                this.converter = converter;
            }
        }

        /// <summary>
        /// Builds the ColorConfigurableType entry for one color target. A Design target sets the
        /// _Design branch with a null object, a DesignMember is exported by reference, and an
        /// Integer is stored as _DesignStateID, which doForceAssociation reads back as an integer.
        /// </summary>
        public class ColorItemFunction : AggregateFunction {
            private DesignConfigurationSponsor sponsor;
            public readonly STEPConverter converter;

            public override void executeAggregate(RoseAggregate aggregate, Object source) {
                RoseObject ref1 = converter.getRoseDesign().newInstance("ColorConfigurableType", null);
                if (source is Design) {
                    ref1.putUnionObject(null, "_Design");
                } else if (source is DesignMember) {
                    ref1.putUnionObject(sponsor.getExportObject(source), "_DesignMember");
                } else if (source is Integer) {
                    ref1.putInteger(((Integer) source).intValue(), "_DesignStateID");
                }
                aggregate.addObject(ref1);
            }
            public ColorItemFunction(DesignConfigurationSponsor sponsor, STEPConverter converter) {
                this.sponsor = sponsor;
                this.converter = converter;
            }
        }

        /// <summary>
        /// Adds each value from the flattened color sequence as a plain integer; every element must
        /// be an Integer, which exportObject provides by writing 0 in place of nulls.
        /// </summary>
        public class ColorValueFunction : AggregateFunction {
            private DesignConfigurationSponsor sponsor;
            public override void executeAggregate(RoseAggregate aggregate, Object source) {
                aggregate.addInteger(((Integer) source).intValue());
            }
            public ColorValueFunction(DesignConfigurationSponsor sponsor) {
                this.sponsor = sponsor;
            }
        }

        /// <summary>
        /// Picks the ParameterExpressionType branch by the value's runtime type. Strings include
        /// the colon-joined pair strings from exportObject, and angles are written as radians.
        /// </summary>
        public class ParameterValueFunction : AggregateFunction {
            private DesignConfigurationSponsor sponsor;
            public readonly STEPConverter converter;

            public override void executeAggregate(RoseAggregate aggregate, Object source) {
                RoseObject ref1 = converter.getRoseDesign().newInstance("ParameterExpressionType", null);
                if (source is String) {
                    ref1.putString((String) source, "_ParameterEquation");
                } else if (source is Double) {
                    ref1.putDouble(((Double) source).doubleValue(), "_DoubleParameterValue");
                } else if (source is Integer) {
                    ref1.putInteger(((Integer) source).intValue(), "_IntegerParameterValue");
                } else if (source is AngleUV) {
                    ref1.putDouble(((AngleUV) source).getRadians(), "_AngleParameterValue");
                } else if (source is DrivenParameterDataHolder) {
                    ref1.putObject(sponsor.getExportObject(source), "_DrivenParameterDataHolder");
                }
                aggregate.addObject(ref1);
            }
            public ParameterValueFunction(DesignConfigurationSponsor sponsor, STEPConverter converter) {
                this.sponsor = sponsor;
                this.converter = converter;
            }
        }

        /// <summary>
        /// Adds each config id from jTemp2 as a plain integer, read back with getInteger on import.
        /// </summary>
        public class ConfigIdFunction : AggregateFunction {
            private DesignConfigurationSponsor sponsor;
            public override void executeAggregate(RoseAggregate aggregate, Object source) {
                aggregate.addInteger(((Integer) source).intValue());
            }
            public ConfigIdFunction(DesignConfigurationSponsor sponsor) {
                this.sponsor = sponsor;
            }
        }

        /// <summary>
        /// Adds each config name from jTemp3 as a plain string, read back with getString on import.
        /// </summary>
        public class ConfigNameFunction : AggregateFunction {
            private DesignConfigurationSponsor sponsor;
            public override void executeAggregate(RoseAggregate aggregate, Object source) {
                aggregate.addString((String) source);
            }
            public ConfigNameFunction(DesignConfigurationSponsor sponsor) {
                this.sponsor = sponsor;
            }
        }

        /// <summary>
        /// Adds each state index as a plain integer; doForceAssociation resolves it with
        /// findIndexedState.
        /// </summary>
        public class StateIndexFunction : AggregateFunction {
            private DesignConfigurationSponsor sponsor;
            public override void executeAggregate(RoseAggregate aggregate, Object source) {
                aggregate.addInteger(((Integer) source).intValue());
            }
            public StateIndexFunction(DesignConfigurationSponsor sponsor) {
                this.sponsor = sponsor;
            }
        }
    }
}
