/*
 * Collects the string names of a design data model as compile-time constants: labels for schema
 * versions, entity names, attribute keys, type tags made of an entity name with a leading
 * underscore, a few primitive type names, and names from the STEP AP203 and AP214 schemas. Nothing
 * here runs or holds state. Each member is a C# const, so every caller compiles the literal into
 * its own code and sees a changed value only after it is rebuilt. Several constants with different
 * names hold the same string, and some values differ from their names, so the value, not the name,
 * decides which key is meant.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Every member of the interface is a public string constant, and it declares no methods or
    /// properties. The comment headings group constants by the entity they belong to. Their order
    /// has no effect, because callers reach each constant by name and never by position.
    /// </summary>
    [JavaInterface()]
    public interface IRoseConstants
    {

        // Schema constants
        public const System.String SCHEMA_CURRENT = "Renvonix_schema";
        /// <summary>
        /// Every other design version label is the shared prefix, a V and a version. This
        /// release-candidate label has no V followed by a digit, so code that reads a number after
        /// the V has to handle it as a separate case.
        /// </summary>
        public const System.String SCHEMA_RC1 = "RenvonixRC1";
        /// <summary>
        /// The V1 label is a leading substring of the V10, V10SP1 and V11 labels. A StartsWith or
        /// Contains test against it therefore also accepts those three later versions, and only
        /// whole-string equality picks out version 1 by itself.
        /// </summary>
        public const System.String SCHEMA_V1 = "RenvonixV1";
        public const System.String SCHEMA_V2 = "RenvonixV2";
        public const System.String SCHEMA_V3 = "RenvonixV3";
        /// <summary>
        /// Minor versions add an underscore and a digit to the major label, so the V3 label is a
        /// leading substring of this one. The same relation holds for V5 and V5_1, V8 and V8_2, and
        /// V9 and V9_1.
        /// </summary>
        public const System.String SCHEMA_V3_1 = "RenvonixV3_1";
        public const System.String SCHEMA_V4 = "RenvonixV4";
        public const System.String SCHEMA_V5 = "RenvonixV5";
        public const System.String SCHEMA_V5_1 = "RenvonixV5_1";
        public const System.String SCHEMA_V6 = "RenvonixV6";
        /// <summary>
        /// The V7 label is a leading substring of the V7SP2 label, so a prefix test for version 7
        /// also accepts its service pack.
        /// </summary>
        public const System.String SCHEMA_V7 = "RenvonixV7";
        /// <summary>
        /// Service-pack labels such as this one sit between the major labels, so a comparison
        /// cannot sort labels as plain text. "RenvonixV10" sorts before "RenvonixV7SP2" in ordinal
        /// order.
        /// </summary>
        public const System.String SCHEMA_V7SP2 = "RenvonixV7SP2";
        /// <summary>
        /// The V8 label is a leading substring of V8_2. A caller that looks for the underscore to
        /// find a minor part gets "2" from V8_2 and nothing from this label.
        /// </summary>
        public const System.String SCHEMA_V8 = "RenvonixV8";
        public const System.String SCHEMA_V8_2 = "RenvonixV8_2";
        /// <summary>
        /// As with V8, the V9 label is a leading substring of V9_1, so any prefix match on it also
        /// matches the minor version.
        /// </summary>
        public const System.String SCHEMA_V9 = "RenvonixV9";
        public const System.String SCHEMA_V9_1 = "RenvonixV9_1";
        /// <summary>
        /// "RenvonixV10" and "RenvonixV10SP1" share a prefix, so a prefix or StartsWith test against
        /// this label also matches the service-pack label.
        /// </summary>
        public const System.String SCHEMA_V10 = "RenvonixV10";
        /// <summary>
        /// Service-pack labels put SP and a digit straight after the major number, with no
        /// separator. Minor versions use an underscore instead, as in V9_1. A parser that splits
        /// only on the underscore finds no minor part in V7SP2 or V10SP1, so it also has to look
        /// for SP.
        /// </summary>
        public const System.String SCHEMA_V10SP1 = "RenvonixV10SP1";
        /// <summary>
        /// In ordinal text order the V11 label sorts before the V2 label, because the first
        /// differing characters after the V are '1' and '2'. Numeric order needs the number read
        /// out of the label; comparing the strings does not give it.
        /// </summary>
        public const System.String SCHEMA_V11 = "RenvonixV11"; 
        /// <summary>
        /// The value is the schema name of STEP application protocol 203. Like the other STEP names
        /// in this interface, it is lower case with underscores, unlike the mixed-case names of the
        /// design model.
        /// </summary>
        public const System.String SCHEMA_AP_203 = "config_control_design";
        /// <summary>
        /// The value is the schema name of STEP application protocol 214. The AP_ constants near
        /// the end of the interface, under the AP214 heading, hold the mapping entity and attribute
        /// names.
        /// </summary>
        public const System.String SCHEMA_AP_214 = "automotive_design";
        /// <summary>
        /// A bare lower-case format tag, separate from the two schema names above. A case-sensitive
        /// comparison will not match "STEP" or "Step" against it.
        /// </summary>
        public const System.String STEP_FILE_FORMAT = "step";

        // arrowHead attributes
        public const System.String ArrowHead_ENTITY = "ArrowHead";
        /// <summary>
        /// Attribute keys are the constant's name without the _ATTRIBUTE suffix, so
        /// arrowHeadLength_ATTRIBUTE holds "arrowHeadLength". Entity names start with a capital
        /// letter and attribute keys with a small one, and that is the only thing that separates
        /// them when the words are the same.
        /// </summary>
        public const System.String arrowHeadLength_ATTRIBUTE = "arrowHeadLength";
        /// <summary>
        /// An unqualified key with no entity prefix, so any entity with a width can use the same
        /// string. It is a different key from widthHolder, rectangleWidth and brokenViewWidth,
        /// which each carry their own prefixed string.
        /// </summary>
        public const System.String width_ATTRIBUTE = "width";
        /// <summary>
        /// Another unqualified key. It is a separate string from tableStyle, sectionViewStyle,
        /// brokenViewStyle and centermarkStyle, each of which holds its own prefixed word.
        /// </summary>
        public const System.String style_ATTRIBUTE = "style";

        // associatedPlaneProducer attributes
        public const System.String AssociatedPlaneProducer_ENTITY = "AssociatedPlaneProducer";

        // axisProducer attributes
        public const System.String AxisProducer_ENTITY = "AxisProducer";
        /// <summary>
        /// The producer entities here use the word Associated, while the operation entities further
        /// down use Associate, as in AssociateTwoPointAxisOperation. A shared-prefix test therefore
        /// cannot match a producer to its operation.
        /// </summary>
        public const System.String AssociatedAxisProducer_ENTITY = "AssociatedAxisProducer";

        // Figure primitive XYZ attributes
        public const System.String FigurePrimitiveXYZSource_ENTITY = "FigurePrimitiveXYZSource";

        // PointProducer attributes
        public const System.String pointProducer_ATTRIBUTE = "pointProducer";
        /// <summary>
        /// This entity name and pointProducer_ATTRIBUTE just above differ only in the case of the
        /// first letter. A case-insensitive comparison would treat the entity name and the
        /// attribute key as the same string.
        /// </summary>
        public const System.String PointProducer_ENTITY = "PointProducer";
        /// <summary>
        /// DesignPoint_ENTITY's value "DesignPoint" is a leading substring of this value and of
        /// DesignPointOperation_ENTITY's value. Only whole-string equality separates the three.
        /// </summary>
        public const System.String DesignPointProducer_ENTITY = "DesignPointProducer";
        /// <summary>
        /// This entity and associatedPointProducer_ATTRIBUTE, declared with the
        /// DesignAssociatedPoint keys, differ only in the case of the first letter. The associated
        /// plane and axis producer names pair with their attribute keys the same way.
        /// </summary>
        public const System.String AssociatedPointProducer_ENTITY = "AssociatedPointProducer";

        // planeProducer attributes
        public const System.String planeProducer_ATTRIBUTE = "planeProducer";

        // Mating attributes
        public const System.String PatternMating_ENTITY = "PatternMating";

        // patternableType attributes
        public const System.String PatternableType_ENTITY = "PatternableType";
        /// <summary>
        /// Type tags are an entity name with a leading underscore. This value is "_" followed by
        /// DesignInclusion_ENTITY's "DesignInclusion", so dropping the first character turns the
        /// tag into the entity name wherever both constants exist.
        /// </summary>
        public const System.String DesignInclusion_Type = "_DesignInclusion";

        // component pattern operation
        public const System.String DesignAssemblyOperation_ENTITY = "DesignAssemblyOperation";
        /// <summary>
        /// The general component pattern name is not a leading substring of
        /// CircularComponentPatternOperation or LinearComponentPatternOperation, because those add
        /// a word in front. A prefix test cannot group the three, but an EndsWith test on this
        /// value matches all of them.
        /// </summary>
        public const System.String ComponentPatternOperation_ENTITY = "ComponentPatternOperation";
        /// <summary>
        /// The key is patternSeeds. The older pattern operations further down use the separate key
        /// features instead, so the two pattern families do not share a key for this role.
        /// </summary>
        public const System.String patternSeeds_ATTRIBUTE = "patternSeeds";
        /// <summary>
        /// This key is the ComponentPatternElement entity name with a small first letter and a
        /// trailing s. The same plural form appears in inclusions, matings and layers.
        /// </summary>
        public const System.String componentPatternElements_ATTRIBUTE = "componentPatternElements";

        // circular component pattern operation
        public const System.String CircularComponentPatternOperation_ENTITY = "CircularComponentPatternOperation";
        /// <summary>
        /// The circular group's keys end in Proxy, Parameter, Reversed or begin with cached. The
        /// linear group below declares no number, spacing or twist keys for layers, so the layer
        /// keys in this group are the only layer parameter strings in the interface.
        /// </summary>
        public const System.String circularAxisProxy_ATTRIBUTE = "circularAxisProxy";
        /// <summary>
        /// The circular angle and number keys carry the circular prefix. The older
        /// CircularPatternOperation entity further down uses the plainer keys spacing and
        /// patternNo, so the two circular pattern entities store their settings under different
        /// strings.
        /// </summary>
        public const System.String circularAngleParameter_ATTRIBUTE = "circularAngleParameter";
        public const System.String circularNumberParameter_ATTRIBUTE = "circularNumberParameter";
        /// <summary>
        /// layerNumberParameter, layerSpacingParameter and layerTwistParameter carry no circular
        /// prefix, even though they are listed in the circular group. Their words give no sign of
        /// which pattern entity uses them.
        /// </summary>
        public const System.String layerNumberParameter_ATTRIBUTE = "layerNumberParameter";
        public const System.String layerSpacingParameter_ATTRIBUTE = "layerSpacingParameter";
        public const System.String layerTwistParameter_ATTRIBUTE = "layerTwistParameter";
        /// <summary>
        /// Keys that begin with cached, here and in the linear group (cachedRowDirection,
        /// cachedColumnDirection, cachedLayerDirection), are separate strings from the matching
        /// Proxy keys.
        /// </summary>
        public const System.String cachedAxis_ATTRIBUTE = "cachedAxis";
        /// <summary>
        /// Keys in this group end in Reversed. Other entities use isReverse, isReversed, reversed
        /// and isDraftReversed, all separate strings, so a key copied from one entity to another
        /// must keep its exact form.
        /// </summary>
        public const System.String angleDirectionReversed_ATTRIBUTE = "angleDirectionReversed";
        /// <summary>
        /// layerDirectionReversed is declared once, here in the circular group. The linear group
        /// declares reversed keys only for rows and columns.
        /// </summary>
        public const System.String layerDirectionReversed_ATTRIBUTE = "layerDirectionReversed";

        // linear component pattern operation
        public const System.String LinearComponentPatternOperation_ENTITY = "LinearComponentPatternOperation";
        /// <summary>
        /// The linear group names three directions, row, column and layer, and gives each a Proxy
        /// key and a cached key; this is the row Proxy key.
        /// </summary>
        public const System.String rowDirectionProxy_ATTRIBUTE = "rowDirectionProxy";
        public const System.String columnDirectionProxy_ATTRIBUTE = "columnDirectionProxy";
        public const System.String layerDirectionProxy_ATTRIBUTE = "layerDirectionProxy";
        /// <summary>
        /// Number and spacing keys exist here only for rows and columns. The matching layer keys
        /// are the layerNumberParameter and layerSpacingParameter strings declared in the circular
        /// group above.
        /// </summary>
        public const System.String rowNumberParameter_ATTRIBUTE = "rowNumberParameter";
        public const System.String columnNumberParameter_ATTRIBUTE = "columnNumberParameter";
        public const System.String rowSpacingParameter_ATTRIBUTE = "rowSpacingParameter";
        public const System.String columnSpacingParameter_ATTRIBUTE = "columnSpacingParameter";
        public const System.String cachedRowDirection_ATTRIBUTE = "cachedRowDirection";
        public const System.String cachedColumnDirection_ATTRIBUTE = "cachedColumnDirection";
        public const System.String cachedLayerDirection_ATTRIBUTE = "cachedLayerDirection";
        /// <summary>
        /// This key writes config with Id in mixed case. configID_ATTRIBUTE holds "configID" and
        /// DesignConfiguration_configIds holds "configIds", so under a case-sensitive comparison
        /// all three are different keys.
        /// </summary>
        public const System.String configIdDimValuesList_ATTRIBUTE = "configIdDimValuesList";
        public const System.String rowDirectionReversed_ATTRIBUTE = "rowDirectionReversed";
        /// <summary>
        /// rowDirectionReversed and columnDirectionReversed end with the same Reversed word as the
        /// two circular keys, but they start with their own direction name, so none of the four
        /// strings is a prefix of another.
        /// </summary>
        public const System.String columnDirectionReversed_ATTRIBUTE = "columnDirectionReversed";

        // component pattern element
        public const System.String ComponentPatternElement_ENTITY = "ComponentPatternElement";
        public const System.String ownedInclusion_ATTRIBUTE = "ownedInclusion";
        /// <summary>
        /// isDeleted uses the is prefix, like isFixed, isHidden and isLocked. Other flag-like keys
        /// here, such as reversed and aligned, have no prefix, so the prefix does not mark every
        /// key of this kind.
        /// </summary>
        public const System.String isDeleted_ATTRIBUTE = "isDeleted";

        //  Circular Pattern Operation Proxy Type attributes
        public const System.String CircularPatternOperationProxy_ENTITY = "CircularPatternOperationProxy";

        //  DriverType attributes
        public const System.String DriverType_ENTITY = "DriverType";

        //  Linear Pattern Operation Proxy Type attributes
        public const System.String LinearPatternOperationProxy_ENTITY = "LinearPatternOperationProxy";
        //  LoftOperationProxy Type attributes
        public const System.String LoftOperationProxy_ENTITY = "LoftOperationProxy";

        //  Mirror Pattern Operation Proxy Type attributes
        public const System.String MirrorPatternOperationProxy_ENTITY = "MirrorPatternOperationProxy";

        //  NameValue Pair Vector entity
        public const System.String NameValuePair_ENTITY = "NameValuePair";

        // Operation Target Type Keys
        public const System.String OperationTargetType_ENTITY = "OperationTargetType";

        // Reference Dependent Type attributes
        public const System.String ReferenceDependentType_ENTITY = "ReferenceDependentType";

        // Design Instance Property Adapter Type attributes
        public const System.String DesignInstancePropertyAdapter_ENTITY = "DesignInstancePropertyAdapter";

        // Vector Producer Type attributes
        public const System.String VectorProducer_ENTITY = "VectorProducer";

        // sweep sketch operation type attributes
        public const System.String SweepSketchOperationType_ENTITY = "SweepSketchOperationType";
        /// <summary>
        /// sweepEndCondition starts with a small letter and sits under the SweepSketchOperationType
        /// entity. The end-condition entity names further down, such as SweepEntirePathCondition,
        /// are separate strings.
        /// </summary>
        public const System.String sweepEndCondition_ATTRIBUTE = "sweepEndCondition";

        //  ParameterPair Type attributes
        public const System.String ParameterPair_ENTITY = "ParameterPair";
        /// <summary>
        /// key_ATTRIBUTE holds the bare word key and is listed under the ParameterPair entity. The
        /// string itself carries nothing that ties it to one entity.
        /// </summary>
        public const System.String key_ATTRIBUTE = "key";
        /// <summary>
        /// The configurable type names use _Entity in the identifier instead of _ENTITY. The suffix
        /// changes only the identifier, and the value still follows the entity rule: capitalised
        /// words with no underscore.
        /// </summary>
        public const System.String SuppressionConfigurableType_Entity = "SuppressionConfigurableType";
        public const System.String VisibilityConfigurableType_Entity = "VisibilityConfigurableType";
        public const System.String ColorConfigurableType_Entity = "ColorConfigurableType";
        public const System.String ParameterExpressionType_Entity = "ParameterExpressionType";
        /// <summary>
        /// TransformKeyType is the last configurable type name. transformKeys_ATTRIBUTE, listed
        /// with the assembly configuration keys, is a lower-case plural and a different string.
        /// </summary>
        public const System.String TransformKeyType_Entity = "TransformKeyType";

        // pairs
        public const System.String AxisValuePair_Type = "_AxisValuePair";
        /// <summary>
        /// This tag is "_" plus the AxisDirectionProducer_ENTITY value declared with the
        /// AxisDirectionProducer attributes. Dropping the underscore from "_AxisDirectionProducer"
        /// gives exactly "AxisDirectionProducer".
        /// </summary>
        public const System.String AxisDirectionProducer_Type = "_AxisDirectionProducer";
        public const System.String BlockPatternPrimitive_Type = "_BlockPatternPrimitive";
        public const System.String BlockPrimitive_Type = "_BlockPrimitive";
        /// <summary>
        /// The four primitive type names are not underscore tags. Boolean, Integer and String are
        /// capitalised, while REAL_TYPE holds lower-case "double". A check that every type tag
        /// starts with an underscore would reject all four.
        /// </summary>
        public const System.String BOOLEAN_TYPE = "Boolean";
        /// <summary>
        /// Value-pair tags pair with the entity of the same name without the underscore. Here that
        /// is BooleanValuePair_ENTITY, "BooleanValuePair", whose value key is booleanValue.
        /// </summary>
        public const System.String BooleanValuePair_Type = "_BooleanValuePair";
        public const System.String CustomOrientationPair_Type = "_CustomOrientationPair";
        /// <summary>
        /// DesignAxis_Type is "_" followed by DesignAxis_ENTITY's "DesignAxis". DesignPlane,
        /// DesignPoint, DesignSurface and DesignSketch just below follow the same rule.
        /// </summary>
        public const System.String DesignAxis_Type = "_DesignAxis";
        public const System.String DesignPlane_Type = "_DesignPlane";
        public const System.String DesignPoint_Type = "_DesignPoint";
        /// <summary>
        /// This tag and DesignSurface_ENTITY differ only by the leading underscore. The keys listed
        /// under that entity are sabDataString and transformXYZ.
        /// </summary>
        public const System.String DesignSurface_Type = "_DesignSurface";
        public const System.String DesignSketch_Type = "_DesignSketch";
        public const System.String EdgeFigureXYZHolder_Type = "_EdgeFigureXYZHolder";
        public const System.String DesignSlave_Type = "_DesignSlave";
        /// <summary>
        /// DesignState_Type pairs with DesignState_ENTITY. Among that entity's keys is
        /// designStateID, which differs from the DesignStateID_Type tag below both by the
        /// underscore and by the case of its first letter.
        /// </summary>
        public const System.String DesignState_Type = "_DesignState";
        public const System.String DesignOperation_Type = "_DesignOperation";
        public const System.String ConstraintUV_Type = "_ConstraintUV";
        public const System.String ConstraintXYZ_Type = "_ConstraintXYZ";
        /// <summary>
        /// "Integer" is a leading substring of the IntegerValuePair_ENTITY and
        /// IntegerParameter_ENTITY values, so only whole-string equality separates this primitive
        /// type name from those entities.
        /// </summary>
        public const System.String INTEGER_TYPE = "Integer";
        public const System.String IntegerValuePair_Type = "_IntegerValuePair";
        public const System.String FontDescriptionPair_Type = "_FontDescriptionPair";
        public const System.String MeasurementFormatPair_Type = "_MeasurementFormatPair";
        public const System.String MeasurementLineFormatPair_Type = "_MeasurementLineFormatPair";
        /// <summary>
        /// Each of the nine plane producer tags from here through ThreePointPlaneProducer has an
        /// entity of the same name without the underscore, declared with the plane producer
        /// attributes further down. For example, "_TangentPlaneProducer" pairs with
        /// "TangentPlaneProducer".
        /// </summary>
        public const System.String OffsetPlaneProducer_Type = "_OffsetPlaneProducer";
        public const System.String AxisAnglePlaneProducer_Type = "_AxisAnglePlaneProducer";
        public const System.String CatalogFeaturePlaneProducer_Type = "_CatalogFeaturePlaneProducer";
        public const System.String OffsetPointPlaneProducer_Type = "_OffsetPointPlaneProducer";
        public const System.String TangentPlaneProducer_Type = "_TangentPlaneProducer";
        public const System.String TangentSlopePlaneProducer_Type = "_TangentSlopePlaneProducer";
        public const System.String PointAxisPlaneProducer_Type = "_PointAxisPlaneProducer";
        public const System.String TwoAxesPlaneProducer_Type = "_TwoAxesPlaneProducer";
        public const System.String ThreePointPlaneProducer_Type = "_ThreePointPlaneProducer";
        // Point Producers
        public const System.String DirectEntryPointProducer_Type = "_DirectEntryPointProducer";
        /// <summary>
        /// Each point producer tag from DirectEntryPointProducer through SketchFigurePointProducer
        /// also exists as an entity name without the underscore, declared in the point producer
        /// groups further down.
        /// </summary>
        public const System.String OffsetPointProducer_Type = "_OffsetPointProducer";
        public const System.String CenterPointProducer_Type = "_CenterPointProducer";
        public const System.String ToroidPointProducer_Type = "_ToroidPointProducer";
        public const System.String TwoAxisPointProducer_Type = "_TwoAxisPointProducer";
        public const System.String MidRatioPointProducer_Type = "_MidRatioPointProducer";
        public const System.String ThreePlanePointProducer_Type = "_ThreePlanePointProducer";
        public const System.String PlaneAxisPointProducer_Type = "_PlaneAxisPointProducer";
        public const System.String AlongEdgePointProducer_Type = "_AlongEdgePointProducer";
        public const System.String AtEdgeParameterPointProducer_Type = "_AtEdgeParameterPointProducer";
        public const System.String PlaneProjectedPointProducer_Type = "_PlaneProjectedPointProducer";
        public const System.String PointSketchPointProducer_Type = "_PointSketchPointProducer";
        public const System.String TwoFigureSketchPointProducer_Type = "_TwoFigureSketchPointProducer";
        /// <summary>
        /// "_SketchFigurePointProducer" and the "_SketchFigureProducer" tag just below share the
        /// leading "_SketchFigure" and differ by the inner word Point, so neither is a leading
        /// substring of the other.
        /// </summary>
        public const System.String SketchFigurePointProducer_Type = "_SketchFigurePointProducer";
        // Sketch Figure Producer
        public const System.String SketchFigureProducer_Type = "_SketchFigureProducer";
        // Vertex Producer
        public const System.String VertexPointProducer_Type = "_VertexPointProducer";

        // Operation Target Type attributes
        public const System.String OperationTargetProxy_Type = "_OperationTargetProxy";
        /// <summary>
        /// OrientationPair_Type pairs with OrientationPair_ENTITY. That entity's value key,
        /// orientationsValue, is plural, while the value keys of the other pair entities, such as
        /// pointValue and stringValue, are singular.
        /// </summary>
        public const System.String OrientationPair_Type = "_OrientationPair";
        /// <summary>
        /// Three strings share this word: "_Parameter" (this tag), "Parameter" (Parameter_ENTITY)
        /// and "parameter" (parameter_ATTRIBUTE). They differ only by the underscore and the case
        /// of the first letter, so a comparison that ignores case or trims underscores would merge
        /// them.
        /// </summary>
        public const System.String Parameter_Type = "_Parameter";
        /// <summary>
        /// PathXYZ_Type and PathXYZ_ENTITY follow the underscore rule. path_ATTRIBUTE, the sweep
        /// key, is the lower-case word without XYZ and a different string.
        /// </summary>
        public const System.String PathXYZ_Type = "_PathXYZ";
        /// <summary>
        /// The PointHolderXYZ and VectorHolderXYZ tags pair with entity names of the same words.
        /// vectorHolder_ATTRIBUTE, declared with VectorHolderXYZ, holds a value that starts with a
        /// capital V, unlike most attribute keys.
        /// </summary>
        public const System.String PointHolderXYZ_Type = "_PointHolderXYZ";
        public const System.String VectorHolderXYZ_Type = "_VectorHolderXYZ";
        /// <summary>
        /// PointValuePair_Type pairs with PointValuePair_ENTITY, whose value key is pointValue, the
        /// same form that BooleanValuePair and IntegerValuePair follow.
        /// </summary>
        public const System.String PointValuePair_Type = "_PointValuePair";
        /// <summary>
        /// RayFacePointProducer is a point producer tag but is listed here, away from the other
        /// point producers above. Its entity name and its ray key are declared together further
        /// down.
        /// </summary>
        public const System.String RayFacePointProducer_Type = "_RayFacePointProducer";
        /// <summary>
        /// The tag keeps every word of the AtProjectedEdgeParameterPointHolderXYZ entity, so "_"
        /// plus that entity's value gives exactly this string.
        /// </summary>
        public const System.String AtProjectedEdgeParameterPointHolderXYZ_Type = "_AtProjectedEdgeParameterPointHolderXYZ";
        /// <summary>
        /// The identifier ends in XYZ but the value does not. It is "_SketchCentroidProducer",
        /// which matches SketchCentroidProducerXYZ_ENTITY's value "SketchCentroidProducer". The
        /// underscore rule holds on the values even though it does not hold on the names.
        /// </summary>
        public const System.String SketchCentroidProducerXYZ_Type = "_SketchCentroidProducer";
        /// <summary>
        /// PlaneNormalProducer_Type and SketchNormalProducer_Type pair with entities of the same
        /// words, declared near the end of the sketch producer groups. The two tags share the
        /// trailing "NormalProducer".
        /// </summary>
        public const System.String PlaneNormalProducer_Type = "_PlaneNormalProducer";
        public const System.String SketchNormalProducer_Type = "_SketchNormalProducer";
        /// <summary>
        /// REAL_TYPE is the only primitive type name in lower case. A case-sensitive match against
        /// "Double" fails.
        /// </summary>
        public const System.String REAL_TYPE = "double";
        /// <summary>
        /// RealValuePair and RealValuesPair differ by a single s, and so do their keys realValue
        /// and realValues. A slip in either spelling gives the other valid string, not an unknown
        /// one.
        /// </summary>
        public const System.String RealValuePair_Type = "_RealValuePair";
        public const System.String RealValuesPair_Type = "_RealValuesPair";
        /// <summary>
        /// ReferenceFigureXYZ_Type pairs with ReferenceFigureXYZ_ENTITY. referenceFigure_ATTRIBUTE
        /// and referenceFigures_ATTRIBUTE are lower-case keys without XYZ and are separate strings
        /// again.
        /// </summary>
        public const System.String ReferenceFigureXYZ_Type = "_ReferenceFigureXYZ";
        public const System.String ReferencePointUV_Type = "_ReferencePointUV";
        /// <summary>
        /// SketchNodePointProducer_Type pairs with the entity of the same words; the node key is
        /// declared next to that entity further down.
        /// </summary>
        public const System.String SketchNodePointProducer_Type = "_SketchNodePointProducer";
        public const System.String SketchLineAxisProducer_Type = "_SketchLineAxisProducer";
        public const System.String EdgePlaneProducer_Type = "_EdgePlaneProducer";
        /// <summary>
        /// "String" is a leading substring of the "StringValuePair" entity value, which is why
        /// primitive names and entity names have to be compared whole.
        /// </summary>
        public const System.String STRING_TYPE = "String";
        /// <summary>
        /// The identifier ends in _TYPE rather than _Type, but the value follows the same
        /// underscore rule as the other tags.
        /// </summary>
        public const System.String StringValuePair_TYPE = "_StringValuePair";
        /// <summary>
        /// TopologyOperation_Type pairs with TopologyOperation_ENTITY.
        /// TopologyCircularPatternOperation and TopologyLinearPatternOperation start with the same
        /// Topology word but are separate entity names.
        /// </summary>
        public const System.String TopologyOperation_Type = "_TopologyOperation";
        /// <summary>
        /// The TopologySignature tag pairs with TopologySignature_ENTITY, whose key is signature.
        /// </summary>
        public const System.String TopologySignature_Type = "_TopologySignature";

        // Topology Direction Producer attributes
        public const System.String TopologyDirectionProducer_Type = "_TopologyDirectionProducer";
        /// <summary>
        /// Each axis producer tag from here through PointNormalSketchAxisProducer pairs with an
        /// entity name without the underscore. EdgeEndPlaneProducer and SketchXYZEndPlaneProducer
        /// are listed among them, but their names and entities are plane producers.
        /// </summary>
        public const System.String OneEdgeAxisProducer_Type = "_OneEdgeAxisProducer";
        public const System.String EdgeEndAxisProducer_Type = "_EdgeEndAxisProducer";
        public const System.String EdgeEndPlaneProducer_Type = "_EdgeEndPlaneProducer";
        public const System.String SketchXYZEndPlaneProducer_Type = "_SketchXYZEndPlaneProducer";
        public const System.String CylinderFaceAxisProducer_Type = "_CylinderFaceAxisProducer";
        public const System.String RevolvedFaceAxisProducer_Type = "_RevolvedFaceAxisProducer";
        /// <summary>
        /// The keys declared with the FlangeAxisProducer entity start with capital letters
        /// (BendAngleInRadians, IsMatchTaper, AxisType), unlike the lower-case attribute keys
        /// elsewhere.
        /// </summary>
        public const System.String FlangeAxisProducer_Type = "_FlangeAxisProducer";
        public const System.String TwoPlaneAxisProducer_Type = "_TwoPlaneAxisProducer";
        public const System.String TwoPointAxisProducer_Type = "_TwoPointAxisProducer";
        public const System.String PointPlaneAxisProducer_Type = "_PointPlaneAxisProducer";
        public const System.String AxisPlaneAxisProducer_Type = "_AxisPlaneAxisProducer";
        public const System.String OneLineSketchAxisProducer_Type = "_OneLineSketchAxisProducer";
        public const System.String TwoPointSketchAxisProducer_Type = "_TwoPointSketchAxisProducer";
        public const System.String PointNormalSketchAxisProducer_Type = "_PointNormalSketchAxisProducer";
        /// <summary>
        /// MemberSlave_Type pairs with MemberSlave_ENTITY and with memberSlave_ATTRIBUTE. The
        /// entity name and the attribute key differ only in the case of the first letter.
        /// </summary>
        public const System.String MemberSlave_Type = "_MemberSlave";
        /// <summary>
        /// The part and assembly instance property adapter tags pair with the
        /// PartInstancePropertyAdapter and AssemblyInstancePropertyAdapter entity names declared
        /// with the drawing view keys.
        /// </summary>
        public const System.String PartInstancePropertyAdapter_Type = "_PartInstancePropertyAdapter";
        public const System.String AssemblyInstancePropertyAdapter_Type = "_AssemblyInstancePropertyAdapter";
        public const System.String HatchPatternPair_Type = "_HatchPatternPair";
        /// <summary>
        /// This tag pairs with FigurePrimitiveXYZ_ENTITY. FigurePrimitiveXYZSource_ENTITY near the
        /// top starts with the same words, so a prefix test on "FigurePrimitiveXYZ" also accepts
        /// it.
        /// </summary>
        public const System.String FigurePrimitiveXYZ_Type = "_FigurePrimitiveXYZ";
        public const System.String SketchXYZ_Type = "_SketchXYZ";
        /// <summary>
        /// "SketchXYZ" is a trailing substring of "DesignSketchXYZ", so an EndsWith test on the
        /// shorter name cannot tell the two entities apart.
        /// </summary>
        public const System.String DesignSketchXYZ_Type = "_DesignSketchXYZ";
        public const System.String ParameterEquation_Type = "_ParameterEquation";
        /// <summary>
        /// This tag does not come from DoubleParameter_ENTITY by adding an underscore, because
        /// "_DoubleParameterValue" has an extra Value word. The integer and angle tags below have
        /// it too, so these three tags cannot be built from their entity constants.
        /// </summary>
        public const System.String DoubleParameterValue_Type = "_DoubleParameterValue";
        public const System.String IntegerParameterValue_Type = "_IntegerParameterValue";
        public const System.String AngleParameterValue_Type = "_AngleParameterValue";

        //  Mating Type attributes
        public const System.String Mating_Type = "_Mating";
        /// <summary>
        /// "_Design" is a leading substring of every "_Design..." tag here, such as "_DesignMember"
        /// and "_DesignState", so only whole-string equality identifies this tag.
        /// </summary>
        public const System.String Design_Type = "_Design";
        public const System.String DesignMember_Type = "_DesignMember";
        /// <summary>
        /// No entity constant shares these words. designStateID_ATTRIBUTE holds "designStateID",
        /// which differs from this tag by the underscore and the case of its first letter.
        /// </summary>
        public const System.String DesignStateID_Type = "_DesignStateID";
        /// <summary>
        /// This value ends in "_Type", so dropping its underscore gives
        /// "DesignReferenceGeometry_Type", not an entity name. It is the one type tag whose value
        /// keeps the identifier's suffix.
        /// </summary>
        public const System.String DesignReferenceGeometry_Type = "_DesignReferenceGeometry_Type";

        // Standard pattern shapes
        public const System.String Standard2DShapeType_Entity = "Standard2DShapeType";
        /// <summary>
        /// This value is BlockPatternStandard2DShapePattern_ENTITY's "Standard2DShapePattern" with
        /// Type added at the end, so the shorter string is a leading substring of this one.
        /// </summary>
        public const System.String Standard2DShapePatternType_Entity = "Standard2DShapePatternType";

        // DrivenParameterDataHolder
        public const System.String DrivenParameterDataHolder_Type = "_DrivenParameterDataHolder";
        /// <summary>
        /// DesignSubAssemblyMember_Type pairs with DesignSubAssemblyMember_ENTITY, whose key
        /// guidPath is declared with it.
        /// </summary>
        public const System.String DesignSubAssemblyMember_Type = "_DesignSubAssemblyMember";
        /// <summary>
        /// TextPrimitive_Type pairs with TextPrimitive_ENTITY, declared with the text figure keys
        /// further down.
        /// </summary>
        public const System.String TextPrimitive_Type = "_TextPrimitive";

        // Sketch figures
        public const System.String representation_item_Type = "_representation_item";

        // Parameter Table attributes
        public const System.String ParameterTable_ENTITY = "ParameterTable";
        /// <summary>
        /// parameters is the lower-case plural of the Parameter entity name.
        /// DesignConfiguration_parameterValues ("parameterValues") and parameterTable are longer
        /// keys that start with the same word.
        /// </summary>
        public const System.String parameters_ATTRIBUTE = "parameters";

        // Parameter attributes
        public const System.String Parameter_ENTITY = "Parameter";
        /// <summary>
        /// equation starts with a small letter. ParameterEquation_Type holds the tag
        /// "_ParameterEquation", a different string.
        /// </summary>
        public const System.String equation_ATTRIBUTE = "equation";
        /// <summary>
        /// "parameterType" and the "_Parameter" tag share only the word parameter; adding or
        /// dropping Type does not turn one into the other.
        /// </summary>
        public const System.String parameterType_ATTRIBUTE = "parameterType";
        public const System.String userExpression_ATTRIBUTE = "userExpression";
        /// <summary>
        /// externalDriver is the attribute key, while ExternalParameterDriver is the entity name.
        /// Their words differ, so the key cannot be made from the entity name by lower-casing it.
        /// </summary>
        public const System.String externalDriver_ATTRIBUTE = "externalDriver";
        public const System.String ExternalParameterDriver_ENTITY = "ExternalParameterDriver";
        /// <summary>
        /// sourceDocumentID and sourceItemID end in upper-case ID, while keys such as primitiveId
        /// and nodeID mix cases differently, so each key has to be copied exactly.
        /// </summary>
        public const System.String sourceDocumentID_ATTRIBUTE = "sourceDocumentID";
        public const System.String sourceItemID_ATTRIBUTE = "sourceItemID";
        /// <summary>
        /// This entity value and the DrivenParameterDataHolder_Type tag above differ only by the
        /// leading underscore.
        /// </summary>
        public const System.String DrivenParameterDataHolder_ENTITY = "DrivenParameterDataHolder";

        // Parameter Value attributes
        public const System.String parameterValue_ATTRIBUTE = "parameterValue";
        /// <summary>
        /// AngleParameter_ENTITY is a leading substring of none of the tags above, because
        /// AngleParameterValue_Type holds "_AngleParameterValue", which starts with an underscore.
        /// </summary>
        public const System.String AngleParameter_ENTITY = "AngleParameter";
        /// <summary>
        /// angleValue is a separate string from angle_ATTRIBUTE; "angle" is a leading substring of
        /// it and of angleStatus.
        /// </summary>
        public const System.String angleValue_ATTRIBUTE = "angleValue";
        /// <summary>
        /// DoubleParameter_ENTITY and IntegerParameter_ENTITY follow the AngleParameter entity
        /// pattern. Their tags add Value and an underscore, as explained above.
        /// </summary>
        public const System.String DoubleParameter_ENTITY = "DoubleParameter";
        public const System.String IntegerParameter_ENTITY = "IntegerParameter";

        /// <summary>
        /// BOMRecordID_ENTITY and bomRecordID_ATTRIBUTE differ in the case of three letters, not
        /// just the first, so lower-casing only the first letter of the entity name does not give
        /// the attribute key.
        /// </summary>
        public const System.String BOMRecordID_ENTITY = "BOMRecordID";
        /// <summary>
        /// configID ends in upper-case ID. Other keys write the same idea as configurationId,
        /// designConfigurationId and configIds, so each key has to be copied exactly.
        /// </summary>
        public const System.String configID_ATTRIBUTE = "configID";
        //ConstraintAngleUV attributes
        public const System.String ConstraintAngleUV_ENTITY = "ConstraintAngleUV";
        /// <summary>
        /// angleStatus is a separate key from angle and angleValue, even though all three start
        /// with angle.
        /// </summary>
        public const System.String angleStatus_ATTRIBUTE = "angleStatus";
        /// <summary>
        /// angle_ATTRIBUTE and operationAngle_ATTRIBUTE, declared with the trail segments, both
        /// hold "angle". Any lookup keyed on the string treats them as one key.
        /// </summary>
        public const System.String angle_ATTRIBUTE = "angle";

        //ConstraintAngleXYZ attributes
        public const System.String ConstraintAngleXYZ_ENTITY = "ConstraintAngleXYZ";
        /// <summary>
        /// anglePair starts with the same word as the anglePrecision and angleUnit keys of the
        /// dimension style, but it is a separate string.
        /// </summary>
        public const System.String anglePair_ATTRIBUTE = "anglePair";

        //ConstraintCollinearUV attributes
        public const System.String ConstraintCollinearUV_ENTITY = "ConstraintCollinearUV";

        //ConstraintCollinearXYZ attributes
        public const System.String ConstraintCollinearXYZ_ENTITY = "ConstraintCollinearXYZ";

        //ConstraintContextUV attributes
        public const System.String ConstraintContextUV_ENTITY = "ConstraintContextUV";
        /// <summary>
        /// constraints and figures, declared just below, are the plural keys of the constraint
        /// context. constraintContext_ATTRIBUTE is the singular form that starts with the same
        /// word.
        /// </summary>
        public const System.String constraints_ATTRIBUTE = "constraints";
        /// <summary>
        /// "figures" is a leading substring of figuresType, declared with
        /// ConstraintEqualDistanceUV.
        /// </summary>
        public const System.String figures_ATTRIBUTE = "figures";

        //ConstraintContextXYZ attributes
        public const System.String ConstraintContextXYZ_ENTITY = "ConstraintContextXYZ";

        //ConstraintDistanceUV attributes
        public const System.String ConstraintDistanceUV_ENTITY = "ConstraintDistanceUV";
        /// <summary>
        /// distance is a leading substring of distanceOffset. offsetDistance, declared with
        /// OneLineSketchAxisProducer, uses the same two words in reverse order and is a different
        /// key.
        /// </summary>
        public const System.String distance_ATTRIBUTE = "distance";

        //ConstraintDirectionXYZ attributes
        public const System.String ConstraintDirectionXYZ_ENTITY = "ConstraintDirectionXYZ";
        /// <summary>
        /// directionAxis reverses the words of the AxisDirectionProducer entity name and does not
        /// start with direction_ATTRIBUTE's word order, so the two keys cannot be derived from each
        /// other.
        /// </summary>
        public const System.String directionAxis_ATTRIBUTE = "directionAxis";

        //ConstraintCoincidentXYZ attributes
        public const System.String coincidentPair_ATTRIBUTE = "coincidentPair";

        //ConstraintTangentContinuousXYZ attributes
        public const System.String ConstraintTangentContinuousXYZ_ENTITY = "ConstraintTangentContinuousXYZ";
        /// <summary>
        /// tangentPair is separate from the tangentPropagate, tangentOffset and tangentFlag keys,
        /// which share only the first word.
        /// </summary>
        public const System.String tangentPair_ATTRIBUTE = "tangentPair";

        //ConstraintPlanarAngleXYZ attributes
        public const System.String ConstraintPlanarAngleXYZ_ENTITY = "ConstraintPlanarAngleXYZ";
        /// <summary>
        /// coincidentPair1 and coincidentPair2 add a digit to the coincidentPair key, so
        /// coincidentPair is a leading substring of both.
        /// </summary>
        public const System.String coincidentPair1_ATTRIBUTE = "coincidentPair1";
        public const System.String coincidentPair2_ATTRIBUTE = "coincidentPair2";

        //ConstraintDistanceXYZ attributes
        public const System.String ConstraintDistanceXYZ_ENTITY = "ConstraintDistanceXYZ";
        /// <summary>
        /// alignment_ATTRIBUTE and viewAlignment_ATTRIBUTE both hold "alignment", so a lookup by
        /// the string treats them as one key.
        /// </summary>
        public const System.String alignment_ATTRIBUTE = "alignment";
        /// <summary>
        /// orientation_ATTRIBUTE and AP203_ORIENTATION both hold "orientation", so a design key and
        /// a STEP name have the same text here.
        /// </summary>
        public const System.String orientation_ATTRIBUTE = "orientation";
        /// <summary>
        /// firstHalfSpace and secondHalfSpace carry an ordinal prefix. MateTarget's halfSpace key
        /// has none and is a different string.
        /// </summary>
        public const System.String firstHalfSpace_ATTRIBUTE = "firstHalfSpace";
        public const System.String secondHalfSpace_ATTRIBUTE = "secondHalfSpace";

        //ConstraintEqualDistanceUV attributes
        public const System.String ConstraintEqualDistanceUV_ENTITY = "ConstraintEqualDistanceUV";

        /// <summary>
        /// figuresType starts with the whole figures key, so a prefix test on "figures" accepts it
        /// as well.
        /// </summary>
        public const System.String figuresType_ATTRIBUTE = "figuresType";

        //ConstraintIntersectionUV attributes
        public const System.String ConstraintIntersectionUV_ENTITY = "ConstraintIntersectionUV";
        /// <summary>
        /// pair1 and pair2 are short generic keys. Because they start with the word pair, neither
        /// shares a prefix with anglePair or tangentPair.
        /// </summary>
        public const System.String pair1_ATTRIBUTE = "pair1";
        public const System.String pair2_ATTRIBUTE = "pair2";

        //ConstraintMidPointUV attributes
        public const System.String ConstraintMidPointUV_ENTITY = "ConstraintMidPointUV";

        //ConstraintPairUV attributes
        public const System.String ConstraintPairUV_ENTITY = "ConstraintPairUV";
        /// <summary>
        /// constraintType and actualConstraintType, declared with ConstraintSmartPairXYZ, share the
        /// trailing "ConstraintType", so an EndsWith test on constraintType matches the other key
        /// only if the case of the first letter is ignored.
        /// </summary>
        public const System.String constraintType_ATTRIBUTE = "constraintType";

        //ConstraintPairXYZ attributes
        public const System.String ConstraintPairXYZ_ENTITY = "ConstraintPairXYZ";
        /// <summary>
        /// dimensionValue is a separate key from dimension_ATTRIBUTE and dimensionLineAngle, which
        /// share only its leading word.
        /// </summary>
        public const System.String dimensionValue_ATTRIBUTE = "dimensionValue";

        //ConstraintSmartPairXYZ attributes
        public const System.String ConstraintSmartPairXYZ_ENTITY = "ConstraintSmartPairXYZ";
        public const System.String actualConstraintType_ATTRIBUTE = "actualConstraintType";


        //ConstraintRadiusUV attributes
        public const System.String ConstraintRadiusUV_ENTITY = "ConstraintRadiusUV";

        //ConstraintRadiusXYZ attributes
        public const System.String ConstraintRadiusXYZ_ENTITY = "ConstraintRadiusXYZ";

        //ConstraintDiameterXYZ attributes
        public const System.String ConstraintDiameterXYZ_ENTITY = "ConstraintDiameterXYZ";
        /// <summary>
        /// diameter_ATTRIBUTE and circleDiameter_ATTRIBUTE, declared with CircleProfileProducer,
        /// both hold "diameter".
        /// </summary>
        public const System.String diameter_ATTRIBUTE = "diameter";

        //ConstraintDiameterUV attributes
        public const System.String ConstraintDiameterUV_ENTITY = "ConstraintDiameterUV";

        //ConstraintSymmetryUV attributes
        public const System.String ConstraintSymmetryUV_ENTITY = "ConstraintSymmetryUV";

        //Constraint attributes
        public const System.String ConstraintUV_ENTITY = "ConstraintUV";
        /// <summary>
        /// geometries is the ConstraintUV key. The ConstraintUV_Type tag "_ConstraintUV" and
        /// ConstraintUV_ENTITY differ only by the underscore.
        /// </summary>
        public const System.String geometries_ATTRIBUTE = "geometries";

        //ConstraintContext attributes
        public const System.String constraintContext_ATTRIBUTE = "constraintContext";

        //ConstraintXYZ attributes
        public const System.String startHelpData_ATTRIBUTE = "startHelpData";
        /// <summary>
        /// startHelpData and endHelpData are listed before the entity name they belong to. Their
        /// order has no effect.
        /// </summary>
        public const System.String endHelpData_ATTRIBUTE = "endHelpData";
        /// <summary>
        /// ConstraintXYZ_ENTITY and ConstraintXYZ_Type ("_ConstraintXYZ") differ only by the
        /// leading underscore.
        /// </summary>
        public const System.String ConstraintXYZ_ENTITY = "ConstraintXYZ";

        //HelpData attributes
        public const System.String HelpData_ENTITY = "HelpData";
        public const System.String parameter_ATTRIBUTE = "parameter";

        //HelpDataXYZ attributes
        public const System.String point_ATTRIBUTE = "point";
        /// <summary>
        /// referenceFigure is the singular of referenceFigures_ATTRIBUTE, declared with
        /// BlockPrimitive. The singular is a leading substring of the plural.
        /// </summary>
        public const System.String referenceFigure_ATTRIBUTE = "referenceFigure";
        /// <summary>
        /// HelpDataXYZ_ENTITY is HelpData_ENTITY's value with XYZ added, so "HelpData" is a leading
        /// substring of it.
        /// </summary>
        public const System.String HelpDataXYZ_ENTITY = "HelpDataXYZ";

        //ReferenceAxisUV attributes
        public const System.String ReferenceAxisUV_ENTITY = "ReferenceAxisUV";
        /// <summary>
        /// fixedParameter reverses the words of isFixed only in part. The two keys share no prefix.
        /// </summary>
        public const System.String fixedParameter_ATTRIBUTE = "fixedParameter";
        /// <summary>
        /// origin is separate from shapeOrigin, viewOrigin, originOffset and AP203_LOCAL_ORIGIN
        /// ("local_origin"). Only originOffset starts with this string.
        /// </summary>
        public const System.String origin_ATTRIBUTE = "origin";
        /// <summary>
        /// direction_ATTRIBUTE and AP203_DIRECTION both hold "direction".
        /// </summary>
        public const System.String direction_ATTRIBUTE = "direction";
        /// <summary>
        /// dependent_ATTRIBUTE, declared with ReferenceDependentUV, holds "dependent", a leading
        /// substring of this key and of dependentIndex.
        /// </summary>
        public const System.String dependents_ATTRIBUTE = "dependents";

        //ReferenceAxisXYZ attributes
        public const System.String ReferenceAxisXYZ_ENTITY = "ReferenceAxisXYZ";
        /// <summary>
        /// axis_ATTRIBUTE, operationAxis_ATTRIBUTE and AP203_AXIS all hold "axis". "axis" is also a
        /// leading substring of axisProxy, axisMember, axisHolder and axisValue.
        /// </summary>
        public const System.String axis_ATTRIBUTE = "axis";

        //ReferenceCircleUV attributes
        public const System.String ReferenceCircleUV_ENTITY = "ReferenceCircleUV";
        /// <summary>
        /// circle_ATTRIBUTE and Circle_ENTITY both hold lower-case "circle", so here the entity
        /// name and the attribute key are the same string.
        /// </summary>
        public const System.String circle_ATTRIBUTE = "circle";

        //ReferenceCircleXYZ attributes
        public const System.String ReferenceCircleXYZ_ENTITY = "ReferenceCircleXYZ";

        //ReferenceCylinderXYZ attributes
        public const System.String ReferenceCylinderXYZ_ENTITY = "ReferenceCylinderXYZ";

        /// <summary>
        /// center is a leading substring of centerHolder and of the centerLineBundle key, so prefix
        /// matching on it also accepts those keys.
        /// </summary>
        public const System.String center_ATTRIBUTE = "center";
        /// <summary>
        /// vector_ATTRIBUTE and AP203_VECTOR_ENTITY both hold "vector".
        /// </summary>
        public const System.String vector_ATTRIBUTE = "vector";
        /// <summary>
        /// radius is an unprefixed key. roundRadius, leaderRadius, dieRadius and punchRadius hold
        /// it as a trailing word in separate strings.
        /// </summary>
        public const System.String radius_ATTRIBUTE = "radius";

        //ReferenceEllipseUV attributes
        public const System.String ReferenceEllipseUV_ENTITY = "ReferenceEllipseUV";
        /// <summary>
        /// ellipse_ATTRIBUTE and Ellipse_ENTITY both hold lower-case "ellipse", so the entity name
        /// and the attribute key are the same string.
        /// </summary>
        public const System.String ellipse_ATTRIBUTE = "ellipse";

        //ReferenceSetUV attributes
        public const System.String ReferenceSetUV_ENTITY = "ReferenceSetUV";

        //ReferenceEllipseXYZ attributes
        public const System.String ReferenceEllipseXYZ_ENTITY = "ReferenceEllipseXYZ";

        //ReferenceBSplineCurveUV attributes
        public const System.String ReferenceBSplineCurveUV_ENTITY = "ReferenceBSplineCurveUV";
        /// <summary>
        /// bsplineCurve writes the B and the s in small letters, while BSplineCurveXYZ_ENTITY
        /// starts with capital B and S. A case-sensitive comparison keeps them apart.
        /// </summary>
        public const System.String bsplineCurve_ATTRIBUTE = "bsplineCurve";

        //ReferenceInterpolatedBSplineCurveXYZ attributes
        public const System.String ReferenceInterpolatedBSplineCurveXYZ_ENTITY = "ReferenceInterpolatedBSplineCurveXYZ";
        /// <summary>
        /// interpolatedPoints starts with a small letter, while the entity name it is listed under
        /// starts with Reference.
        /// </summary>
        public const System.String interpolatedPoints_ATTRIBUTE = "interpolatedPoints";

        //ReferenceControlPointBSplineCurveXYZ attributes
        public const System.String ReferenceControlPointBSplineCurveXYZ_ENTITY = "ReferenceControlPointBSplineCurveXYZ";

        //ReferenceFigureUV attributes
        public const System.String ReferenceFigureUV_ENTITY = "ReferenceFigureUV";
        /// <summary>
        /// isFixed is the ReferenceFigureUV key. isFirstFixed, declared with MateOperation, is a
        /// different string that also starts with is and ends with Fixed.
        /// </summary>
        public const System.String isFixed_ATTRIBUTE = "isFixed";

        //ReferenceFigureXYZ attributes
        public const System.String ReferenceFigureXYZ_ENTITY = "ReferenceFigureXYZ";

        //ReferencePlaneXYZ attributes
        public const System.String ReferencePlaneXYZ_ENTITY = "ReferencePlaneXYZ";
        /// <summary>
        /// plane_ATTRIBUTE and AP203_PLANE_ENTITY both hold "plane". "plane" is also a leading
        /// substring of planeXYZ, planeProxy and plane1Proxy.
        /// </summary>
        public const System.String plane_ATTRIBUTE = "plane";

        //ReferencePointUV attributes
        public const System.String ReferencePointUV_ENTITY = "ReferencePointUV";

        //ReferencePointXYZ attributes
        public const System.String ReferencePointXYZ_ENTITY = "ReferencePointXYZ";

        //CommonCounterBoredHole attributes
        public const System.String CommonCounterBoredHole_ENTITY = "CommonCounterBoredHole";
        /// <summary>
        /// cBoreDepth and cBoreDiameter put a capital B after a single small c, so the pair starts
        /// with "cBore" exactly.
        /// </summary>
        public const System.String cBoreDepth_ATTRIBUTE = "cBoreDepth";
        public const System.String cBoreDiameter_ATTRIBUTE = "cBoreDiameter";

        //CommonCounterDrilledHole attributes
        public const System.String CommonCounterDrilledHole_ENTITY = "CommonCounterDrilledHole";
        /// <summary>
        /// The counter-drill keys spell out counterDrill in full, unlike the shortened cBore form
        /// of the counter-bore keys above.
        /// </summary>
        public const System.String counterDrillDepth_ATTRIBUTE = "counterDrillDepth";
        public const System.String counterDrillDiameter_ATTRIBUTE = "counterDrillDiameter";
        public const System.String counterDrillAngle_ATTRIBUTE = "counterDrillAngle";

        //CommonCounterSunkHole attributes
        public const System.String CommonCounterSunkHole_ENTITY = "CommonCounterSunkHole";
        /// <summary>
        /// The counter-sink keys use the form counterSink with a capital S, matching the
        /// CounterSunkHole entity words only in part.
        /// </summary>
        public const System.String counterSinkDiameter_ATTRIBUTE = "counterSinkDiameter";
        public const System.String counterSinkAngle_ATTRIBUTE = "counterSinkAngle";

        //CommonSimpleHole attributes
        public const System.String CommonSimpleHole_ENTITY = "CommonSimpleHole";

        //CommonTaperedHole attributes
        public const System.String CommonTaperedHole_ENTITY = "CommonTaperedHole";
        /// <summary>
        /// majorDiameter is a trailing substring of maleMajorDiameter and femaleMajorDiameter only
        /// if case is ignored, because those write Major with a capital M.
        /// </summary>
        public const System.String majorDiameter_ATTRIBUTE = "majorDiameter";

        //CounterBoredDrilledHole attributes
        public const System.String CounterBoredDrilledHole_ENTITY = "CounterBoredDrilledHole";
        /// <summary>
        /// drillAngle is separate from counterDrillAngle; the shorter key is not a leading
        /// substring of the longer one.
        /// </summary>
        public const System.String drillAngle_ATTRIBUTE = "drillAngle";

        //CounterBoredHole attributes
        public const System.String CounterBoredHole_ENTITY = "CounterBoredHole";

        //CounterDrilledDrilledHole attributes
        public const System.String CounterDrilledDrilledHole_ENTITY = "CounterDrilledDrilledHole";

        //CounterDrilledHole attributes
        public const System.String CounterDrilledHole_ENTITY = "CounterDrilledHole";

        //CounterSunkDrilledHole attributes
        public const System.String CounterSunkDrilledHole_ENTITY = "CounterSunkDrilledHole";

        //CounterSunkHole attributes
        public const System.String CounterSunkHole_ENTITY = "CounterSunkHole";

        //Hole attributes
        public const System.String Hole_ENTITY = "Hole";
        /// <summary>
        /// boundaryCondition and BoundaryCondition_ENTITY differ only in the case of the first
        /// letter.
        /// </summary>
        public const System.String boundaryCondition_ATTRIBUTE = "boundaryCondition";
        public const System.String isDepthNegative_ATTRIBUTE = "isDepthNegative";
        /// <summary>
        /// "thread" is a leading substring of threadDiameterSource, threadType, threadClass,
        /// threadLength, threadTaper, threadInfoBag, threadLengthVector and threadCalloutString, so
        /// only whole-string equality finds this key.
        /// </summary>
        public const System.String thread_ATTRIBUTE = "thread";
        public const System.String threadDiameterSource_ATTRIBUTE = "threadDiameterSource";

        //SimpleDrilledHole attributes
        public const System.String SimpleDrilledHole_ENTITY = "SimpleDrilledHole";

        //SimpleHole attributes
        public const System.String SimpleHole_ENTITY = "SimpleHole";

        //TaperedDrilledHole attributes
        public const System.String TaperedDrilledHole_ENTITY = "TaperedDrilledHole";

        //TaperedHole attributes
        public const System.String TaperedHole_ENTITY = "TaperedHole";

        //TappedThread attributes
        public const System.String TappedThread_ENTITY = "TappedThread";
        /// <summary>
        /// "pitch" is a leading substring of pitchDiameter, pitchAngle, pitchX and pitchY.
        /// helix_pitch carries the helix_ prefix and is a separate key.
        /// </summary>
        public const System.String pitch_ATTRIBUTE = "pitch";
        public const System.String tapDrillDiameter_ATTRIBUTE = "tapDrillDiameter";
        public const System.String minorDiameter_ATTRIBUTE = "minorDiameter";
        public const System.String pitchDiameter_ATTRIBUTE = "pitchDiameter";
        public const System.String threadType_ATTRIBUTE = "threadType";
        public const System.String threadClass_ATTRIBUTE = "threadClass";
        public const System.String threadLength_ATTRIBUTE = "threadLength";
        /// <summary>
        /// The value is the plain word internal. The C# keyword matters only for identifiers, and
        /// the _ATTRIBUTE suffix keeps this one legal.
        /// </summary>
        public const System.String internal_ATTRIBUTE = "internal";
        /// <summary>
        /// The female and male diameter keys put the sex word first and Major or Minor second,
        /// which gives four separate strings.
        /// </summary>
        public const System.String femaleMajorDiameter_ATTRIBUTE = "femaleMajorDiameter";
        public const System.String femaleMinorDiameter_ATTRIBUTE = "femaleMinorDiameter";
        public const System.String maleMajorDiameter_ATTRIBUTE = "maleMajorDiameter";
        public const System.String maleMinorDiameter_ATTRIBUTE = "maleMinorDiameter";

        //TappedFigureAxialUV attributes
        public const System.String TappedFigureAxialUV_ENTITY = "TappedFigureAxialUV";
        /// <summary>
        /// clippingFigure is separate from viewClippingFigure, declared with
        /// DrawingDimensionAdapter, and is a trailing substring of it only if case is ignored.
        /// </summary>
        public const System.String clippingFigure_ATTRIBUTE = "clippingFigure";
        public const System.String threadTaper_ATTRIBUTE = "threadTaper";
        /// <summary>
        /// isClosed is separate from closedBody and AP203_CLOSED_CURVE ("closed_curve").
        /// </summary>
        public const System.String isClosed_ATTRIBUTE = "isClosed";
        /// <summary>
        /// TappedFigureRadialUV_ENTITY sits among the axial keys. It is a separate entity name from
        /// TappedFigureAxialUV.
        /// </summary>
        public const System.String TappedFigureRadialUV_ENTITY = "TappedFigureRadialUV";

        //ThreadFigureAxialUV attributes
        public const System.String useMetricRepresentation_ATTRIBUTE = "useMetricRepresentation";
        /// <summary>
        /// startAngle and emptyAngle end with Angle. startAngle is a leading substring of none of
        /// the other start keys.
        /// </summary>
        public const System.String startAngle_ATTRIBUTE = "startAngle";
        public const System.String emptyAngle_ATTRIBUTE = "emptyAngle";
        public const System.String ThreadFigureAxialUV_ENTITY = "ThreadFigureAxialUV";
        public const System.String runoutVisible_ATTRIBUTE = "runoutVisible";
        /// <summary>
        /// chamferHeight is separate from chamferDiameter and chamferSetback, declared with the
        /// cosmetic thread info bag.
        /// </summary>
        public const System.String chamferHeight_ATTRIBUTE = "chamferHeight";

        //ThreadFigureEndUV attributes
        public const System.String ThreadFigureEndUV_ENTITY = "ThreadFigureEndUV";

        //ThreadFigureRadialUV attributes
        public const System.String ThreadFigureRadialUV_ENTITY = "ThreadFigureRadialUV";

        //AngleMateOperation attributes
        public const System.String AngleMateOperation_ENTITY = "AngleMateOperation";
        /// <summary>
        /// angleAxisDirection starts with angle, so it is accepted by a prefix test on
        /// angle_ATTRIBUTE's value.
        /// </summary>
        public const System.String angleAxisDirection_ATTRIBUTE = "angleAxisDirection";

        //AssociatedOffsetPlaneOperation attributes
        public const System.String AssociateOffsetPlaneOperation_ENTITY = "AssociateOffsetPlaneOperation";

        //AssociateAxisAnglePlaneOperation attributes
        public const System.String AssociateAxisAnglePlaneOperation_ENTITY = "AssociateAxisAnglePlaneOperation";

        //AssociateOffsetPointPlaneOperation attributes
        public const System.String AssociateOffsetPointPlaneOperation_ENTITY = "AssociateOffsetPointPlaneOperation";
        //AssociatePointAxisPlaneOperation attributes
        public const System.String AssociatePointAxisPlaneOperation_ENTITY = "AssociatePointAxisPlaneOperation";

        //AssociateTangentPlaneOperation attributes
        public const System.String AssociateTangentPlaneOperation_ENTITY = "AssociateTangentPlaneOperation";

        //AssociateTangentSlopePlaneOperation attributes
        public const System.String AssociateTangentSlopePlaneOperation_ENTITY = "AssociateTangentSlopePlaneOperation";

        //AssociateThreePointPlaneOperation attributes
        public const System.String AssociateThreePointPlaneOperation_ENTITY = "AssociateThreePointPlaneOperation";

        //AssociateTwoAxesPlaneOperation attributes
        public const System.String AssociateTwoAxesPlaneOperation_ENTITY = "AssociateTwoAxesPlaneOperation";
        /// <summary>
        /// This edge-end plane operation is listed with the associate plane operations but has no
        /// heading of its own. Its name follows the same Associate prefix.
        /// </summary>
        public const System.String AssociateEdgeEndPlaneOperation_ENTITY = "AssociateEdgeEndPlaneOperation";

        // Associate Axis Operation Attributes
        //AssociateAxisPlaneAxisOperation attributes
        public const System.String AssociateAxisPlaneAxisOperation_ENTITY = "AssociateAxisPlaneAxisOperation";

        //AssociateRevolvedFaceAxisOperation attributes
        public const System.String AssociateRevolvedFaceAxisOperation_ENTITY = "AssociateRevolvedFaceAxisOperation";

        //AssociateOneEdgeAxisOperation attributes
        public const System.String AssociateOneEdgeAxisOperation_ENTITY = "AssociateOneEdgeAxisOperation";

        //AssociatePointPlaneAxisOperation attributes
        public const System.String AssociatePointPlaneAxisOperation_ENTITY = "AssociatePointPlaneAxisOperation";

        //AssociateTwoPlaneAxisOperation attributes
        public const System.String AssociateTwoPlaneAxisOperation_ENTITY = "AssociateTwoPlaneAxisOperation";

        //AssociateTwoPointAxisOperation attributes
        public const System.String AssociateTwoPointAxisOperation_ENTITY = "AssociateTwoPointAxisOperation";

        //Associate Point Operation Attributes
        //AssociateOffsetPointOperation attributes
        public const System.String AssociateOffsetPointOperation_ENTITY = "AssociateOffsetPointOperation";

        //AssociateAlongEdgePointOperation attributes
        public const System.String AssociateAlongEdgePointOperation_ENTITY = "AssociateAlongEdgePointOperation";

        //AssociateCenterPointOperation attributes
        public const System.String AssociateCenterPointOperation_ENTITY = "AssociateCenterPointOperation";

        //AssociateToroidPointOperation attributes
        public const System.String AssociateToroidPointOperation_ENTITY = "AssociateToroidPointOperation";

        //AssociatePlaneAxisPointOperation attributes
        public const System.String AssociatePlaneAxisPointOperation_ENTITY = "AssociatePlaneAxisPointOperation";

        //AssociateThreePlanePointOperation attributes
        public const System.String AssociateThreePlanePointOperation_ENTITY = "AssociateThreePlanePointOperation";

        //AssociateTwoAxisPointOperation attributes
        public const System.String AssociateTwoAxisPointOperation_ENTITY = "AssociateTwoAxisPointOperation";

        //BooleanOperation attributes
        public const System.String BooleanOperation_ENTITY = "BooleanOperation";
        /// <summary>
        /// The value is the word operator. As with internal, only the identifier needed the suffix
        /// to stay legal in C#.
        /// </summary>
        public const System.String operator_ATTRIBUTE = "operator";

        //BooleanSketchOperation attributes
        public const System.String BooleanSketchOperation_ENTITY = "BooleanSketchOperation";
        /// <summary>
        /// "sketch" is a leading substring of sketchXYZ, sketchProxy, sketchID and sketchPlane, so
        /// only whole-string equality picks it out.
        /// </summary>
        public const System.String sketch_ATTRIBUTE = "sketch";

        //ChamferDDOperation attributes
        public const System.String ChamferDDOperation_ENTITY = "ChamferDDOperation";
        /// <summary>
        /// rightSetback uses a small b, like setback1 to setback3, while MultipleEdgeOperation's
        /// setBack uses a capital B.
        /// </summary>
        public const System.String rightSetback_ATTRIBUTE = "rightSetback";

        //ExternalCosmeticThreadOperation Atributes
        public const System.String ExternalCosmeticThreadOperation_ENTITY = "ExternalCosmeticThreadOperation";
        /// <summary>
        /// createChamfer is the ExternalCosmeticThreadOperation key. The chamfer keys elsewhere
        /// start with chamfer instead.
        /// </summary>
        public const System.String createChamfer_ATTRIBUTE = "createChamfer";
        /// <summary>
        /// calloutString_ATTRIUBTE, named as it stands, holds "calloutString", which is a trailing
        /// substring of threadCalloutString only if case is ignored.
        /// </summary>
        public const System.String calloutString_ATTRIUBTE = "calloutString";

        //SMChamferDDOperation attributes
        public const System.String SMChamferDDOperation_ENTITY = "SMChamferDDOperation";

        //ChamferVertexOperation attributes
        public const System.String ChamferVertexOperation_ENTITY = "ChamferVertexOperation";
        /// <summary>
        /// proxies is the plural of proxy_ATTRIBUTE, declared with MateTarget. "proxy" is a leading
        /// substring of it.
        /// </summary>
        public const System.String proxies_ATTRIBUTE = "proxies";
        /// <summary>
        /// setback1, setback2 and setback3 add a digit to a small-b setback. None of them matches
        /// the setBack key under a case-sensitive comparison.
        /// </summary>
        public const System.String setback1_ATTRIBUTE = "setback1";
        public const System.String setback2_ATTRIBUTE = "setback2";
        public const System.String setback3_ATTRIBUTE = "setback3";

        //CircularPatternOperation attributes
        public const System.String CircularPatternOperation_ENTITY = "CircularPatternOperation";
        /// <summary>
        /// features is the key of the older pattern operations. Component patterns use patternSeeds
        /// instead.
        /// </summary>
        public const System.String features_ATTRIBUTE = "features";
        /// <summary>
        /// isReverse is a leading substring of isReverse1, isReverse2 and isReversed, so a prefix
        /// test on it accepts all four keys.
        /// </summary>
        public const System.String isReverse_ATTRIBUTE = "isReverse";
        /// <summary>
        /// patternNo is likewise a leading substring of patternNo1 and patternNo2.
        /// </summary>
        public const System.String patternNo_ATTRIBUTE = "patternNo";
        public const System.String spacing_ATTRIBUTE = "spacing";
        public const System.String axisProxy_ATTRIBUTE = "axisProxy";
        /// <summary>
        /// patternGeometry is separate from principalShape and patternAngle, which are listed with
        /// the block pattern shapes.
        /// </summary>
        public const System.String patternGeometry_ATTRIBUTE = "patternGeometry";
        /// <summary>
        /// TopologyCircularPatternOperation_ENTITY is listed under the circular pattern heading.
        /// Its value starts with Topology and does not contain CircularPatternOperation as a
        /// prefix.
        /// </summary>
        public const System.String TopologyCircularPatternOperation_ENTITY = "TopologyCircularPatternOperation";

        //CoincidentMateOperation attributes
        public const System.String CoincidentMateOperation_ENTITY = "CoincidentMateOperation";

        //ConcentricMateOperation attributes
        public const System.String ConcentricMateOperation_ENTITY = "ConcentricMateOperation";

        //DefineSketchOperation attributes
        public const System.String DefineSketchOperation_ENTITY = "DefineSketchOperation";

        //DefineSketchXYZOperation attributes
        public const System.String DefineSketchXYZOperation_ENTITY = "DefineSketchXYZOperation";
        /// <summary>
        /// sketchXYZ is the DefineSketchXYZOperation key, and "sketch" is a leading substring of
        /// it.
        /// </summary>
        public const System.String sketchXYZ_ATTRIBUTE = "sketchXYZ";

        //DistanceMateOperation attributes
        public const System.String DistanceMateOperation_ENTITY = "DistanceMateOperation";

        //DraftOperation atributes
        public const System.String DraftOperation_ENTITY = "DraftOperation";

        //EdgeBasedDraftOperation atributes
        public const System.String EdgeBasedDraftOperation_ENTITY = "EdgeBasedDraftOperation";
        /// <summary>
        /// edgeProxies and faceProxies are plurals of edgeProxy and faceProxy, and each singular is
        /// a leading substring of its plural.
        /// </summary>
        public const System.String edgeProxies_ATTRIBUTE = "edgeProxies";
        public const System.String faceProxies_ATTRIBUTE = "faceProxies";
        /// <summary>
        /// draftDirectionPlane and draftNeutralPlane share the leading "draft" word with
        /// draftAngle. Prefix tests on "draft" accept all of them.
        /// </summary>
        public const System.String draftDirectionPlane_ATTRIBUTE = "draftDirectionPlane";

        //ExtrudeSketchOperation attributes
        public const System.String ExtrudeSketchOperation_ENTITY = "ExtrudeSketchOperation";

        /// <summary>
        /// draftAngle is listed under the ExtrudeSketchOperation heading, not the draft group. The
        /// headings do not limit which entity may use a key.
        /// </summary>
        public const System.String draftAngle_ATTRIBUTE = "draftAngle";
        /// <summary>
        /// outsideOffset and insideOffset end in Offset, like textOffset and leaderOffset. Each is
        /// its own string.
        /// </summary>
        public const System.String outsideOffset_ATTRIBUTE = "outsideOffset";
        public const System.String insideOffset_ATTRIBUTE = "insideOffset";
        /// <summary>
        /// gapType starts with gap, the CenterLineBundle key, so a prefix test on gap accepts it.
        /// </summary>
        public const System.String gapType_ATTRIBUTE = "gapType";

        //FaceBasedDraftOperation attributes
        public const System.String FaceBasedDraftOperation_ENTITY = "FaceBasedDraftOperation";
        /// <summary>
        /// draftNeutralPlane and neutralPlaneCache share the NeutralPlane words in different
        /// positions. Neither is a prefix of the other.
        /// </summary>
        public const System.String draftNeutralPlane_ATTRIBUTE = "draftNeutralPlane";
        /// <summary>
        /// isDraftReversed puts Draft between is and Reversed. It differs from isReversed by that
        /// inner word.
        /// </summary>
        public const System.String isDraftReversed_ATTRIBUTE = "isDraftReversed";
        public const System.String neutralPlaneCache_ATTRIBUTE = "neutralPlaneCache";

        //DesignBooleanOperation attributes
        public const System.String DesignBooleanOperation_ENTITY = "DesignBooleanOperation";

        /// <summary>
        /// dedicatedAssemblyWorkspace is listed under the DesignBooleanOperation heading with no
        /// entity of its own.
        /// </summary>
        public const System.String dedicatedAssemblyWorkspace_ATTRIBUTE = "dedicatedAssemblyWorkspace";


        //DesignSurface attributes
        public const System.String DesignSurface_ENTITY = "DesignSurface";
        /// <summary>
        /// sabDataString is a DesignSurface key that starts with small letters.
        /// </summary>
        public const System.String sabDataString_ATTRIBUTE = "sabDataString";
        /// <summary>
        /// transformXYZ differs from TransformXYZ_ENTITY only in the case of the first letter, and
        /// from transform_ATTRIBUTE by the XYZ ending.
        /// </summary>
        public const System.String transformXYZ_ATTRIBUTE = "transformXYZ";

        //InsertSurfaceOperation attributes
        public const System.String InsertSurfaceOperation_ENTITY = "InsertSurfaceOperation";

        //FilletOperation attributes
        public const System.String FilletOperation_ENTITY = "FilletOperation";
        /// <summary>
        /// startRadiuses and endRadiuses use the plural form Radiuses, so neither contains "radius"
        /// followed by "es" as a shorter key would.
        /// </summary>
        public const System.String startRadiuses_ATTRIBUTE = "startRadiuses";
        public const System.String endRadiuses_ATTRIBUTE = "endRadiuses";
        /// <summary>
        /// tangentPropagate is a FilletOperation key that starts with tangent, as tangentPair does.
        /// </summary>
        public const System.String tangentPropagate_ATTRIBUTE = "tangentPropagate";

        //SMFilletOperation attributes
        public const System.String SMFilletOperation_ENTITY = "SMFilletOperation";

        //HoleOperation attributes
        public const System.String HoleOperation_ENTITY = "HoleOperation";
        /// <summary>
        /// hole is a leading substring of holeInfoProviderID, holeLengthVector and holeCenterNodes.
        /// </summary>
        public const System.String hole_ATTRIBUTE = "hole";

        //PunchOperation attributes
        public const System.String PunchOperation_ENTITY = "PunchOperation";

        //ImportFileOperation attributes
        public const System.String ImportFileOperation_ENTITY = "ImportFileOperation";
        /// <summary>
        /// importedBody is the ImportFileOperation key. closedBody and solidBody are other keys
        /// ending in Body.
        /// </summary>
        public const System.String importedBody_ATTRIBUTE = "importedBody";

        //InterDesignOperation attributes
        public const System.String InterDesignOperation_ENTITY = "InterDesignOperation";
        /// <summary>
        /// firstInclusion and secondInclusion start with ordinals, like firstProxy and secondProxy.
        /// </summary>
        public const System.String firstInclusion_ATTRIBUTE = "firstInclusion";
        public const System.String secondInclusion_ATTRIBUTE = "secondInclusion";
        /// <summary>
        /// dependantSlaveGuid and dependantGuid use the spelling dependant, while the
        /// ReferenceDependent keys use dependent. They are different strings and do not match each
        /// other.
        /// </summary>
        public const System.String dependantSlaveGuid_ATTRIBUTE = "dependantSlaveGuid";
        /// <summary>
        /// masterGuidSequence starts with master, the InterDesignMating key, so a prefix test on
        /// master accepts it.
        /// </summary>
        public const System.String masterGuidSequence_ATTRIBUTE = "masterGuidSequence";
        public const System.String dependantGuid_ATTRIBUTE = "dependantGuid";

        //LinearPatternOperation attributes
        public const System.String LinearPatternOperation_ENTITY = "LinearPatternOperation";
        /// <summary>
        /// The linear pattern keys add 1 or 2 to the circular pattern keys: isReverse1, patternNo1,
        /// spacing1. The undigited form is a leading substring of each.
        /// </summary>
        public const System.String isReverse1_ATTRIBUTE = "isReverse1";
        public const System.String isReverse2_ATTRIBUTE = "isReverse2";
        public const System.String patternNo1_ATTRIBUTE = "patternNo1";
        public const System.String patternNo2_ATTRIBUTE = "patternNo2";
        public const System.String spacing1_ATTRIBUTE = "spacing1";
        public const System.String spacing2_ATTRIBUTE = "spacing2";
        /// <summary>
        /// edgeProxy1 and edgeProxy2 add a digit to edgeProxy, the flange key, so "edgeProxy" is a
        /// leading substring of both.
        /// </summary>
        public const System.String edgeProxy1_ATTRIBUTE = "edgeProxy1";
        public const System.String edgeProxy2_ATTRIBUTE = "edgeProxy2";
        /// <summary>
        /// TopologyLinearPatternOperation_ENTITY pairs with the circular topology entity above.
        /// Both start with Topology.
        /// </summary>
        public const System.String TopologyLinearPatternOperation_ENTITY = "TopologyLinearPatternOperation";
        /// <summary>
        /// checkResults and seedAndNoCrossFaceProxies are keys of the linear pattern group.
        /// </summary>
        public const System.String checkResults_ATTRIBUTE = "checkResults";
        public const System.String seedAndNoCrossFaceProxies_ATTRIBUTE = "seedAndNoCrossFaceProxies";

        //LoftOperation attributes
        public const System.String LoftOperation_ENTITY = "LoftOperation";
        /// <summary>
        /// targetProxies and guideProxies are plurals ending in Proxies, like faceProxies and
        /// edgeProxies.
        /// </summary>
        public const System.String targetProxies_ATTRIBUTE = "targetProxies";
        public const System.String guideProxies_ATTRIBUTE = "guideProxies";
        /// <summary>
        /// useSimplified starts with use, like useUnfoldLength and useBlankSheet.
        /// </summary>
        public const System.String useSimplified_ATTRIBUTE = "useSimplified";
        /// <summary>
        /// isMinimizeCurvature uses the is prefix, while minimizeTwist just below does not. The two
        /// keys share no prefix.
        /// </summary>
        public const System.String isMinimizeCurvature_ATTRIBUTE = "isMinimizeCurvature";
        public const System.String minimizeTwist_ATTRIBUTE = "minimizeTwist";
        /// <summary>
        /// closedBody is the LoftOperation key, separate from isClosed.
        /// </summary>
        public const System.String closedBody_ATTRIBUTE = "closedBody";
        /// <summary>
        /// guideCurveType extends guideProxies' first word with CurveType. Both start with guide.
        /// </summary>
        public const System.String guideCurveType_ATTRIBUTE = "guideCurveType";
        /// <summary>
        /// takeOffValues and takeOffAngles share the takeOff prefix.
        /// </summary>
        public const System.String takeOffValues_ATTRIBUTE = "takeOffValues";
        public const System.String takeOffAngles_ATTRIBUTE = "takeOffAngles";
        /// <summary>
        /// The identifier says tangencyControlArray, but the value is "tangentControls". The value
        /// is what any comparison sees.
        /// </summary>
        public const System.String tangencyControlArray_ATTRIBUTE = "tangentControls";

        //BaseCatalogFeatureOperation attributes
        public const System.String BaseCatalogFeatureOperation_ENTITY = "BaseCatalogFeatureOperation";
        /// <summary>
        /// upperCorner pairs in words with lowerCorner, declared with DrawingView. The two are
        /// listed under different headings.
        /// </summary>
        public const System.String upperCorner_ATTRIBUTE = "upperCorner";

        //MateOperation attributes
        public const System.String MateOperation_ENTITY = "MateOperation";
        /// <summary>
        /// first and second are bare ordinal keys. firstProxy, firstInclusion and firstArrowHead
        /// extend them, so each is a leading substring of those keys.
        /// </summary>
        public const System.String first_ATTRIBUTE = "first";
        public const System.String second_ATTRIBUTE = "second";
        /// <summary>
        /// aligned and oriented are past-tense words, separate from alignment and orientation.
        /// </summary>
        public const System.String aligned_ATTRIBUTE = "aligned";
        public const System.String oriented_ATTRIBUTE = "oriented";
        /// <summary>
        /// nonSpecified is a MateOperation key.
        /// </summary>
        public const System.String nonSpecified_ATTRIBUTE = "nonSpecified";
        /// <summary>
        /// isFirstFixed puts First between is and Fixed, so it does not match isFixed.
        /// </summary>
        public const System.String isFirstFixed_ATTRIBUTE = "isFirstFixed";
        /// <summary>
        /// mateOperationType and moveOperationType share the trailing "OperationType".
        /// </summary>
        public const System.String mateOperationType_ATTRIBUTE = "mateOperationType";
        /// <summary>
        /// preferTargetAxis is a MateOperation key.
        /// </summary>
        public const System.String preferTargetAxis_ATTRIBUTE = "preferTargetAxis";
        /// <summary>
        /// createdBeforeV11 writes V11 in its value. It is a plain key and not a schema label,
        /// although the schema label SCHEMA_V11 also ends in V11.
        /// </summary>
        public const System.String createdBeforeV11_ATTRIBUTE = "createdBeforeV11";
      
        //MateTarget attributes
        public const System.String MateTarget_ENTITY = "MateTarget";
        /// <summary>
        /// member is a leading substring of memberList, memberGuid, memberSlave and
        /// memberTransform, and of members.
        /// </summary>
        public const System.String member_ATTRIBUTE = "member";
        /// <summary>
        /// proxy is a leading substring of proxies.
        /// </summary>
        public const System.String proxy_ATTRIBUTE = "proxy";
        /// <summary>
        /// halfSpace is the unprefixed form of firstHalfSpace and secondHalfSpace, and it matches
        /// them only as a trailing substring if case is ignored.
        /// </summary>
        public const System.String halfSpace_ATTRIBUTE = "halfSpace";
        /// <summary>
        /// subMemberGuid ends in Guid, like memberGuid and inclusionGuid.
        /// </summary>
        public const System.String subMemberGuid_ATTRIBUTE = "subMemberGuid";

        //MirrorPatternOperation attributes
        public const System.String MirrorPatternOperation_ENTITY = "MirrorPatternOperation";
        /// <summary>
        /// planeProxy and plane1Proxy share the plane prefix but differ at the fifth character.
        /// </summary>
        public const System.String planeProxy_ATTRIBUTE = "planeProxy";
        /// <summary>
        /// actualPlane and actualConstraintType start with actual.
        /// </summary>
        public const System.String actualPlane_ATTRIBUTE = "actualPlane";

        //MoldCavityOperation attributes
        public const System.String MoldCavityOperation_ENTITY = "MoldCavityOperation";
        /// <summary>
        /// blanks and cavities are the plural keys of MoldCavityOperation.
        /// </summary>
        public const System.String blanks_ATTRIBUTE = "blanks";
        public const System.String cavities_ATTRIBUTE = "cavities";

        //MultipleEdgeOperation attributes
        public const System.String MultipleEdgeOperation_ENTITY = "MultipleEdgeOperation";
        /// <summary>
        /// setBack uses a capital B, unlike setback1 to setback3 and rightSetback. Under a
        /// case-sensitive comparison it matches none of them.
        /// </summary>
        public const System.String setBack_ATTRIBUTE = "setBack";

        //OffsetFaceOperation attributes
        public const System.String OffsetFaceOperation_ENTITY = "OffsetFaceOperation";
        /// <summary>
        /// offsetProxies starts with offset, so it is accepted by a prefix test on
        /// offset_ATTRIBUTE's value.
        /// </summary>
        public const System.String offsetProxies_ATTRIBUTE = "offsetProxies";

        //RemoveFaceOperation attributes
        public const System.String RemoveFaceOperation_ENTITY = "RemoveFaceOperation";

        //MoveFaceOperation attributes
        public const System.String MoveFaceOperation_ENTITY = "MoveFaceOperation";
        /// <summary>
        /// moveOperationType starts with move, like moveX, moveY and moveZ below and moveVector for
        /// trail segments.
        /// </summary>
        public const System.String moveOperationType_ATTRIBUTE = "moveOperationType";
        /// <summary>
        /// moveX, moveY and moveZ add one axis letter each. "move" is a leading substring of all
        /// three.
        /// </summary>
        public const System.String moveX_ATTRIBUTE = "moveX";
        public const System.String moveY_ATTRIBUTE = "moveY";
        public const System.String moveZ_ATTRIBUTE = "moveZ";

        //OperationTargetProxy attributes
        public const System.String OperationTargetProxy_ENTITY = "OperationTargetProxy";
        /// <summary>
        /// target is a leading substring of targetProxies, targetCache, targetType, targetArea and
        /// targetTopologyProxy.
        /// </summary>
        public const System.String target_ATTRIBUTE = "target";

        //OffsetPlaneProducer attributes
        public const System.String OffsetPlaneProducer_ENTITY = "OffsetPlaneProducer";

        //AxisAnglePlaneProducer attributes
        public const System.String AxisAnglePlaneProducer_ENTITY = "AxisAnglePlaneProducer";
        /// <summary>
        /// alignOption is separate from attachmentOption_ATTRIBUTE, whose value is
        /// "attachmentPointIndex".
        /// </summary>
        public const System.String alignOption_ATTRIBUTE = "alignOption";
        /// <summary>
        /// planeReversalRequired starts with plane, so a prefix test on "plane" accepts it.
        /// </summary>
        public const System.String planeReversalRequired_ATTRIBUTE = "planeReversalRequired";
        /// <summary>
        /// The ten plane constraint operation names from here through
        /// EdgeEndPlaneConstraintOperation each end in ConstraintOperation, so an EndsWith test on
        /// that word accepts all ten.
        /// </summary>
        public const System.String CoincidentPlaneConstraintOperation_ENTITY = "CoincidentPlaneConstraintOperation";
        public const System.String OffsetPlaneConstraintOperation_ENTITY = "OffsetPlaneConstraintOperation";
        public const System.String ThreePointPlaneConstraintOperation_ENTITY = "ThreePointPlaneConstraintOperation";
        public const System.String OffsetPointPlaneConstraintOperation_ENTITY = "OffsetPointPlaneConstraintOperation";
        public const System.String TwoAxesPlaneConstraintOperation_ENTITY = "TwoAxesPlaneConstraintOperation";
        public const System.String AxisAnglePlaneConstraintOperation_ENTITY = "AxisAnglePlaneConstraintOperation";
        public const System.String TangentPlaneConstraintOperation_ENTITY = "TangentPlaneConstraintOperation";
        public const System.String TangentSlopePlaneConstraintOperation_ENTITY = "TangentSlopePlaneConstraintOperation";
        public const System.String PointAxisPlaneConstraintOperation_ENTITY = "PointAxisPlaneConstraintOperation";
        /// <summary>
        /// EdgeEndPlaneConstraintOperation shares the EdgeEndPlane words with EdgeEndPlaneProducer
        /// and AssociateEdgeEndPlaneOperation.
        /// </summary>
        public const System.String EdgeEndPlaneConstraintOperation_ENTITY = "EdgeEndPlaneConstraintOperation";

        //NullMateOperation attributes
        public const System.String NullMateOperation_ENTITY = "NullMateOperation";

        //TangentPlaneProducer attributes
        public const System.String TangentPlaneProducer_ENTITY = "TangentPlaneProducer";
        /// <summary>
        /// faceProxy is a leading substring of faceProxies.
        /// </summary>
        public const System.String faceProxy_ATTRIBUTE = "faceProxy";
        /// <summary>
        /// pointProxy and point1Proxy differ at the sixth character.
        /// </summary>
        public const System.String pointProxy_ATTRIBUTE = "pointProxy";

        //TangentSlopePlaneProducer attributes
        public const System.String TangentSlopePlaneProducer_ENTITY = "TangentSlopePlaneProducer";
        /// <summary>
        /// isAxis is the TangentSlopePlaneProducer key, separate from isNormal and isPerpendicular.
        /// </summary>
        public const System.String isAxis_ATTRIBUTE = "isAxis";


        //OffsetPointPlaneProducer attributes
        public const System.String OffsetPointPlaneProducer_ENTITY = "OffsetPointPlaneProducer";

        //ThreePointPlaneProducer attributes
        public const System.String ThreePointPlaneProducer_ENTITY = "ThreePointPlaneProducer";
        /// <summary>
        /// point1Proxy, point2Proxy and point3Proxy number the three points. The plane producers
        /// use the same digit pattern in plane1Proxy to plane3Proxy.
        /// </summary>
        public const System.String point1Proxy_ATTRIBUTE = "point1Proxy";
        public const System.String point2Proxy_ATTRIBUTE = "point2Proxy";
        public const System.String point3Proxy_ATTRIBUTE = "point3Proxy";

        //TwoAxesPlaneProducer attributes
        public const System.String TwoAxesPlaneProducer_ENTITY = "TwoAxesPlaneProducer";
        /// <summary>
        /// axis1Proxy and axis2Proxy add a digit after axis, so they do not start with axisProxy.
        /// </summary>
        public const System.String axis1Proxy_ATTRIBUTE = "axis1Proxy";
        public const System.String axis2Proxy_ATTRIBUTE = "axis2Proxy";

        //CatalogFeaturePlaneProducer attributes
        public const System.String CatalogFeaturePlaneProducer_ENTITY = "CatalogFeaturePlaneProducer";
        /// <summary>
        /// originOffset starts with the whole origin key.
        /// </summary>
        public const System.String originOffset_ATTRIBUTE = "originOffset";

        //PointAxisPlaneProducer attributes
        public const System.String PointAxisPlaneProducer_ENTITY = "PointAxisPlaneProducer";
        /// <summary>
        /// isNormal is a PointAxisPlaneProducer key.
        /// </summary>
        public const System.String isNormal_ATTRIBUTE = "isNormal";



        /// <summary>
        /// ReferenceGeometryProducer is a trailing substring of SketchReferenceGeometryProducer, so
        /// an EndsWith test cannot separate them.
        /// </summary>
        public const System.String ReferenceGeometryProducer_ENTITY = "ReferenceGeometryProducer";
        public const System.String SketchReferenceGeometryProducer_ENTITY = "SketchReferenceGeometryProducer";

        //OneEdgeAxisProducer attributes
        public const System.String OneEdgeAxisProducer_ENTITY = "OneEdgeAxisProducer";

        //EdgeEndAxisProducer attributes
        public const System.String EdgeEndAxisProducer_ENTITY = "EdgeEndAxisProducer";

        //TwoPlaneAxisProducer attributes
        public const System.String TwoPlaneAxisProducer_ENTITY = "TwoPlaneAxisProducer";
        /// <summary>
        /// plane1Proxy and plane2Proxy are the TwoPlaneAxisProducer keys, and plane3Proxy follows
        /// the same pattern.
        /// </summary>
        public const System.String plane1Proxy_ATTRIBUTE = "plane1Proxy";
        public const System.String plane2Proxy_ATTRIBUTE = "plane2Proxy";

        //TwoPointAxisProducer attributes
        public const System.String TwoPointAxisProducer_ENTITY = "TwoPointAxisProducer";

        //PointPlaneAxisProducer attributes
        public const System.String PointPlaneAxisProducer_ENTITY = "PointPlaneAxisProducer";

        //AxisPlaneAxisProducer attributes
        public const System.String AxisPlaneAxisProducer_ENTITY = "AxisPlaneAxisProducer";
        /// <summary>
        /// distanceOffset starts with the whole distance key.
        /// </summary>
        public const System.String distanceOffset_ATTRIBUTE = "distanceOffset";


        //CylinderFaceAxisProducer attributes
        public const System.String CylinderFaceAxisProducer_ENTITY = "CylinderFaceAxisProducer";

        //RevolvedFaceAxisProducer attributes
        public const System.String RevolvedFaceAxisProducer_ENTITY = "RevolvedFaceAxisProducer";

        //FlangeAxisProducer attributes
        public const System.String FlangeAxisProducer_ENTITY = "FlangeAxisProducer";
        /// <summary>
        /// These FlangeAxisProducer keys start with capital letters. bendAngleInRadians_ATTRIBUTE
        /// holds "BendAngleInRadians", so copying the identifier's case would give a different key.
        /// </summary>
        public const System.String bendAngleInRadians_ATTRIBUTE = "BendAngleInRadians";
        /// <summary>
        /// IsMatchTaper and IsTrimSideBends differ from the flange keys matchTaper and
        /// trimSideBends by the Is prefix and the capital first letter.
        /// </summary>
        public const System.String IsMatchTaper_ATTRIBUTE = "IsMatchTaper";
        public const System.String IsTrimSideBends_ATTRIBUTE = "IsTrimSideBends";
        /// <summary>
        /// IsCoolAxisProducer starts with Is and a capital I.
        /// </summary>
        public const System.String IsCoolAxisProducer_ATTRIBUTE = "IsCoolAxisProducer";
        /// <summary>
        /// AxisType holds a capitalised value, unlike axis_ATTRIBUTE.
        /// </summary>
        public const System.String AxisType_ATTRIBUTE = "AxisType";



        //DirectEntryPointProducer attributes
        public const System.String DirectEntryPointProducer_ENTITY = "DirectEntryPointProducer";

        //OffsetPointProducer attributes
        public const System.String OffsetPointProducer_ENTITY = "OffsetPointProducer";

        //VertexPointProducer attributes
        public const System.String VertexPointProducer_ENTITY = "VertexPointProducer";

        //CenterPointProducer attributes
        public const System.String CenterPointProducer_ENTITY = "CenterPointProducer";

        //ToroidPointProducer attributes
        public const System.String ToroidPointProducer_ENTITY = "ToroidPointProducer";

        //TwoAxisPointProducer attributes
        public const System.String TwoAxisPointProducer_ENTITY = "TwoAxisPointProducer";

        //MidRatioPointProducer attributes
        public const System.String MidRatioPointProducer_ENTITY = "MidRatioPointProducer";
        /// <summary>
        /// ratio is the MidRatioPointProducer key; kFactor and others hold other ratios under their
        /// own names.
        /// </summary>
        public const System.String ratio_ATTRIBUTE = "ratio";

        //ThreePlanePointProducer attributes
        public const System.String ThreePlanePointProducer_ENTITY = "ThreePlanePointProducer";
        /// <summary>
        /// plane3Proxy completes the ThreePlanePointProducer's three plane keys.
        /// </summary>
        public const System.String plane3Proxy_ATTRIBUTE = "plane3Proxy";

        //PlaneAxisPointProducer attributes
        public const System.String PlaneAxisPointProducer_ENTITY = "PlaneAxisPointProducer";

        //AlongEdgePointProducer attributes
        public const System.String AlongEdgePointProducer_ENTITY = "AlongEdgePointProducer";

        //AtEdgeParameterPointProducer attributes
        public const System.String AtEdgeParameterPointProducer_ENTITY = "AtEdgeParameterPointProducer";

        //PlaneProjectedPointProducer attributes
        public const System.String PlaneProjectedPointProducer_ENTITY = "PlaneProjectedPointProducer";

        //OneLineSketchAxisProducer attributes
        public const System.String OneLineSketchAxisProducer_ENTITY = "OneLineSketchAxisProducer";
        /// <summary>
        /// sketchProxy, primitiveProxy and offsetDistance are the OneLineSketchAxisProducer keys.
        /// </summary>
        public const System.String sketchProxy_ATTRIBUTE = "sketchProxy";
        public const System.String primitiveProxy_ATTRIBUTE = "primitiveProxy";
        /// <summary>
        /// offsetDistance reverses the words of distanceOffset.
        /// </summary>
        public const System.String offsetDistance_ATTRIBUTE = "offsetDistance";

        //SketchFigurePointProducer attributes
        public const System.String SketchFigurePointProducer_ENTITY = "SketchFigurePointProducer";
        /// <summary>
        /// primitiveId ends in Id, while primitiveIDKeys, declared with the contour flange, writes
        /// ID in capitals.
        /// </summary>
        public const System.String primitiveId_ATTRIBUTE = "primitiveId";

        //SketchFigureProducer attributes
        public const System.String SketchFigureProducer_ENTITY = "SketchFigureProducer";

        //TwoPointSketchAxisProducer attributes
        public const System.String TwoPointSketchAxisProducer_ENTITY = "TwoPointSketchAxisProducer";
        /// <summary>
        /// refPoint1Proxy and refPoint2Proxy start with refPoint, like refPointProxy below.
        /// </summary>
        public const System.String refPoint1Proxy_ATTRIBUTE = "refPoint1Proxy";
        public const System.String refPoint2Proxy_ATTRIBUTE = "refPoint2Proxy";

        //PointNormalSketchAxisProducer attributes
        public const System.String PointNormalSketchAxisProducer_ENTITY = "PointNormalSketchAxisProducer";
        /// <summary>
        /// refPointProxy is a leading substring of neither refPoint1Proxy nor refPoint2Proxy,
        /// because the digit comes before Proxy.
        /// </summary>
        public const System.String refPointProxy_ATTRIBUTE = "refPointProxy";

        //PointSketchPointProducer attributes
        public const System.String PointSketchPointProducer_ENTITY = "PointSketchPointProducer";

        //TwoFigureSketchPointProducer attributes
        public const System.String TwoFigureSketchPointProducer_ENTITY = "TwoFigureSketchPointProducer";
        /// <summary>
        /// primitive1Proxy and primitive2Proxy put a digit before Proxy, unlike primitiveProxy.
        /// </summary>
        public const System.String primitive1Proxy_ATTRIBUTE = "primitive1Proxy";
        public const System.String primitive2Proxy_ATTRIBUTE = "primitive2Proxy";

        /// <summary>
        /// EdgeEndPlaneProducer_ENTITY is listed without a heading after the sketch producers.
        /// </summary>
        public const System.String EdgeEndPlaneProducer_ENTITY = "EdgeEndPlaneProducer";

        //SketchXYZEndPlaneProducer attributes
        public const System.String SketchXYZEndPlaneProducer_ENTITY = "SketchXYZEndPlaneProducer";
        /// <summary>
        /// sketchXYZProxy starts with the whole sketchXYZ key.
        /// </summary>
        public const System.String sketchXYZProxy_ATTRIBUTE = "sketchXYZProxy";
        /// <summary>
        /// atEnd is the SketchXYZEndPlaneProducer key.
        /// </summary>
        public const System.String atEnd_ATTRIBUTE = "atEnd";

        //ParallelMateOperation attributes
        public const System.String ParallelMateOperation_ENTITY = "ParallelMateOperation";

        //ParallelDistanceMateOperation attributes
        public const System.String ParallelDistanceMateOperation_ENTITY = "ParallelDistanceMateOperation";

        //ReferenceDependentUV attributes
        public const System.String ReferenceDependentUV_ENTITY = "ReferenceDependentUV";
        /// <summary>
        /// "dependent" is a leading substring of dependents and dependentIndex.
        /// </summary>
        public const System.String dependent_ATTRIBUTE = "dependent";
        public const System.String dependentIndex_ATTRIBUTE = "dependentIndex";

        //ReferenceDependentXYZ attributes
        public const System.String ReferenceDependentXYZ_ENTITY = "ReferenceDependentXYZ";

        //RevolveSketchOperation attributes
        public const System.String RevolveSketchOperation_ENTITY = "RevolveSketchOperation";
        /// <summary>
        /// revolveAngle and revolveAxisCache start with revolve.
        /// </summary>
        public const System.String revolveAngle_ATTRIBUTE = "revolveAngle";
        public const System.String revolveAxisCache_ATTRIBUTE = "revolveAxisCache";

        //ShellOperation attributes
        public const System.String ShellOperation_ENTITY = "ShellOperation";
        /// <summary>
        /// removedProxies is a ShellOperation key.
        /// </summary>
        public const System.String removedProxies_ATTRIBUTE = "removedProxies";
        /// <summary>
        /// multithickproxies is written entirely in small letters, unlike the other keys ending in
        /// Proxies.
        /// </summary>
        public const System.String multithickproxies_ATTRIBUTE = "multithickproxies";
        /// <summary>
        /// thicknesses is the plural of thickness, declared two lines below. "thickness" is a
        /// leading substring of it.
        /// </summary>
        public const System.String thicknesses_ATTRIBUTE = "thicknesses";
        /// <summary>
        /// shellInside is a ShellOperation key.
        /// </summary>
        public const System.String shellInside_ATTRIBUTE = "shellInside";
        /// <summary>
        /// thickness is separate from dThickness and thicknessReversed. The latter starts with this
        /// string.
        /// </summary>
        public const System.String thickness_ATTRIBUTE = "thickness";

        //ScaleOperation attributes
        public const System.String ScaleOperation_ENTITY = "ScaleOperation";
        /// <summary>
        /// scaleFactorX, scaleFactorY and scaleFactorZ add an axis letter. scale_ATTRIBUTE's
        /// "scale" is a leading substring of all three.
        /// </summary>
        public const System.String scaleFactorX_ATTRIBUTE = "scaleFactorX";
        public const System.String scaleFactorY_ATTRIBUTE = "scaleFactorY";
        public const System.String scaleFactorZ_ATTRIBUTE = "scaleFactorZ";
        /// <summary>
        /// aboutCentroid is a ScaleOperation key.
        /// </summary>
        public const System.String aboutCentroid_ATTRIBUTE = "aboutCentroid";

        //SweepSketchOperation attributes
        public const System.String SweepSketchOperation_ENTITY = "SweepSketchOperation";
        /// <summary>
        /// path is a leading substring of none of the other keys, but it is a different string from
        /// PathXYZ_ENTITY.
        /// </summary>
        public const System.String path_ATTRIBUTE = "path";
        /// <summary>
        /// isRigid is a SweepSketchOperation key.
        /// </summary>
        public const System.String isRigid_ATTRIBUTE = "isRigid";

        // TangentMateOperation attributes
        public const System.String TangentMateOperation_ENTITY = "TangentMateOperation";
        /// <summary>
        /// isTangentOffset and tangentOffset differ only by the is prefix and the case of T.
        /// </summary>
        public const System.String isTangentOffset_ATTRIBUTE = "isTangentOffset";
        public const System.String tangentOffset_ATTRIBUTE = "tangentOffset";
        /// <summary>
        /// tangentFlag is a TangentMateOperation key.
        /// </summary>
        public const System.String tangentFlag_ATTRIBUTE = "tangentFlag";

        //DesignPlaneOperation
        public const System.String DesignPlaneOperation_ENTITY = "DesignPlaneOperation";

        //DesignAxisOperation
        public const System.String DesignAxisOperation_ENTITY = "DesignAxisOperation";

        //DesignPointOperation
        public const System.String DesignPointOperation_ENTITY = "DesignPointOperation";

        //TopologyOperation attributes
        public const System.String TopologyOperation_ENTITY = "TopologyOperation";

        //BlindEndCondition attributes
        public const System.String BlindEndCondition_ENTITY = "BlindEndCondition";
        /// <summary>
        /// depth_ATTRIBUTE and depthCF_ATTRIBUTE, declared with the contour flange, both hold
        /// "depth".
        /// </summary>
        public const System.String depth_ATTRIBUTE = "depth";

        //BoundaryCondition attributes
        public const System.String BoundaryCondition_ENTITY = "BoundaryCondition";
        /// <summary>
        /// rootPointProducer starts with rootPoint, the Leader key.
        /// </summary>
        public const System.String rootPointProducer_ATTRIBUTE = "rootPointProducer";


        ///DesignHolder/////
        public const System.String Design_ENTITY = "Design";

        //Map design atributes
        public const System.String guidMapGuids_ATTRIBUTE = "guidMapGuids";
        /// <summary>
        /// guidMapGuids and guidMapComponents start with guidMap, so a prefix test on guidMap
        /// accepts both.
        /// </summary>
        public const System.String guidMapComponents_ATTRIBUTE = "guidMapComponents";

        //Design attributes
        public const System.String name_ATTRIBUTE = "name";
        /// <summary>
        /// slaves, axes and planes are plural keys of the design.
        /// </summary>
        public const System.String slaves_ATTRIBUTE = "slaves";
        public const System.String axes_ATTRIBUTE = "axes";
        public const System.String planes_ATTRIBUTE = "planes";
        /// <summary>
        /// The identifier visibility_ATTRIBUTE holds "isVisible". isVisible_ATTRIBUTE,
        /// isMemberVisible_ATTRIBUTE and the two trail visibility constants hold the same string,
        /// so five constants name one key.
        /// </summary>
        public const System.String visibility_ATTRIBUTE = "isVisible";
        /// <summary>
        /// states is the plural key. state_ATTRIBUTE, declared with ProjectedSegment, is a leading
        /// substring of it.
        /// </summary>
        public const System.String states_ATTRIBUTE = "states";
        /// <summary>
        /// currentState starts with current, like currentLayer and currentLineStyleId.
        /// </summary>
        public const System.String currentState_ATTRIBUTE = "currentState";
        /// <summary>
        /// The four counter keys end in IDCounter or Counter. stateIDCounter and sketchIDCounter
        /// write ID in capitals.
        /// </summary>
        public const System.String stateIDCounter_ATTRIBUTE = "stateIDCounter";
        public const System.String sketchIDCounter_ATTRIBUTE = "sketchIDCounter";
        /// <summary>
        /// configurationIDCounter writes ID in capitals, while configurationId elsewhere uses Id.
        /// </summary>
        public const System.String configurationIDCounter_ATTRIBUTE = "configurationIDCounter";
        public const System.String sectionViewIDCounter_ATTRIBUTE = "sectionViewIDCounter";
        /// <summary>
        /// library is a Design key.
        /// </summary>
        public const System.String library_ATTRIBUTE = "library";
        /// <summary>
        /// annotations is the plural of annotation_ATTRIBUTE, and the singular is a leading
        /// substring of it.
        /// </summary>
        public const System.String annotations_ATTRIBUTE = "annotations";
        public const System.String redlines_ATTRIBUTE = "redlines";
        /// <summary>
        /// parameterTable starts with the word parameter.
        /// </summary>
        public const System.String parameterTable_ATTRIBUTE = "parameterTable";
        /// <summary>
        /// layers is the plural of the Layer entity name with a small first letter.
        /// </summary>
        public const System.String layers_ATTRIBUTE = "layers";
        /// <summary>
        /// currentLayer starts with current.
        /// </summary>
        public const System.String currentLayer_ATTRIBUTE = "currentLayer";

        // the design configuration atributes
        public const System.String designConfigurations_ATTRIBUTE = "configurations";
        /// <summary>
        /// designPartConfigurations holds "partConfigurations", not the identifier's words.
        /// designAssemblyConfigurations_ATTRIBUTE and assemblyConfigurations_ATTRIBUTE both hold
        /// "assemblyConfigurations".
        /// </summary>
        public const System.String designPartConfigurations_ATTRIBUTE = "partConfigurations";
        public const System.String designAssemblyConfigurations_ATTRIBUTE = "assemblyConfigurations";
        /// <summary>
        /// activeConfiguration is a leading substring of activePartConfiguration and
        /// activeAssemblyConfiguration only if the middle word is ignored; as strings, only the
        /// first word is shared.
        /// </summary>
        public const System.String activeConfiguration_ATTRIBUTE = "activeConfiguration";
        public const System.String activePartConfiguration_ATTRIBUTE = "activePartConfiguration";
        public const System.String activeAssemblyConfiguration_ATTRIBUTE = "activeAssemblyConfiguration";
        /// <summary>
        /// globalControlSetting and DesignConfiguration_setting ("localControlSetting") differ by
        /// the first word.
        /// </summary>
        public const System.String globalControlSetting_ATTRIBUTE = "globalControlSetting";
        /// <summary>
        /// declassifiedConfigurationId writes Id in mixed case.
        /// </summary>
        public const System.String declassifiedConfigurationId_ATTRIBUTE = "declassifiedConfigurationId";



        ///DesignAnglePlane/////
        public const System.String DesignAnglePlane_ENTITY = "DesignAnglePlane";

        ///DesignPlane/////
        public const System.String DesignPlane_ENTITY = "DesignPlane";

        ///DesignAxis/////
        public const System.String DesignAxis_ENTITY = "DesignAxis";

        //DesignPoint attributes
        public const System.String DesignPoint_ENTITY = "DesignPoint";

        //DesignAssembly attributes
        public const System.String DesignAssembly_ENTITY = "DesignAssembly";
        /// <summary>
        /// inclusions and matings are plural keys of DesignAssembly.
        /// </summary>
        public const System.String inclusions_ATTRIBUTE = "inclusions";
        public const System.String matings_ATTRIBUTE = "matings";

        /// <summary>
        /// sectionViews is a plural key of DesignAssembly.
        /// </summary>
        public const System.String sectionViews_ATTRIBUTE = "sectionViews";

        /// <summary>
        /// assemblyConfigurations_ATTRIBUTE holds the same string as
        /// designAssemblyConfigurations_ATTRIBUTE.
        /// </summary>
        public const System.String assemblyConfigurations_ATTRIBUTE = "assemblyConfigurations";

        /// <summary>
        /// assemblyExplodedViews is the plural of assemblyExplodedView, declared with
        /// DesignAssemblyConfiguration.
        /// </summary>
        public const System.String assemblyExplodedViews_ATTRIBUTE = "assemblyExplodedViews";

        /// <summary>
        /// designSubAssemblyMembers is the lower-case plural of DesignSubAssemblyMember.
        /// </summary>
        public const System.String designSubAssemblyMembers_ATTRIBUTE = "designSubAssemblyMembers";

        //DesignAssociatedPlane attributes
        public const System.String DesignAssociatedPlane_ENTITY = "DesignAssociatedPlane";

        /// <summary>
        /// associatedPlaneProducer differs from AssociatedPlaneProducer_ENTITY only in the case of
        /// the first letter.
        /// </summary>
        public const System.String associatedPlaneProducer_ATTRIBUTE = "associatedPlaneProducer";
        /// <summary>
        /// isUnHealthy writes a capital H after Un.
        /// </summary>
        public const System.String isUnHealthy_ATTRIBUTE = "isUnHealthy";

        //DesignAssociatedAxis attributes
        public const System.String DesignAssociatedAxis_ENTITY = "DesignAssociatedAxis";
        /// <summary>
        /// associatedAxisProducer differs from AssociatedAxisProducer_ENTITY only in the case of
        /// the first letter.
        /// </summary>
        public const System.String associatedAxisProducer_ATTRIBUTE = "associatedAxisProducer";
        /// <summary>
        /// axisProducer differs from AxisProducer_ENTITY only in the case of the first letter.
        /// </summary>
        public const System.String axisProducer_ATTRIBUTE = "axisProducer";

        //DesignAssociatedPoint attributes
        public const System.String DesignAssociatedPoint_ENTITY = "DesignAssociatedPoint";
        /// <summary>
        /// associatedPointProducer differs from AssociatedPointProducer_ENTITY only in the case of
        /// the first letter.
        /// </summary>
        public const System.String associatedPointProducer_ATTRIBUTE = "associatedPointProducer";

        //DesignSectionView attributes
        public const System.String DesignSectionView_ENTITY = "DesignSectionView";

        /// <summary>
        /// memberList starts with member.
        /// </summary>
        public const System.String memberList_ATTRIBUTE = "memberList";
        /// <summary>
        /// hiddenMembers and hiddenMemberProxies share the hiddenMember prefix.
        /// </summary>
        public const System.String hiddenMembers_ATTRIBUTE = "hiddenMembers";

        //DesignInclusion attributes
        public const System.String DesignInclusion_ENTITY = "DesignInclusion";

        /// <summary>
        /// masters and members are plurals. "master" and "member" are leading substrings of them.
        /// </summary>
        public const System.String masters_ATTRIBUTE = "masters";
        public const System.String members_ATTRIBUTE = "members";
        /// <summary>
        /// versionReference and repoVersionReference end with VersionReference.
        /// </summary>
        public const System.String versionReference_ATTRIBUTE = "versionReference";
        public const System.String repoVersionReference_ATTRIBUTE = "repoVersionReference";
        /// <summary>
        /// autoExplodeDistance starts with auto, like the autoCreate keys of DetailingOptions.
        /// </summary>
        public const System.String autoExplodeDistance_ATTRIBUTE = "autoExplodeDistance";
        /// <summary>
        /// design_ATTRIBUTE and AP203_DESIGN both hold "design".
        /// </summary>
        public const System.String design_ATTRIBUTE = "design";
        public const System.String designMeshName_ATTRIBUTE = "designMeshName";
        /// <summary>
        /// inclusionGuid and inclusionProperties start with inclusion.
        /// </summary>
        public const System.String inclusionGuid_ATTRIBUTE = "inclusionGuid";
        /// <summary>
        /// isFlexible is a DesignInclusion key.
        /// </summary>
        public const System.String isFlexible_ATTRIBUTE = "isFlexible";
        public const System.String inclusionProperties_ATTRIBUTE = "inclusionProperties";
        /// <summary>
        /// designConfigurationId and designConfigurationName start with designConfiguration.
        /// </summary>
        public const System.String designConfigurationId_ATTRIBUTE = "designConfigurationId";
        public const System.String designConfigurationName_ATTRIBUTE = "designConfigurationName";
        /// <summary>
        /// legacyLayerName is a DesignInclusion key.
        /// </summary>
        public const System.String legacyLayerName_ATTRIBUTE = "legacyLayerName";

        //DesignInhabitant attributes
        public const System.String DesignInhabitant_ENTITY = "DesignInhabitant";

        //DesignMaster attributes
        public const System.String DesignMaster_ENTITY = "DesignMaster";

        //DesignMating attributes
        public const System.String DesignMating_ENTITY = "DesignMating";
        /// <summary>
        /// Mating_ENTITY is a trailing substring of DesignMating_ENTITY and
        /// InterDesignMating_ENTITY, so an EndsWith test accepts all three.
        /// </summary>
        public const System.String Mating_ENTITY = "Mating";
        /// <summary>
        /// operation is a leading substring of operationAxis and operationAngle in identifier only.
        /// Those constants hold "axis" and "angle".
        /// </summary>
        public const System.String operation_ATTRIBUTE = "operation";

        //DesignMember attributes
        public const System.String DesignMember_ENTITY = "DesignMember";
        /// <summary>
        /// transform is a leading substring of transformXYZ, transforms and transformKeys.
        /// </summary>
        public const System.String transform_ATTRIBUTE = "transform";
        /// <summary>
        /// The value is the word override. Only the identifier needed the suffix to stay legal in
        /// C#.
        /// </summary>
        public const System.String override_ATTRIBUTE = "override";
        /// <summary>
        /// color is separate from edgeColor, hatchingColor and headerColor, which end in Color with
        /// a capital C.
        /// </summary>
        public const System.String color_ATTRIBUTE = "color";
        public const System.String reflectivity_ATTRIBUTE = "reflectivity";
        /// <summary>
        /// independentTransform ends in Transform.
        /// </summary>
        public const System.String independentTransform_ATTRIBUTE = "independentTransform";
        /// <summary>
        /// edgeColor is a DesignMember key.
        /// </summary>
        public const System.String edgeColor_ATTRIBUTE = "edgeColor";

        //OffsetPlane attributes
        public const System.String DesignOffsetPlane_ENTITY = "DesignOffsetPlane";

        /// <summary>
        /// offset is a leading substring of offsetProxies, offsetType and offsetDistance.
        /// </summary>
        public const System.String offset_ATTRIBUTE = "offset";

        //DesignPart attributes
        public const System.String DesignPart_ENTITY = "DesignPart";
        /// <summary>
        /// solidBody is a DesignPart key.
        /// </summary>
        public const System.String solidBody_ATTRIBUTE = "solidBody";
        /// <summary>
        /// topologyTable differs from TopologyTable_ENTITY only in the case of the first letter.
        /// </summary>
        public const System.String topologyTable_ATTRIBUTE = "topologyTable";


        /// <summary>
        /// This key starts with a capital P and writes the version as V91, unlike the lower-case
        /// attribute keys.
        /// </summary>
        public const System.String PreservePreV91Flanges_ATTRIBUTE = "PreservePreV91Flanges";

        //DesignPrimaryPoint attributes
        public const System.String DesignPrimaryPoint_ENTITY = "DesignPrimaryPoint";

        //DesignPrimaryAxis attributes
        public const System.String DesignPrimaryAxis_ENTITY = "DesignPrimaryAxis";

        //DesignPrimaryPlane attributes
        public const System.String DesignPrimaryPlane_ENTITY = "DesignPrimaryPlane";

        //DesignSketch attributes
        public const System.String DesignSketch_ENTITY = "DesignSketch";

        /// <summary>
        /// definition_ATTRIBUTE and AP203_DEFINITION both hold "definition".
        /// </summary>
        public const System.String definition_ATTRIBUTE = "definition";
        /// <summary>
        /// adjustPlane is a DesignSketch key.
        /// </summary>
        public const System.String adjustPlane_ATTRIBUTE = "adjustPlane";
        /// <summary>
        /// sketchID writes ID in capitals.
        /// </summary>
        public const System.String sketchID_ATTRIBUTE = "sketchID";
        /// <summary>
        /// loopIdsAndSizes writes Id in mixed case.
        /// </summary>
        public const System.String loopIdsAndSizes_ATTRIBUTE = "loopIdsAndSizes";
        /// <summary>
        /// loopIdSignitures holds the value as written.
        /// </summary>
        public const System.String loopIdSignitures_ATTRIBUTE = "loopIdSignitures";

        // Design Sketch XYZ attributes
        public const System.String DesignSketchXYZ_ENTITY = "DesignSketchXYZ";

        /// <summary>
        /// EdgeFigureXYZHolder_ENTITY pairs with EdgeFigureXYZHolder_Type ("_EdgeFigureXYZHolder").
        /// </summary>
        public const System.String EdgeFigureXYZHolder_ENTITY = "EdgeFigureXYZHolder";
        /// <summary>
        /// figureXYZCache starts with figureXYZ, the PrimitiveXYZ key.
        /// </summary>
        public const System.String figureXYZCache_ATTRIBUTE = "figureXYZCache";

        //Sketch attributes
        public const System.String SketchXYZ_ENTITY = "SketchXYZ";

        /// <summary>
        /// normalPrimitives, constructionPrimitives and dimensionPrimitives end in Primitives.
        /// </summary>
        public const System.String normalPrimitives_ATTRIBUTE = "normalPrimitives";
        public const System.String constructionPrimitives_ATTRIBUTE = "constructionPrimitives";
        public const System.String dimensionPrimitives_ATTRIBUTE = "dimensionPrimitives";
        /// <summary>
        /// lastDisplayID writes ID in capitals.
        /// </summary>
        public const System.String lastDisplayID_ATTRIBUTE = "lastDisplayID";
        /// <summary>
        /// targetCache starts with target.
        /// </summary>
        public const System.String targetCache_ATTRIBUTE = "targetCache";


        //DesignSlave attributes
        public const System.String DesignSlave_ENTITY = "DesignSlave";

        //DesignSlaveCache attributes
        public const System.String DesignSlaveCache_ENTITY = "DesignSlaveCache";

        //DesignState attributes
        public const System.String DesignState_ENTITY = "DesignState";
        /// <summary>
        /// isApplied is a DesignState key.
        /// </summary>
        public const System.String isApplied_ATTRIBUTE = "isApplied";
        /// <summary>
        /// designStateID differs from DesignStateID_Type ("_DesignStateID") by the underscore and
        /// the case of the first letter.
        /// </summary>
        public const System.String designStateID_ATTRIBUTE = "designStateID";
        /// <summary>
        /// error is a DesignState key.
        /// </summary>
        public const System.String error_ATTRIBUTE = "error";
        /// <summary>
        /// stateVersion starts with state.
        /// </summary>
        public const System.String stateVersion_ATTRIBUTE = "stateVersion";
        /// <summary>
        /// childStates ends in States.
        /// </summary>
        public const System.String childStates_ATTRIBUTE = "childStates";

        //Member attributes
        public const System.String Member_ENTITY = "MemberType";

        //DesignSubAssemblyMember attributes
        public const System.String DesignSubAssemblyMember_ENTITY = "DesignSubAssemblyMember";
        /// <summary>
        /// guidPath is the DesignSubAssemblyMember key.
        /// </summary>
        public const System.String guidPath_ATTRIBUTE = "guidPath";

        //SymmetryAxis attributes
        public const System.String DesignSymmetryAxis_ENTITY = "DesignSymmetryAxis";

        /// <summary>
        /// firstProxy and secondProxy start with first and second.
        /// </summary>
        public const System.String firstProxy_ATTRIBUTE = "firstProxy";
        public const System.String secondProxy_ATTRIBUTE = "secondProxy";

        //Design Workspace attributes
        public const System.String DesignWorkspace_ENTITY = "DesignWorkspace";

        /// <summary>
        /// properties_ATTRIBUTE and the constant named properties, declared with BOMTableWorkspace,
        /// both hold "properties".
        /// </summary>
        public const System.String properties_ATTRIBUTE = "properties";
        /// <summary>
        /// nextDimStyleId and dimStyles share DimStyle and differ in case at the D.
        /// </summary>
        public const System.String nextDimStyleId_ATTRIBUTE = "nextDimStyleId";
        /// <summary>
        /// dimStyles is the plural of dimStyle_ATTRIBUTE.
        /// </summary>
        public const System.String dimStyles_ATTRIBUTE = "dimStyles";
        /// <summary>
        /// restoreTarget ends in Target.
        /// </summary>
        public const System.String restoreTarget_ATTRIBUTE = "restoreTarget";


        //DesignVertexAxis attributes
        public const System.String DesignVertexAxis_ENTITY = "DesignVertexAxis";

        //InterDesignMating attributes
        public const System.String InterDesignMating_ENTITY = "InterDesignMating";
        /// <summary>
        /// master is a leading substring of masters and masterGuidSequence.
        /// </summary>
        public const System.String master_ATTRIBUTE = "master";
        /// <summary>
        /// The identifier says Identifier, but the value is "projectedObjectId".
        /// ProjectedObjectIdentifier_ENTITY holds the same string, so the entity name and the
        /// attribute key coincide.
        /// </summary>
        public const System.String projectedObjectIdentifier_ATTRIBUTE = "projectedObjectId";

        /// <summary>
        /// MemberSlave_ENTITY pairs with MemberSlave_Type.
        /// </summary>
        public const System.String MemberSlave_ENTITY = "MemberSlave";

        // End Condition Types attributes
        public const System.String MidPlaneEndCondition_ENTITY = "MidPlaneEndCondition";
        /// <summary>
        /// NamedDesignInhabitant_ENTITY ends with DesignInhabitant, so an EndsWith test on that
        /// entity name accepts both.
        /// </summary>
        public const System.String NamedDesignInhabitant_ENTITY = "NamedDesignInhabitant";

        //OffsetTopologyEndCondition attributes
        public const System.String OffsetTopologyEndCondition_ENTITY = "OffsetTopologyEndCondition";
        /// <summary>
        /// topologyOffset and targetTopologyProxy are the OffsetTopologyEndCondition keys.
        /// </summary>
        public const System.String topologyOffset_ATTRIBUTE = "topologyOffset";
        public const System.String targetTopologyProxy_ATTRIBUTE = "targetTopologyProxy";

        /// <summary>
        /// ThroughAllEndCondition and ToNextEndCondition end in EndCondition, like
        /// BlindEndCondition and MidPlaneEndCondition.
        /// </summary>
        public const System.String ThroughAllEndCondition_ENTITY = "ThroughAllEndCondition";
        public const System.String ToNextEndCondition_ENTITY = "ToNextEndCondition";
        /// <summary>
        /// SweepEntirePathCondition ends in Condition without End.
        /// </summary>
        public const System.String SweepEntirePathCondition_ENTITY = "SweepEntirePathCondition";

        //SweepToGeometryCondition attributes
        public const System.String SweepToGeometryCondition_ENTITY = "SweepToGeometryCondition";
        /// <summary>
        /// geometryOffset and geometryTargetProxy start with geometry.
        /// </summary>
        public const System.String geometryOffset_ATTRIBUTE = "geometryOffset";
        public const System.String geometryTargetProxy_ATTRIBUTE = "geometryTargetProxy";
        /// <summary>
        /// surfaceHolder starts with surface.
        /// </summary>
        public const System.String surfaceHolder_ATTRIBUTE = "surfaceHolder";

        //SurfaceHolder attributes
        public const System.String SurfaceHolder_ENTITY = "SurfaceHolder";
        /// <summary>
        /// planeXYZ starts with plane.
        /// </summary>
        public const System.String planeXYZ_ATTRIBUTE = "planeXYZ";
        /// <summary>
        /// surface is a leading substring of surfaceHolder and surfaceHandle.
        /// </summary>
        public const System.String surface_ATTRIBUTE = "surface";

        //ACISSurfaceAdapter attributes
        public const System.String ACISSurfaceAdapter_ENTITY = "ACISSurfaceAdapter";
        /// <summary>
        /// surfaceHandle is a trailing substring of encodedSurfaceHandle only if case is ignored.
        /// </summary>
        public const System.String surfaceHandle_ATTRIBUTE = "surfaceHandle";
        /// <summary>
        /// The identifier has a double underscore before ATTRIBUTE. The value follows the usual
        /// form.
        /// </summary>
        public const System.String encodedSurfaceHandle__ATTRIBUTE = "encodedSurfaceHandle";

        // Trails
        public const System.String TrailDefinition_ENTITY = "TrailDefinition";
        // Note: this has the same value as the isVisible_ATTRIBUTE defined for other elements, 
        //       but has semantic meaning local to it's trail member.
        public const System.String isTrailDefinitionVisible_ATTRIBUTE = "isVisible";		
        /// <summary>
        /// segmentList starts with segment, like segmentIndex and segments.
        /// </summary>
        public const System.String segmentList_ATTRIBUTE = "segmentList";      
        /// <summary>
        /// TrailSegment is a trailing substring of TranslationTrailSegment, RotationTrailSegment
        /// and ProjectedTrailSegment.
        /// </summary>
        public const System.String TrailSegment_ENTITY = "TrailSegment";
        // Note: this has the same value as the isVisible_ATTRIBUTE defined for other elements, 
        //       but has semantic meaning local to it's trail segment.
        public const System.String isSegmentVisible_ATTRIBUTE = "isVisible";		
        /// <summary>
        /// TranslationTrailSegment_ENTITY and RotationTrailSegment_ENTITY end in TrailSegment.
        /// </summary>
        public const System.String TranslationTrailSegment_ENTITY = "TranslationTrailSegment";
        /// <summary>
        /// moveVector starts with move.
        /// </summary>
        public const System.String moveVector_ATTRIBUTE = "moveVector";
        public const System.String RotationTrailSegment_ENTITY = "RotationTrailSegment";
        /// <summary>
        /// operationAxis_ATTRIBUTE holds "axis", the same string as axis_ATTRIBUTE and AP203_AXIS.
        /// </summary>
        public const System.String operationAxis_ATTRIBUTE = "axis";
        /// <summary>
        /// operationAngle_ATTRIBUTE holds "angle", the same string as angle_ATTRIBUTE.
        /// </summary>
        public const System.String operationAngle_ATTRIBUTE = "angle";

        // Assemblies and mating Support
        public const System.String DesignMemberConfiguration_ENTITY = "DesignMemberConfiguration";
        /// <summary>
        /// DesignMemberExplodedViewInfoHolder_ENTITY starts with DesignMember, so a prefix test on
        /// DesignMember_ENTITY accepts it.
        /// </summary>
        public const System.String DesignMemberExplodedViewInfoHolder_ENTITY = "DesignMemberExplodedViewInfoHolder";
        /// <summary>
        /// isMemberVisible_ATTRIBUTE holds "isVisible", one of five constants with that value.
        /// </summary>
        public const System.String isMemberVisible_ATTRIBUTE = "isVisible";
        /// <summary>
        /// isMemberMovable_ATTRIBUTE holds "isMovable", without the Member word.
        /// </summary>
        public const System.String isMemberMovable_ATTRIBUTE = "isMovable";
        /// <summary>
        /// trailDefinition differs from TrailDefinition_ENTITY only in the case of the first
        /// letter.
        /// </summary>
        public const System.String trailDefinition_ATTRIBUTE = "trailDefinition";
        /// <summary>
        /// initialPositionTransform ends in Transform.
        /// </summary>
        public const System.String initialPositionTransform_ATTRIBUTE = "initialPositionTransform";


        // Assemblies and mating Support
        public const System.String ExplodedStepInfoHolder_ENTITY = "ExplodedStepInfoHolder";
        /// <summary>
        /// stepName and stepDescription start with step.
        /// </summary>
        public const System.String stepName_ATTRIBUTE = "stepName";
        public const System.String stepDescription_ATTRIBUTE = "stepDescription";
        /// <summary>
        /// explodedMemberList ends in MemberList.
        /// </summary>
        public const System.String explodedMemberList_ATTRIBUTE = "explodedMemberList";

        // Assemblies and mating Support
        public const System.String AssemblyConfiguration_ENTITY = "AssemblyConfiguration";
        /// <summary>
        /// AssemblyExplodedView_ENTITY starts with Assembly, like AssemblyConfiguration_ENTITY.
        /// </summary>
        public const System.String AssemblyExplodedView_ENTITY = "AssemblyExplodedView";
        /// <summary>
        /// configurationName_ATTRIBUTE holds "name", so it is the same key as name_ATTRIBUTE,
        /// explodedViewName_ATTRIBUTE, DesignConfiguration_name_ATTRIBUTE and AP203_NAME.
        /// </summary>
        public const System.String configurationName_ATTRIBUTE = "name";
        /// <summary>
        /// explodedViewName_ATTRIBUTE also holds "name".
        /// </summary>
        public const System.String explodedViewName_ATTRIBUTE = "name";
        /// <summary>
        /// trailVisibility starts with trail.
        /// </summary>
        public const System.String trailVisibility_ATTRIBUTE = "trailVisibility";
        /// <summary>
        /// configurationId_ATTRIBUTE holds "guid", the same as explodedViewId_ATTRIBUTE and
        /// guid_ATTRIBUTE.
        /// </summary>
        public const System.String configurationId_ATTRIBUTE = "guid";
        /// <summary>
        /// explodedViewId_ATTRIBUTE holds "guid".
        /// </summary>
        public const System.String explodedViewId_ATTRIBUTE = "guid";

        /// <summary>
        /// isAutoExploded is an assembly key.
        /// </summary>
        public const System.String isAutoExploded_ATTRIBUTE = "isAutoExploded";
        /// <summary>
        /// membersInMap, configurationsInMap and memberInfoHoldersInMap end in InMap.
        /// </summary>
        public const System.String membersInMap_ATTRIBUTE = "membersInMap";
        public const System.String configurationsInMap_ATTRIBUTE = "configurationsInMap";
        public const System.String memberInfoHoldersInMap_ATTRIBUTE = "memberInfoHoldersInMap";
        /// <summary>
        /// explodedStepInfoHolderList ends in List.
        /// </summary>
        public const System.String explodedStepInfoHolderList_ATTRIBUTE = "explodedStepInfoHolderList";

        //Projected Geometry
        public const System.String ProjectedObjectIdentifier_ENTITY = "projectedObjectId";

        // Projected Edge
        public const System.String ProjectedEdgeIdentifier_ENTITY = "ProjectedEdgeIdentifier";
        /// <summary>
        /// cachedProjectedEdge starts with cached.
        /// </summary>
        public const System.String cachedProjectedEdge_ATTRIBUTE = "cachedProjectedEdge";
        /// <summary>
        /// edgeIndex is a trailing substring of majorEdgeIndex and chamferEdgeIndex only if case is
        /// ignored.
        /// </summary>
        public const System.String edgeIndex_ATTRIBUTE = "edgeIndex";
        /// <summary>
        /// primaryAdjacentEdgeProxy and secondaryAdjacentEdgeProxy end in AdjacentEdgeProxy.
        /// </summary>
        public const System.String primaryAdjacentEdgeProxy_ATTRIBUTE = "primaryAdjacentEdgeProxy";
        public const System.String secondaryAdjacentEdgeProxy_ATTRIBUTE = "secondaryAdjacentEdgeProxy";

        /// <summary>
        /// ProjectedFHLEdgeIdentifier_ENTITY ends in EdgeIdentifier, like ProjectedEdgeIdentifier.
        /// </summary>
        public const System.String ProjectedFHLEdgeIdentifier_ENTITY = "ProjectedFHLEdgeIdentifier";

        /// <summary>
        /// ProjectedFHLSilhouetteEdgeIdentifier_ENTITY starts with ProjectedFHL.
        /// </summary>
        public const System.String ProjectedFHLSilhouetteEdgeIdentifier_ENTITY = "ProjectedFHLSilhouetteEdgeIdentifier";
        /// <summary>
        /// silhouetteFaceProxy ends in FaceProxy.
        /// </summary>
        public const System.String silhouetteFaceProxy_ATTRIBUTE = "silhouetteFaceProxy";

        /// <summary>
        /// ProjectedSegmentIdentifier_ENTITY ends in Identifier.
        /// </summary>
        public const System.String ProjectedSegmentIdentifier_ENTITY = "ProjectedSegmentIdentifier";
        /// <summary>
        /// segmentIndex starts with segment.
        /// </summary>
        public const System.String segmentIndex_ATTRIBUTE = "segmentIndex";
        /// <summary>
        /// projectedEgeIdentifier holds the value as written.
        /// </summary>
        public const System.String projectedEgeIdentifier_ATTRIBUTE = "projectedEgeIdentifier";

        /// <summary>
        /// ProjectedVertexIdentifier_ENTITY ends in Identifier.
        /// </summary>
        public const System.String ProjectedVertexIdentifier_ENTITY = "ProjectedVertexIdentifier";
        /// <summary>
        /// projectedVertexEndPoint starts with projectedVertex.
        /// </summary>
        public const System.String projectedVertexEndPoint_ATTRIBUTE = "projectedVertexEndPoint";
        /// <summary>
        /// cachedProjectedVertex starts with cached.
        /// </summary>
        public const System.String cachedProjectedVertex_ATTRIBUTE = "cachedProjectedVertex";

        //AngularDimension attributes
        public const System.String AngularDimension_ENTITY = "AngularDimension";
        /// <summary>
        /// startAxisHolder and endAxisHolder end in AxisHolder.
        /// </summary>
        public const System.String startAxisHolder_ATTRIBUTE = "startAxisHolder";
        public const System.String endAxisHolder_ATTRIBUTE = "endAxisHolder";
        /// <summary>
        /// startAxis and endAxis are leading substrings of startAxisHolder and endAxisHolder.
        /// </summary>
        public const System.String startAxis_ATTRIBUTE = "startAxis";
        public const System.String endAxis_ATTRIBUTE = "endAxis";
        /// <summary>
        /// startPointHolder and endPointHolder end in PointHolder.
        /// </summary>
        public const System.String startPointHolder_ATTRIBUTE = "startPointHolder";
        public const System.String endPointHolder_ATTRIBUTE = "endPointHolder";
        /// <summary>
        /// textAngle starts with text, like textOffset and textPoint.
        /// </summary>
        public const System.String textAngle_ATTRIBUTE = "textAngle";
        /// <summary>
        /// leaderRadius starts with leader.
        /// </summary>
        public const System.String leaderRadius_ATTRIBUTE = "leaderRadius";

        //AbstractAnnotation attributes
        public const System.String AbstractAnnotation_ENTITY = "AbstractAnnotation";
        /// <summary>
        /// anchorPoint is separate from textAnchorPoint.
        /// </summary>
        public const System.String anchorPoint_ATTRIBUTE = "anchorPoint";
        /// <summary>
        /// scale_ATTRIBUTE and AP203_SCALE both hold "scale".
        /// </summary>
        public const System.String scale_ATTRIBUTE = "scale";
        /// <summary>
        /// zoomScale ends in Scale.
        /// </summary>
        public const System.String zoomScale_ATTRIBUTE = "zoomScale";

        //Annotation attributes
        public const System.String Annotation_ENTITY = "Annotation";
        /// <summary>
        /// leaders is the plural of leader.
        /// </summary>
        public const System.String leaders_ATTRIBUTE = "leaders";
        /// <summary>
        /// bentLeader and hasLeader end in Leader.
        /// </summary>
        public const System.String bentLeader_ATTRIBUTE = "bentLeader";
        public const System.String hasLeader_ATTRIBUTE = "hasLeader";


        /// <summary>
        /// smartAnchor is an annotation key.
        /// </summary>
        public const System.String smartAnchor_ATTRIBUTE = "smartAnchor";
        /// <summary>
        /// The identifier says attachmentOption, but the value is "attachmentPointIndex". The value
        /// is what any comparison sees.
        /// </summary>
        public const System.String attachmentOption_ATTRIBUTE = "attachmentPointIndex";

        /// <summary>
        /// overrideAnnotationOptions starts with override.
        /// </summary>
        public const System.String overrideAnnotationOptions_ATTRIBUTE = "overrideAnnotationOptions";

        //AbstractAnnotationHolder attributes
        public const System.String AbstractAnnotationHolder_ENTITY = "AbstractAnnotationHolder";

        /// <summary>
        /// abstractAnnotation differs from AbstractAnnotation_ENTITY only in the case of the first
        /// letter.
        /// </summary>
        public const System.String abstractAnnotation_ATTRIBUTE = "abstractAnnotation";

        //AnnotationHolder attributes
        public const System.String AnnotationHolder_ENTITY = "AnnotationHolder";
        /// <summary>
        /// annotation is a leading substring of annotations and annotationPlacement.
        /// </summary>
        public const System.String annotation_ATTRIBUTE = "annotation";

        // Redline attributes
        public const System.String RedlineHolder_ENTITY = "RedlineHolder";

        //BlockDefinition attributes
        public const System.String BlockDefinition_ENTITY = "BlockDefinition";

        /// <summary>
        /// displayPatternPrimitives and displayPrimitives end in Primitives.
        /// </summary>
        public const System.String displayPatternPrimitives_ATTRIBUTE = "displayPatternPrimitives";
        public const System.String displayPrimitives_ATTRIBUTE = "displayPrimitives";
        /// <summary>
        /// guidePrimitives starts with guide.
        /// </summary>
        public const System.String guidePrimitives_ATTRIBUTE = "guidePrimitives";
        /// <summary>
        /// hatches is the plural of hatch.
        /// </summary>
        public const System.String hatches_ATTRIBUTE = "hatches";
        /// <summary>
        /// taggedFieldDefinitions is the plural of TaggedFieldDefinition with a small first letter.
        /// </summary>
        public const System.String taggedFieldDefinitions_ATTRIBUTE = "taggedFieldDefinitions";
        /// <summary>
        /// dimensions is the plural of dimension.
        /// </summary>
        public const System.String dimensions_ATTRIBUTE = "dimensions";
        /// <summary>
        /// instances is a BlockDefinition key.
        /// </summary>
        public const System.String instances_ATTRIBUTE = "instances";
        /// <summary>
        /// snapPoint is a BlockDefinition key.
        /// </summary>
        public const System.String snapPoint_ATTRIBUTE = "snapPoint";
        /// <summary>
        /// horizontalAxis and verticalAxis end in Axis.
        /// </summary>
        public const System.String horizontalAxis_ATTRIBUTE = "horizontalAxis";
        public const System.String verticalAxis_ATTRIBUTE = "verticalAxis";
        /// <summary>
        /// decoratorPrimitives starts with decoratorPrimitive.
        /// </summary>
        public const System.String decoratorPrimitives_ATTRIBUTE = "decoratorPrimitives";

        //BlockDimension attributes
        public const System.String BlockDimension_ENTITY = "BlockDimension";
        /// <summary>
        /// dimension is a leading substring of dimensions, dimensionValue and dimensionLineAngle.
        /// </summary>
        public const System.String dimension_ATTRIBUTE = "dimension";

        //DimensionPrimitiveXYZ attributes
        public const System.String DimensionPrimitiveXYZ_ENTITY = "DimensionPrimitiveXYZ";

        //DesignDimension attributes
        public const System.String DesignDimension_ENTITY = "DesignDimension";

        //AngularDimensionXYZ attributes
        public const System.String AngularDimensionXYZ_ENTITY = "AngularDimensionXYZ";

        //CircularDimensionXYZ attributes
        public const System.String CircularDimensionXYZ_ENTITY = "CircularDimensionXYZ";

        //LinearDimensionXYZ attributes
        public const System.String LinearDimensionXYZ_ENTITY = "LinearDimensionXYZ";
        /// <summary>
        /// isRadial is a LinearDimensionXYZ key.
        /// </summary>
        public const System.String isRadial_ATTRIBUTE = "isRadial";
        /// <summary>
        /// textOffset starts with text.
        /// </summary>
        public const System.String textOffset_ATTRIBUTE = "textOffset";
        /// <summary>
        /// shoulderLength starts with shoulder.
        /// </summary>
        public const System.String shoulderLength_ATTRIBUTE = "shoulderLength";
        /// <summary>
        /// perpendicularAxis ends in Axis.
        /// </summary>
        public const System.String perpendicularAxis_ATTRIBUTE = "perpendicularAxis";


        //BlockInstance attributes
        public const System.String BlockInstance_ENTITY = "BlockInstance";
        /// <summary>
        /// positionPoint starts with position.
        /// </summary>
        public const System.String positionPoint_ATTRIBUTE = "positionPoint";
        /// <summary>
        /// taggedFieldInstances is the plural of TaggedFieldInstance with a small first letter.
        /// </summary>
        public const System.String taggedFieldInstances_ATTRIBUTE = "taggedFieldInstances";
        /// <summary>
        /// xScale and yScale put the axis letter first.
        /// </summary>
        public const System.String xScale_ATTRIBUTE = "xScale";
        public const System.String yScale_ATTRIBUTE = "yScale";
        /// <summary>
        /// rotationAngle ends in Angle.
        /// </summary>
        public const System.String rotationAngle_ATTRIBUTE = "rotationAngle";
        /// <summary>
        /// headerProperties and cachedHeaderProperties end in HeaderProperties.
        /// </summary>
        public const System.String headerProperties_ATTRIBUTE = "headerProperties";
        public const System.String cachedHeaderProperties_ATTRIBUTE = "cachedHeaderProperties";
        /// <summary>
        /// lineStyleId writes Id in mixed case.
        /// </summary>
        public const System.String lineStyleId_ATTRIBUTE = "lineStyleId";

        // BlockPatternPrimitive
        public const System.String BlockPatternPrimitive_ENTITY = "BlockPatternPrimitive";
        /// <summary>
        /// The BlockPattern entity values drop the BlockPattern word from their identifiers.
        /// Standard2DShapePattern matches blockPatternStandard2DShapePattern_ATTRIBUTE's value
        /// exactly, so entity and attribute coincide.
        /// </summary>
        public const System.String BlockPatternStandard2DShapePattern_ENTITY = "Standard2DShapePattern";
        /// <summary>
        /// SingleShapePattern differs from blockPatternSingleShapePattern_ATTRIBUTE
        /// ("singleShapePattern") only in the case of the first letter.
        /// </summary>
        public const System.String BlockPatternSingleShapePattern_ENTITY = "SingleShapePattern";
        /// <summary>
        /// LineShapePattern differs from its attribute value only in the case of the first letter.
        /// </summary>
        public const System.String BlockPatternLineShapePattern_ENTITY = "LineShapePattern";
        /// <summary>
        /// ArcShapePattern differs from its attribute value only in the case of the first letter.
        /// </summary>
        public const System.String BlockPatternArcShapePattern_ENTITY = "ArcShapePattern";
        public const System.String BlockPatternCircleShapePattern_ENTITY = "CircleShapePattern";
        /// <summary>
        /// GridXShapePattern and GridYShapePattern differ by one letter.
        /// </summary>
        public const System.String BlockPatternGridXShapePattern_ENTITY = "GridXShapePattern";
        public const System.String BlockPatternGridYShapePattern_ENTITY = "GridYShapePattern";
        /// <summary>
        /// Standard2DShape is a leading substring of Standard2DShapePattern and
        /// Standard2DShapePatternType.
        /// </summary>
        public const System.String BlockPatternStandard2D_ENTITY = "Standard2DShape";
        /// <summary>
        /// RoundShape matches blockPatternRoundShape_ATTRIBUTE's value exactly.
        /// </summary>
        public const System.String BlockPatternRoundShape_ENTITY = "RoundShape";
        /// <summary>
        /// SquareShape matches its attribute value exactly.
        /// </summary>
        public const System.String BlockPatternSquareShape_ENTITY = "SquareShape";
        /// <summary>
        /// RectangleShape is a trailing substring of none of the others, but it is a leading
        /// substring of nothing either.
        /// </summary>
        public const System.String BlockPatternRectangleShape_ENTITY = "RectangleShape";
        /// <summary>
        /// RectangleWithRCornerShape starts with Rectangle.
        /// </summary>
        public const System.String BlockPatternRectangleWithRCornerShape_ENTITY = "RectangleWithRCornerShape";
        /// <summary>
        /// ObRoundShape ends in RoundShape, so an EndsWith test on "RoundShape" accepts it.
        /// </summary>
        public const System.String BlockPatternObRoundShape_ENTITY = "ObRoundShape";
        /// <summary>
        /// SingleDShape and DoubleDShape end in DShape.
        /// </summary>
        public const System.String BlockPatternSingleDShape_ENTITY = "SingleDShape";
        public const System.String BlockPatternDoubleDShape_ENTITY = "DoubleDShape";

        //BlockPrimitive attributes
        public const System.String BlockPrimitive_ENTITY = "BlockPrimitive";

        /// <summary>
        /// referenceFigures is the plural of referenceFigure.
        /// </summary>
        public const System.String referenceFigures_ATTRIBUTE = "referenceFigures";
        /// <summary>
        /// figure is a leading substring of figures, figureXYZ and figureText.
        /// </summary>
        public const System.String figure_ATTRIBUTE = "figure";
        /// <summary>
        /// source is a leading substring of sourceDocumentID and sourceItemID.
        /// </summary>
        public const System.String source_ATTRIBUTE = "source";

        //PrimitiveXYZ attributes
        public const System.String PrimitiveXYZ_ENTITY = "PrimitiveXYZ";

        /// <summary>
        /// figureXYZ starts with figure.
        /// </summary>
        public const System.String figureXYZ_ATTRIBUTE = "figureXYZ";

        //CenterLineDimension attributes
        public const System.String primaryReferenceFigure_ATTRIBUTE = "primaryReferenceFigure";

        //DimensionLine attributes
        public const System.String secondaryReferenceFigures_ATTRIBUTE = "secondaryReferenceFigures";

        //EccentricDimension attributes
        public const System.String cylinder_ATTRIBUTE = "cylinder";

        // FigurePrimitiveXYZ attributes
        public const System.String FigurePrimitiveXYZ_ENTITY = "FigurePrimitiveXYZ";

        // DecoratorPrimitive attributes
        public const System.String DecoratorPrimitive_ENTITY = "DecoratorPrimitive";

        /// <summary>
        /// isOverriden holds the value as written.
        /// </summary>
        public const System.String isOverriden_ATTRIBUTE = "isOverriden";

        // DecoratorPrimitiveHolder attributes
        public const System.String decoratorPrimitiveHolder_ATTRIBUTE = "decoratorPrimitiveHolder";
        /// <summary>
        /// DecoratorPrimitiveHolder_ENTITY differs from decoratorPrimitiveHolder_ATTRIBUTE only in
        /// the case of the first letter.
        /// </summary>
        public const System.String DecoratorPrimitiveHolder_ENTITY = "DecoratorPrimitiveHolder";

        //EntityHeaderProperties attributes
        public const System.String EntityHeaderProperties_ENTITY = "EntityHeaderProperties";

        /// <summary>
        /// entityLayerId starts with entityLayer.
        /// </summary>
        public const System.String entityLayerId_ATTRIBUTE = "entityLayerId";
        /// <summary>
        /// overridable is an EntityHeaderProperties key.
        /// </summary>
        public const System.String overridable_ATTRIBUTE = "overridable";
        /// <summary>
        /// parentHeader ends in Header.
        /// </summary>
        public const System.String parentHeader_ATTRIBUTE = "parentHeader";

        //EntityHeaderOverridable attributes
        public const System.String EntityHeaderOverridable_ENTITY = "EntityHeaderOverridable";

        //BlockWorkspace attributes
        public const System.String BlockWorkspace_ENTITY = "BlockWorkspace";
        /// <summary>
        /// blockDefinition differs from BlockDefinition_ENTITY only in the case of the first
        /// letter.
        /// </summary>
        public const System.String blockDefinition_ATTRIBUTE = "blockDefinition";

        //CircularDimension attributes
        public const System.String CircularDimension_ENTITY = "CircularDimension";
        /// <summary>
        /// centerHolder and radiusHolder end in Holder.
        /// </summary>
        public const System.String centerHolder_ATTRIBUTE = "centerHolder";
        public const System.String radiusHolder_ATTRIBUTE = "radiusHolder";
        /// <summary>
        /// pickedObject is a CircularDimension key.
        /// </summary>
        public const System.String pickedObject_ATTRIBUTE = "pickedObject";

        /// <summary>
        /// dimensionLineAngle starts with dimension.
        /// </summary>
        public const System.String dimensionLineAngle_ATTRIBUTE = "dimensionLineAngle";
        /// <summary>
        /// isLinearDiametric is a CircularDimension key.
        /// </summary>
        public const System.String isLinearDiametric_ATTRIBUTE = "isLinearDiametric";
        /// <summary>
        /// localDiametricOption ends in DiametricOption, like diametricDimensionOption in its last
        /// word only.
        /// </summary>
        public const System.String localDiametricOption_ATTRIBUTE = "localDiametricOption";

        //Layer attributes
        public const System.String Layer_ENTITY = "Layer";

        /// <summary>
        /// inhabitants is the plural of inhabitant.
        /// </summary>
        public const System.String inhabitants_ATTRIBUTE = "inhabitants";
        /// <summary>
        /// comment is a Layer key.
        /// </summary>
        public const System.String comment_ATTRIBUTE = "comment";
        /// <summary>
        /// linePattern differs from LinePattern_ENTITY only in the case of the first letter.
        /// </summary>
        public const System.String linePattern_ATTRIBUTE = "linePattern";
        /// <summary>
        /// isHidden and isLocked are Layer keys.
        /// </summary>
        public const System.String isHidden_ATTRIBUTE = "isHidden";
        public const System.String isLocked_ATTRIBUTE = "isLocked";

        //DatumAnnotation attributes
        public const System.String DatumAnnotation_ENTITY = "DatumAnnotation";
        /// <summary>
        /// standard is a leading substring of standardID.
        /// </summary>
        public const System.String standard_ATTRIBUTE = "standard";

        //DatumFrame attributes
        public const System.String DatumFrame_ENTITY = "DatumFrame";
        /// <summary>
        /// datums is a DatumFrame key.
        /// </summary>
        public const System.String datums_ATTRIBUTE = "datums";
        /// <summary>
        /// MCIndex starts with two capitals.
        /// </summary>
        public const System.String MCIndex_ATTRIBUTE = "MCIndex";

        //CalloutAnnotation attributes
        public const System.String CalloutAnnotation_ENTITY = "CalloutAnnotation";
        /// <summary>
        /// itemNumber is a leading substring of itemNumberOverride.
        /// </summary>
        public const System.String itemNumber_ATTRIBUTE = "itemNumber";
        public const System.String itemNumberOverride_ATTRIBUTE = "itemNumberOverride";
        /// <summary>
        /// bomRecordID is a leading substring of bomRecordIDOverride.
        /// </summary>
        public const System.String bomRecordID_ATTRIBUTE = "bomRecordID";
        public const System.String bomRecordIDOverride_ATTRIBUTE = "bomRecordIDOverride";
        /// <summary>
        /// customText is separate from customStrings.
        /// </summary>
        public const System.String customText_ATTRIBUTE = "customText";
        /// <summary>
        /// textScale starts with text.
        /// </summary>
        public const System.String textScale_ATTRIBUTE = "textScale";

        //DatumTarget Annotation attributes
        public const System.String DatumTargetAnnotation_ENTITY = "DatumTargetAnnotation";
        /// <summary>
        /// areaDisplay is a DatumTargetAnnotation key.
        /// </summary>
        public const System.String areaDisplay_ATTRIBUTE = "areaDisplay";
        /// <summary>
        /// datumRefs starts with datum.
        /// </summary>
        public const System.String datumRefs_ATTRIBUTE = "datumRefs";
        /// <summary>
        /// displayOutside is a DatumTargetAnnotation key.
        /// </summary>
        public const System.String displayOutside_ATTRIBUTE = "displayOutside";
        /// <summary>
        /// targetType and targetArea start with target.
        /// </summary>
        public const System.String targetType_ATTRIBUTE = "targetType";
        public const System.String targetArea_ATTRIBUTE = "targetArea";

        //DimensionAnnotation Atributes
        public const System.String DimensionAnnotation_ENTITY = "DimensionAnnotation";
        /// <summary>
        /// measurementBundle and toleranceBundle end in Bundle.
        /// </summary>
        public const System.String measurementBundle_ATTRIBUTE = "measurementBundle";
        public const System.String toleranceBundle_ATTRIBUTE = "toleranceBundle";
        /// <summary>
        /// showParenthesis and showDimensionUnits start with show.
        /// </summary>
        public const System.String showParenthesis_ATTRIBUTE = "showParenthesis";
        public const System.String showDimensionUnits_ATTRIBUTE = "showDimensionUnits";
        /// <summary>
        /// overriddenToleranceFont is written with a double d.
        /// </summary>
        public const System.String overriddenToleranceFont_ATTRIBUTE = "overriddenToleranceFont";
        /// <summary>
        /// isDual is a DimensionAnnotation key.
        /// </summary>
        public const System.String isDual_ATTRIBUTE = "isDual";
        /// <summary>
        /// showAsReference starts with show.
        /// </summary>
        public const System.String showAsReference_ATTRIBUTE = "showAsReference";

        //DimensionBundle atributes
        public const System.String DimensionBundle_ENTITY = "DimensionBundle";
        /// <summary>
        /// arrowLength and arrowWidth start with arrow.
        /// </summary>
        public const System.String arrowLength_ATTRIBUTE = "arrowLength";
        public const System.String arrowWidth_ATTRIBUTE = "arrowWidth";
        /// <summary>
        /// witnessGap and witnessOvershoot start with witness.
        /// </summary>
        public const System.String witnessGap_ATTRIBUTE = "witnessGap";
        public const System.String witnessOvershoot_ATTRIBUTE = "witnessOvershoot";
        /// <summary>
        /// standardID starts with standard.
        /// </summary>
        public const System.String standardID_ATTRIBUTE = "standardID";
        /// <summary>
        /// firstArrowHead and secondArrowHead end in ArrowHead.
        /// </summary>
        public const System.String firstArrowHead_ATTRIBUTE = "firstArrowHead";
        public const System.String secondArrowHead_ATTRIBUTE = "secondArrowHead";
        /// <summary>
        /// The four suppress keys combine First or Second with DimensionLine or ExtensionLine,
        /// which gives four separate strings.
        /// </summary>
        public const System.String suppressFirstDimensionLine_ATTRIBUTE = "suppressFirstDimensionLine";
        public const System.String suppressFirstExtensionLine_ATTRIBUTE = "suppressFirstExtensionLine";
        public const System.String suppressSecondDimensionLine_ATTRIBUTE = "suppressSecondDimensionLine";
        public const System.String suppressSecondExtensionLine_ATTRIBUTE = "suppressSecondExtensionLine";
        /// <summary>
        /// dimLineOvershoot starts with dimLine.
        /// </summary>
        public const System.String dimLineOvershoot_ATTRIBUTE = "dimLineOvershoot";
        /// <summary>
        /// extensionGap and extensionOvershoot start with extension.
        /// </summary>
        public const System.String extensionGap_ATTRIBUTE = "extensionGap";
        public const System.String extensionOvershoot_ATTRIBUTE = "extensionOvershoot";
        /// <summary>
        /// textGap starts with text.
        /// </summary>
        public const System.String textGap_ATTRIBUTE = "textGap";
        /// <summary>
        /// annotationPlacement and dimensionLinePlacement end in Placement.
        /// </summary>
        public const System.String annotationPlacement_ATTRIBUTE = "annotationPlacement";
        public const System.String dimensionLinePlacement_ATTRIBUTE = "dimensionLinePlacement";

        //CenterLineBundle atributes
        public const System.String CenterLineBundle_ENTITY = "CenterLineBundle";
        /// <summary>
        /// centermarkStyle writes mark in small letters.
        /// </summary>
        public const System.String centermarkStyle_ATTRIBUTE = "centermarkStyle";
        /// <summary>
        /// extension is a leading substring of extensionGap and extensionOvershoot.
        /// </summary>
        public const System.String extension_ATTRIBUTE = "extension";
        /// <summary>
        /// gap is a leading substring of gapType.
        /// </summary>
        public const System.String gap_ATTRIBUTE = "gap";
        /// <summary>
        /// shortDash is a CenterLineBundle key.
        /// </summary>
        public const System.String shortDash_ATTRIBUTE = "shortDash";

        //DimensionUV attributes
        public const System.String DimensionUV_ENTITY = "DimensionUV";
        /// <summary>
        /// dimStyle is a leading substring of dimStyles.
        /// </summary>
        public const System.String dimStyle_ATTRIBUTE = "dimStyle";
        /// <summary>
        /// measurementAnnotation and alternateAnnotation end in Annotation.
        /// </summary>
        public const System.String measurementAnnotation_ATTRIBUTE = "measurementAnnotation";
        public const System.String alternateAnnotation_ATTRIBUTE = "alternateAnnotation";
        /// <summary>
        /// measurement is a leading substring of measurementBundle, measurementAnnotation,
        /// measurementFormat and measurementValue.
        /// </summary>
        public const System.String measurement_ATTRIBUTE = "measurement";
        /// <summary>
        /// tolerance is a leading substring of toleranceBundle, tolerance1 to tolerance4 and
        /// toleranceUpper.
        /// </summary>
        public const System.String tolerance_ATTRIBUTE = "tolerance";
        /// <summary>
        /// bundle is a DimensionUV key.
        /// </summary>
        public const System.String bundle_ATTRIBUTE = "bundle";
        /// <summary>
        /// textPoint starts with text.
        /// </summary>
        public const System.String textPoint_ATTRIBUTE = "textPoint";
        /// <summary>
        /// driver is a DimensionUV key.
        /// </summary>
        public const System.String driver_ATTRIBUTE = "driver";
        /// <summary>
        /// altDimToPrimaryDimPosition is a DimensionUV key.
        /// </summary>
        public const System.String altDimToPrimaryDimPosition_ATTRIBUTE = "altDimToPrimaryDimPosition";
        /// <summary>
        /// alternateTextOffset ends in TextOffset.
        /// </summary>
        public const System.String alternateTextOffset_ATTRIBUTE = "alternateTextOffset";
        /// <summary>
        /// overrideDimensionOptions starts with override.
        /// </summary>
        public const System.String overrideDimensionOptions_ATTRIBUTE = "overrideDimensionOptions";

        //DimensionXYZ attributes
        public const System.String DimensionXYZ_ENTITY = "DimensionXYZ";

        //FinishAnnotation attributes
        public const System.String FinishAnnotation_ENTITY = "FinishAnnotation";
        /// <summary>
        /// symbol is a leading substring of symbolIndex and symbol2Index.
        /// </summary>
        public const System.String symbol_ATTRIBUTE = "symbol";
        /// <summary>
        /// lay is a leading substring of layers, layerNumberParameter and others that start with
        /// layer.
        /// </summary>
        public const System.String lay_ATTRIBUTE = "lay";
        /// <summary>
        /// maxRoughness and minRoughness end in Roughness.
        /// </summary>
        public const System.String maxRoughness_ATTRIBUTE = "maxRoughness";
        public const System.String minRoughness_ATTRIBUTE = "minRoughness";
        /// <summary>
        /// rouSpacing ends in Spacing.
        /// </summary>
        public const System.String rouSpacing_ATTRIBUTE = "rouSpacing";
        /// <summary>
        /// sampleLength ends in Length.
        /// </summary>
        public const System.String sampleLength_ATTRIBUTE = "sampleLength";
        /// <summary>
        /// allowance is a FinishAnnotation key.
        /// </summary>
        public const System.String allowance_ATTRIBUTE = "allowance";
        /// <summary>
        /// waviness and waveSpacing start with wav.
        /// </summary>
        public const System.String waviness_ATTRIBUTE = "waviness";
        public const System.String waveSpacing_ATTRIBUTE = "waveSpacing";
        /// <summary>
        /// rotated is a FinishAnnotation key.
        /// </summary>
        public const System.String rotated_ATTRIBUTE = "rotated";
        /// <summary>
        /// method is a FinishAnnotation key.
        /// </summary>
        public const System.String method_ATTRIBUTE = "method";
        /// <summary>
        /// flipTextRequired and flipTextSetByUser start with flipText.
        /// </summary>
        public const System.String flipTextRequired_ATTRIBUTE = "flipTextRequired";
        public const System.String flipTextSetByUser_ATTRIBUTE = "flipTextSetByUser";

        //GDTAnnotation atributes
        public const System.String GDTAnnotation_ENTITY = "GDTAnnotation";
        /// <summary>
        /// symbolIndex starts with symbol.
        /// </summary>
        public const System.String symbolIndex_ATTRIBUTE = "symbolIndex";
        /// <summary>
        /// tolMCIndex1 and tolMCIndex2 add a digit to tolMCIndex.
        /// </summary>
        public const System.String tolMCIndex1_ATTRIBUTE = "tolMCIndex1";
        public const System.String tolMCIndex2_ATTRIBUTE = "tolMCIndex2";
        /// <summary>
        /// composite is a GDTAnnotation key.
        /// </summary>
        public const System.String composite_ATTRIBUTE = "composite";
        /// <summary>
        /// diametrical is a leading substring of diametrical2.
        /// </summary>
        public const System.String diametrical_ATTRIBUTE = "diametrical";
        /// <summary>
        /// projected is a leading substring of projectedEdges and projectedVertices.
        /// </summary>
        public const System.String projected_ATTRIBUTE = "projected";
        /// <summary>
        /// tolerance1 and tolerance2 add a digit to tolerance.
        /// </summary>
        public const System.String tolerance1_ATTRIBUTE = "tolerance1";
        public const System.String tolerance2_ATTRIBUTE = "tolerance2";
        /// <summary>
        /// projectionHeight is a GDTAnnotation key.
        /// </summary>
        public const System.String projectionHeight_ATTRIBUTE = "projectionHeight";
        /// <summary>
        /// datumFrame differs from DatumFrame_ENTITY only in the case of the first letter.
        /// </summary>
        public const System.String datumFrame_ATTRIBUTE = "datumFrame";
        /// <summary>
        /// The identifier says symbolPattern, but the value is "symbol2". The value is what any
        /// comparison sees.
        /// </summary>
        public const System.String symbolPattern_ATTRIBUTE = "symbol2";
        /// <summary>
        /// The identifier says tolMCIndex2Relative, but the value is "tolMCIndex3".
        /// </summary>
        public const System.String tolMCIndex2Relative_ATTRIBUTE = "tolMCIndex3";
        /// <summary>
        /// The identifier says tolMCIndex2Pattern, but the value is "tolMCIndex4".
        /// </summary>
        public const System.String tolMCIndex2Pattern_ATTRIBUTE = "tolMCIndex4";
        /// <summary>
        /// The identifier says diametricalPattern, but the value is "diametrical2".
        /// </summary>
        public const System.String diametricalPattern_ATTRIBUTE = "diametrical2";
        /// <summary>
        /// The identifier says tolerance2Relative, but the value is "tolerance3".
        /// </summary>
        public const System.String tolerance2Relative_ATTRIBUTE = "tolerance3";
        /// <summary>
        /// The identifier says tolerance2Pattern, but the value is "tolerance4".
        /// </summary>
        public const System.String tolerance2Pattern_ATTRIBUTE = "tolerance4";
        /// <summary>
        /// symbol2Index starts with symbol2.
        /// </summary>
        public const System.String symbol2Index_ATTRIBUTE = "symbol2Index";
        /// <summary>
        /// betweenPoint1 and betweenPoint2 add a digit to betweenPoint.
        /// </summary>
        public const System.String betweenPoint1_ATTRIBUTE = "betweenPoint1";
        public const System.String betweenPoint2_ATTRIBUTE = "betweenPoint2";
        /// <summary>
        /// LayerInhabitant_ENTITY ends in Inhabitant.
        /// </summary>
        public const System.String LayerInhabitant_ENTITY = "LayerInhabitant";

        //Leader attributes
        public const System.String Leader_ENTITY = "Leader";
        /// <summary>
        /// arrowHead differs from ArrowHead_ENTITY only in the case of the first letter.
        /// </summary>
        public const System.String arrowHead_ATTRIBUTE = "arrowHead";
        /// <summary>
        /// arrowIndex starts with arrow.
        /// </summary>
        public const System.String arrowIndex_ATTRIBUTE = "arrowIndex";
        /// <summary>
        /// hasShoulder starts with has.
        /// </summary>
        public const System.String hasShoulder_ATTRIBUTE = "hasShoulder";
        /// <summary>
        /// rootPoint is a leading substring of rootPointProducer.
        /// </summary>
        public const System.String rootPoint_ATTRIBUTE = "rootPoint";
        /// <summary>
        /// shoulderPoint starts with shoulder.
        /// </summary>
        public const System.String shoulderPoint_ATTRIBUTE = "shoulderPoint";

        //LinearDimension attributes
        public const System.String LinearDimension_ENTITY = "LinearDimension";
        /// <summary>
        /// startHolder and endHolder end in Holder.
        /// </summary>
        public const System.String startHolder_ATTRIBUTE = "startHolder";
        public const System.String endHolder_ATTRIBUTE = "endHolder";
        /// <summary>
        /// start is a leading substring of startHolder, startPoint and startAngle.
        /// </summary>
        public const System.String start_ATTRIBUTE = "start";
        /// <summary>
        /// axisHolder starts with axis.
        /// </summary>
        public const System.String axisHolder_ATTRIBUTE = "axisHolder";
        /// <summary>
        /// leaderOffset starts with leader.
        /// </summary>
        public const System.String leaderOffset_ATTRIBUTE = "leaderOffset";

        //Measurement attributes
        public const System.String Measurement_ENTITY = "Measurement";
        /// <summary>
        /// measurementFormat is a leading substring of measurementFormatValue.
        /// </summary>
        public const System.String measurementFormat_ATTRIBUTE = "measurementFormat";
        /// <summary>
        /// measurementValue starts with measurement.
        /// </summary>
        public const System.String measurementValue_ATTRIBUTE = "measurementValue";
        /// <summary>
        /// The identifier says measurementOverrideString, but the value is "overrideString".
        /// </summary>
        public const System.String measurementOverrideString_ATTRIBUTE = "overrideString";
        /// <summary>
        /// isDimensionFormatOverriden and isDimensionValueOverriden end in Overriden.
        /// </summary>
        public const System.String isDimensionFormatOverriden_ATTRIBUTE = "isDimensionFormatOverriden";
        public const System.String isDimensionValueOverriden_ATTRIBUTE = "isDimensionValueOverriden";

        //MeasurementFormat attributes
        public const System.String MeasurementFormat_ENTITY = "MeasurementFormat";
        /// <summary>
        /// prefixString and suffixString end in String.
        /// </summary>
        public const System.String prefixString_ATTRIBUTE = "prefixString";
        public const System.String suffixString_ATTRIBUTE = "suffixString";
        /// <summary>
        /// lowerText and upperText end in Text.
        /// </summary>
        public const System.String lowerText_ATTRIBUTE = "lowerText";
        public const System.String upperText_ATTRIBUTE = "upperText";
        /// <summary>
        /// parenthesis is a MeasurementFormat key.
        /// </summary>
        public const System.String parenthesis_ATTRIBUTE = "parenthesis";
        /// <summary>
        /// lineFormats ends in Formats.
        /// </summary>
        public const System.String lineFormats_ATTRIBUTE = "lineFormats";

        //MeasureLineFormat attributes
        public const System.String MeasurementLineFormat_ENTITY = "MeasurementLineFormat";
        /// <summary>
        /// segmentFormats starts with segment.
        /// </summary>
        public const System.String segmentFormats_ATTRIBUTE = "segmentFormats";
        /// <summary>
        /// nationalStandard ends in Standard.
        /// </summary>
        public const System.String nationalStandard_ATTRIBUTE = "nationalStandard";

        //MeasurementSegmentFormat attributes
        public const System.String MeasurementSegmentFormat_ENTITY = "MeasurementSegmentFormat";
        /// <summary>
        /// conversionFactor is separate from AP203_CONVERSION_FACTOR ("conversion_factor"), which
        /// uses an underscore.
        /// </summary>
        public const System.String conversionFactor_ATTRIBUTE = "conversionFactor";
        /// <summary>
        /// rounding is a MeasurementSegmentFormat key.
        /// </summary>
        public const System.String rounding_ATTRIBUTE = "rounding";
        /// <summary>
        /// unitString is a MeasurementSegmentFormat key.
        /// </summary>
        public const System.String unitString_ATTRIBUTE = "unitString";
        /// <summary>
        /// leadingPrecision and trailingPrecision end in Precision.
        /// </summary>
        public const System.String leadingPrecision_ATTRIBUTE = "leadingPrecision";
        public const System.String trailingPrecision_ATTRIBUTE = "trailingPrecision";
        /// <summary>
        /// segmentType starts with segment.
        /// </summary>
        public const System.String segmentType_ATTRIBUTE = "segmentType";
        /// <summary>
        /// displayUnitConversionFactor ends in ConversionFactor.
        /// </summary>
        public const System.String displayUnitConversionFactor_ATTRIBUTE = "displayUnitConversionFactor";
        /// <summary>
        /// The identifier is spelled trailngZerosStatus, and the value is "trailingZerosStatus".
        /// </summary>
        public const System.String trailngZerosStatus_ATTRIBUTE = "trailingZerosStatus";
        /// <summary>
        /// showLeadingZero starts with show.
        /// </summary>
        public const System.String showLeadingZero_ATTRIBUTE = "showLeadingZero";

        //OrdinateDimension attributes
        public const System.String OrdinateDimension_ENTITY = "OrdinateDimension";

        //NoToleranceAnnotation attributes
        public const System.String NoToleranceAnnotation_ENTITY = "NoToleranceAnnotation";

        //BasicToleranceAnnotation attributes
        public const System.String BasicToleranceAnnotation_ENTITY = "BasicToleranceAnnotation";

        //DeviationToleranceAnnotation attributes
        public const System.String DeviationToleranceAnnotation_ENTITY = "DeviationToleranceAnnotation";

        //LimitToleranceAnnotation attributes
        public const System.String LimitToleranceAnnotation_ENTITY = "LimitToleranceAnnotation";

        //SymmetricToleranceAnnotation attributes
        public const System.String SymmetricToleranceAnnotation_ENTITY = "SymmetricToleranceAnnotation";

        //MAXToleranceAnnotation attributes
        public const System.String MAXToleranceAnnotation_ENTITY = "MAXToleranceAnnotation";

        //MinToleranceAnnotation attributes
        public const System.String MINToleranceAnnotation_ENTITY = "MINToleranceAnnotation";

        //Redline attributes
        public const System.String Redline_ENTITY = "Redline";
        /// <summary>
        /// penWidth ends in Width.
        /// </summary>
        public const System.String penWidth_ATTRIBUTE = "penWidth";
        /// <summary>
        /// textBundle differs from TextBundle_ENTITY only in the case of the first letter.
        /// </summary>
        public const System.String textBundle_ATTRIBUTE = "textBundle";
        /// <summary>
        /// textString starts with text.
        /// </summary>
        public const System.String textString_ATTRIBUTE = "textString";
        /// <summary>
        /// textAnchorPoint starts with text.
        /// </summary>
        public const System.String textAnchorPoint_ATTRIBUTE = "textAnchorPoint";
        /// <summary>
        /// creator is a Redline key.
        /// </summary>
        public const System.String creator_ATTRIBUTE = "creator";
        /// <summary>
        /// creationDate is a Redline key.
        /// </summary>
        public const System.String creationDate_ATTRIBUTE = "creationDate";

        //SymbolAnnotation attributes
        public const System.String SymbolAnnotation_ENTITY = "SymbolAnnotation";
        /// <summary>
        /// fontHeight and fontName start with font.
        /// </summary>
        public const System.String fontHeight_ATTRIBUTE = "fontHeight";
        public const System.String fontName_ATTRIBUTE = "fontName";
        /// <summary>
        /// textFormat starts with text.
        /// </summary>
        public const System.String textFormat_ATTRIBUTE = "textFormat";

        // TaggedFieldDefinition attributes
        public const System.String TaggedFieldDefinition_ENTITY = "TaggedFieldDefinition";
        /// <summary>
        /// isVisible_ATTRIBUTE holds "isVisible", the same string as the other four visibility
        /// constants.
        /// </summary>
        public const System.String isVisible_ATTRIBUTE = "isVisible";
        /// <summary>
        /// isConstant and isPreset are TaggedFieldDefinition keys.
        /// </summary>
        public const System.String isConstant_ATTRIBUTE = "isConstant";
        public const System.String isPreset_ATTRIBUTE = "isPreset";
        /// <summary>
        /// defaultValue is a TaggedFieldDefinition key.
        /// </summary>
        public const System.String defaultValue_ATTRIBUTE = "defaultValue";
        /// <summary>
        /// prompt is a TaggedFieldDefinition key.
        /// </summary>
        public const System.String prompt_ATTRIBUTE = "prompt";
        /// <summary>
        /// tag is a leading substring of taggedFieldDefinitions and taggedFieldValue.
        /// </summary>
        public const System.String tag_ATTRIBUTE = "tag";
        /// <summary>
        /// designTag is a leading substring of designTagType.
        /// </summary>
        public const System.String designTag_ATTRIBUTE = "designTag";
        public const System.String designTagType_ATTRIBUTE = "designTagType";

        // TaggedFieldInstance attributes
        public const System.String TaggedFieldInstance_ENTITY = "TaggedFieldInstance";
        /// <summary>
        /// taggedFieldValue starts with tag.
        /// </summary>
        public const System.String taggedFieldValue_ATTRIBUTE = "taggedFieldValue";

        // TextBundle attributes
        public const System.String TextBundle_ENTITY = "TextBundle";
        /// <summary>
        /// font is a leading substring of fontHeight and fontName.
        /// </summary>
        public const System.String font_ATTRIBUTE = "font";

        //TextNote attributes
        public const System.String TextNote_ENTITY = "TextNote";
        /// <summary>
        /// lines is the plural of the Line_ENTITY value "line".
        /// </summary>
        public const System.String lines_ATTRIBUTE = "lines";
        /// <summary>
        /// verticalAlignment is separate from vertAlignment.
        /// </summary>
        public const System.String verticalAlignment_ATTRIBUTE = "verticalAlignment";

        //Tolerance attributes
        public const System.String Tolerance_ENTITY = "Tolerance";
        /// <summary>
        /// toleranceUpper and toleranceLower start with tolerance.
        /// </summary>
        public const System.String toleranceUpper_ATTRIBUTE = "toleranceUpper";
        public const System.String toleranceLower_ATTRIBUTE = "toleranceLower";
        /// <summary>
        /// toleranceType starts with tolerance.
        /// </summary>
        public const System.String toleranceType_ATTRIBUTE = "toleranceType";

        //WeldAnnotation attributes
        public const System.String WeldAnnotation_ENTITY = "WeldAnnotation";
        /// <summary>
        /// The weld index keys pair Near and Far with finish, weld and contour, plus spacerIndex.
        /// </summary>
        public const System.String finishNearIndex_ATTRIBUTE = "finishNearIndex";
        public const System.String finishFarIndex_ATTRIBUTE = "finishFarIndex";
        public const System.String weldNearIndex_ATTRIBUTE = "weldNearIndex";
        public const System.String weldFarIndex_ATTRIBUTE = "weldFarIndex";
        public const System.String contourNearIndex_ATTRIBUTE = "contourNearIndex";
        public const System.String contourFarIndex_ATTRIBUTE = "contourFarIndex";
        public const System.String spacerIndex_ATTRIBUTE = "spacerIndex";
        /// <summary>
        /// finishNear and finishFar are leading substrings of finishNearIndex and finishFarIndex.
        /// </summary>
        public const System.String finishNear_ATTRIBUTE = "finishNear";
        public const System.String finishFar_ATTRIBUTE = "finishFar";
        /// <summary>
        /// grooveNear and grooveFar end in Near and Far.
        /// </summary>
        public const System.String grooveNear_ATTRIBUTE = "grooveNear";
        public const System.String grooveFar_ATTRIBUTE = "grooveFar";
        /// <summary>
        /// rootOpeningNear and rootOpeningFar start with rootOpening.
        /// </summary>
        public const System.String rootOpeningNear_ATTRIBUTE = "rootOpeningNear";
        public const System.String rootOpeningFar_ATTRIBUTE = "rootOpeningFar";
        /// <summary>
        /// The four weldLeft and weldRight keys combine a side with Near or Far.
        /// </summary>
        public const System.String weldLeftNear_ATTRIBUTE = "weldLeftNear";
        public const System.String weldLeftFar_ATTRIBUTE = "weldLeftFar";
        public const System.String weldRightNear_ATTRIBUTE = "weldRightNear";
        public const System.String weldRightFar_ATTRIBUTE = "weldRightFar";
        /// <summary>
        /// process is a WeldAnnotation key.
        /// </summary>
        public const System.String process_ATTRIBUTE = "process";
        /// <summary>
        /// isAllAround, isField, isDisplayPointingDown, isStagger and isClosest are WeldAnnotation
        /// keys.
        /// </summary>
        public const System.String isAllAround_ATTRIBUTE = "isAllAround";
        public const System.String isField_ATTRIBUTE = "isField";
        public const System.String isDisplayPointingDown_ATTRIBUTE = "isDisplayPointingDown";
        public const System.String isStagger_ATTRIBUTE = "isStagger";
        public const System.String isClosest_ATTRIBUTE = "isClosest";
        /// <summary>
        /// contourNear and contourFar are leading substrings of contourNearIndex and
        /// contourFarIndex.
        /// </summary>
        public const System.String contourNear_ATTRIBUTE = "contourNear";
        public const System.String contourFar_ATTRIBUTE = "contourFar";
        /// <summary>
        /// weldNear and weldFar are leading substrings of weldNearIndex and weldFarIndex.
        /// </summary>
        public const System.String weldNear_ATTRIBUTE = "weldNear";
        public const System.String weldFar_ATTRIBUTE = "weldFar";
        /// <summary>
        /// spacer is a leading substring of spacerIndex.
        /// </summary>
        public const System.String spacer_ATTRIBUTE = "spacer";

        // Add Hole Annotation Attributes for Hole Info Provider
        public const System.String HoleAnnotation_ENTITY = "HoleAnnotation";
        /// <summary>
        /// holeInfoProviderID writes ID in capitals.
        /// </summary>
        public const System.String holeInfoProviderID_ATTRIBUTE = "holeInfoProviderID";
        /// <summary>
        /// nodeID writes ID in capitals.
        /// </summary>
        public const System.String nodeID_ATTRIBUTE = "nodeID";

        // add Thread Callout Attributes
        public const System.String designMemberGUID_ATTRIBUTE = "designMemberGuid";
        /// <summary>
        /// customStrings is separate from customText.
        /// </summary>
        public const System.String customStrings_ATTRIBUTE = "customStrings";
        /// <summary>
        /// calloutStructure starts with callout.
        /// </summary>
        public const System.String calloutStructure_ATTRIBUTE = "calloutStructure";
        /// <summary>
        /// origToFlatTransform ends in Transform.
        /// </summary>
        public const System.String origToFlatTransform_ATTRIBUTE = "origToFlatTransform";
        /// <summary>
        /// richTextString ends in TextString.
        /// </summary>
        public const System.String richTextString_ATTRIBUTE = "richTextString";

        // Add External Thread Callout attributes
        public const System.String ExternalThreadCallout_ENTITY = "ExternalThreadCallout";
        /// <summary>
        /// majorFaceIndex and chamferFaceIndex end in FaceIndex.
        /// </summary>
        public const System.String majorFaceIndex_ATTRIBUTE = "majorFaceIndex";
        /// <summary>
        /// majorEdgeIndex and chamferEdgeIndex end in EdgeIndex.
        /// </summary>
        public const System.String majorEdgeIndex_ATTRIBUTE = "majorEdgeIndex";
        public const System.String chamferFaceIndex_ATTRIBUTE = "chamferFaceIndex";
        public const System.String chamferEdgeIndex_ATTRIBUTE = "chamferEdgeIndex";
        /// <summary>
        /// designMemberGuid_ATTRIBUTE holds "designMemberGuid", the same string as
        /// designMemberGUID_ATTRIBUTE above, though the two identifiers differ in case.
        /// </summary>
        public const System.String designMemberGuid_ATTRIBUTE = "designMemberGuid";
        /// <summary>
        /// memberTransform starts with member.
        /// </summary>
        public const System.String memberTransform_ATTRIBUTE = "memberTransform";
        /// <summary>
        /// isDefaultPosition is an ExternalThreadCallout key.
        /// </summary>
        public const System.String isDefaultPosition_ATTRIBUTE = "isDefaultPosition";
        /// <summary>
        /// threadCalloutString starts with thread.
        /// </summary>
        public const System.String threadCalloutString_ATTRIBUTE = "threadCalloutString";


        //AngleUV attributes
        public const System.String AngleUV_ENTITY = "AngleUV";
        /// <summary>
        /// radians is separate from AP203_RADIANS ("RADIANS"), which is in capitals.
        /// </summary>
        public const System.String radians_ATTRIBUTE = "radians";

        //AxisUV attributes
        public const System.String AxisUV_ENTITY = "AxisUV";

        //AxisXYZ attributes
        public const System.String AxisXYZ_ENTITY = "AxisXYZ";

        //AxisDirectionProducer attributes
        public const System.String AxisDirectionProducer_ENTITY = "AxisDirectionProducer";
        /// <summary>
        /// axisMember starts with axis.
        /// </summary>
        public const System.String axisMember_ATTRIBUTE = "axisMember";
        /// <summary>
        /// designAxis differs from DesignAxis_ENTITY only in the case of the first letter.
        /// </summary>
        public const System.String designAxis_ATTRIBUTE = "designAxis";

        //CircleUV attributes
        public const System.String CircleUV_ENTITY = "CircleUV";
        /// <summary>
        /// Circle_ENTITY holds lower-case "circle", the same string as circle_ATTRIBUTE.
        /// </summary>
        public const System.String Circle_ENTITY = "circle";

        //CircularArcUV attributes
        public const System.String CircularArcUV_ENTITY = "CircularArcUV";
        /// <summary>
        /// rightHandRule is a CircularArcUV key.
        /// </summary>
        public const System.String rightHandRule_ATTRIBUTE = "rightHandRule";

        //CircularFigureUV attributes
        public const System.String CircularFigureUV_ENTITY = "CircularFigureUV";

        //CompositeFigureUV attributes
        public const System.String CompositeFigureUV_ENTITY = "CompositeFigureUV";

        //TextPrimitive attributes
        public const System.String TextPrimitive_ENTITY = "TextPrimitive";

        /// <summary>
        /// textFigure starts with text.
        /// </summary>
        public const System.String textFigure_ATTRIBUTE = "textFigure";
        /// <summary>
        /// textAngleParam starts with textAngle.
        /// </summary>
        public const System.String textAngleParam_ATTRIBUTE = "textAngleParam";
        /// <summary>
        /// lineSpacingParam starts with lineSpacing.
        /// </summary>
        public const System.String lineSpacingParam_ATTRIBUTE = "lineSpacingParam";
        /// <summary>
        /// charHeightParam is separate from characterHeight.
        /// </summary>
        public const System.String charHeightParam_ATTRIBUTE = "charHeightParam";

        //TextFigureUV attributes
        public const System.String TextFigureUV_ENTITY = "TextFigureUV";
        /// <summary>
        /// figureText and figureTextBundle start with figureText.
        /// </summary>
        public const System.String figureText_ATTRIBUTE = "figureText";
        public const System.String figureTextBundle_ATTRIBUTE = "figureTextBundle";
        /// <summary>
        /// uninstalledFontName and uninstalledFontEmHeight start with uninstalledFont.
        /// </summary>
        public const System.String uninstalledFontName_ATTRIBUTE = "uninstalledFontName";
        /// <summary>
        /// lineSpacing is a leading substring of lineSpacingParam.
        /// </summary>
        public const System.String lineSpacing_ATTRIBUTE = "lineSpacing";
        /// <summary>
        /// characterHeight is separate from charHeightParam.
        /// </summary>
        public const System.String characterHeight_ATTRIBUTE = "characterHeight";
        /// <summary>
        /// figureControlingDimension holds the value as written.
        /// </summary>
        public const System.String figureControlingDimension_ATTRIBUTE = "figureControlingDimension";
        /// <summary>
        /// figureTransform starts with figure.
        /// </summary>
        public const System.String figureTransform_ATTRIBUTE = "figureTransform";
        /// <summary>
        /// The five Aggregate keys end in Aggregate.
        /// </summary>
        public const System.String glyphFiguresAggregate_ATTRIBUTE = "glyphFiguresAggregate";
        public const System.String charStringKeysAggregate_ATTRIBUTE = "charStringKeysAggregate";
        public const System.String useCountsAggregate_ATTRIBUTE = "useCountsAggregate";
        public const System.String lineStringsAggregate_ATTRIBUTE = "lineStringsAggregate";
        public const System.String charOffsetsAggregate_ATTRIBUTE = "charOffsetsAggregate";
        public const System.String uninstalledFontEmHeight_ATTRIBUTE = "uninstalledFontEmHeight";

        //CenterLineUV attributes
        public const System.String CenterLineUV_ENTITY = "CenterLineUV";

        /// <summary>
        /// centerLineBundle starts with center.
        /// </summary>
        public const System.String centerLineBundle_ATTRIBUTE = "centerLineBundle";
        /// <summary>
        /// paperScale ends in Scale.
        /// </summary>
        public const System.String paperScale_ATTRIBUTE = "paperScale";
        /// <summary>
        /// locator is a CenterLineUV key.
        /// </summary>
        public const System.String locator_ATTRIBUTE = "locator";

        //CenterMarkUV attributes
        public const System.String CenterMarkUV_ENTITY = "CenterMarkUV";

        //BendCenterFigureUV attributes
        public const System.String BendCenterFigureUV_ENTITY = "BendCenterFigureUV";

        //EllipseUV attributes
        public const System.String EllipseUV_ENTITY = "EllipseUV";
        /// <summary>
        /// Ellipse_ENTITY holds lower-case "ellipse", the same string as ellipse_ATTRIBUTE.
        /// </summary>
        public const System.String Ellipse_ENTITY = "ellipse";
        /// <summary>
        /// semi_axis_1 and semi_axis_2 use underscores.
        /// </summary>
        public const System.String semi_axis_1_ATTRIBUTE = "semi_axis_1";
        public const System.String semi_axis_2_ATTRIBUTE = "semi_axis_2";

        //EllipticalArcUV attributes
        public const System.String EllipticalArcUV_ENTITY = "EllipticalArcUV";

        //EllipticalFigureUV attributes
        public const System.String EllipticalFigureUV_ENTITY = "EllipticalFigureUV";

        //FigureProxy attributes
        public const System.String majorRadiusHolder_ATTRIBUTE = "majorRadiusHolder";
        /// <summary>
        /// majorRadiusHolder and minorRadiusHolder end in RadiusHolder.
        /// </summary>
        public const System.String minorRadiusHolder_ATTRIBUTE = "minorRadiusHolder";

        //BSplineCurveXYZ attributes
        public const System.String BSplineCurveXYZ_ENTITY = "BSplineCurveFigureXYZ";

        //ExtentUV attributes
        public const System.String ExtentUV_ENTITY = "ExtentUV";
        /// <summary>
        /// ExtentXYZ_ENTITY pairs with ExtentUV_ENTITY.
        /// </summary>
        public const System.String ExtentXYZ_ENTITY = "ExtentXYZ";
        /// <summary>
        /// lower and upper are leading substrings of lowerCorner and upperCorner.
        /// </summary>
        public const System.String lower_ATTRIBUTE = "lower";
        public const System.String upper_ATTRIBUTE = "upper";

        //FigureUV attributes
        public const System.String FigureUV_ENTITY = "FigureUV";

        //FigureXYZ attributes
        public const System.String FigureXYZ_ENTITY = "FigureXYZ";

        //LineUV attributes
        public const System.String LineUV_ENTITY = "LineUV";
        /// <summary>
        /// Line_ENTITY holds lower-case "line".
        /// </summary>
        public const System.String Line_ENTITY = "line";

        /// <summary>
        /// pnt and dir are the LineUV keys.
        /// </summary>
        public const System.String pnt_ATTRIBUTE = "pnt";
        public const System.String dir_ATTRIBUTE = "dir";

        //NodeUV attributes
        public const System.String NodeUV_ENTITY = "NodeUV";
        /// <summary>
        /// nodeHolder starts with node.
        /// </summary>
        public const System.String nodeHolder_ATTRIBUTE = "nodeHolder";

        //OwnedAngleHolderUV attributes
        public const System.String OwnedAngleHolderUV_ENTITY = "OwnedAngleHolderUV";

        //OwnedAxisHolderUV attributes
        public const System.String OwnedAxisHolderUV_ENTITY = "OwnedAxisHolderUV";

        //OwnedAxisUV attributes
        public const System.String OwnedAxisUV_ENTITY = "OwnedAxisUV";
        /// <summary>
        /// isPerpendicular is an OwnedAxisUV key.
        /// </summary>
        public const System.String isPerpendicular_ATTRIBUTE = "isPerpendicular";

        //OwnedDoubleValueHolder attributes
        public const System.String OwnedDoubleValueHolder_ENTITY = "OwnedDoubleValueHolder";
        /// <summary>
        /// doubleValue ends in Value.
        /// </summary>
        public const System.String doubleValue_ATTRIBUTE = "doubleValue";

        //OwnedPointHolderUV attributes
        public const System.String OwnedPointHolderUV_ENTITY = "OwnedPointHolderUV";

        //OwnedValue attributes
        public const System.String OwnedValue_ENTITY = "OwnedValue";

        //PathXYZ attributes 
        public const System.String PathXYZ_ENTITY = "PathXYZ"; 

        //PlaneXYZ attributes
        public const System.String PlaneXYZ_ENTITY = "PlaneXYZ";
        /// <summary>
        /// normal is a leading substring of normalPrimitives and normalOffset.
        /// </summary>
        public const System.String normal_ATTRIBUTE = "normal";
        /// <summary>
        /// uVector starts with a small u.
        /// </summary>
        public const System.String uVector_ATTRIBUTE = "uVector";

        //PointHolderXYZ attributes
        public const System.String PointHolderXYZ_ENTITY = "PointHolderXYZ";

        //VectorHolderXYZ attributes
        public const System.String VectorHolderXYZ_ENTITY = "VectorHolderXYZ";
        /// <summary>
        /// vectorHolder_ATTRIBUTE holds "VectorHolder", which starts with a capital V.
        /// </summary>
        public const System.String vectorHolder_ATTRIBUTE = "VectorHolder";

        //PointUV attributes
        public const System.String PointUV_ENTITY = "PointUV";
        /// <summary>
        /// u and v are single-letter keys.
        /// </summary>
        public const System.String u_ATTRIBUTE = "u";
        public const System.String v_ATTRIBUTE = "v";

        //PointXYZ attributes
        public const System.String PointXYZ_ENTITY = "PointXYZ";
        /// <summary>
        /// x, y and z are single-letter keys.
        /// </summary>
        public const System.String x_ATTRIBUTE = "x";
        public const System.String y_ATTRIBUTE = "y";
        public const System.String z_ATTRIBUTE = "z";

        //PolyLineUV attributes
        public const System.String PolyLineUV_ENTITY = "PolyLineUV";
        /// <summary>
        /// PolyLine_ENTITY holds lower-case "polyline".
        /// </summary>
        public const System.String PolyLine_ENTITY = "polyline";

        //PolyPointUV attributes
        public const System.String PolyPointUV_ENTITY = "PolyPointUV";
        /// <summary>
        /// points is a leading substring of none of the other keys, but polyPoints ends in Points.
        /// </summary>
        public const System.String points_ATTRIBUTE = "points";
        /// <summary>
        /// PolyPointXYZ_ENTITY pairs with PolyPointUV_ENTITY.
        /// </summary>
        public const System.String PolyPointXYZ_ENTITY = "PolyPointXYZ";
        /// <summary>
        /// polyPoints starts with poly.
        /// </summary>
        public const System.String polyPoints_ATTRIBUTE = "polyPoints";

        //RayFacePointProducer attributes
        public const System.String RayFacePointProducer_ENTITY = "RayFacePointProducer";
        /// <summary>
        /// ray is a RayFacePointProducer key.
        /// </summary>
        public const System.String ray_ATTRIBUTE = "ray";

        //AtProjectedEdgeParameterPointHolderXYZ attributes
        public const System.String AtProjectedEdgeParameterPointHolderXYZ_ENTITY = "AtProjectedEdgeParameterPointHolderXYZ";
        /// <summary>
        /// projectedEdgeProxy starts with projectedEdge.
        /// </summary>
        public const System.String projectedEdgeProxy_ATTRIBUTE = "projectedEdgeProxy";
        /// <summary>
        /// edgeParameter starts with edge.
        /// </summary>
        public const System.String edgeParameter_ATTRIBUTE = "edgeParameter";

        //EdgePlaneProducer attributes
        public const System.String EdgePlaneProducer_ENTITY = "EdgePlaneProducer";

        //RayXYZ attributes
        public const System.String RayXYZ_ENTITY = "RayXYZ";
        /// <summary>
        /// startPoint and endPoint end in Point.
        /// </summary>
        public const System.String startPoint_ATTRIBUTE = "startPoint";
        public const System.String endPoint_ATTRIBUTE = "endPoint";

        //RectangleUV attributes
        public const System.String RectangleUV_ENTITY = "RectangleUV";
        /// <summary>
        /// angleHolder, heightHolder and widthHolder end in Holder.
        /// </summary>
        public const System.String angleHolder_ATTRIBUTE = "angleHolder";
        public const System.String heightHolder_ATTRIBUTE = "heightHolder";
        public const System.String widthHolder_ATTRIBUTE = "widthHolder";

        //SketchNodePointProducer attributes
        public const System.String SketchNodePointProducer_ENTITY = "SketchNodePointProducer";
        /// <summary>
        /// node is a leading substring of nodeHolder and nodeID.
        /// </summary>
        public const System.String node_ATTRIBUTE = "node";

        //SketchCentroidProducerXYZ attributes
        public const System.String SketchCentroidProducerXYZ_ENTITY = "SketchCentroidProducer";

        //PlaneNormalProducer atributes
        public const System.String PlaneNormalProducer_ENTITY = "PlaneNormalProducer";

        //SketchNormalProducer atributes
        public const System.String SketchNormalProducer_ENTITY = "SketchNormalProducer";

        //SketchLineAxisProducer attributes
        public const System.String SketchLineAxisProducer_ENTITY = "SketchLineAxisProducer";

        //BlockPatternPrimitive attributes
        public const System.String pattern_ATTRIBUTE = "pattern";

        //Standard2DShapePattern attributes
        public const System.String blockPatternStandard2DShapePattern_ATTRIBUTE = "Standard2DShapePattern";
        /// <summary>
        /// principalShape is a Standard2DShapePattern key.
        /// </summary>
        public const System.String principalShape_ATTRIBUTE = "principalShape";
        /// <summary>
        /// patternAngle starts with pattern.
        /// </summary>
        public const System.String patternAngle_ATTRIBUTE = "patternAngle";

        //SingleShapePattern attributes
        public const System.String shapeCount_ATTRIBUTE = "shapeCount";
        /// <summary>
        /// patternPoint starts with pattern.
        /// </summary>
        public const System.String patternPoint_ATTRIBUTE = "patternPoint";
        /// <summary>
        /// blockPatternSingleShapePattern_ATTRIBUTE holds "singleShapePattern".
        /// </summary>
        public const System.String blockPatternSingleShapePattern_ATTRIBUTE = "singleShapePattern";

        //LineShapePattern attributes
        public const System.String blockPatternLineShapePattern_ATTRIBUTE = "lineShapePattern";

        //ArcShapePattern attributes
        public const System.String blockPatternArcShapePattern_ATTRIBUTE = "arcShapePattern";
        /// <summary>
        /// pitchAngle starts with pitch.
        /// </summary>
        public const System.String pitchAngle_ATTRIBUTE = "pitchAngle";
        /// <summary>
        /// applyAngleVector is an ArcShapePattern key.
        /// </summary>
        public const System.String applyAngleVector_ATTRIBUTE = "applyAngleVector";

        //CircleShapePattern attributes
        public const System.String blockPatternCircleShapePattern_ATTRIBUTE = "circleShapePattern";

        //GridXShapePattern attributes
        public const System.String blockPatternGridXShapePattern_ATTRIBUTE = "gridXShapePattern";
        /// <summary>
        /// pitchX and pitchY add an axis letter to pitch.
        /// </summary>
        public const System.String pitchX_ATTRIBUTE = "pitchX";
        public const System.String pitchY_ATTRIBUTE = "pitchY";
        /// <summary>
        /// shapeCountX and shapeCountY add an axis letter to shapeCount.
        /// </summary>
        public const System.String shapeCountX_ATTRIBUTE = "shapeCountX";
        public const System.String shapeCountY_ATTRIBUTE = "shapeCountY";

        //GridYShapePattern attributes
        public const System.String blockPatternGridYShapePattern_ATTRIBUTE = "gridYShapePattern";

        //Standard2DShape attributes
        public const System.String blockPatternStandard2DShape_ATTRIBUTE = "Standard2DShape";
        /// <summary>
        /// offsetType starts with offset.
        /// </summary>
        public const System.String offsetType_ATTRIBUTE = "offsetType";
        /// <summary>
        /// shapeOrigin and shapeAngle start with shape.
        /// </summary>
        public const System.String shapeOrigin_ATTRIBUTE = "shapeOrigin";
        public const System.String shapeAngle_ATTRIBUTE = "shapeAngle";

        //RoundShape attributes
        public const System.String blockPatternRoundShape_ATTRIBUTE = "RoundShape";

        //SquareShape attributes
        public const System.String blockPatternSquareShape_ATTRIBUTE = "SquareShape";
        /// <summary>
        /// side is a SquareShape key.
        /// </summary>
        public const System.String side_ATTRIBUTE = "side";

        //RectangleShape attributes
        public const System.String blockPatternRectangleShape_ATTRIBUTE = "RectangleShape";
        /// <summary>
        /// shapelength and shapewidth are written entirely in small letters.
        /// </summary>
        public const System.String shapelength_ATTRIBUTE = "shapelength";
        public const System.String shapewidth_ATTRIBUTE = "shapewidth";

        //RectangleWithRCornerShape attributes
        public const System.String blockPatternRectangleWithRCornerShape_ATTRIBUTE = "RectangleWithRCornerShape";

        //ObRoundShape attribute
        public const System.String blockPatternObRoundShape_ATTRIBUTE = "ObRoundShape";

        //SingleDShape attributes
        public const System.String blockPatternSingleDShape_ATTRIBUTE = "SingleDShape";

        //DoubleDShape attribute
        public const System.String blockPatternDoubleDShape_ATTRIBUTE = "DoubleDShape";

        //BlockPrimitive attributes
        public const System.String blockPatternPrimitive_ATTRIBUTE = "blockPatternPrimitive";
        /// <summary>
        /// blockPrimitive differs from BlockPrimitive_ENTITY only in the case of the first letter.
        /// </summary>
        public const System.String blockPrimitive_ATTRIBUTE = "blockPrimitive";

        //SplineUV attributes
        public const System.String SplineUV_ENTITY = "SplineUV";
        /// <summary>
        /// meshPoints ends in Points.
        /// </summary>
        public const System.String meshPoints_ATTRIBUTE = "meshPoints";

        // BSplineCurveXYZ attributes
        public const System.String SplineXYZ_ENTITY = "SplineXYZ";

        //TransformXYZ attributes
        public const System.String TransformXYZ_ENTITY = "TransformXYZ";

        //NodeXYZ attributes
        public const System.String NodeXYZ_ENTITY = "NodeXYZ";

        //LineXYZ atributes
        public const System.String LineXYZ_ENTITY = "LineXYZ";

        //CompositeFigureXYZ attributes
        public const System.String CompositeFigureXYZ_ENTITY = "CompositeFigureXYZ";

        //PlanarFigureXYZ attributes
        public const System.String PlanarFigureXYZ_ENTITY = "PlanarFigureXYZ";
        /// <summary>
        /// basePlane ends in Plane.
        /// </summary>
        public const System.String basePlane_ATTRIBUTE = "basePlane";

        //PlaneFigureXYZ attributes
        public const System.String PlaneFigureXYZ_ENTITY = "PlaneFigureXYZ";

        //CircularFigureXYZ attributes
        public const System.String CircularFigureXYZ_ENTITY = "CircularFigureXYZ";

        //CircularArcXYZ attributes
        public const System.String CircularArcXYZ_ENTITY = "CircularArcXYZ";

        //EllipticalFigureXYZ attributes
        public const System.String EllipticalFigureXYZ_ENTITY = "EllipticalFigureXYZ";

        //EllipticArcXYZ attributes
        public const System.String EllipticalArcXYZ_ENTITY = "EllipticalArcXYZ";

        //CircleUV attributes
        public const System.String CircleXYZ_ENTITY = "CircleXYZ";

        //EllipseXYZ attributes
        public const System.String EllipseXYZ_ENTITY = "EllipseXYZ";

        //TopologyDirectionProducer attributes
        public const System.String TopologyDirectionProducer_ENTITY = "TopologyDirectionProducer";
        /// <summary>
        /// topologyProxy and topologyMember start with topology.
        /// </summary>
        public const System.String topologyProxy_ATTRIBUTE = "topologyProxy";
        public const System.String topologyMember_ATTRIBUTE = "topologyMember";

        //TransformXYZ attributes
        public const System.String m00_ATTRIBUTE = "m00";
        /// <summary>
        /// The transform keys name twelve cells, rows 0 to 3 and columns 0 to 2, with no column 3.
        /// For example, the key for row 2, column 1 is "m21".
        /// </summary>
        public const System.String m01_ATTRIBUTE = "m01";
        public const System.String m02_ATTRIBUTE = "m02";
        public const System.String m10_ATTRIBUTE = "m10";
        public const System.String m11_ATTRIBUTE = "m11";
        public const System.String m12_ATTRIBUTE = "m12";
        public const System.String m20_ATTRIBUTE = "m20";
        public const System.String m21_ATTRIBUTE = "m21";
        public const System.String m22_ATTRIBUTE = "m22";
        public const System.String m30_ATTRIBUTE = "m30";
        public const System.String m31_ATTRIBUTE = "m31";
        public const System.String m32_ATTRIBUTE = "m32";

        //VectorUV attributes
        public const System.String VectorUV_ENTITY = "VectorUV";

        //VectorXYZ attributes
        public const System.String VectorXYZ_ENTITY = "VectorXYZ";

        //AxisValuePair atributes
        public const System.String AxisValuePair_ENTITY = "AxisValuePair";
        /// <summary>
        /// axisValue starts with axis.
        /// </summary>
        public const System.String axisValue_ATTRIBUTE = "axisValue";

        //BooleanValuePair attributes
        public const System.String BooleanValuePair_ENTITY = "BooleanValuePair";
        /// <summary>
        /// booleanValue is the BooleanValuePair key.
        /// </summary>
        public const System.String booleanValue_ATTRIBUTE = "booleanValue";

        // CustomOrientation attributes
        public const System.String CustomOrientation_ENTITY = "CustomOrientation";
        /// <summary>
        /// CustomOrientationPair_ENTITY pairs with CustomOrientationPair_Type.
        /// </summary>
        public const System.String CustomOrientationPair_ENTITY = "CustomOrientationPair";
        /// <summary>
        /// customOrientations is the plural of CustomOrientation with a small first letter.
        /// </summary>
        public const System.String customOrientations_ATTRIBUTE = "customOrientations";

        //ErrorState attributes
        public const System.String ErrorState_ENTITY = "ErrorState";
        /// <summary>
        /// id_ATTRIBUTE, DesignConfiguration_id_ATTRIBUTE and AP203_ID all hold "id".
        /// </summary>
        public const System.String id_ATTRIBUTE = "id";
        /// <summary>
        /// isHelper is an ErrorState key.
        /// </summary>
        public const System.String isHelper_ATTRIBUTE = "isHelper";
        /// <summary>
        /// message is an ErrorState key.
        /// </summary>
        public const System.String message_ATTRIBUTE = "message";
        /// <summary>
        /// helpUrl is an ErrorState key.
        /// </summary>
        public const System.String helpUrl_ATTRIBUTE = "helpUrl";

        //IntegerValuePair attributes
        public const System.String IntegerValuePair_ENTITY = "IntegerValuePair";
        /// <summary>
        /// integerValue is the IntegerValuePair key.
        /// </summary>
        public const System.String integerValue_ATTRIBUTE = "integerValue";

        //LinePattern attributes
        public const System.String LinePattern_ENTITY = "LinePattern";
        /// <summary>
        /// lengthSegments is a LinePattern key.
        /// </summary>
        public const System.String lengthSegments_ATTRIBUTE = "lengthSegments";

        //LineStyle attributes
        public const System.String LineStyle_ENTITY = "LineStyle";

        //EntityLayer attributes
        public const System.String EntityLayer_ENTITY = "EntityLayer";
        /// <summary>
        /// lineScale starts with line.
        /// </summary>
        public const System.String lineScale_ATTRIBUTE = "lineScale";
        /// <summary>
        /// isDeletable is separate from deletable.
        /// </summary>
        public const System.String isDeletable_ATTRIBUTE = "isDeletable";
        /// <summary>
        /// weight is separate from hatchingWeight.
        /// </summary>
        public const System.String weight_ATTRIBUTE = "weight";

        //EntityLayerManager attributes
        public const System.String EntityLayerManager_ENTITY = "EntityLayerManager";
        /// <summary>
        /// currentEntityLayerId and currentDimensionEntityLayerId end in EntityLayerId.
        /// </summary>
        public const System.String currentEntityLayerId_ATTRIBUTE = "currentEntityLayerId";
        public const System.String currentDimensionEntityLayerId_ATTRIBUTE = "currentDimensionEntityLayerId";
        /// <summary>
        /// entityLayers is the plural of EntityLayer with a small first letter.
        /// </summary>
        public const System.String entityLayers_ATTRIBUTE = "entityLayers";

        //LineStyleManager attributes
        public const System.String LineStyleManager_ENTITY = "LineStyleManager";
        /// <summary>
        /// currentLineStyleId ends in LineStyleId.
        /// </summary>
        public const System.String currentLineStyleId_ATTRIBUTE = "currentLineStyleId";
        /// <summary>
        /// lineStyles is the plural of LineStyle with a small first letter.
        /// </summary>
        public const System.String lineStyles_ATTRIBUTE = "lineStyles";

        //MeasurementFormatPair attributes
        public const System.String MeasurementFormatPair_ENTITY = "MeasurementFormatPair";
        /// <summary>
        /// measurementFormatValue starts with measurementFormat.
        /// </summary>
        public const System.String measurementFormatValue_ATTRIBUTE = "measurementFormatValue";

        //MeasurementLineFormatPair attributes
        public const System.String MeasurementLineFormatPair_ENTITY = "MeasurementLineFormatPair";
        /// <summary>
        /// measurementLineFormatValue starts with measurementLineFormat.
        /// </summary>
        public const System.String measurementLineFormatValue_ATTRIBUTE = "measurementLineFormatValue";

        //FontDescriptionPair attributes
        public const System.String FontDescriptionPair_ENTITY = "FontDescriptionPair";
        /// <summary>
        /// fontDescriptionValue is the FontDescriptionPair key.
        /// </summary>
        public const System.String fontDescriptionValue_ATTRIBUTE = "fontDescriptionValue";

        // OrientationPair attributes
        public const System.String OrientationPair_ENTITY = "OrientationPair";
        /// <summary>
        /// orientationsValue is written in the plural.
        /// </summary>
        public const System.String orientationsValue_ATTRIBUTE = "orientationsValue";

        //OrientationCollection attributes
        public const System.String OrientationCollection_ENTITY = "OrientationCollection";
        /// <summary>
        /// extent is an OrientationCollection key.
        /// </summary>
        public const System.String extent_ATTRIBUTE = "extent";

        // PointValuePair attributes
        public const System.String PointValuePair_ENTITY = "PointValuePair";
        /// <summary>
        /// pointValue is the PointValuePair key.
        /// </summary>
        public const System.String pointValue_ATTRIBUTE = "pointValue";

        //Profile attributes
        public const System.String Profile_ENTITY = "Profile";
        /// <summary>
        /// mapping is a Profile key.
        /// </summary>
        public const System.String mapping_ATTRIBUTE = "mapping";

        //RealValuePair attributes
        public const System.String RealValuePair_ENTITY = "RealValuePair";
        /// <summary>
        /// realValue is a leading substring of realValues.
        /// </summary>
        public const System.String realValue_ATTRIBUTE = "realValue";

        //RealValuesPair attributes
        public const System.String RealValuesPair_ENTITY = "RealValuesPair";
        /// <summary>
        /// realValues is the RealValuesPair key.
        /// </summary>
        public const System.String realValues_ATTRIBUTE = "realValues";

        //RepositoryVersionReference
        public const System.String RepositoryVersionReference_ENTITY = "RepositoryVersionReference";

        /// <summary>
        /// versionNumber starts with version.
        /// </summary>
        public const System.String versionNumber_ATTRIBUTE = "versionNumber";
        /// <summary>
        /// repositoryName and repositoryGuid start with repository.
        /// </summary>
        public const System.String repositoryName_ATTRIBUTE = "repositoryName";
        /// <summary>
        /// itemReference ends in Reference.
        /// </summary>
        public const System.String itemReference_ATTRIBUTE = "itemReference";
        /// <summary>
        /// guid_ATTRIBUTE holds "guid", the same string as configurationId_ATTRIBUTE and
        /// explodedViewId_ATTRIBUTE.
        /// </summary>
        public const System.String guid_ATTRIBUTE = "guid";
        /// <summary>
        /// repositoryGuid starts with repository.
        /// </summary>
        public const System.String repositoryGuid_ATTRIBUTE = "repositoryGuid";
        /// <summary>
        /// v3RepositoryName starts with v3.
        /// </summary>
        public const System.String v3RepositoryName_ATTRIBUTE = "v3RepositoryName";
        /// <summary>
        /// repositoryType starts with repository.
        /// </summary>
        public const System.String repositoryType_ATTRIBUTE = "repositoryType";
        /// <summary>
        /// itemType starts with item.
        /// </summary>
        public const System.String itemType_ATTRIBUTE = "itemType";
        /// <summary>
        /// originalReference ends in Reference.
        /// </summary>
        public const System.String originalReference_ATTRIBUTE = "originalReference";

        //SchemaVersion attributes
        public const System.String SchemaVersion_ENTITY = "SchemaVersion";
        /// <summary>
        /// version is a leading substring of versionNumber and versionString.
        /// </summary>
        public const System.String version_ATTRIBUTE = "version";
        /// <summary>
        /// roseVersion is a SchemaVersion key.
        /// </summary>
        public const System.String roseVersion_ATTRIBUTE = "roseVersion";

        //StringValuePair attributes
        public const System.String StringValuePair_ENTITY = "StringValuePair";
        /// <summary>
        /// stringValue is the StringValuePair key.
        /// </summary>
        public const System.String stringValue_ATTRIBUTE = "stringValue";

        ////TopologySignature attributes
        public const System.String TopologySignature_ENTITY = "TopologySignature";
        /// <summary>
        /// signature is the TopologySignature key.
        /// </summary>
        public const System.String signature_ATTRIBUTE = "signature";

        //TopologyTable atributes
        public const System.String TopologyTable_ENTITY = "TopologyTable";
        /// <summary>
        /// faces is a TopologyTable key.
        /// </summary>
        public const System.String faces_ATTRIBUTE = "faces";
        /// <summary>
        /// The identifier says table, but the value is "edges".
        /// </summary>
        public const System.String table_ATTRIBUTE = "edges";

        //PersistantTopologyAttribute attributes
        public const System.String PersistantTopologyAttribute_ENTITY = "PersistantTopologyAttribute";
        /// <summary>
        /// topologyAttribute starts with topology.
        /// </summary>
        public const System.String topologyAttribute_ATTRIBUTE = "topologyAttribute";

        //ProductVersion attributes
        public const System.String ProductVersion_ENTITY = "ProductVersion";
        /// <summary>
        /// versionString starts with version.
        /// </summary>
        public const System.String versionString_ATTRIBUTE = "versionString";
        public const System.String productVersionRC1 = "PRODUCTVERSION 0,0,5,85";

        //HatchPatternPair attributes
        public const System.String HatchPatternPair_ENTITY = "HatchPatternPair";
        /// <summary>
        /// hatchPatternValue starts with hatchPattern.
        /// </summary>
        public const System.String hatchPatternValue_ATTRIBUTE = "hatchPatternValue";
        /// <summary>
        /// The value joins the names of three STEP representation context entities with the word
        /// and.
        /// </summary>
        public const System.String REPRESENTATION_CONTEXT_STRING = "geometric_representation_context_and_global_uncertainty_assigned_context_and_global_unit_assigned_context";
        /// <summary>
        /// The manifold surface name is in small letters, while the geometrically bounded name just
        /// below is in capitals.
        /// </summary>
        public const System.String MANIFOLD_SURFACE_SHAPE_REPRESENTATION_ENTITY = "manifold_surface_shape_representation";
        /// <summary>
        /// This value is written entirely in capitals.
        /// </summary>
        public const System.String GEOMETRICALLY_BOUNDED_SURFACE_SHAPE_REPRESENTATION_ENTITY = "GEOMETRICALLY_BOUNDED_SURFACE_SHAPE_REPRESENTATION";

        //AlignedView attributes
        public const System.String AlignedView_ENTITY = "AlignedView";
        /// <summary>
        /// viewAlignment_ATTRIBUTE holds "alignment", the same string as alignment_ATTRIBUTE.
        /// </summary>
        public const System.String viewAlignment_ATTRIBUTE = "alignment";

        //AuxiliaryView attributes
        public const System.String AuxiliaryView_ENTITY = "AuxiliaryView";

        //DependentView attributes
        public const System.String DependentView_ENTITY = "DependentView";
        /// <summary>
        /// referenceView is a DependentView key.
        /// </summary>
        public const System.String referenceView_ATTRIBUTE = "referenceView";

        //DetailView attributes
        public const System.String DetailView_ENTITY = "DetailView";
        /// <summary>
        /// boundedFigure is a DetailView key.
        /// </summary>
        public const System.String boundedFigure_ATTRIBUTE = "boundedFigure";
        /// <summary>
        /// The identifier has a double underscore before ATTRIBUTE. The value follows the usual
        /// form.
        /// </summary>
        public const System.String detailViewAnnotation__ATTRIBUTE = "detailViewAnnotation";

        //DraftingComponent attributes
        public const System.String DraftingComponent_ENTITY = "DraftingComponent";

        //DrawingTable attributes
        public const System.String DrawingTable_ENTITY = "DrawingTable";
        /// <summary>
        /// tableCells is the plural of TableCell with a small first letter.
        /// </summary>
        public const System.String tableCells_ATTRIBUTE = "tableCells";
        /// <summary>
        /// headCell ends in Cell.
        /// </summary>
        public const System.String headCell_ATTRIBUTE = "headCell";
        /// <summary>
        /// position_ATTRIBUTE and AP203_POSITION both hold "position".
        /// </summary>
        public const System.String position_ATTRIBUTE = "position";
        /// <summary>
        /// borderType is a DrawingTable key.
        /// </summary>
        public const System.String borderType_ATTRIBUTE = "borderType";
        /// <summary>
        /// defaultRowHeight and defaultColumnWidth start with default.
        /// </summary>
        public const System.String defaultRowHeight_ATTRIBUTE = "defaultRowHeight";
        public const System.String defaultColumnWidth_ATTRIBUTE = "defaultColumnWidth";

        //GeneralTable attributes
        public const System.String GeneralTable_ENTITY = "GeneralTable";

        //TableCell attributes
        public const System.String TableCell_ENTITY = "TableCell";
        /// <summary>
        /// leftCell, rightCell, topCell and bottomCell end in Cell.
        /// </summary>
        public const System.String leftCell_ATTRIBUTE = "leftCell";
        public const System.String rightCell_ATTRIBUTE = "rightCell";
        public const System.String topCell_ATTRIBUTE = "topCell";
        public const System.String bottomCell_ATTRIBUTE = "bottomCell";
        /// <summary>
        /// mergedBorders is a TableCell key.
        /// </summary>
        public const System.String mergedBorders_ATTRIBUTE = "mergedBorders";
        /// <summary>
        /// content is a TableCell key.
        /// </summary>
        public const System.String content_ATTRIBUTE = "content";
        /// <summary>
        /// TableHeadCell, TableRowLabelCell, TableColumnLabelCell and TableDataCell start with
        /// Table.
        /// </summary>
        public const System.String TableHeadCell_ENTITY = "TableHeadCell";
        public const System.String TableRowLabelCell_ENTITY = "TableRowLabelCell";
        public const System.String TableColumnLabelCell_ENTITY = "TableColumnLabelCell";
        /// <summary>
        /// columnWidth starts with column.
        /// </summary>
        public const System.String columnWidth_ATTRIBUTE = "columnWidth";
        public const System.String TableDataCell_ENTITY = "TableDataCell";

        //TableCellContent attributes
        public const System.String TableCellContent_ENTITY = "TableCellContent";
        /// <summary>
        /// text is a leading substring of textAngle, textOffset and textPoint.
        /// </summary>
        public const System.String text_ATTRIBUTE = "text";
        /// <summary>
        /// vertAlignment is separate from verticalAlignment.
        /// </summary>
        public const System.String vertAlignment_ATTRIBUTE = "vertAlignment";

        //Drawing attributes
        public const System.String Drawing_ENTITY = "Drawing";
        /// <summary>
        /// sheets is a Drawing key.
        /// </summary>
        public const System.String sheets_ATTRIBUTE = "sheets";
        /// <summary>
        /// entityLayerManager differs from EntityLayerManager_ENTITY only in the case of the first
        /// letter.
        /// </summary>
        public const System.String entityLayerManager_ATTRIBUTE = "entityLayerManager";
        /// <summary>
        /// bomTableVersion starts with bomTable.
        /// </summary>
        public const System.String bomTableVersion_ATTRIBUTE = "bomTableVersion";
        /// <summary>
        /// dimensionPools is the plural of DimensionPool with a small first letter.
        /// </summary>
        public const System.String dimensionPools_ATTRIBUTE = "dimensionPools";

        //DrawingDimensionAdapter attributes
        public const System.String DrawingDimensionAdapter_ENTITY = "DrawingDimensionAdapter";
        /// <summary>
        /// isNew is a DrawingDimensionAdapter key.
        /// </summary>
        public const System.String isNew_ATTRIBUTE = "isNew";
        /// <summary>
        /// drawingView differs from DrawingView_ENTITY only in the case of the first letter.
        /// </summary>
        public const System.String drawingView_ATTRIBUTE = "drawingView";
        /// <summary>
        /// viewClippingFigure ends in ClippingFigure.
        /// </summary>
        public const System.String viewClippingFigure_ATTRIBUTE = "viewClippingFigure";

        //DimensionPool attributes
        public const System.String DimensionPool_ENTITY = "DimensionPool";
        /// <summary>
        /// drawingDimensionAdapters is the plural of DrawingDimensionAdapter with a small first
        /// letter.
        /// </summary>
        public const System.String drawingDimensionAdapters_ATTRIBUTE = "drawingDimensionAdapters";
        /// <summary>
        /// repositoryReference starts with repository.
        /// </summary>
        public const System.String repositoryReference_ATTRIBUTE = "repositoryReference";
        /// <summary>
        /// lineStyleManager differs from LineStyleManager_ENTITY only in the case of the first
        /// letter.
        /// </summary>
        public const System.String lineStyleManager_ATTRIBUTE = "lineStyleManager";

        //DrawingComponent attributes
        public const System.String DrawingComponent_ENTITY = "DrawingComponent";

        //DrawingSheet attributes
        public const System.String DrawingSheet_ENTITY = "DrawingSheet";
        /// <summary>
        /// drawingSheetTemplate and drawingSheetSize start with drawingSheet.
        /// </summary>
        public const System.String drawingSheetTemplate_ATTRIBUTE = "drawingSheetTemplate";
        /// <summary>
        /// views and tables are DrawingSheet keys.
        /// </summary>
        public const System.String views_ATTRIBUTE = "views";
        public const System.String tables_ATTRIBUTE = "tables";
        public const System.String drawingSheetSize_ATTRIBUTE = "drawingSheetSize";
        /// <summary>
        /// scaleNumerator and scaleENumerator differ only by an inner E.
        /// </summary>
        public const System.String scaleNumerator_ATTRIBUTE = "scaleNumerator";
        public const System.String scaleENumerator_ATTRIBUTE = "scaleENumerator";
        /// <summary>
        /// scaleDenominator starts with scale.
        /// </summary>
        public const System.String scaleDenominator_ATTRIBUTE = "scaleDenominator";
        /// <summary>
        /// templateInstanceId, templateInhabitants and templateReference start with template.
        /// </summary>
        public const System.String templateInstanceId_ATTRIBUTE = "templateInstanceId";
        public const System.String templateInhabitants_ATTRIBUTE = "templateInhabitants";
        public const System.String templateReference_ATTRIBUTE = "templateReference";
        /// <summary>
        /// blankSheetIndex and useBlankSheet contain BlankSheet.
        /// </summary>
        public const System.String blankSheetIndex_ATTRIBUTE = "blankSheetIndex";
        public const System.String useBlankSheet_ATTRIBUTE = "useBlankSheet";
        /// <summary>
        /// sheetDesignVersion is a leading substring of sheetDesignVersionConfigID.
        /// </summary>
        public const System.String sheetDesignVersion_ATTRIBUTE = "sheetDesignVersion";
        public const System.String sheetDesignVersionConfigID_ATTRIBUTE = "sheetDesignVersionConfigID";

        //DrawingView attributes
        public const System.String DrawingView_ENTITY = "DrawingView";
        /// <summary>
        /// The show keys of DrawingView start with show.
        /// </summary>
        public const System.String showHiddenLines_ATTRIBUTE = "showHiddenLines";
        public const System.String showAsFlatPattern_ATTRIBUTE = "showAsFlatPattern";
        public const System.String showCenterMarksAndLines_ATTRIBUTE = "showCenterMarksAndLines";
        public const System.String showTangentEdges_ATTRIBUTE = "showTangentEdges";
        public const System.String showWithPerspective_ATTRIBUTE = "showWithPerspective";
        public const System.String showViewTitle_ATTRIBUTE = "showViewTitle";
        /// <summary>
        /// showExploded is a leading substring of showExplodedViewAuxData.
        /// </summary>
        public const System.String showExploded_ATTRIBUTE = "showExploded";
        public const System.String showExplodedViewAuxData_ATTRIBUTE = "showExplodedViewAuxData";
        /// <summary>
        /// viewTitle starts with view.
        /// </summary>
        public const System.String viewTitle_ATTRIBUTE = "viewTitle";
        /// <summary>
        /// viewActiveConfigurationID and viewConfigurationName start with view.
        /// </summary>
        public const System.String viewActiveConfigurationID_ATTRIBUTE = "viewActiveConfigurationID";
        public const System.String viewConfigurationName_ATTRIBUTE = "viewConfigurationName";
        /// <summary>
        /// viewOrigin ends in Origin.
        /// </summary>
        public const System.String viewOrigin_ATTRIBUTE = "viewOrigin";
        /// <summary>
        /// dependentViews is the plural of DependentView with a small first letter.
        /// </summary>
        public const System.String dependentViews_ATTRIBUTE = "dependentViews";
        /// <summary>
        /// lowerCorner pairs in words with upperCorner.
        /// </summary>
        public const System.String lowerCorner_ATTRIBUTE = "lowerCorner";
        /// <summary>
        /// originalTextPoints starts with original.
        /// </summary>
        public const System.String originalTextPoints_ATTRIBUTE = "originalTextPoints";
        /// <summary>
        /// segmentPropertyAdapters and instancePropertyAdapters end in PropertyAdapters.
        /// </summary>
        public const System.String segmentPropertyAdapters_ATTRIBUTE = "segmentPropertyAdapters";
        /// <summary>
        /// hiddenMemberProxies starts with hiddenMember.
        /// </summary>
        public const System.String hiddenMemberProxies_ATTRIBUTE = "hiddenMemberProxies";
        public const System.String instancePropertyAdapters_ATTRIBUTE = "instancePropertyAdapters";
        /// <summary>
        /// viewBreakers starts with view.
        /// </summary>
        public const System.String viewBreakers_ATTRIBUTE = "viewBreakers";
        /// <summary>
        /// showScale starts with show.
        /// </summary>
        public const System.String showScale_ATTRIBUTE = "showScale";
        /// <summary>
        /// projectedEdges and projectedVertices start with projected.
        /// </summary>
        public const System.String projectedEdges_ATTRIBUTE = "projectedEdges";
        public const System.String projectedVertices_ATTRIBUTE = "projectedVertices";
        /// <summary>
        /// overrideDetailingOptions starts with override.
        /// </summary>
        public const System.String overrideDetailingOptions_ATTRIBUTE = "overrideDetailingOptions";
        /// <summary>
        /// overrideFlags starts with override.
        /// </summary>
        public const System.String overrideFlags_ATTRIBUTE = "overrideFlags";
        /// <summary>
        /// isProjected is a DrawingView key.
        /// </summary>
        public const System.String isProjected_ATTRIBUTE = "isProjected";

        //AnnotationOptions attributes
        public const System.String AnnotationOptions_ENTITY = "AnnotationOptions";
        /// <summary>
        /// The annotation option keys start with annotation.
        /// </summary>
        public const System.String annotationArrowHead_ATTRIBUTE = "annotationArrowHead";
        public const System.String annotationBentLeader_ATTRIBUTE = "annotationBentLeader";
        public const System.String annotationFont_ATTRIBUTE = "annotationFont";
        /// <summary>
        /// bomShape, bomSize and bomFont start with bom.
        /// </summary>
        public const System.String bomShape_ATTRIBUTE = "bomShape";
        public const System.String bomSize_ATTRIBUTE = "bomSize";
        public const System.String bomFont_ATTRIBUTE = "bomFont";
        /// <summary>
        /// The datum option keys start with datum.
        /// </summary>
        public const System.String datumArrowStyle_ATTRIBUTE = "datumArrowStyle";
        public const System.String datumArrowWidth_ATTRIBUTE = "datumArrowWidth";
        public const System.String datumTargetPointSize_ATTRIBUTE = "datumTargetPointSize";
        public const System.String datumTargetColor_ATTRIBUTE = "datumTargetColor";
        public const System.String datumTargetDrawArrowhead_ATTRIBUTE = "datumTargetDrawArrowhead";

        //DetailingOptions attributes
        public const System.String DetailingOptions_ENTITY = "DetailingOptions";
        /// <summary>
        /// The autoCreate keys start with autoCreate.
        /// </summary>
        public const System.String autoCreateBendCenters_ATTRIBUTE = "autoCreateBendCenters";
        public const System.String autoCreateCenterLines_ATTRIBUTE = "autoCreateCenterLines";
        public const System.String autoCreateCenterMarks_ATTRIBUTE = "autoCreateCenterMarks";
        public const System.String autoCreateCosmeticThreads_ATTRIBUTE = "autoCreateCosmeticThreads";
        public const System.String autoCreateHoleCallouts_ATTRIBUTE = "autoCreateHoleCallouts";
        public const System.String autoCreateExternalThreadCallouts_ATTRIBUTE = "autoCreateExternalThreadCallouts";
        /// <summary>
        /// autoProjectDesignDimensions starts with auto.
        /// </summary>
        public const System.String autoProjectDesignDimensions_ATTRIBUTE = "autoProjectDesignDimensions";
        /// <summary>
        /// useThirdAngleProjection starts with use.
        /// </summary>
        public const System.String useThirdAngleProjection_ATTRIBUTE = "useThirdAngleProjection";
        /// <summary>
        /// hatch is a leading substring of hatches, hatchPattern and hatchingAngle.
        /// </summary>
        public const System.String hatch_ATTRIBUTE = "hatch";
        /// <summary>
        /// autoOffsetHatchAngle starts with auto.
        /// </summary>
        public const System.String autoOffsetHatchAngle_ATTRIBUTE = "autoOffsetHatchAngle";
        /// <summary>
        /// hatchingAngleOffset starts with hatching.
        /// </summary>
        public const System.String hatchingAngleOffset_ATTRIBUTE = "hatchingAngleOffset";
        /// <summary>
        /// detailViewFont, detailViewArrow and detailViewLayerId start with detailView.
        /// </summary>
        public const System.String detailViewFont_ATTRIBUTE = "detailViewFont";
        public const System.String detailViewArrow_ATTRIBUTE = "detailViewArrow";
        public const System.String detailViewLayerId_ATTRIBUTE = "detailViewLayerId";
        /// <summary>
        /// sectionViewStyle and sectionViewFont start with sectionView.
        /// </summary>
        public const System.String sectionViewStyle_ATTRIBUTE = "sectionViewStyle";
        public const System.String sectionViewFont_ATTRIBUTE = "sectionViewFont";

        //DimensionOptions attributes
        public const System.String DimensionOptions_ENTITY = "DimensionOptions";
        /// <summary>
        /// diametricDimensionOption ends in Option.
        /// </summary>
        public const System.String diametricDimensionOption_ATTRIBUTE = "diametricDimensionOption";
        /// <summary>
        /// dimLinePlacement is separate from dimensionLinePlacement.
        /// </summary>
        public const System.String dimLinePlacement_ATTRIBUTE = "dimLinePlacement";
        /// <summary>
        /// showEquations starts with show.
        /// </summary>
        public const System.String showEquations_ATTRIBUTE = "showEquations";
        /// <summary>
        /// toleranceLowerValue and toleranceUpperValue start with tolerance.
        /// </summary>
        public const System.String toleranceLowerValue_ATTRIBUTE = "toleranceLowerValue";
        public const System.String toleranceUpperValue_ATTRIBUTE = "toleranceUpperValue";
        /// <summary>
        /// dimTextFont ends in Font.
        /// </summary>
        public const System.String dimTextFont_ATTRIBUTE = "dimTextFont";

        //DimensionStyle attributes
        public const System.String DimensionStyle_ENTITY = "DimensionStyle";
        /// <summary>
        /// The symbol identifiers end in _ATTRIBUTUE, while the values are the plain words
        /// diameterSymbol, radiusSymbol, thruSymbol, minSymbol and maxSymbol.
        /// </summary>
        public const System.String diameterSymbol_ATTRIBUTUE = "diameterSymbol";
        public const System.String radiusSymbol_ATTRIBUTUE = "radiusSymbol";
        public const System.String thruSymbol_ATTRIBUTUE = "thruSymbol";
        public const System.String minSymbol_ATTRIBUTUE = "minSymbol";
        public const System.String maxSymbol_ATTRIBUTUE = "maxSymbol";
        /// <summary>
        /// lengthPrecision, lengthUnit and lengthFormat start with length.
        /// </summary>
        public const System.String lengthPrecision_ATTRIBUTE = "lengthPrecision";
        public const System.String lengthUnit_ATTRIBUTE = "lengthUnit";
        public const System.String lengthFormat_ATTRIBUTE = "lengthFormat";
        /// <summary>
        /// anglePrecision and angleUnit start with angle.
        /// </summary>
        public const System.String anglePrecision_ATTRIBUTE = "anglePrecision";
        public const System.String angleUnit_ATTRIBUTE = "angleUnit";
        /// <summary>
        /// showPrimaryLeadingZero and showPrimaryDimTrailingZeros start with showPrimary.
        /// </summary>
        public const System.String showPrimaryLeadingZero_ATTRIBUTE = "showPrimaryLeadingZero";
        public const System.String showPrimaryDimTrailingZeros_ATTRIBUTE = "showPrimaryDimTrailingZeros";
        /// <summary>
        /// toleranceLowerAngleValue and toleranceUpperAngleValue start with tolerance.
        /// </summary>
        public const System.String toleranceLowerAngleValue_ATTRIBUTE = "toleranceLowerAngleValue";
        public const System.String toleranceUpperAngleValue_ATTRIBUTE = "toleranceUpperAngleValue";
        /// <summary>
        /// toleranceFont starts with tolerance.
        /// </summary>
        public const System.String toleranceFont_ATTRIBUTE = "toleranceFont";
        /// <summary>
        /// showDualDimensions starts with showDual.
        /// </summary>
        public const System.String showDualDimensions_ATTRIBUTE = "showDualDimensions";
        /// <summary>
        /// dualDimPosition and the dual length and angle keys start with dual.
        /// </summary>
        public const System.String dualDimPosition_ATTRIBUTE = "dualDimPosition";
        public const System.String dualLengthUnit_ATTRIBUTE = "dualLengthUnit";
        public const System.String dualLengthPrecision_ATTRIBUTE = "dualLengthPrecision";
        public const System.String dualLengthFormat_ATTRIBUTE = "dualLengthFormat";
        public const System.String dualAngleUnit_ATTRIBUTE = "dualAngleUnit";
        public const System.String dualAnglePrecision_ATTRIBUTE = "dualAnglePrecision";
        /// <summary>
        /// showDualLeadingZero and showDualDimTrailingZeros start with showDual.
        /// </summary>
        public const System.String showDualLeadingZero_ATTRIBUTE = "showDualLeadingZero";
        public const System.String showDualDimTrailingZeros_ATTRIBUTE = "showDualDimTrailingZeros";

        //DrawingWorkspace attributes
        public const System.String DrawingWorkspace_ENTITY = "DrawingWorkspace";
        /// <summary>
        /// drawing is a leading substring of drawingView and drawingSheetTemplate.
        /// </summary>
        public const System.String drawing_ATTRIBUTE = "drawing";

        //BOMView attributes
        public const System.String BOMView_ENTITY = "BOMView";
        /// <summary>
        /// firstRow and lastRow end in Row.
        /// </summary>
        public const System.String firstRow_ATTRIBUTE = "firstRow";
        public const System.String lastRow_ATTRIBUTE = "lastRow";
        /// <summary>
        /// borderFigure is a BOMView key.
        /// </summary>
        public const System.String borderFigure_ATTRIBUTE = "borderFigure";
        /// <summary>
        /// bomViewImageID writes ID in capitals.
        /// </summary>
        public const System.String bomViewImageID_ATTRIBUTE = "bomViewImageID";

        //ImageView attributes
        public const System.String ImageView_ENTITY = "ImageView";
        /// <summary>
        /// encodedString is an ImageView key.
        /// </summary>
        public const System.String encodedString_ATTRIBUTE = "encodedString";
        /// <summary>
        /// imageType is an ImageView key.
        /// </summary>
        public const System.String imageType_ATTRIBUTE = "imageType";

        //PrincipalView attributes
        public const System.String PrincipalView_ENTITY = "PrincipalView";
        /// <summary>
        /// designProfile starts with design.
        /// </summary>
        public const System.String designProfile_ATTRIBUTE = "designProfile";
        /// <summary>
        /// assemblyConfigurationId starts with assemblyConfiguration.
        /// </summary>
        public const System.String assemblyConfigurationId_ATTRIBUTE = "assemblyConfigurationId";
        /// <summary>
        /// assemblyExplodedViewAdapter differs from AssemblyExplodedViewAdapter_ENTITY only in the
        /// case of the first letter.
        /// </summary>
        public const System.String assemblyExplodedViewAdapter_ATTRIBUTE = "assemblyExplodedViewAdapter";
        /// <summary>
        /// designModelUnits starts with design.
        /// </summary>
        public const System.String designModelUnits_ATTRIBUTE = "designModelUnits";
        /// <summary>
        /// isFrontView is a PrincipalView key.
        /// </summary>
        public const System.String isFrontView_ATTRIBUTE = "isFrontView";
        /// <summary>
        /// viewTransform starts with view.
        /// </summary>
        public const System.String viewTransform_ATTRIBUTE = "viewTransform";

        //DetailViewAnnotation attributes
        public const System.String DetailViewAnnotation_ENTITY = "DetailViewAnnotation";
        /// <summary>
        /// detailViewCircle and detailViewLeaderAngle start with detailView.
        /// </summary>
        public const System.String detailViewCircle_ATTRIBUTE = "detailViewCircle";
        public const System.String detailViewLeaderAngle_ATTRIBUTE = "detailViewLeaderAngle";
        /// <summary>
        /// leaderLength starts with leader.
        /// </summary>
        public const System.String leaderLength_ATTRIBUTE = "leaderLength";

        //PartialViewAnnotation attributes
        public const System.String PartialViewAnnotation_ENTITY = "PartialViewAnnotation";
        /// <summary>
        /// partialViewFigure is a PartialViewAnnotation key.
        /// </summary>
        public const System.String partialViewFigure_ATTRIBUTE = "partialViewFigure";

        //BrokenViewAnnotation attributes
        public const System.String BrokenViewAnnotation_ENTITY = "BrokenViewAnnotation";
        /// <summary>
        /// The brokenView keys start with brokenView.
        /// </summary>
        public const System.String brokenViewStyle_ATTRIBUTE = "brokenViewStyle";
        public const System.String brokenViewWidth_ATTRIBUTE = "brokenViewWidth";
        public const System.String brokenViewAngle_ATTRIBUTE = "brokenViewAngle";
        /// <summary>
        /// figure1Offset and figure2Offset put a digit after figure.
        /// </summary>
        public const System.String figure1Offset_ATTRIBUTE = "figure1Offset";
        public const System.String figure2Offset_ATTRIBUTE = "figure2Offset";

        //SectionAnnotation attributes
        public const System.String SectionAnnotation_ENTITY = "SectionAnnotation";
        /// <summary>
        /// sectionLine starts with section.
        /// </summary>
        public const System.String sectionLine_ATTRIBUTE = "sectionLine";
        /// <summary>
        /// startTextOffset and endTextOffset end in TextOffset.
        /// </summary>
        public const System.String startTextOffset_ATTRIBUTE = "startTextOffset";
        public const System.String endTextOffset_ATTRIBUTE = "endTextOffset";

        //SectionView attributes
        public const System.String SectionView_ENTITY = "SectionView";
        /// <summary>
        /// The identifier has a double underscore before ATTRIBUTE. The value follows the usual
        /// form.
        /// </summary>
        public const System.String sectionAnnotation__ATTRIBUTE = "sectionAnnotation";
        /// <summary>
        /// The hatchOutline keys start with hatchOutline.
        /// </summary>
        public const System.String hatchOutlineMemberGuids_ATTRIBUTE = "hatchOutlineMemberGuids";
        public const System.String hatchOutlineSegmentArrayLengths_ATTRIBUTE = "hatchOutlineSegmentArrayLengths";
        public const System.String hatchOutlineSegments_ATTRIBUTE = "hatchOutlineSegments";

        //Hatch attributes
        public const System.String Hatch_ENTITY = "Hatch";
        /// <summary>
        /// hatchPattern differs from HatchPattern_ENTITY only in the case of the first letter.
        /// </summary>
        public const System.String hatchPattern_ATTRIBUTE = "hatchPattern";
        /// <summary>
        /// The hatching keys start with hatching.
        /// </summary>
        public const System.String hatchingAngle_ATTRIBUTE = "hatchingAngle";
        public const System.String hatchingScale_ATTRIBUTE = "hatchingScale";
        public const System.String hatchingColor_ATTRIBUTE = "hatchingColor";
        public const System.String hatchingWeight_ATTRIBUTE = "hatchingWeight";
        /// <summary>
        /// tweakDistance ends in Distance.
        /// </summary>
        public const System.String tweakDistance_ATTRIBUTE = "tweakDistance";
        /// <summary>
        /// inheritanceBits is a Hatch key.
        /// </summary>
        public const System.String inheritanceBits_ATTRIBUTE = "inheritanceBits";

        //HatchPattern attributes
        public const System.String HatchPattern_ENTITY = "HatchPattern";
        /// <summary>
        /// hatchSegments is the plural of HatchSegment with a small first letter.
        /// </summary>
        public const System.String hatchSegments_ATTRIBUTE = "hatchSegments";

        //HatchSegment attributes
        public const System.String HatchSegment_ENTITY = "HatchSegment";
        /// <summary>
        /// deltaX and deltaY add an axis letter to delta.
        /// </summary>
        public const System.String deltaX_ATTRIBUTE = "deltaX";
        public const System.String deltaY_ATTRIBUTE = "deltaY";

        //ProjectedSegmentPropertyAdapter attributes
        public const System.String ProjectedSegmentPropertyAdapter_ENTITY = "ProjectedSegmentPropertyAdapter";
        /// <summary>
        /// segmentProxy starts with segment.
        /// </summary>
        public const System.String segmentProxy_ATTRIBUTE = "segmentProxy";

        //ProjectedObject attributes
        public const System.String ProjectedObject_ENTITY = "ProjectedObject";

        //ProjectedEdge attributes
        public const System.String ProjectedEdge_ENTITY = "ProjectedEdge";
        /// <summary>
        /// isSilhouette and isTangent are ProjectedEdge keys.
        /// </summary>
        public const System.String isSilhouette_ATTRIBUTE = "isSilhouette";
        public const System.String isTangent_ATTRIBUTE = "isTangent";
        /// <summary>
        /// memberGuid starts with member.
        /// </summary>
        public const System.String memberGuid_ATTRIBUTE = "memberGuid";
        /// <summary>
        /// segments is a leading substring of none of the other keys, but segment starts
        /// segmentProxy and segmentIndex.
        /// </summary>
        public const System.String segments_ATTRIBUTE = "segments";
        /// <summary>
        /// topologyIndex starts with topology.
        /// </summary>
        public const System.String topologyIndex_ATTRIBUTE = "topologyIndex";
        /// <summary>
        /// primaryAdjacentEdgeIndex and secondaryAdjacentEdgeIndex end in AdjacentEdgeIndex.
        /// </summary>
        public const System.String primaryAdjacentEdgeIndex_ATTRIBUTE = "primaryAdjacentEdgeIndex";
        public const System.String secondaryAdjacentEdgeIndex_ATTRIBUTE = "secondaryAdjacentEdgeIndex";
        /// <summary>
        /// identifierIndex is a ProjectedEdge key.
        /// </summary>
        public const System.String identifierIndex_ATTRIBUTE = "identifierIndex";
        /// <summary>
        /// hasMultipleSegments starts with has.
        /// </summary>
        public const System.String hasMultipleSegments_ATTRIBUTE = "hasMultipleSegments";

        //ProjectedSegment attributes
        public const System.String ProjectedSegment_ENTITY = "ProjectedSegment";
        /// <summary>
        /// state is a leading substring of states, stateID and stateVersion.
        /// </summary>
        public const System.String state_ATTRIBUTE = "state";
        /// <summary>
        /// segmentVisibility starts with segment.
        /// </summary>
        public const System.String segmentVisibility_ATTRIBUTE = "segmentVisibility";

        //ProjectedVertex attributes
        public const System.String ProjectedVertex_ENTITY = "ProjectedVertex";
        /// <summary>
        /// projectedEdge differs from ProjectedEdge_ENTITY only in the case of the first letter.
        /// </summary>
        public const System.String projectedEdge_ATTRIBUTE = "projectedEdge";
        /// <summary>
        /// isEndPoint is a ProjectedVertex key.
        /// </summary>
        public const System.String isEndPoint_ATTRIBUTE = "isEndPoint";

        //ProjectedTrailSegment attributes
        public const System.String ProjectedTrailSegment_ENTITY = "ProjectedTrailSegment";

        //AssemblyExplodedViewAdapter attributes
        public const System.String AssemblyExplodedViewAdapter_ENTITY = "AssemblyExplodedViewAdapter";
        /// <summary>
        /// assemblyExplodedViewId starts with assemblyExplodedView.
        /// </summary>
        public const System.String assemblyExplodedViewId_ATTRIBUTE = "assemblyExplodedViewId";
        /// <summary>
        /// projectedTrailSegments is the plural of ProjectedTrailSegment with a small first letter.
        /// </summary>
        public const System.String projectedTrailSegments_ATTRIBUTE = "projectedTrailSegments";

        //PartInstancePropertyAdapter attributes
        public const System.String PartInstancePropertyAdapter_ENTITY = "PartInstancePropertyAdapter";
        /// <summary>
        /// memberSlave differs from MemberSlave_ENTITY only in the case of the first letter.
        /// </summary>
        public const System.String memberSlave_ATTRIBUTE = "memberSlave";
        /// <summary>
        /// canSectionCut is a PartInstancePropertyAdapter key.
        /// </summary>
        public const System.String canSectionCut_ATTRIBUTE = "canSectionCut";

        //AssemblyInstancePropertyAdapter attributes
        public const System.String AssemblyInstancePropertyAdapter_ENTITY = "AssemblyInstancePropertyAdapter";

        /// <summary>
        /// BOMTableWorkspace_ENTITY starts with BOMTable.
        /// </summary>
        public const System.String BOMTableWorkspace_ENTITY = "BOMTableWorkspace";
        /// <summary>
        /// bomTable differs from BOMTable_ENTITY in the case of three letters.
        /// </summary>
        public const System.String bomTable_ATTRIBUTE = "bomTable";
        /// <summary>
        /// The constant named properties holds "properties", the same string as
        /// properties_ATTRIBUTE.
        /// </summary>
        public const System.String properties = "properties";

        /// <summary>
        /// BOMTable_ENTITY is a leading substring of BOMTableWorkspace, BOMTableRecord and
        /// BOMTableColumnHeader.
        /// </summary>
        public const System.String BOMTable_ENTITY = "BOMTable";
        /// <summary>
        /// The identifiers records__ATTRIBUTE and columns__ATTRIBUTE have a double underscore. The
        /// values follow the usual form.
        /// </summary>
        public const System.String records__ATTRIBUTE = "records";
        public const System.String columns__ATTRIBUTE = "columns";
        /// <summary>
        /// headerRowHeight, headerFont and headerColor start with header.
        /// </summary>
        public const System.String headerRowHeight_ATTRIBUTE = "headerRowHeight";
        public const System.String headerFont_ATTRIBUTE = "headerFont";
        public const System.String headerColor_ATTRIBUTE = "headerColor";
        /// <summary>
        /// dataFont and dataFontColor start with dataFont.
        /// </summary>
        public const System.String dataFont_ATTRIBUTE = "dataFont";
        public const System.String dataFontColor_ATTRIBUTE = "dataFontColor";
        /// <summary>
        /// tableStyle and tableInverted start with table.
        /// </summary>
        public const System.String tableStyle_ATTRIBUTE = "tableStyle";
        public const System.String tableInverted_ATTRIBUTE = "tableInverted";
        /// <summary>
        /// designVersionReference ends in VersionReference.
        /// </summary>
        public const System.String designVersionReference_ATTRIBUTE = "designVersionReference";

        /// <summary>
        /// BOMTableRecord_ENTITY starts with BOMTable.
        /// </summary>
        public const System.String BOMTableRecord_ENTITY = "BOMTableRecord";
        public const System.String recordValue_ATTRIBUTE = "recordValue ";
        /// <summary>
        /// fields is a BOMTableRecord key.
        /// </summary>
        public const System.String fields_ATTRIBUTE = "fields";
        /// <summary>
        /// userRecord is a BOMTableRecord key.
        /// </summary>
        public const System.String userRecord_ATTRIBUTE = "userRecord";
        /// <summary>
        /// deletable is separate from isDeletable.
        /// </summary>
        public const System.String deletable_ATTRIBUTE = "deletable";
        /// <summary>
        /// rowHeight ends in Height.
        /// </summary>
        public const System.String rowHeight_ATTRIBUTE = "rowHeight";

        /// <summary>
        /// BOMTableColumnHeader_ENTITY starts with BOMTable.
        /// </summary>
        public const System.String BOMTableColumnHeader_ENTITY = "BOMTableColumnHeader";
        /// <summary>
        /// propertyType and propertyID start with property.
        /// </summary>
        public const System.String propertyType_ATTRIBUTE = "propertyType";
        /// <summary>
        /// dataType and dataAlignment start with data.
        /// </summary>
        public const System.String dataType_ATTRIBUTE = "dataType";
        /// <summary>
        /// attributes is a BOMTableColumnHeader key.
        /// </summary>
        public const System.String attributes_ATTRIBUTE = "attributes";
        /// <summary>
        /// displayName starts with display.
        /// </summary>
        public const System.String displayName_ATTRIBUTE = "displayName";
        public const System.String propertyID_ATTRIBUTE = "propertyID";
        /// <summary>
        /// headerAlignment ends in Alignment.
        /// </summary>
        public const System.String headerAlignment_ATTRIBUTE = "headerAlignment";
        public const System.String dataAlignment_ATTRIBUTE = "dataAlignment";
        /// <summary>
        /// columnData starts with column.
        /// </summary>
        public const System.String columnData_ATTRIBUTE = "columnData";

        /// <summary>
        /// FontDescription_ENTITY is a leading substring of FontDescriptionPair.
        /// </summary>
        public const System.String FontDescription_ENTITY = "FontDescription";
        /// <summary>
        /// size is a FontDescription key.
        /// </summary>
        public const System.String size_ATTRIBUTE = "size";
        /// <summary>
        /// units_ATTRIBUTE and AP203_UNITS both hold "units".
        /// </summary>
        public const System.String units_ATTRIBUTE = "units";
        /// <summary>
        /// italic, underline and strikeOut are FontDescription keys.
        /// </summary>
        public const System.String italic_ATTRIBUTE = "italic";
        public const System.String underline_ATTRIBUTE = "underline";
        public const System.String strikeOut_ATTRIBUTE = "strikeOut";
        /// <summary>
        /// charSet is a FontDescription key.
        /// </summary>
        public const System.String charSet_ATTRIBUTE = "charSet";

        /// <summary>
        /// BOMDataCell_ENTITY ends in DataCell, like TableDataCell.
        /// </summary>
        public const System.String BOMDataCell_ENTITY = "BOMDataCell";
        /// <summary>
        /// cellValue is a BOMDataCell key.
        /// </summary>
        public const System.String cellValue_ATTRIBUTE = "cellValue";
        /// <summary>
        /// originalValue starts with original.
        /// </summary>
        public const System.String originalValue_ATTRIBUTE = "originalValue";
        /// <summary>
        /// overRidden writes a capital R.
        /// </summary>
        public const System.String overRidden_ATTRIBUTE = "overRidden";

        // TabOperation attributes
        public const System.String TabOperation_ENTITY = "TabOperation";

        // Dimple operation attributes
        public const System.String DimpleOperation_ENTITY = "DimpleOperation";
        /// <summary>
        /// sketchAlignmentInside starts with sketch.
        /// </summary>
        public const System.String sketchAlignmentInside_ATTRIBUTE = "sketchAlignmentInside";
        /// <summary>
        /// cutoutMaterial is a DimpleOperation key.
        /// </summary>
        public const System.String cutoutMaterial_ATTRIBUTE = "cutoutMaterial";
        /// <summary>
        /// includeRounding is a DimpleOperation key.
        /// </summary>
        public const System.String includeRounding_ATTRIBUTE = "includeRounding";
        /// <summary>
        /// dieRadius and punchRadius end in Radius.
        /// </summary>
        public const System.String dieRadius_ATTRIBUTE = "dieRadius";
        public const System.String punchRadius_ATTRIBUTE = "punchRadius";

        /// <summary>
        /// roundProfileCorners is separate from roundRadius.
        /// </summary>
        public const System.String roundProfileCorners_ATTRIBUTE = "roundProfileCorners";
        /// <summary>
        /// profileCornerRadius starts with profile.
        /// </summary>
        public const System.String profileCornerRadius_ATTRIBUTE = "profileCornerRadius";

        // Flange operation attributes
        public const System.String FlangeOperation_ENTITY = "FlangeOperation";
        /// <summary>
        /// edgeProxy_ATTRIBUTE and edgeProxyCF_ATTRIBUTE both hold "edgeProxy".
        /// </summary>
        public const System.String edgeProxy_ATTRIBUTE = "edgeProxy";
        /// <summary>
        /// legLengthType and legLength start with leg.
        /// </summary>
        public const System.String legLengthType_ATTRIBUTE = "legLengthType";
        public const System.String legLength_ATTRIBUTE = "legLength";
        /// <summary>
        /// bendRadius_ATTRIBUTE and bendRadiusCF_ATTRIBUTE both hold "bendRadius".
        /// </summary>
        public const System.String bendRadius_ATTRIBUTE = "bendRadius";
        /// <summary>
        /// bendAngle is separate from BendAngleInRadians.
        /// </summary>
        public const System.String bendAngle_ATTRIBUTE = "bendAngle";
        /// <summary>
        /// bendAlignmentType starts with bend.
        /// </summary>
        public const System.String bendAlignmentType_ATTRIBUTE = "bendAlignmentType";
        /// <summary>
        /// reversed is separate from isReversed and isReverse.
        /// </summary>
        public const System.String reversed_ATTRIBUTE = "reversed";
        /// <summary>
        /// isHem and isBendOnly are FlangeOperation keys.
        /// </summary>
        public const System.String isHem_ATTRIBUTE = "isHem";
        public const System.String isBendOnly_ATTRIBUTE = "isBendOnly";
        /// <summary>
        /// matchTaper is separate from IsMatchTaper.
        /// </summary>
        public const System.String matchTaper_ATTRIBUTE = "matchTaper";
        /// <summary>
        /// useUnfoldLength_ATTRIBUTE and useUnfoldLengthCF_ATTRIBUTE both hold "useUnfoldLength".
        /// </summary>
        public const System.String useUnfoldLength_ATTRIBUTE = "useUnfoldLength";
        /// <summary>
        /// kFactor_ATTRIBUTE, kFactorCF_ATTRIBUTE and lfKFactor_ATTRIBUTE all hold "kFactor".
        /// </summary>
        public const System.String kFactor_ATTRIBUTE = "kFactor";
        /// <summary>
        /// unfoldLength_ATTRIBUTE and unfoldLengthCF_ATTRIBUTE both hold "unfoldLength".
        /// </summary>
        public const System.String unfoldLength_ATTRIBUTE = "unfoldLength";
        /// <summary>
        /// bendReliefType is a leading substring of bendReliefTypeParameter.
        /// </summary>
        public const System.String bendReliefType_ATTRIBUTE = "bendReliefType";
        public const System.String bendReliefTypeParameter_ATTRIBUTE = "bendReliefTypeParameter";
        /// <summary>
        /// bendReliefDepth and bendReliefWidth start with bendRelief.
        /// </summary>
        public const System.String bendReliefDepth_ATTRIBUTE = "bendReliefDepth";
        public const System.String bendReliefWidth_ATTRIBUTE = "bendReliefWidth";
        /// <summary>
        /// trimSideBends is separate from IsTrimSideBends.
        /// </summary>
        public const System.String trimSideBends_ATTRIBUTE = "trimSideBends";

        // Closedcorner Attributes
        public const System.String ClosedCornerOperation_ENTITY = "ClosedCornerOperation";
        /// <summary>
        /// nJointType starts with a small n.
        /// </summary>
        public const System.String nJointType_ATTRIBUTE = "nJointType";

        // Unbend Operation Attributes
        public const System.String UnbendOperation_ENTITY = "UnbendOperation";
        /// <summary>
        /// referenceFaceProxy starts with reference.
        /// </summary>
        public const System.String referenceFaceProxy_ATTRIBUTE = "referenceFaceProxy";

        // Rebend Operation Attributes
        public const System.String RebendOperation_ENTITY = "RebendOperation";

        // Helix Operation Attributes

        public const System.String HelixOperation_ENTITY = "HelixOperation";
        /// <summary>
        /// The helix identifiers end in _ATTRIBULTE, and the values start with helix_ followed by
        /// the key word.
        /// </summary>
        public const System.String helix_height_ATTRIBULTE = "helix_height";
        public const System.String helix_pitch_ATTRIBULTE = "helix_pitch";
        public const System.String helix_revolutions_ATTRIBULTE = "helix_revolutions";
        public const System.String helix_pitchRatio_ATTRIBULTE = "helix_pitchRatio";
        public const System.String helix_pitchEnd_ATTRIBULTE = "helix_pitchEnd";
        public const System.String helix_taper_ATTRIBULTE = "helix_taper";
        public const System.String helix_startTransitionAngle_ATTRIBULTE = "helix_startTransitionAngle";
        public const System.String helix_startFlatAngle_ATTRIBULTE = "helix_startFlatAngle";
        public const System.String helix_endTransitionAngle_ATTRIBULTE = "helix_endTransitionAngle";
        public const System.String helix_endFlatAngle_ATTRIBULTE = "helix_endFlatAngle";
        public const System.String helix_clockwise_ATTRIBULTE = "helix_clockwise";
        public const System.String helix_reverse_ATTRIBULTE = "helix_reverse";
        public const System.String helix_parallelOrientation_ATTRIBULTE = "helix_parallelOrientation";
        public const System.String helix_helixType_ATTRIBULTE = "helix_helixType";
        public const System.String helix_pitchType_ATTRIBULTE = "helix_pitchType";
        public const System.String helix_startConditionType_ATTRIBULTE = "helix_startConditionType";
        public const System.String helix_endConditionType_ATTRIBULTE = "helix_endConditionType";

        // DesignConfiguration constants
        public const System.String DesignConfiguration_ENTITY = "DesignConfiguration";
        /// <summary>
        /// DesignConfiguration_name_ATTRIBUTE holds "name", the same string as name_ATTRIBUTE.
        /// </summary>
        public const System.String DesignConfiguration_name_ATTRIBUTE = "name";
        /// <summary>
        /// DesignConfiguration_id_ATTRIBUTE holds "id", the same string as id_ATTRIBUTE.
        /// </summary>
        public const System.String DesignConfiguration_id_ATTRIBUTE = "id";
        /// <summary>
        /// DesignConfiguration_color_ATTRIBUTE holds "defaultColor", not color.
        /// </summary>
        public const System.String DesignConfiguration_color_ATTRIBUTE = "defaultColor";
        /// <summary>
        /// DesignConfiguration_setting_ATTRIBUTE holds "localControlSetting".
        /// </summary>
        public const System.String DesignConfiguration_setting_ATTRIBUTE = "localControlSetting";
        /// <summary>
        /// customLocks is a DesignConfiguration key.
        /// </summary>
        public const System.String DesignConfiguration_customLocks_ATTRIBUTE = "customLocks";
        /// <summary>
        /// inSyncWithActiveConfig is a DesignConfiguration key.
        /// </summary>
        public const System.String DesignConfiguration_inSyncWithActiveConfig_ATTRIBUTE = "inSyncWithActiveConfig";
        /// <summary>
        /// activeStateID writes ID in capitals.
        /// </summary>
        public const System.String DesignConfiguration_activeStateID_ATTRIBUTE = "activeStateID";
        /// <summary>
        /// sectionViewIndex starts with sectionView.
        /// </summary>
        public const System.String DesignConfiguration_sectionViewIndex_ATTRIBUTE = "sectionViewIndex";
        /// <summary>
        /// suppressedItems and hiddenItems end in Items.
        /// </summary>
        public const System.String DesignConfiguration_suppressedItems_ATTRIBUTE = "suppressedItems";
        public const System.String DesignConfiguration_hiddenItems_ATTRIBUTE = "hiddenItems";
        /// <summary>
        /// colorOverridenItems starts with color.
        /// </summary>
        public const System.String DesignConfiguration_colorOverridenItems_ATTRIBUTE = "colorOverridenItems";
        /// <summary>
        /// colorValues starts with color.
        /// </summary>
        public const System.String DesignConfiguration_colorValues_ATTRIBUTE = "colorValues";
        /// <summary>
        /// overridenParameters and overridenProperties start with overriden.
        /// </summary>
        public const System.String DesignConfiguration_overridenParameters_ATTRIBUTE = "overridenParameters";
        /// <summary>
        /// parameterValues starts with parameter.
        /// </summary>
        public const System.String DesignConfiguration_parameterValues_ATTRIBUTE = "parameterValues";
        public const System.String DesignConfiguration_overridenProperties_ATTRIBUTE = "overridenProperties";
        /// <summary>
        /// DesignConfiguration_overridenInclusions_ATTRIBUTE holds "configOverridenInclusions".
        /// </summary>
        public const System.String DesignConfiguration_overridenInclusions_ATTRIBUTE = "configOverridenInclusions";
        /// <summary>
        /// configIds and configNames start with config.
        /// </summary>
        public const System.String DesignConfiguration_configIds_ATTRIBUTE = "configIds";
        public const System.String DesignConfiguration_configNames_ATTRIBUTE = "configNames";
        /// <summary>
        /// stateInfoBags and slaveInfoBags end in InfoBags.
        /// </summary>
        public const System.String DesignConfiguration_stateInfoBags_ATTRIBUTE = "stateInfoBags";
        public const System.String DesignConfiguration_slaveInfoBags_ATTRIBUTE = "slaveInfoBags";
        /// <summary>
        /// slaveKeys is a DesignConfiguration key.
        /// </summary>
        public const System.String DesignConfiguration_slaveKeys_ATTRIBUTE = "slaveKeys";
        /// <summary>
        /// infoBagStateIndices is a DesignConfiguration key.
        /// </summary>
        public const System.String DesignConfiguration_infoBagStateIndices_ATTRIBUTE = "infoBagStateIndices";

        //DesignPartConfiguration attributes
        public const System.String DesignPartConfiguration_ENTITY = "DesignPartConfiguration";

        //DesignAssemblyConfiguration attributes
        public const System.String DesignAssemblyConfiguration_ENTITY = "DesignAssemblyConfiguration";
        /// <summary>
        /// transformKeys and transforms start with transform.
        /// </summary>
        public const System.String transformKeys_ATTRIBUTE = "transformKeys";
        public const System.String transforms_ATTRIBUTE = "transforms";
        /// <summary>
        /// flexibleInclusions is a DesignAssemblyConfiguration key.
        /// </summary>
        public const System.String flexibleInclusions_ATTRIBUTE = "flexibleInclusions";
        /// <summary>
        /// assemblyExplodedView is a leading substring of assemblyExplodedViews.
        /// </summary>
        public const System.String assemblyExplodedView_ATTRIBUTE = "assemblyExplodedView";

        //SlaveConfigurationInfoBag attributes
        public const System.String DesignSlaveInfoBag_ENTITY = "DesignSlaveInfoBag";

        //CosmeticThreadInfoBag attributes
        public const System.String ExternalCosmeticThreadInfoBag_ENTITY = "ExternalCosmeticThreadInfoBag";
        /// <summary>
        /// chamferDiameter and chamferSetback start with chamfer.
        /// </summary>
        public const System.String chamferDiameter_ATTRIBUTE = "chamferDiameter";
        public const System.String chamferSetback_ATTRIBUTE = "chamferSetback";
        /// <summary>
        /// startCenterRay is a leading substring of startCenterRays.
        /// </summary>
        public const System.String startCenterRay_ATTRIBUTE = "startCenterRay";
        public const System.String startCenterRays_ATTRIBUTE = "startCenterRays";

        //StateConfigurationInfoBag attributes
        public const System.String DesignStateInfoBag_ENTITY = "DesignStateInfoBag";
        /// <summary>
        /// warning is a DesignStateInfoBag key.
        /// </summary>
        public const System.String warning_ATTRIBUTE = "warning";
        /// <summary>
        /// refGeometry is a leading substring of refGeometryDisplay.
        /// </summary>
        public const System.String refGeometry_ATTRIBUTE = "refGeometry";
        public const System.String refGeometryDisplay_ATTRIBUTE = "refGeometryDisplay";
        /// <summary>
        /// sketchPlane starts with sketch.
        /// </summary>
        public const System.String sketchPlane_ATTRIBUTE = "sketchPlane";
        /// <summary>
        /// sketchDisplayFigure and sketchXYZDisplayFigure end in DisplayFigure.
        /// </summary>
        public const System.String sketchDisplayFigure_ATTRIBUTE = "sketchDisplayFigure";
        public const System.String sketchXYZDisplayFigure_ATTRIBUTE = "sketchXYZDisplayFigure";
        /// <summary>
        /// holeLengthVector and threadLengthVector end in LengthVector.
        /// </summary>
        public const System.String holeLengthVector_ATTRIBUTE = "holeLengthVector";
        public const System.String threadLengthVector_ATTRIBUTE = "threadLengthVector";
        /// <summary>
        /// holeCenterNodes starts with hole.
        /// </summary>
        public const System.String holeCenterNodes_ATTRIBUTE = "holeCenterNodes";
        /// <summary>
        /// sketchDimensions and designDimensions end in Dimensions.
        /// </summary>
        public const System.String sketchDimensions_ATTRIBUTE = "sketchDimensions";
        public const System.String designDimensions_ATTRIBUTE = "designDimensions";
        /// <summary>
        /// threadInfoBag starts with thread.
        /// </summary>
        public const System.String threadInfoBag_ATTRIBUTE = "threadInfoBag";

        //GeometryXYZ attributes
        public const System.String GeometryXYZ_ENTITY = "GeometryXYZ";

        //GeometryXYZDisplay attributes
        public const System.String GeometryXYZDisplay_ENTITY = "GeometryXYZDisplay";

        //ExtentUV attributes
        public const System.String ExtentUV_TYPE = "_ExtentUV";

        //LineXYZ attributes
        public const System.String LineXYZ_TYPE = "_LineXYZ";

        //IPart AP203 Constants

        //AP203 entities
        public const System.String AP203_PLANE_ENTITY_TYPE = "_plane";
        /// <summary>
        /// The AP203 type tags put an underscore before the STEP entity name, as the design type
        /// tags do.
        /// </summary>
        public const System.String AP203_AXIS1PLACEMENT_TYPE = "_axis1_placement";
        /// <summary>
        /// "_cartesian_point" is "_" plus AP203_CARTESIAN_POINT's "cartesian_point".
        /// </summary>
        public const System.String AP203_CARTESIAN_POINT_TYPE = "_cartesian_point";

        // attributes
        public const System.String AP203__SECURITY_CLASSIFICATION = "_security_classification";			// security_classification
        /// <summary>
        /// "_product_definition" is "_" plus AP203_PRODUCT_DEFINITION's "product_definition".
        /// </summary>
        public const System.String AP203__PRODUCT_DEFINITION = "_product_definition";								// product_definition
        /// <summary>
        /// "_product_definition_formation" starts with "_product_definition", so a prefix test on
        /// the shorter tag accepts both.
        /// </summary>
        public const System.String AP203__PRODUCT_DEFINITION_FORMATION = "_product_definition_formation";			// product_definition_formation
        /// <summary>
        /// "_assembly_component_usage" is an AP203 tag.
        /// </summary>
        public const System.String AP203__ASSEMBLY_COMPONENT_USAGE = "_assembly_component_usage";								// assembly_component_usage

        // constants
        public const System.String AP203_ABSR = "advanced_brep_shape_representation";
        /// <summary>
        /// AP203_APPLICATION is a leading substring of application_context and the other
        /// application names.
        /// </summary>
        public const System.String AP203_APPLICATION = "application";
        public const System.String AP203_APPLICATION_PROTOCOL_DEFINITION = "Application_protocol_definition";
        public const System.String AP203_APPLICATION_CONTEXT = "application_context";
        /// <summary>
        /// The application schema name and year keys start with application.
        /// </summary>
        public const System.String AP203_APPLICATION_INTERPRETED_MODEL_SCHEMA_NAME = "application_interpreted_model_schema_name";
        public const System.String AP203_APPLICATION_PROTOCOL_YEAR = "application_protocol_year";
        /// <summary>
        /// The approval keys start with approval.
        /// </summary>
        public const System.String AP203_APPROVAL_DATE_TIME = "approval_date_time";
        public const System.String AP203_APPROVAL_PERSON_ORGANIZATION = "approval_person_organization";
        public const System.String AP203_APPROVAL_ROLE = "approval_role";
        public const System.String AP203_APPROVAL_STATUS = "approval_status";
        public const System.String AP203_APPROVED_ITEM = "approved_item";
        /// <summary>
        /// The assigned keys start with assigned.
        /// </summary>
        public const System.String AP203_ASSIGNED_PERSON_AND_ORGANIZATION = "assigned_person_and_organization";
        public const System.String AP203_ASSIGNED_APPROVAL = "assigned_approval";
        public const System.String AP203_ASSIGNED_DATE_AND_TIME = "assigned_date_and_time";
        public const System.String AP203_ASSIGNED_SECURITY_CLASSIFICATION = "assigned_security_classification";
        public const System.String AP203_AUTHORIZED_APPROVAL = "authorized_approval";
        /// <summary>
        /// AP203_AXIS holds "axis", the same string as axis_ATTRIBUTE.
        /// </summary>
        public const System.String AP203_AXIS = "axis";
        /// <summary>
        /// axis1, axis2 and axis3 add a digit to axis.
        /// </summary>
        public const System.String AP203_AXIS1 = "axis1";
        public const System.String AP203_AXIS2 = "axis2";
        public const System.String AP203_AXIS3 = "axis3";
        /// <summary>
        /// axis1_placement and axis2_placement use underscores.
        /// </summary>
        public const System.String AP203_AXIS1PLACEMENT = "axis1_placement";
        public const System.String AP203_AXIS2PLACEMENT = "axis2_placement";
        /// <summary>
        /// axis2_placement_2d and axis2_placement_3d start with axis2_placement.
        /// </summary>
        public const System.String AP203_AXIS2PLACEMENT2D = "axis2_placement_2d";
        public const System.String AP203_AXIS2PLACEMENT3D = "axis2_placement_3d";
        /// <summary>
        /// b_spline_curve_with_knots is a STEP entity name.
        /// </summary>
        public const System.String AP203_B_SPLINE_CURVE_WITH_KNOTS = "b_spline_curve_with_knots";
        /// <summary>
        /// knots is a leading substring of knot_multiplicities and knot_spec only if the s is
        /// dropped.
        /// </summary>
        public const System.String AP203_KNOTS = "knots";
        public const System.String AP203_KNOT_MULTIPLICITIES = "knot_multiplicities";
        public const System.String AP203_KNOT_SPEC = "knot_spec";
        /// <summary>
        /// cartesian_point is the STEP point entity name.
        /// </summary>
        public const System.String AP203_CARTESIAN_POINT = "cartesian_point";
        /// <summary>
        /// cartesian_transformation_operator_3d is a STEP entity name.
        /// </summary>
        public const System.String AP203_CARTESIAN_TRANSFORMATION3D = "cartesian_transformation_operator_3d";
        /// <summary>
        /// category is a leading substring of none of the other names.
        /// </summary>
        public const System.String AP203_CATEGORY = "category";
        /// <summary>
        /// The cc_design names start with cc_design.
        /// </summary>
        public const System.String AP203_CC_DESIGN_APPROVAL = "cc_design_approval";
        public const System.String AP203_CC_DESIGN_PERSON_AND_ORGANIZATION_ASSIGNMENT = "cc_design_person_and_organization_assignment";
        public const System.String AP203_CC_DESIGN_DATE_AND_TIME_ASSIGNMENT = "cc_design_date_and_time_assignment";
        public const System.String AP203_CC_DESIGN_SECURITY_CLASSIFICATION = "cc_design_security_classification";
        /// <summary>
        /// centi is a unit prefix word.
        /// </summary>
        public const System.String AP203_CENTI = "centi";
        /// <summary>
        /// AP203_CDSR holds context_dependent_shape_representation.
        /// </summary>
        public const System.String AP203_CDSR = "context_dependent_shape_representation";
        /// <summary>
        /// classified_item is an AP203 name.
        /// </summary>
        public const System.String AP203_CLASSIFIED_ITEM = "classified_item";
        /// <summary>
        /// conversion_factor uses an underscore.
        /// </summary>
        public const System.String AP203_CONVERSION_FACTOR = "conversion_factor";
        /// <summary>
        /// coordinates is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_COORDINATES = "coordinates";
        /// <summary>
        /// coordinated_universal_time_offset is an AP203 name.
        /// </summary>
        public const System.String AP203_COORDINATED_UNIVERSAL_TIME_OFFSET = "coordinated_universal_time_offset";
        /// <summary>
        /// context_of_items is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_CONTEXT_OF_ITEMS = "context_of_items";
        /// <summary>
        /// control_points_list is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_CONTROL_POINTS_LIST = "control_points_list";
        /// <summary>
        /// curve is a leading substring of curve_form.
        /// </summary>
        public const System.String AP203_CURVE_ENTITY = "curve";
        public const System.String AP203_CURVE_FORM = "curve_form";
        /// <summary>
        /// closed_curve and self_intersect are AP203 attribute names.
        /// </summary>
        public const System.String AP203_CLOSED_CURVE = "closed_curve";
        public const System.String AP203_SELF_INTERSECT = "self_intersect";
        /// <summary>
        /// AP203_DEFINITION holds "definition", the same string as definition_ATTRIBUTE.
        /// </summary>
        public const System.String AP203_DEFINITION = "definition";
        /// <summary>
        /// date_and_time and date_component start with date.
        /// </summary>
        public const System.String AP203_DATE_AND_TIME = "date_and_time";
        public const System.String AP203_DATE_COMPONENT = "date_component";
        /// <summary>
        /// date_time_item and date_time_role start with date_time.
        /// </summary>
        public const System.String AP203_DATE_TIME_ITEM = "date_time_item";
        public const System.String AP203_DATE_TIME_ROLE = "date_time_role";
        /// <summary>
        /// The identifier has a double underscore before SELECT. The value is date_time_select.
        /// </summary>
        public const System.String AP203_DATE_TIME__SELECT = "date_time_select";
        /// <summary>
        /// dated_approval is an AP203 name.
        /// </summary>
        public const System.String AP203_DATED_APPROVAL = "dated_approval";
        /// <summary>
        /// day_component ends in _component.
        /// </summary>
        public const System.String AP203_DAY_COMPONENT = "day_component";
        /// <summary>
        /// degree is separate from AP203_DEGREES ("DEGREES").
        /// </summary>
        public const System.String AP203_DEGREE = "degree";
        /// <summary>
        /// DEGREES is written in capitals.
        /// </summary>
        public const System.String AP203_DEGREES = "DEGREES";
        /// <summary>
        /// description is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_DESCRIPTION = "description";
        /// <summary>
        /// AP203_DESIGN holds "design", the same string as design_ATTRIBUTE.
        /// </summary>
        public const System.String AP203_DESIGN = "design";
        /// <summary>
        /// design_context starts with design.
        /// </summary>
        public const System.String AP203_DESIGN_CONTEXT = "design_context";
        /// <summary>
        /// discipline_type is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_DISCIPLINE_TYPE = "discipline_type";
        /// <summary>
        /// AP203_DIRECTION holds "direction", the same string as direction_ATTRIBUTE.
        /// </summary>
        public const System.String AP203_DIRECTION = "direction";
        /// <summary>
        /// direction_ratios starts with direction.
        /// </summary>
        public const System.String AP203_DIRECTION_RATIOS = "direction_ratios";
        /// <summary>
        /// feet and foot are separate strings.
        /// </summary>
        public const System.String AP203_FEET = "feet";
        public const System.String AP203_FOOT = "foot";
        /// <summary>
        /// formation is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_FORMATION = "formation";
        /// <summary>
        /// frame_of_reference is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_FRAME_OF_REFERENCE = "frame_of_reference";
        /// <summary>
        /// hour_component and hour_offset start with hour.
        /// </summary>
        public const System.String AP203_HOUR_COMPONENT = "hour_component";
        public const System.String AP203_HOUR_OFFSET = "hour_offset";
        /// <summary>
        /// AP203_ID holds "id", the same string as id_ATTRIBUTE.
        /// </summary>
        public const System.String AP203_ID = "id";
        /// <summary>
        /// inch is an AP203 unit name.
        /// </summary>
        public const System.String AP203_INCH = "inch";
        /// <summary>
        /// item_defined_transformation is an AP203 entity name.
        /// </summary>
        public const System.String AP203_ITEM_DEFINED_TRANSFORMATION = "item_defined_transformation";
        /// <summary>
        /// items is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_ITEMS = "items";
        /// <summary>
        /// last_name and first_name end in _name.
        /// </summary>
        public const System.String AP203_LAST_NAME = "last_name";
        /// <summary>
        /// level is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_LEVEL = "level";
        /// <summary>
        /// life_cycle_stage is an AP203 name.
        /// </summary>
        public const System.String AP203_LIFE_CYCLE_STAGE = "life_cycle_stage";
        /// <summary>
        /// local_origin ends in _origin.
        /// </summary>
        public const System.String AP203_LOCAL_ORIGIN = "local_origin";
        /// <summary>
        /// location is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_LOCATION = "location";
        /// <summary>
        /// make_or_buy is an AP203 name.
        /// </summary>
        public const System.String AP203_MAKE_OR_BUY = "make_or_buy";
        /// <summary>
        /// minute_component and minute_offset start with minute.
        /// </summary>
        public const System.String AP203_MINUTE_COMPONENT = "minute_component";
        public const System.String AP203_MINUTE_OFFSET = "minute_offset";
        /// <summary>
        /// AP203_MSBR holds manifold_solid_brep.
        /// </summary>
        public const System.String AP203_MSBR = "manifold_solid_brep";
        /// <summary>
        /// faceted_brep and brep_with_voids contain brep.
        /// </summary>
        public const System.String AP203_FACETEDBREP = "faceted_brep";
        public const System.String AP203_FIRST_NAME = "first_name";
        public const System.String AP203_BREPWITHVOIDS = "brep_with_voids";
        /// <summary>
        /// magnitude is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_MAGNITUDE = "magnitude";
        /// <summary>
        /// metre is an AP203 unit name.
        /// </summary>
        public const System.String AP203_METRE = "metre";
        /// <summary>
        /// The identifier is spelled AP203_MECHNAINCAL_CONTEXT, and the value is
        /// mechanical_context.
        /// </summary>
        public const System.String AP203_MECHNAINCAL_CONTEXT = "mechanical_context";
        /// <summary>
        /// middle_names is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_MIDDLE_NAMES = "middle_names";
        /// <summary>
        /// milli is a unit prefix word.
        /// </summary>
        public const System.String AP203_MILLI = "milli";
        /// <summary>
        /// month_component ends in _component.
        /// </summary>
        public const System.String AP203_MONTH_COMPONENT = "month_component";
        /// <summary>
        /// AP203_NAME holds "name", the same string as name_ATTRIBUTE.
        /// </summary>
        public const System.String AP203_NAME = "name";
        /// <summary>
        /// AP203_NAUO holds next_assembly_usage_occurrence.
        /// </summary>
        public const System.String AP203_NAUO = "next_assembly_usage_occurrence";
        /// <summary>
        /// of_product is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_OF_PRODUCT = "of_product";
        /// <summary>
        /// AP203_ORIENTATION holds "orientation", the same string as orientation_ATTRIBUTE.
        /// </summary>
        public const System.String AP203_ORIENTATION = "orientation";
        /// <summary>
        /// AP203_PLANE_ENTITY holds "plane", the same string as plane_ATTRIBUTE.
        /// </summary>
        public const System.String AP203_PLANE_ENTITY = "plane";
        /// <summary>
        /// AP203_POSITION holds "position", the same string as position_ATTRIBUTE.
        /// </summary>
        public const System.String AP203_POSITION = "position";
        /// <summary>
        /// The person names start with person.
        /// </summary>
        public const System.String AP203_PERSON_AND_ORGANIZATION = "person_and_organization";
        public const System.String AP203_PERSON_AND_ORGANIZATION_ROLE = "person_and_organization_role";
        public const System.String AP203_PERSON_ORGANIZATION = "person_organization";
        public const System.String AP203_PERSON_ORGANIZATION_ITEM = "person_organization_item";
        public const System.String AP203_PERSON_ORGANIZATION_SELECT = "person_organization_select";
        /// <summary>
        /// prefix is a leading substring of prefix_titles.
        /// </summary>
        public const System.String AP203_PREFIX = "prefix";
        public const System.String AP203_PREFIX_TITLES = "prefix_titles";
        /// <summary>
        /// product is a leading substring of product_context and the other product names.
        /// </summary>
        public const System.String AP203_PRODUCT = "product";
        public const System.String AP203_PRODUCT_CONTEXT = "product_context";
        public const System.String AP203_PRODUCTS = "products";
        /// <summary>
        /// product_definition_with_associated_documents starts with product_definition.
        /// </summary>
        public const System.String AP203_PRODUCT_DEFINITION_WITH_ASSOCIATED_DOCUMENTS = "product_definition_with_associated_documents";
        /// <summary>
        /// purpose is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_PURPOSE = "purpose";
        /// <summary>
        /// RADIANS is written in capitals.
        /// </summary>
        public const System.String AP203_RADIANS = "RADIANS";
        /// <summary>
        /// AP203_RBS_CURVE holds rational_b_spline_curve.
        /// </summary>
        public const System.String AP203_RBS_CURVE = "rational_b_spline_curve";
        /// <summary>
        /// ref_direction is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_REF_DIRECTION = "ref_direction";
        /// <summary>
        /// related_product_definition and relating_product_definition differ in the ed and ing
        /// endings.
        /// </summary>
        public const System.String AP203_RELATED_PROD_DEF = "related_product_definition";
        public const System.String AP203_RELATING_PROD_DEF = "relating_product_definition";
        /// <summary>
        /// representation_item is an AP203 entity name.
        /// </summary>
        public const System.String AP203_REPRESENTATION_ITEM = "representation_item";
        /// <summary>
        /// rep_1 and rep_2 add a digit to rep.
        /// </summary>
        public const System.String AP203_REP_1 = "rep_1";
        public const System.String AP203_REP_2 = "rep_2";
        /// <summary>
        /// represented_product_relation is an AP203 name.
        /// </summary>
        public const System.String AP203_REP_PROD_REL = "represented_product_relation";
        /// <summary>
        /// representation_relation starts with representation.
        /// </summary>
        public const System.String AP203_REP_REL = "representation_relation";
        /// <summary>
        /// role is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_ROLE = "role";
        /// <summary>
        /// AP203_SCALE holds "scale", the same string as scale_ATTRIBUTE.
        /// </summary>
        public const System.String AP203_SCALE = "scale";
        /// <summary>
        /// second_component ends in _component.
        /// </summary>
        public const System.String AP203_SECOND_COMPONENT = "second_component";
        /// <summary>
        /// security_classification_level and security_level start with security.
        /// </summary>
        public const System.String AP203_SECURITY_CLASSIFICATION_LEVEL = "security_classification_level";
        public const System.String AP203_SECURITY_LEVEL = "security_level";
        /// <summary>
        /// sense is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_SENSE = "sense";
        /// <summary>
        /// The shape names start with shape_.
        /// </summary>
        public const System.String AP203_SHAPE_DEF_REP = "shape_definition_representation";
        public const System.String AP203_SHAPE_REP = "shape_representation";
        public const System.String AP203_SHAPE_REP_REL = "shape_representation_relationship";
        /// <summary>
        /// status is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_STATUS = "status";
        /// <summary>
        /// sub_category ends in category.
        /// </summary>
        public const System.String AP203_SUB_CATEGORY = "sub_category";
        /// <summary>
        /// suffix_titles is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_SUFFIX_TITLES = "suffix_titles";
        /// <summary>
        /// the_person and the_organization start with the_.
        /// </summary>
        public const System.String AP203_THE_PERSON = "the_person";
        public const System.String AP203_THE_ORGANIZATION = "the_organization";
        /// <summary>
        /// time_component ends in _component.
        /// </summary>
        public const System.String AP203_TIME_COMPONENT = "time_component";
        /// <summary>
        /// transformation is a leading substring of transformation_operator.
        /// </summary>
        public const System.String AP203_TRANSFORMATION = "transformation";
        /// <summary>
        /// transform_item_1 and transform_item_2 add a digit.
        /// </summary>
        public const System.String AP203_TRANSFORM_ITEM_1 = "transform_item_1";
        public const System.String AP203_TRANSFORM_ITEM_2 = "transform_item_2";
        public const System.String AP203_TRANSFORM_OPERATOR = "transformation_operator";
        /// <summary>
        /// unit_component is an AP203 name.
        /// </summary>
        public const System.String AP203_UNIT_COMPONENT = "unit_component";
        /// <summary>
        /// AP203_UNITS holds "units", the same string as units_ATTRIBUTE.
        /// </summary>
        public const System.String AP203_UNITS = "units";
        /// <summary>
        /// used_representation is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_USED_REP = "used_representation";
        /// <summary>
        /// AP203_VECTOR_ENTITY holds "vector", the same string as vector_ATTRIBUTE.
        /// </summary>
        public const System.String AP203_VECTOR_ENTITY = "vector";
        /// <summary>
        /// weights_data is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_WEIGHTS_DATA = "weights_data";
        /// <summary>
        /// security_classification is the entity name behind the "_security_classification" tag.
        /// </summary>
        public const System.String AP203_SECURITY_CLASSIFICATION = "security_classification";
        /// <summary>
        /// product_definition_formation_with_specified_source starts with
        /// product_definition_formation.
        /// </summary>
        public const System.String AP203_PRODUCT_DEFINITION_FORMATION_WITH_SPECIFIED_SOURCE = "product_definition_formation_with_specified_source";
        /// <summary>
        /// product_definition is the entity name behind the "_product_definition" tag.
        /// </summary>
        public const System.String AP203_PRODUCT_DEFINITION = "product_definition";
        /// <summary>
        /// The product category names start with product_.
        /// </summary>
        public const System.String AP203_PRODUCT_CATEGORY_RELATIONSHIP = "product_category_relationship";
        public const System.String AP203_PRODUCT_CATEGORY = "product_category";
        public const System.String AP203_PRODUCT_RELATED_PRODUCT_CATEGORY = "product_related_product_category";
        /// <summary>
        /// person is a leading substring of person_and_organization.
        /// </summary>
        public const System.String AP203_PERSON = "person";
        /// <summary>
        /// date_time is a leading substring of date_time_item.
        /// </summary>
        public const System.String AP203_DATE_TIME = "date_time";
        /// <summary>
        /// local_time is an AP203 entity name.
        /// </summary>
        public const System.String AP203_LOCAL_TIME = "local_time";
        /// <summary>
        /// approval is a leading substring of approval_date_time and the other approval names.
        /// </summary>
        public const System.String AP203_APPROVAL = "approval";
        /// <summary>
        /// organization is an AP203 entity name.
        /// </summary>
        public const System.String AP203_ORGANIZATION = "organization";
        /// <summary>
        /// year_component ends in _component.
        /// </summary>
        public const System.String AP203_YEAR_COMPONENT = "year_component";
        /// <summary>
        /// zone is an AP203 attribute name.
        /// </summary>
        public const System.String AP203_ZONE = "zone";

        //AP214 constants
        public const System.String AP_MAPPED_ITEM = "mapped_item";
        /// <summary>
        /// mapping_target, mapping_source and mapping_origin start with mapping_.
        /// </summary>
        public const System.String AP_MAPPING_TARGET = "mapping_target";
        public const System.String AP_MAPPING_SOURCE = "mapping_source";
        public const System.String AP_MAPPING_ORIGIN = "mapping_origin";
        /// <summary>
        /// mapped_representation starts with mapped_.
        /// </summary>
        public const System.String AP_MAPPED_REPRESENTATION = "mapped_representation";

        // Add Section View Atributes for Section View Annotation
        public const System.String sectionFigure_ATTRIBUTE = "sectionFigure";

        // Add DesignState attribute for DesignInfoBags
        public const System.String stateID_ATTRIBUTE = "stateID";

        // TrimModelOperation attributes
        public const System.String TrimModelOperation_ENTITY = "TrimModelOperation";
        /// <summary>
        /// surfaceBodyProxy starts with surface.
        /// </summary>
        public const System.String surfaceBodyProxy_ATTRIBUTE = "surfaceBodyProxy";
        /// <summary>
        /// isReversed is separate from reversed and isReverse.
        /// </summary>
        public const System.String isReversed_ATTRIBUTE = "isReversed";

        //  thicksen Surface Operation Attributes
        public const System.String ThickenSurfaceOperation_ENTITY = "ThickenSurfaceOperation";
        /// <summary>
        /// isBothSides is a ThickenSurfaceOperation key.
        /// </summary>
        public const System.String isBothSides_ATTRIBUTE = "isBothSides";
        /// <summary>
        /// dThickness starts with a small d.
        /// </summary>
        public const System.String dThickness_ATTRIBUTE = "dThickness";

        // Multi Feature operation attributes
        public const System.String MultiFeatureOperation_ENTITY = "MultiFeatureOperation";
        /// <summary>
        /// rootState is a MultiFeatureOperation key.
        /// </summary>
        public const System.String rootState_ATTRIBUTE = "rootState";

        // Contour Flange Operation Attributes
        public const System.String ContourFlangeOperation_ENTITY = "ContourFlangeOperation";
        /// <summary>
        /// profileSketch starts with profile.
        /// </summary>
        public const System.String profileSketch_ATTRIBUTE = "profileSketch";
        /// <summary>
        /// edgeProxyCF_ATTRIBUTE holds "edgeProxy", the same string as edgeProxy_ATTRIBUTE.
        /// </summary>
        public const System.String edgeProxyCF_ATTRIBUTE = "edgeProxy";
        /// <summary>
        /// bendRadiusCF_ATTRIBUTE holds "bendRadius", the same string as bendRadius_ATTRIBUTE.
        /// </summary>
        public const System.String bendRadiusCF_ATTRIBUTE = "bendRadius";
        /// <summary>
        /// useUnfoldLengthCF_ATTRIBUTE holds "useUnfoldLength".
        /// </summary>
        public const System.String useUnfoldLengthCF_ATTRIBUTE = "useUnfoldLength";
        /// <summary>
        /// kFactorCF_ATTRIBUTE holds "kFactor".
        /// </summary>
        public const System.String kFactorCF_ATTRIBUTE = "kFactor";
        /// <summary>
        /// unfoldLengthCF_ATTRIBUTE holds "unfoldLength".
        /// </summary>
        public const System.String unfoldLengthCF_ATTRIBUTE = "unfoldLength";
        /// <summary>
        /// depthCF_ATTRIBUTE holds "depth", the same string as depth_ATTRIBUTE.
        /// </summary>
        public const System.String depthCF_ATTRIBUTE = "depth";
        /// <summary>
        /// depthType starts with depth.
        /// </summary>
        public const System.String depthType_ATTRIBUTE = "depthType";
        /// <summary>
        /// thicknessReversed starts with thickness.
        /// </summary>
        public const System.String thicknessReversed_ATTRIBUTE = "thicknessReversed";
        /// <summary>
        /// tabAutomatic and tabPrimitive start with tab.
        /// </summary>
        public const System.String tabAutomatic_ATTRIBUTE = "tabAutomatic";
        public const System.String tabPrimitive_ATTRIBUTE = "tabPrimitive";
        /// <summary>
        /// primitiveIDKeys writes ID in capitals.
        /// </summary>
        public const System.String primitiveIDKeys_ATTRIBUTE = "primitiveIDKeys";
        /// <summary>
        /// stateIDObjects writes ID in capitals.
        /// </summary>
        public const System.String stateIDObjects_ATTRIBUTE = "stateIDObjects";

        // Lofted Flange Profile Producer Type attributes
        public const System.String LoftedFlangeProfileProducer_Type = "_LoftedFlangeProfileProducer";

        // Lofted Flange Operation Attributes
        public const System.String LoftedFlangeOperation_ENTITY = "LoftedFlangeOperation";
        /// <summary>
        /// transitions is a LoftedFlangeOperation key.
        /// </summary>
        public const System.String transitions_ATTRIBUTE = "transitions";
        /// <summary>
        /// reverseThickness is separate from thicknessReversed.
        /// </summary>
        public const System.String reverseThickness_ATTRIBUTE = "reverseThickness";
        /// <summary>
        /// lfKFactor_ATTRIBUTE holds "kFactor".
        /// </summary>
        public const System.String lfKFactor_ATTRIBUTE = "kFactor";
        /// <summary>
        /// LoftedFlangeProfile_ENTITY holds "loftedFlangeProfile", which starts with a small
        /// letter.
        /// </summary>
        public const System.String LoftedFlangeProfile_ENTITY = "loftedFlangeProfile";
        /// <summary>
        /// LoftedTransition_ENTITY holds "loftedTransition", which starts with a small letter.
        /// </summary>
        public const System.String LoftedTransition_ENTITY = "loftedTransition";
        /// <summary>
        /// The identifier says transitionProfile1, but the value is "profile1".
        /// </summary>
        public const System.String transitionProfile1_ATTRIBUTE = "profile1";
        /// <summary>
        /// The identifier says transitionProfile2, but the value is "profile2".
        /// </summary>
        public const System.String transitionProfile2_ATTRIBUTE = "profile2";
        /// <summary>
        /// transitionType is a loftedTransition key.
        /// </summary>
        public const System.String transitionType_ATTRIBUTE = "transitionType";
        /// <summary>
        /// LoftedFlangeProfileProducer_ENTITY pairs with LoftedFlangeProfileProducer_Type.
        /// </summary>
        public const System.String LoftedFlangeProfileProducer_ENTITY = "LoftedFlangeProfileProducer";
        /// <summary>
        /// profilePlane starts with profile.
        /// </summary>
        public const System.String profilePlane_ATTRIBUTE = "profilePlane";

        // Offset Angle Profile Producer Attributes
        public const System.String OffsetAngleProfileProducer_ENTITY = "OffsetAngleProfileProducer";
        /// <summary>
        /// centerOffsetU and centerOffsetV add an axis letter to centerOffset.
        /// </summary>
        public const System.String centerOffsetU_ATTRIBUTE = "centerOffsetU";
        public const System.String centerOffsetV_ATTRIBUTE = "centerOffsetV";
        /// <summary>
        /// profileAngle starts with profile.
        /// </summary>
        public const System.String profileAngle_ATTRIBUTE = "profileAngle";
        /// <summary>
        /// normalOffset starts with normal.
        /// </summary>
        public const System.String normalOffset_ATTRIBUTE = "normalOffset";

        // Circle Profile Producer Attributes
        public const System.String CircleProfileProducer_ENTITY = "CircleProfileProducer";
        /// <summary>
        /// circleDiameter_ATTRIBUTE holds "diameter", the same string as diameter_ATTRIBUTE.
        /// </summary>
        public const System.String circleDiameter_ATTRIBUTE = "diameter";

        // Ellipse Profile Producer Attributes
        public const System.String EllipseProfileProducer_ENTITY = "EllipseProfileProducer";
        /// <summary>
        /// diameter1 and diameter2 add a digit to diameter.
        /// </summary>
        public const System.String diameter1_ATTRIBUTE = "diameter1";
        public const System.String diameter2_ATTRIBUTE = "diameter2";

        // Rectangle Profile Producer Attributes
        public const System.String RectangleProfileProducer_ENTITY = "RectangleProfileProducer";
        /// <summary>
        /// rectangleWidth and rectangleHeight start with rectangle.
        /// </summary>
        public const System.String rectangleWidth_ATTRIBUTE = "rectangleWidth";
        public const System.String rectangleHeight_ATTRIBUTE = "rectangleHeight";
        /// <summary>
        /// roundRadius ends in Radius.
        /// </summary>
        public const System.String roundRadius_ATTRIBUTE = "roundRadius";

    }
}
