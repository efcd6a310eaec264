/*
 * Turns legacy entity records read through the Rose layer into engineering objects such as
 * dimensions, tolerance annotations, symbols, weld marks, text notes, tagged fields, text bundles
 * and tapped threads. Each sponsor class passes a target type token and an entity name to its base
 * sponsor. The conversion calls importObject to map one RoseObject to one new object, or, for the
 * linear dimension, makeObject followed by doForceAssociation and addDependenceToReference.
 * Referenced sub-entities are resolved through getImportObject. The sponsor of the converter's
 * root object supplies annotation options and the unit conversion factor. The annotation importers
 * share one sequence: header properties and anchor, then leaders with an optional arrowhead
 * override, then text and font settings.
 */
using System;
using com.renvonix.rose;
namespace com.renvonix.design.rose.v6 {
    /// <summary>
    /// Builds a linear dimension in stages: makeObject creates an empty dimension,
    /// doForceAssociation fills in its geometry, and addDependenceToReference hooks one of its
    /// holders to a reference figure chosen by the entity's dependentIndex.
    /// </summary>
    public sealed class LinearDimensionSponsorUVV6 : DimensionSponsorUVV6 {
        /// <summary>
        /// These three codes are compared with the integer attribute "dependentIndex" in
        /// addDependenceToReference: 1 selects the start holder, 2 the end holder and 3 the axis
        /// holder.
        /// </summary>
        private static int START_DEPENDENT = 1;
        private static int END_DEPENDENT = 2;
        private static int AXIS_DEPENDENT = 3;
        public LinearDimensionSponsorUVV6(com.renvonix.rose.STEPConverter converter): base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.LinearDimensionUV)), "LinearDimension") {
        }
        public override void exportDependentIndex(com.renvonix.geometry.OwnedValue holder, com.renvonix.rose.RoseObject referenceDependent) {
        }
        /// <summary>
        /// Reads dependentIndex from the reference entity and hands exactly one holder of the
        /// dimension to the reference's addDependentPoint or addDependentAxis method. For example,
        /// an index of 2 passes getEndHolder() to a ReferencePointUV.
        /// </summary>
        public override void addDependenceToReference(object dependent, com.renvonix.rose.RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureUV @ref) {
            com.renvonix.engineering.LinearDimensionUV dim = (com.renvonix.engineering.LinearDimensionUV)dependent;
            int whichDependent = referenceDependent.getInteger("dependentIndex");
            if (whichDependent == START_DEPENDENT) {
                // The reference type must match the code: codes 1 and 2 require a ReferencePointUV
                // and code 3 requires a ReferenceAxisUV. A mismatched reference makes the cast
                // throw InvalidCastException.
                com.renvonix.constraint.server.ReferencePointUV refPoint = (com.renvonix.constraint.server.ReferencePointUV)@ref;
                refPoint.addDependentPoint(dim.getStartHolder());
            }
            else {
                if (whichDependent == END_DEPENDENT) {
                    com.renvonix.constraint.server.ReferencePointUV endrefPoint = (com.renvonix.constraint.server.ReferencePointUV)@ref;
                    endrefPoint.addDependentPoint(dim.getEndHolder());
                }
                else {
                    // An index outside 1 to 3 falls through every branch, so the reference is left
                    // unchanged and no error is raised.
                    if (whichDependent == AXIS_DEPENDENT) {
                        com.renvonix.constraint.server.ReferenceAxisUV refAxis = (com.renvonix.constraint.server.ReferenceAxisUV)@ref;
                        refAxis.addDependentAxis(dim.getAxisHolder());
                    }
                }
            }
        }
        /// <summary>
        /// This method is used by the conversion framework to force associativity
        /// to be associated with the target object when the object has already been
        /// instantiated by it's conversion sponsor.  This state occurs when the
        /// associated entity has cycles.  In such cases the conversion sponsor will
        /// create the associated entity and atsetAtDependent() it before the pointers
        /// to that entity are imported.
        /// </summary>
        /// <param name="entity">The source RoseObject containing the instance data</param>
        /// <param name="target">The target object that was created by a prior
        /// call to makeObject or by the users setAtTarget() implementation</param>
        public override void doForceAssociation(com.renvonix.rose.RoseObject entity, object target) {
            // The target must be the LinearDimensionUV produced by makeObject, or the cast throws.
            // Start and end are rebuilt as points from the "start" and "endPoint" entities and
            // written into the existing holders. The axis holder and text point are replaced by
            // the imported objects found for "axis" and "textPoint". importObjectLocal is called
            // only after all four are on the dimension.
            com.renvonix.engineering.LinearDimensionUV dim = (com.renvonix.engineering.LinearDimensionUV)target;
            dim.getStartHolder().setPoint(com.renvonix.rose.RoseUtility.makePointUV(entity.getObject("start")));
            dim.getEndHolder().setPoint(com.renvonix.rose.RoseUtility.makePointUV(entity.getObject("endPoint")));
            dim.setAxisHolder((com.renvonix.geometry.OwnedAxisHolderUV)getImportObject(entity.getObject("axis")));
            dim.setTextPoint((com.renvonix.geometry.PointUV)getImportObject(entity.getObject("textPoint")));
            importObjectLocal(entity, dim);
        }
        /// <summary>
        /// This method is used by the conversion framework to export an RoseObject
        /// that is mappped to the target object.
        /// </summary>
        /// <param name="entity">The output object that will be exported to the database</param>
        /// <param name="source">The source object for the data being exported</param>
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
        }
        /// <summary>
        /// Converts a particular `RoseObject` that represents a
        /// LinearDimensionUV object
        /// to that object.  The "makeObject" method is invoked only by the conversion
        /// framework itself.
        /// The main responsibilities of this method are:  adding all of the objects
        /// contained by the LinearDimensionUV, by means of invoking the
        /// "addObject" method of that object; and associating the Rose object
        /// with the new object (through "addCrossReference").
        /// </summary>
        /// <param name="source">The source RoseObject containing the instance data</param>
        /// <returns>converted object</returns>
        public override object makeObject(com.renvonix.rose.RoseObject source) {
            // Only the current dimension style is supplied here; the second argument is null and
            // no geometry is set. The dimension therefore has no start, end, axis or text point
            // until doForceAssociation runs on it.
            return new com.renvonix.engineering.LinearDimensionUV(getDimensionStyle(), null);
        }
    }
    /// <summary>
    /// Imports MAXToleranceAnnotation entities as LegacyMAXToleranceAnnotation objects. Export is
    /// handled entirely by the base sponsor.
    /// </summary>
    public class MAXToleranceAnnotationSponsorV6 : LegacyDimensionAnnotationSponsor {
        public MAXToleranceAnnotationSponsorV6(com.renvonix.rose.STEPConverter converter): base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.MAXToleranceAnnotation)), "MAXToleranceAnnotation") {
        }
        /// <summary>Called to export an annotation.</summary>
        /// <param name="entity">RoseObject for the annotation.</param>
        /// <param name="source">The Annotation to export.</param>
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
            base.exportObject(entity, source);
        }
        /// <summary>
        /// Called when a MAXToleranceAnnotation is to be imported.
        /// </summary>
        /// <param name="entity">RoseObject for the annotation.</param>
        /// <returns>The new MAXToleranceAnnotation.</returns>
        public override object importObject(com.renvonix.rose.RoseObject entity) {
            // The measurement, tolerance text bundle and header properties are read first because
            // the constructor needs them together with the dimension options. Every other property
            // is applied afterwards through setters.
            com.renvonix.engineering.Measurement m = getMeasurement(entity);
            com.renvonix.utils.TextBundle textBndl = getToleranceBundle(entity);
            com.renvonix.engineering.EntityHeaderProperties ehp = getImportedHeaderProperties(entity);
            com.renvonix.engineering.LegacyMAXToleranceAnnotation annotation = new com.renvonix.engineering.LegacyMAXToleranceAnnotation(getDimensionOptions(), ehp, m, textBndl);
            annotation.setAnchorPoint(getImportedAnchorPoint(entity));
            com.fenvovio.jgl.Sequence list = getImportedLeaders(entity);
            annotation.setLeaders(list);
            annotation.setHasLeader(getImportedHasLeader(entity));
            // An empty leader list skips the arrowhead check. Otherwise only the first leader is
            // inspected. Its arrowhead is copied onto the annotation only when its style differs
            // from the default arrow style in the annotation options, so a matching style leaves
            // the constructor's arrowhead in place.
            if (list.size() > 0) {
                com.renvonix.engineering.Leader leader = (com.renvonix.engineering.Leader)list.front();
                if (leader.getArrowHead().getArrowStyle() != getAnnotationOptions().annotationArrowHead.getArrowStyle()) {
                    annotation.setArrowHead(leader.getArrowHead());
                }
            }
            // The measurement bundle is used twice: as the primary measurement text, and as the
            // source of the font tested below.
            com.renvonix.utils.TextBundle mBndl = getMeasurementBundle(entity);
            annotation.setPrimaryMeasurementBundle(mBndl);
            annotation.setShowParenthesis(getShowParenthesis(entity));
            annotation.setSuffixString(getSuffixString(entity));
            annotation.setPrefixString(getPrefixString(entity));
            annotation.setLowerText(getLowerText(entity));
            annotation.setUpperText(getUpperText(entity));
            // A scale of 0 is treated as "not set" and leaves the annotation's own scale
            // untouched. Any other value, including a negative one, is applied.
            double scale = getScale(entity);
            if (scale != 0) {
                annotation.setScale(scale);
            }
            annotation.setShowDimensionUnits(getShowDimensionUnits(entity));
            // The bundle's font is applied only when it is present and differs from the dimension
            // options' dimTextFont, so annotations that use the default font keep following the
            // options.
            com.renvonix.utils.FontDescription fd = mBndl.getFont();
            if (fd != null && !getDimensionOptions().dimTextFont.Equals(fd)) {
                annotation.setFont(fd);
            }
            return annotation;
        }
    }
    /// <summary>
    /// Imports MINToleranceAnnotation entities as LegacyMINToleranceAnnotation objects, using the
    /// same step order as the MAX tolerance importer.
    /// </summary>
    public class MINToleranceAnnotationSponsorV6 : LegacyDimensionAnnotationSponsor {
        public MINToleranceAnnotationSponsorV6(com.renvonix.rose.STEPConverter converter): base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.MINToleranceAnnotation)), "MINToleranceAnnotation") {
        }
        /// <summary>Called to export an annotation.</summary>
        /// <param name="entity">RoseObject for the annotation.</param>
        /// <param name="source">The Annotation to export.</param>
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
            base.exportObject(entity, source);
        }
        /// <summary>
        /// Called when a MINToleranceAnnotation is to be imported.
        /// </summary>
        /// <param name="entity">RoseObject for the annotation.</param>
        /// <returns>The new MINToleranceAnnotation.</returns>
        public override object importObject(com.renvonix.rose.RoseObject entity) {
            com.renvonix.engineering.Measurement m = getMeasurement(entity);
            com.renvonix.utils.TextBundle textBndl = getToleranceBundle(entity);
            com.renvonix.engineering.EntityHeaderProperties ehp = getImportedHeaderProperties(entity);
            // The only difference from the MAX importer is the annotation class built here.
            // Leaders, arrowhead, text fields, the zero-scale skip and the font comparison follow
            // the same rules.
            com.renvonix.engineering.LegacyMINToleranceAnnotation annotation = new com.renvonix.engineering.LegacyMINToleranceAnnotation(getDimensionOptions(), ehp, m, textBndl);
            annotation.setAnchorPoint(getImportedAnchorPoint(entity));
            com.fenvovio.jgl.Sequence list = getImportedLeaders(entity);
            annotation.setLeaders(list);
            annotation.setHasLeader(getImportedHasLeader(entity));
            if (list.size() > 0) {
                com.renvonix.engineering.Leader leader = (com.renvonix.engineering.Leader)list.front();
                if (leader.getArrowHead().getArrowStyle() != getAnnotationOptions().annotationArrowHead.getArrowStyle()) {
                    annotation.setArrowHead(leader.getArrowHead());
                }
            }
            com.renvonix.utils.TextBundle mBndl = getMeasurementBundle(entity);
            annotation.setPrimaryMeasurementBundle(mBndl);
            annotation.setShowParenthesis(getShowParenthesis(entity));
            annotation.setSuffixString(getSuffixString(entity));
            annotation.setPrefixString(getPrefixString(entity));
            annotation.setLowerText(getLowerText(entity));
            annotation.setUpperText(getUpperText(entity));
            double scale = getScale(entity);
            if (scale != 0) {
                annotation.setScale(scale);
            }
            annotation.setShowDimensionUnits(getShowDimensionUnits(entity));
            com.renvonix.utils.FontDescription fd = mBndl.getFont();
            if (fd != null && !getDimensionOptions().dimTextFont.Equals(fd)) {
                annotation.setFont(fd);
            }
            return annotation;
        }
    }
    /// <summary>
    /// Imports NoToleranceAnnotation entities. Unlike the MAX and MIN importers, it sets unit
    /// options and reads no scale.
    /// </summary>
    public class NoToleranceAnnotationSponsorV6 : LegacyDimensionAnnotationSponsor {
        public NoToleranceAnnotationSponsorV6(com.renvonix.rose.STEPConverter converter): base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.NoToleranceAnnotation)), "NoToleranceAnnotation") {
        }
        /// <summary>Called to export an annotation.</summary>
        /// <param name="entity">RoseObject for the annotation.</param>
        /// <param name="source">The Annotation to export.</param>
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
            base.exportObject(entity, source);
        }
        /// <summary>
        /// Called when a NoToleranceAnnotation is to be imported.
        /// </summary>
        /// <param name="entity">RoseObject for the annotation.</param>
        /// <returns>The new NoToleranceAnnotation.</returns>
        public override object importObject(com.renvonix.rose.RoseObject entity) {
            com.renvonix.engineering.Measurement m = getMeasurement(entity);
            com.renvonix.utils.TextBundle textBndl = getToleranceBundle(entity);
            com.renvonix.engineering.EntityHeaderProperties ehp = getImportedHeaderProperties(entity);
            com.renvonix.engineering.LegacyNoToleranceAnnotation annotation = new com.renvonix.engineering.LegacyNoToleranceAnnotation(getDimensionOptions(), ehp, m, textBndl);
            annotation.setAnchorPoint(getImportedAnchorPoint(entity));
            com.fenvovio.jgl.Sequence list = getImportedLeaders(entity);
            annotation.setLeaders(list);
            annotation.setHasLeader(getImportedHasLeader(entity));
            // Unit options come from the sponsor rather than the entity. The MAX and MIN importers
            // do not set them, and the symmetric importer passes them to its constructor instead.
            annotation.setUnitOptions(getUnitOptions());
            if (list.size() > 0) {
                com.renvonix.engineering.Leader leader = (com.renvonix.engineering.Leader)list.front();
                if (leader.getArrowHead().getArrowStyle() != getAnnotationOptions().annotationArrowHead.getArrowStyle()) {
                    annotation.setArrowHead(leader.getArrowHead());
                }
            }
            com.renvonix.utils.TextBundle mBndl = getMeasurementBundle(entity);
            annotation.setPrimaryMeasurementBundle(mBndl);
            annotation.setShowParenthesis(getShowParenthesis(entity));
            annotation.setSuffixString(getSuffixString(entity));
            annotation.setPrefixString(getPrefixString(entity));
            annotation.setLowerText(getLowerText(entity));
            annotation.setUpperText(getUpperText(entity));
            // No scale is read for this annotation type, so whatever scale the constructor
            // establishes is kept.
            annotation.setShowDimensionUnits(getShowDimensionUnits(entity));
            com.renvonix.utils.FontDescription fd = mBndl.getFont();
            if (fd != null && !getDimensionOptions().dimTextFont.Equals(fd)) {
                annotation.setFont(fd);
            }
            return annotation;
        }
    }
    /// <summary>
    /// Imports SymbolAnnotation entities. The anchor and leaders are passed straight to the
    /// constructor, and the symbol's figure and font size are derived from the entity.
    /// </summary>
    public class SymbolAnnotationSponsorV6 : AnnotationSponsor {
        public SymbolAnnotationSponsorV6(com.renvonix.rose.STEPConverter converter): base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.SymbolAnnotation)), "SymbolAnnotation") {
        }
        /// <summary>Called to export a SymbolAnnotation.</summary>
        /// <param name="entity">RoseObject for the SymbolAnnotation.</param>
        /// <param name="source">The SymbolAnnotation to export.</param>
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
        }
        /// <summary>
        /// Called when a <code>SymbolAnnotation</code> is to be imported.
        /// </summary>
        /// <param name="entity">RoseObject for the annotation.</param>
        /// <returns>The new <code>SymbolAnnotation</code> instance.</returns>
        public override object importObject(com.renvonix.rose.RoseObject entity) {
            com.renvonix.geometry.IPointProducerXYZ anchorPoint = getImportedAnchorPoint(entity);
            com.fenvovio.jgl.Sequence list = getImportedLeaders(entity);
            com.renvonix.engineering.EntityHeaderProperties ehp = getImportedHeaderProperties(entity);
            // The annotation options, rather than the dimension options, feed the constructor, and
            // the leader list is handed over here instead of through setLeaders.
            com.renvonix.engineering.SymbolAnnotation annotation = new com.renvonix.engineering.SymbolAnnotation(getAnnotationOptions(), ehp, anchorPoint, list);
            annotation.setHasLeader(getImportedHasLeader(entity));
            if (list.size() > 0) {
                com.renvonix.engineering.Leader leader = (com.renvonix.engineering.Leader)list.front();
                if (leader.getArrowHead().getArrowStyle() != getAnnotationOptions().annotationArrowHead.getArrowStyle()) {
                    annotation.setArrowHead(leader.getArrowHead());
                }
            }
            // The "figure" attribute names another entity; getImportObject resolves it to its
            // imported FigureUV.
            annotation.setFigure((com.renvonix.geometry.FigureUV)getImportObject(entity.getObject("figure")));
            // The entity's scale becomes the font size, with units code 8. There is no zero check
            // here, so a scale of 0 yields a size of 0, unlike the tolerance importers, which skip
            // a zero scale.
            double scale = getScale(entity);
            // The new description starts from the annotation's current font, and only its size and
            // units are changed before it is set back.
            com.renvonix.utils.FontDescription fontDescription = new com.renvonix.utils.FontDescription(annotation.getFont());
            fontDescription.setSize((float)scale);
            fontDescription.setUnits(8);
            annotation.setFont(fontDescription);
            annotation.setBentLeader(getImportedBentLeader(entity));
            return annotation;
        }
    }
    /// <summary>
    /// Imports SymmetricToleranceAnnotation entities as LegacySymmetricToleranceAnnotation objects,
    /// following the MAX importer's steps.
    /// </summary>
    public class SymmetricToleranceAnnotationSponsorV6 : LegacyDimensionAnnotationSponsor {
        public SymmetricToleranceAnnotationSponsorV6(com.renvonix.rose.STEPConverter converter): base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.SymmetricToleranceAnnotation)), "SymmetricToleranceAnnotation") {
        }
        /// <summary>Called to export an annotation.</summary>
        /// <param name="entity">RoseObject for the annotation.</param>
        /// <param name="source">The Annotation to export.</param>
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
            base.exportObject(entity, source);
        }
        /// <summary>
        /// Called when a SymmetricToleranceAnnotation is to be imported.
        /// </summary>
        /// <param name="entity">RoseObject for the annotation.</param>
        /// <returns>The new SymmetricToleranceAnnotation.</returns>
        public override object importObject(com.renvonix.rose.RoseObject entity) {
            com.renvonix.engineering.Measurement m = getMeasurement(entity);
            com.renvonix.utils.TextBundle textBndl = getToleranceBundle(entity);
            // Unit options are passed to the constructor alongside the dimension options. Header
            // properties are fetched inline rather than through a local variable.
            com.renvonix.engineering.LegacySymmetricToleranceAnnotation annotation = new com.renvonix.engineering.LegacySymmetricToleranceAnnotation(getUnitOptions(), getDimensionOptions(), getImportedHeaderProperties(entity), m, textBndl);
            annotation.setAnchorPoint(getImportedAnchorPoint(entity));
            com.fenvovio.jgl.Sequence list = getImportedLeaders(entity);
            annotation.setLeaders(list);
            annotation.setHasLeader(getImportedHasLeader(entity));
            if (list.size() > 0) {
                com.renvonix.engineering.Leader leader = (com.renvonix.engineering.Leader)list.front();
                if (leader.getArrowHead().getArrowStyle() != getAnnotationOptions().annotationArrowHead.getArrowStyle()) {
                    annotation.setArrowHead(leader.getArrowHead());
                }
            }
            com.renvonix.utils.TextBundle mBndl = getMeasurementBundle(entity);
            annotation.setPrimaryMeasurementBundle(mBndl);
            annotation.setShowParenthesis(getShowParenthesis(entity));
            annotation.setSuffixString(getSuffixString(entity));
            annotation.setPrefixString(getPrefixString(entity));
            annotation.setLowerText(getLowerText(entity));
            annotation.setUpperText(getUpperText(entity));
            double scale = getScale(entity);
            if (scale != 0) {
                annotation.setScale(scale);
            }
            annotation.setShowDimensionUnits(getShowDimensionUnits(entity));
            com.renvonix.utils.FontDescription fd = mBndl.getFont();
            if (fd != null && !getDimensionOptions().dimTextFont.Equals(fd)) {
                annotation.setFont(fd);
            }
            return annotation;
        }
    }
    /// <summary>
    /// Builds a TaggedFieldDefinition from plain attributes and resolved sub-entities. It chooses
    /// the text bundle's font either from workspace annotation options or from the RTF held in the
    /// default value.
    /// </summary>
    public sealed class TaggedFieldDefinitionSponsorV6 : com.renvonix.rose.ConversionSponsor {
        public TaggedFieldDefinitionSponsorV6(com.renvonix.rose.STEPConverter converter): base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.server.TaggedFieldDefinition)), "TaggedFieldDefinition") {
        }
        /// <summary>Called to export a TaggedFieldDefinition.</summary>
        /// <param name="entity">RoseObject for the TaggedFieldDefinition.</param>
        /// <param name="source">The TaggedFieldDefinition to export.</param>
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
        }
        /// <summary>
        /// Called when a <code>TaggedFieldDefinition</code> is to be imported.
        /// </summary>
        /// <param name="entity">RoseObject for the TaggedFieldDefinition.</param>
        /// <returns>The new <code>TaggedFieldDefinition</code> instance.</returns>
        public override object importObject(com.renvonix.rose.RoseObject entity) {
            // The stored "isPreset" flag becomes the isInitial constructor argument.
            bool isInitial = entity.getBoolean("isPreset");
            string val = entity.getString("defaultValue");
            com.renvonix.geometry.PointUV p = (com.renvonix.geometry.PointUV)getImportObject(entity.getObject("positionPoint"));
            string prompt = entity.getString("prompt");
            string tag = entity.getString("tag");
            // The text bundle is resolved through getImportObject and is modified below by
            // setFont, setSizeInPoints or setFormat before being passed to the constructor.
            com.renvonix.utils.TextBundle textBnd = (com.renvonix.utils.TextBundle)getImportObject(entity.getObject("textBundle"));
            com.renvonix.geometry.AngleUV rAngle = (com.renvonix.geometry.AngleUV)getImportObject(entity.getObject("rotationAngle"));
            // A missing rotation angle defaults to AngleUV.ZERO, so the definition never receives
            // a null angle.
            if (rAngle == null) {
                rAngle = com.renvonix.geometry.AngleUV.ZERO;
            }
            com.renvonix.engineering.EntityHeaderProperties headerProperties = (com.renvonix.engineering.EntityHeaderProperties)getImportObject(entity.getObject("headerProperties"));
            // Missing header properties are replaced by a new instance built with 0 and null, so
            // the constructor always gets a non-null header.
            if (headerProperties == null) {
                headerProperties = new com.renvonix.engineering.EntityHeaderProperties(0, null);
            }
            // An empty default value gives no font information. The annotation font from the
            // workspace's options is applied to the text bundle instead.
            if (val.Length == 0) {
                com.renvonix.engineering.AnnotationOptions options;
                string rootObj = getConverter().getRootObject();
                com.renvonix.rose.ConversionSponsor sponsor = getConversionSponsor(rootObj);
                // The root object's sponsor decides where the options come from: a design
                // workspace or a drawing workspace provides its own options, and any other sponsor
                // falls back to freshly constructed AnnotationOptions.
                if (sponsor is DesignWorkspaceSponsor) {
                    options = ((DesignWorkspaceSponsor)sponsor).getAnnotationOptions();
                }
                else if (sponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor) {
                    options = ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor)sponsor).getAnnotationOptions();
                }
                else {
                    options = new com.renvonix.engineering.AnnotationOptions();
                }
                textBnd.setFont(options.annotationFont);
            }
            else {
                // Only values that begin with the RTF header are parsed. A non-empty plain-text
                // value leaves the text bundle exactly as imported.
                if (val.StartsWith("{\\rtf")) {
                    // A size of 0 from the RTF helper leaves the bundle's font size unchanged. Any
                    // other size, in points, is written into the FontDescription returned by the
                    // bundle.
                    double size = com.renvonix.utils.RichTextHelper.firstRTFFontSizeInPoints(val);
                    if (size != 0) {
                        com.renvonix.utils.FontDescription fontDescription = textBnd.getFont();
                        fontDescription.setSizeInPoints((float)size);
                    }
                    // The RTF is loaded into a RichEdit control and fully selected, so
                    // getSelAlignment reports the alignment of the whole text. That alignment is
                    // ORed with the bundle's vertical format bits, and the control is disposed
                    // afterwards.
                    com.ms.wfc.ui.RichEdit richEdit = new com.ms.wfc.ui.RichEdit();
                    richEdit.setRTF(val);
                    richEdit.selectAll();
                    int align = richEdit.getSelAlignment();
                    textBnd.setFormat(textBnd.getVerticalFormat() | align);
                    richEdit.dispose();
                }
            }
            // The empty string and -1 are fixed constructor arguments that are not read from the
            // entity.
            com.renvonix.engineering.server.TaggedFieldDefinition value = new com.renvonix.engineering.server.TaggedFieldDefinition
                (headerProperties, isInitial, val, p, prompt, tag, "", -1, textBnd, rAngle);
            return value;
        }
    }
    /// <summary>
    /// Imports TappedThread entities, deriving a tolerance diameter from the stored major and minor
    /// diameters and scaling the result by the workspace's unit conversion factor.
    /// </summary>
    public class TappedThreadSponsorV6 : com.renvonix.rose.ConversionSponsor {
        public TappedThreadSponsorV6(com.renvonix.rose.STEPConverter converter): base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.TappedThread)), "TappedThread") {
        }
        /// <summary>Called to export a TappedThread.</summary>
        /// <param name="entity">RoseObject for the TappedThread.</param>
        /// <param name="source">The TappedThread to export.</param>
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
        }
        /// <summary>
        /// Called when a <code>TappedThread</code> is to be imported.
        /// </summary>
        /// <param name="entity">RoseObject for the TappedThread.</param>
        /// <returns>The new <code>TappedThread</code> instance.</returns>
        public override object importObject(com.renvonix.rose.RoseObject entity) {
            // A null entity yields a null thread instead of an exception, so callers must allow
            // for a null result.
            if (entity == null) {
                return null;
            }
            string name = entity.getString("name");
            double pitch = entity.getDouble("pitch");
            double tapDrillDiameter = entity.getDouble("tapDrillDiameter");
            string threadClass = entity.getString("threadClass");
            double majorDiameter = entity.getDouble("femaleMajorDiameter");
            double minorDiameter = entity.getDouble("femaleMinorDiameter");
            // The tolerance diameter lies three quarters of the way from the minor to the major
            // diameter. For example, a minor diameter of 8.5 and a major diameter of 10 give 8.5 +
            // 1.5 × 0.75 = 9.625.
            double toleranceDiameter = minorDiameter + (majorDiameter - minorDiameter) * 0.75;
            int threadType = entity.getInteger("threadType");
            double boltLength = entity.getDouble("threadLength");
            // Every thread built here is female, whatever the entity holds; the female major and
            // minor diameters above are the ones read.
            bool isFemale = true;
            com.renvonix.engineering.TappedThread tt = new com.renvonix.engineering.TappedThread(name, pitch, tapDrillDiameter, majorDiameter, minorDiameter, toleranceDiameter, threadType, threadClass, isFemale, boltLength);
            // The factor is inverted before being set. A factor of 25.4 sets 1/25.4 ≈ 0.03937, and
            // a factor of 2 sets 0.5. A factor of 0 means "unknown" and leaves the thread's own
            // setting, which also avoids a division by zero.
            double conversionFactor = getDefaultUnitConversionFactor();
            if (conversionFactor != 0) {
                tt.setModelUnitsConversionFactor(1 / conversionFactor);
            }
            return tt;
        }
        /// <summary>
        /// Returns the default unit conversion factor of the design workspace currently being
        /// imported. It returns 0 whenever the root object's sponsor is not a
        /// DesignWorkspaceSponsor, and importObject treats 0 as "do not set".
        /// </summary>
        public double getDefaultUnitConversionFactor() {
            string rootObj = getConverter().getRootObject();
            com.renvonix.rose.ConversionSponsor sponsor = getConversionSponsor(rootObj);
            if (sponsor is DesignWorkspaceSponsor) {
                return ((DesignWorkspaceSponsor)sponsor).getCurrentImportWorkspace().getDefaultUnitConversionFactor();
            }
            else {
                return 0;
            }
        }
    }
    /// <summary>
    /// Imports TextBundle entities by building a font from the stored name and height, an angle in
    /// radians, and a format word.
    /// </summary>
    public class TextBundleSponsorV6 : com.renvonix.rose.ConversionSponsor {
        public TextBundleSponsorV6(com.renvonix.rose.STEPConverter converter): base(converter, java.lang.Class.FromType(typeof(com.renvonix.utils.TextBundle)), "TextBundle") {
        }
        /// <summary>Called to export a TextBundle.</summary>
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
        }
        public override object importObject(com.renvonix.rose.RoseObject entity) {
            // The stored height is narrowed to float and used directly as the font size for the
            // new Font.
            float height = (float)entity.getDouble("fontHeight");
            // The stored angle is read as radians here, while TextNoteSponsorV6 reads its "angle"
            // attribute as degrees.
            com.renvonix.geometry.AngleUV textangle = com.renvonix.geometry.AngleUV.fromRadians(entity.getDouble("angle"));
            string fontName = entity.getString("fontName");
            com.renvonix.utils.FontDescription fd = new com.renvonix.utils.FontDescription(new com.ms.wfc.ui.Font(fontName, height));
            int tbFormat = entity.getInteger("textFormat");
            // When none of the bits in mask 240 are set, bit 32 is added; otherwise the format is
            // kept. For example, a format of 5 gives 5 & 240 = 0 and becomes 37, while 48 gives 48
            // & 240 = 48 and stays 48.
            if ((tbFormat & 240) == 0) {
                tbFormat = tbFormat | 32;
            }
            return new com.renvonix.utils.TextBundle(fd, tbFormat, textangle);
        }
    }
    /// <summary>
    /// Imports TextNote entities. Plain text is turned into RTF where needed, and leaders,
    /// anchoring, rotation and a scale-derived font are applied.
    /// </summary>
    public class TextNoteSponsorV6 : AnnotationSponsor {
        /// <summary>
        /// The font face used when plain note text is wrapped into RTF.
        /// </summary>
        private static readonly string DEFAULT_GRAPHIC_FONT_NAME = "Arial";
        public TextNoteSponsorV6(com.renvonix.rose.STEPConverter converter): base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.TextNote)), "TextNote") {
        }
        /// <summary>Called to export a TextNote.</summary>
        /// <param name="entity">RoseObject for the TextNote.</param>
        /// <param name="source">The TextNote to export.</param>
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
        }
        /// <summary>
        /// Called when a <code>TextNote</code> is to be imported.
        /// </summary>
        /// <param name="entity">RoseObject for the TextNote.</param>
        /// <returns>The new <code>TextNote</code> instance.</returns>
        public override object importObject(com.renvonix.rose.RoseObject entity) {
            // convert RoseAggregate of lines to a string[]
            com.renvonix.rose.RoseAggregate lines = entity.getAggregate("lines");
            // A missing "lines" aggregate is treated as zero lines, which yields an empty array
            // instead of a null dereference.
            int len = (lines != null) ? lines.getCount() : 0;
            string[] names = new string[len];
            for (int index = 0; index < len; index++) {
                names[index] = lines.getString(index);
            }
            com.renvonix.geometry.IPointProducerXYZ anchorPoint = getImportedAnchorPoint(entity);
            double scale = getScale(entity);
            // Only the first stored line becomes the note text; any further lines are copied into
            // the array but not used. No lines gives an empty string.
            string noteText = (len > 0) ? names[0] : "";
            // The RTF marker is searched for anywhere in the text, not only at the start. Text
            // without it, including the empty string, is converted to RTF in
            // DEFAULT_GRAPHIC_FONT_NAME at a size equal to the scale.
            if (noteText.IndexOf("{\\rtf") < 0) // legacy note
            {
                // convert legacy font to richedit
                com.ms.wfc.ui.RichEdit richEdit = new com.ms.wfc.ui.RichEdit();
                richEdit.setText(noteText);
                com.ms.wfc.ui.Font legacy = new com.ms.wfc.ui.Font(DEFAULT_GRAPHIC_FONT_NAME, (float)scale);
                richEdit.selectAll();
                richEdit.setFont(legacy);
                noteText = richEdit.getRTF();
            }
            // The note is constructed from the RTF text so that both stored RTF and converted
            // plain text reach it in the same form.
            com.renvonix.engineering.TextNote tb = new com.renvonix.engineering.TextNote(getAnnotationOptions(), getImportedHeaderProperties(entity), noteText, anchorPoint);
            com.fenvovio.jgl.Sequence list = getImportedLeaders(entity);
            tb.setLeaders(list);
            tb.setHasLeader(getImportedHasLeader(entity));
            // As in the other importers, only the first leader's arrowhead is considered, and it
            // is applied only when its style differs from the default annotation arrow style.
            if (list.size() > 0) {
                com.renvonix.engineering.Leader leader = (com.renvonix.engineering.Leader)list.front();
                if (leader.getArrowHead().getArrowStyle() != getAnnotationOptions().annotationArrowHead.getArrowStyle()) {
                    tb.setArrowHead(leader.getArrowHead());
                }
            }
            tb.setSmartAnchor(getSmartAnchor(entity));
            tb.setAttachmentPointIndex(getAttachmentPointIndex(entity));
            // The "angle" attribute is converted from degrees for the rotation angle.
            tb.setRotationAngle(com.renvonix.geometry.AngleUV.fromDegrees(entity.getDouble("angle")));
            // The scale is used a second time as the font size, with units code 8, starting from
            // the note's current font. A scale of 0 is passed through unchanged.
            com.renvonix.utils.FontDescription fontDescription = new com.renvonix.utils.FontDescription(tb.getFont());
            fontDescription.setSize((float)scale);
            fontDescription.setUnits(8);
            tb.setFont(fontDescription);
            // The vertical alignment is set to the fixed value 32 for every imported note,
            // regardless of the entity's data.
            tb.setVerticalAlignment(32);
            tb.setBentLeader(getImportedBentLeader(entity));
            return tb;
        }
    }
    /// <summary>
    /// Imports WeldAnnotation entities by copying stored indices, strings, flags and referenced
    /// figures onto a new annotation, then realigning its leader to the anchor.
    /// </summary>
    public class WeldAnnotationSponsorV6 : AnnotationSponsor {
        public WeldAnnotationSponsorV6(com.renvonix.rose.STEPConverter converter): base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.WeldAnnotation)), "WeldAnnotation") {
        }
        /// <summary>Called to export a WeldAnnotation.</summary>
        /// <param name="entity">RoseObject for the WeldAnnotation.</param>
        /// <param name="source">The WeldAnnotation to export.</param>
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
        }
        /// <summary>
        /// Called when a <code>WeldAnnotation</code> is to be imported.
        /// </summary>
        /// <param name="entity">RoseObject for the annotation.</param>
        /// <returns>The new <code>WeldAnnotation</code> instance.</returns>
        public override object importObject(com.renvonix.rose.RoseObject entity) {
            // Only the annotation options and header properties go to the constructor; everything
            // else is applied through setters.
            com.renvonix.engineering.WeldAnnotation annotation = new com.renvonix.engineering.WeldAnnotation(getAnnotationOptions(), getImportedHeaderProperties(entity));
            annotation.setAnchorPoint(getImportedAnchorPoint(entity));
            com.fenvovio.jgl.Sequence list = getImportedLeaders(entity);
            annotation.setLeaders(list);
            annotation.setHasLeader(getImportedHasLeader(entity));
            if (list.size() > 0) {
                com.renvonix.engineering.Leader leader = (com.renvonix.engineering.Leader)list.front();
                if (leader.getArrowHead().getArrowStyle() != getAnnotationOptions().annotationArrowHead.getArrowStyle()) {
                    annotation.setArrowHead(leader.getArrowHead());
                }
            }
            annotation.setSmartAnchor(getSmartAnchor(entity));
            annotation.setAttachmentPointIndex(getAttachmentPointIndex(entity));
            // The integer indices and the strings below are copied verbatim from same-named
            // attributes, without range checks or defaults.
            annotation.setFinishNearIndex(entity.getInteger("finishNearIndex"));
            annotation.setFinishFarIndex(entity.getInteger("finishFarIndex"));
            annotation.setWeldNearIndex(entity.getInteger("weldNearIndex"));
            annotation.setWeldFarIndex(entity.getInteger("weldFarIndex"));
            annotation.setContourNearIndex(entity.getInteger("contourNearIndex"));
            annotation.setContourFarIndex(entity.getInteger("contourFarIndex"));
            annotation.setSpacerIndex(entity.getInteger("spacerIndex"));
            annotation.setFinishNear(entity.getString("finishNear"));
            annotation.setFinishFar(entity.getString("finishFar"));
            annotation.setGrooveNear(entity.getString("grooveNear"));
            annotation.setGrooveFar(entity.getString("grooveFar"));
            annotation.setRootOpeningNear(entity.getString("rootOpeningNear"));
            annotation.setRootOpeningFar(entity.getString("rootOpeningFar"));
            annotation.setWeldLeftNear(entity.getString("weldLeftNear"));
            annotation.setWeldLeftFar(entity.getString("weldLeftFar"));
            annotation.setWeldRightNear(entity.getString("weldRightNear"));
            annotation.setWeldRightFar(entity.getString("weldRightFar"));
            annotation.setProcess(entity.getString("process"));
            annotation.setAllAround(entity.getBoolean("isAllAround"));
            annotation.setField(entity.getBoolean("isField"));
            annotation.setDisplayPointingDown(entity.getBoolean("isDisplayPointingDown"));
            annotation.setStagger(entity.getBoolean("isStagger"));
            annotation.setClosest(entity.getBoolean("isClosest"));
            annotation.setBentLeader(getImportedBentLeader(entity));
            // Each weld figure attribute names a separate entity that getImportObject resolves to
            // its imported FigureUV.
            annotation.setContourNear((com.renvonix.geometry.FigureUV)getImportObject(entity.getObject("contourNear")));
            annotation.setContourFar((com.renvonix.geometry.FigureUV)getImportObject(entity.getObject("contourFar")));
            annotation.setWeldNear((com.renvonix.geometry.FigureUV)getImportObject(entity.getObject("weldNear")));
            annotation.setWeldFar((com.renvonix.geometry.FigureUV)getImportObject(entity.getObject("weldFar")));
            annotation.setSpacer((com.renvonix.geometry.FigureUV)getImportObject(entity.getObject("spacer")));
            // The scale becomes the font size with units code 8, as in the symbol importer,
            // without the zero-scale skip used by the tolerance importers.
            double scale = getScale(entity);
            com.renvonix.utils.FontDescription fontDescription = new com.renvonix.utils.FontDescription(annotation.getFont());
            fontDescription.setSize((float)scale);
            fontDescription.setUnits(8);
            annotation.setFont(fontDescription);
            // The leader point is updated last, after the anchor, leaders and font are all set, so
            // that it is computed from the final anchor point.
            annotation.updateLeaderPoint(annotation.getAnchorPoint());
            return annotation;
        }
    }
}
