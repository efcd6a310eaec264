/*
 * Converts drawing views to and from STEP entities through the Rose object layer. exportObject
 * copies a DrawingView's display flags, title, configuration and owned collections onto an entity,
 * and it turns each collection into an aggregate of a named entity type. The getImported… and get…
 * readers each pull one attribute back from an entity during import. Instance property adapters
 * take a separate path: the nested InstancePropertyAdapterFunction wraps each one in a
 * DesignInstancePropertyAdapter union entity on export, and getImportedInstancePropertyAdapters
 * unwraps them on import. Detailing options used during import come from the converter's
 * root-object sponsor when that sponsor is a DrawingWorkspaceSponsor.
 */
namespace com.renvonix.drawing.rose {
    using System.ComponentModel;
    using java.lang;
    using com.ms.vjsharp.cor;
    using com.fenvovio.jgl;
    using com.renvonix.rose;
    using com.renvonix.drawing.server;
    
    
    /// <summary>
    /// Subclasses pass their Java class and STEP entity name through to SheetInhabitantSponsor and
    /// share the attribute mapping below.
    /// </summary>
    public abstract class DrawingViewSponsor : SheetInhabitantSponsor {
        
        public DrawingViewSponsor(STEPConverter converter, Class sponsorClass, string entityName) : 
                base(converter, sponsorClass, entityName) {
        }
        
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source) {
            bool flip = true;
            base.exportObject(entity, source);
            // source must be a DrawingView; any other object makes this cast throw
            // InvalidCastException.
            DrawingView drawingView = ((DrawingView)(source));
            // Each collection becomes an aggregate whose members are exported as the named entity
            // type. The attribute name given here must match the name the matching reader uses on
            // import, for example "segmentPropertyAdapters" at 82.
            entity.putAggregate(this.newExportAggregate("DrawingView", drawingView.getDependentViews()), "dependentViews");
            entity.putBoolean(drawingView.showHiddenLines(), "showHiddenLines");
            entity.putBoolean(drawingView.showAsFlatPattern(), "showAsFlatPattern");
            entity.putBoolean(drawingView.showTangentEdges(), "showTangentEdges");
            entity.putBoolean(drawingView.showWithPerspective(), "showWithPerspective");
            entity.putBoolean(drawingView.showExploded(), "showExploded");
            entity.putBoolean(drawingView.showExplodedViewAuxData(), "showExplodedViewAuxData");
            entity.putString(drawingView.getViewTitle(), "viewTitle");
            entity.putBoolean(drawingView.showViewTitle(), "showViewTitle");
            entity.putBoolean(drawingView.getVisible(), "isVisible");
            entity.putAggregate(this.newExportAggregate("ProjectedSegmentPropertyAdapter", drawingView.getEdgeSegmentPropertyAdapters()), "segmentPropertyAdapters");
            entity.putInteger(drawingView.getActiveConfigurationID(), "viewActiveConfigurationID");
            entity.putBoolean((drawingView.getIsProjected() ^ flip), "isProjected");
            entity.putString(drawingView.getViewConfigurationName(), "viewConfigurationName");
            STEPConverter converter = this.getConverter();
            // Instance property adapters can be part or assembly adapters, so they do not go into
            // a plain aggregate. Each one is passed to InstancePropertyAdapterFunction, which
            // wraps it in a DesignInstancePropertyAdapter union entity.
            RoseAggregate aggregate = this.newExportAggregate("DesignInstancePropertyAdapter", drawingView.getInstancePropertyAdapters(), new InstancePropertyAdapterFunction(this, converter));
            entity.putAggregate(aggregate, "instancePropertyAdapters");
            entity.putAggregate(this.newExportAggregate("BrokenViewAnnotation", drawingView.getViewBreakerSet()), "viewBreakers");
            entity.putBoolean(drawingView.showScale(), "showScale");
            entity.putAggregate(this.newExportAggregate("ProjectedEdge", drawingView.getProjectedEdges()), "projectedEdges");
            entity.putAggregate(this.newExportAggregate("ProjectedVertex", drawingView.getProjectedVertices()), "projectedVertices");
            entity.putObject(this.getExportObject(drawingView.getAssemblyExplodedViewAdapter()), "assemblyExplodedViewAdapter");
            int o = drawingView.getOverrideFlags();
            entity.putDouble(o, "overrideFlags");
            // Override detailing options are written only when at least one override flag is set.
            // With flags equal to 0, the overrideDetailingOptions attribute is left unset.
            if ((o != 0)) {
                entity.putObject(this.getExportObject(drawingView.getOverrideDetailingOptions()), "overrideDetailingOptions");
            }
            // The clipping figure is optional, and viewClippingFigure is written only for views
            // that have one.
            if ((drawingView.getClippingFigure() != null)) {
                entity.putObject(this.getExportObject(drawingView.getClippingFigure()), "viewClippingFigure");
            }
        }
        
        [JavaFlags(20)]
        public AssemblyExplodedViewAdapter getImportedAssemblyExplodedViewAdapter(RoseObject entity) {
            // Imports the object stored under assemblyExplodedViewAdapter, which exportObject
            // fills at 43.
            AssemblyExplodedViewAdapter adapter = ((AssemblyExplodedViewAdapter)(this.getImportObject(entity.getObject("assemblyExplodedViewAdapter"))));
            return adapter;
        }
        
        [JavaFlags(20)]
        public com.renvonix.engineering.DetailingOptions getDetailingOptions() {
            // Takes the sponsor registered for the converter's root entity name. With
            // DrawingWorkspaceConverter that name is "DrawingWorkspace" unless an override is
            // requested. That sponsor caches the workspace's detailing options during its
            // importObject, before it imports the drawing. Any other sponsor type gives a new
            // default DetailingOptions on each call.
            string rootObject = this.getConverter().getRootObject();
            ConversionSponsor sponsor = this.getConversionSponsor(rootObject);
            com.renvonix.engineering.DetailingOptions options;
            if ((sponsor is DrawingWorkspaceSponsor)) {
                options = ((DrawingWorkspaceSponsor)(sponsor)).getDetailingOptions();
            }
            else {
                options = new com.renvonix.engineering.DetailingOptions();
            }
            return options;
        }
        
        [JavaFlags(4)]
        public virtual double getImportedAutoExplodeDistance(RoseObject entity) {
            return entity.getDouble("autoExplodeDistance");
        }
        
        [JavaFlags(4)]
        public virtual Sequence getImportedEdgeSegmentPropertyAdapters(RoseObject entity) {
            // getImportAggregate fills a freshly created Array. Because that Array is what gets
            // returned, the result is never null.
            Sequence imported = new Array();
            this.getImportAggregate(entity.getAggregate("segmentPropertyAdapters"), imported);
            Sequence checkedSequence;
            if ((imported == null)) {
                checkedSequence = new Array();
            }
            else {
                checkedSequence = imported;
            }
            return checkedSequence;
        }
        
        [JavaFlags(4)]
        public virtual com.renvonix.geometry.CompositeFigureUV getImportedClippingFigure(RoseObject entity) {
            com.renvonix.geometry.CompositeFigureUV figure = ((com.renvonix.geometry.CompositeFigureUV)(this.getImportObject(entity.getObject("viewClippingFigure"))));
            return figure;
        }
        
        [JavaFlags(4)]
        public virtual Sequence getInstancePropertyAdaptersFromImportedHiddenMemberProxies(RoseObject entity) {
            DrawingViewSponsor self = this;
            Sequence hiddenProxies = self.getImportedHiddenMemberProxies(entity);
            Sequence instanceSequence = new Array();
            if ((hiddenProxies != null)) {
                // The iterator is read with get() and then moved with advance(). Dropping
                // advance() would loop forever on the first element.
                ForwardIterator proxies = hiddenProxies.start();
                while (proxies.hasMoreElements()) {
                    com.renvonix.design.server.MemberSlave val = ((com.renvonix.design.server.MemberSlave)(proxies.get()));
                    PartInstancePropertyAdapter ipAdapter = new PartInstancePropertyAdapter(val, false, null);
                    instanceSequence.add(ipAdapter);
                    proxies.advance();
                }
            }
            return instanceSequence;
        }
        
        private Sequence getImportedHiddenMemberProxies(RoseObject entity) {
            Sequence imported = new Array();
            this.getImportAggregate(entity.getAggregate("hiddenMemberProxies"), imported);
            Sequence checkedSequence;
            if ((imported == null)) {
                checkedSequence = new Array();
            }
            else {
                checkedSequence = imported;
            }
            return checkedSequence;
        }
        
        [JavaFlags(4)]
        public virtual Sequence getImportedInstancePropertyAdapters(RoseObject entity) {
            Sequence adapters = new Array();
            RoseAggregate aggInstancePropertyAdapters = entity.getAggregate("instancePropertyAdapters");
            if ((aggInstancePropertyAdapters != null)) {
                int size = aggInstancePropertyAdapters.getCount();
                for (int i = 0; (i < size); i = (i + 1)) {
                    RoseObject unionEntity = aggInstancePropertyAdapters.getObject(i);
                    string unionInstancePropertyObjectName = unionEntity.getAttribute();
                    RoseObject entityUnionInstancePropertyObject = unionEntity.getObject(unionInstancePropertyObjectName);
                    object instanceProperty = this.getImportObject(entityUnionInstancePropertyObject);
                    adapters.add(instanceProperty);
                }
            }
            return adapters;
        }
        
        [JavaFlags(4)]
        public virtual Sequence getImportedProjectedEdges(RoseObject entity, DrawingView ownerView) {
            Sequence imported = new Array();
            this.getImportAggregate(entity.getAggregate("projectedEdges"), imported);
            Sequence checkedSequence;
            if ((imported == null)) {
                checkedSequence = new Array();
            }
            else {
                checkedSequence = imported;
            }
            return checkedSequence;
        }
        
        [JavaFlags(4)]
        public virtual Sequence getImportedProjectedVertices(RoseObject entity, DrawingView ownerView) {
            Sequence imported = new Array();
            this.getImportAggregate(entity.getAggregate("projectedVertices"), imported);
            Sequence checkedSequence;
            if ((imported == null)) {
                checkedSequence = new Array();
            }
            else {
                checkedSequence = imported;
            }
            return checkedSequence;
        }
        
        [JavaFlags(4)]
        public virtual Sequence getImportedTextPoints(RoseObject entity) {
            // Reads originalTextPoints, an attribute not written by exportObject here. It returns
            // the filled sequence directly.
            Sequence textPoints = new Array();
            this.getImportAggregate(entity.getAggregate("originalTextPoints"), textPoints);
            return textPoints;
        }
        
        [JavaFlags(4)]
        public virtual Sequence getImportedViewBreakers(RoseObject entity) {
            Sequence imported = new Array();
            this.getImportAggregate(entity.getAggregate("viewBreakers"), imported);
            Sequence checkedSequence;
            if ((imported == null)) {
                checkedSequence = new Array();
            }
            else {
                checkedSequence = imported;
            }
            return checkedSequence;
        }
        
        [JavaFlags(4)]
        public virtual string getImportedViewTitle(RoseObject entity) {
            // The title string is decoded using the codepage returned by getWorkspaceCodepage.
            return entity.getString("viewTitle", this.getWorkspaceCodepage());
        }
        
        [JavaFlags(4)]
        public virtual bool getIsFrontView(RoseObject entity) {
            return entity.getBoolean("isFrontView");
        }
        
        [JavaFlags(4)]
        public virtual bool getIsProjected(RoseObject entity) {
            return entity.getBoolean("isProjected");
        }
        
        [JavaFlags(4)]
        public virtual bool getIsVisible(RoseObject entity) {
            return entity.getBoolean("isVisible");
        }
        
        [JavaFlags(4)]
        public virtual bool getShowAsFlatPattern(RoseObject entity) {
            return entity.getBoolean("showAsFlatPattern");
        }
        
        [JavaFlags(4)]
        public virtual bool getShowCenterMarksAndLines(RoseObject entity) {
            return entity.getBoolean("showCenterMarksAndLines");
        }
        
        [JavaFlags(4)]
        public virtual bool getShowExploded(RoseObject entity) {
            return entity.getBoolean("showExploded");
        }
        
        [JavaFlags(4)]
        public virtual bool getShowHiddenLines(RoseObject entity) {
            return entity.getBoolean("showHiddenLines");
        }
        
        [JavaFlags(4)]
        public virtual bool getShowScale(RoseObject entity) {
            return entity.getBoolean("showScale");
        }
        
        [JavaFlags(4)]
        public virtual bool getShowTangentEdges(RoseObject entity) {
            return entity.getBoolean("showTangentEdges");
        }
        
        [JavaFlags(4)]
        public virtual bool getShowExplodedViewAuxData(RoseObject entity) {
            return entity.getBoolean("showExplodedViewAuxData");
        }
        
        [JavaFlags(4)]
        public virtual bool getShowViewTitle(RoseObject entity) {
            return entity.getBoolean("showViewTitle");
        }
        
        [JavaFlags(4)]
        public virtual bool getShowWithPerspective(RoseObject entity) {
            return entity.getBoolean("showWithPerspective");
        }
        
        [JavaFlags(4)]
        public virtual com.renvonix.engineering.DetailingOptions getImportedOverrideDetailingOptions(RoseObject entity) {
            return ((com.renvonix.engineering.DetailingOptions)(this.getImportObject(entity.getObject("overrideDetailingOptions"))));
        }
        
        [JavaFlags(4)]
        public virtual int getActiveConfigurationID(RoseObject entity) {
            return entity.getInteger("viewActiveConfigurationID");
        }
        
        [JavaFlags(4)]
        public virtual string getViewConfigurationName(RoseObject entity) {
            return entity.getString("viewConfigurationName");
        }
        
        [JavaFlags(4)]
        public virtual com.renvonix.geometry.TransformXYZ getViewTransform(RoseObject entity) {
            return ((com.renvonix.geometry.TransformXYZ)(this.getImportObject(entity.getObject("viewTransform"))));
        }
        
        [JavaFlags(4)]
        public override void setBlockDefinition(RoseObject draftingComponentEntity, DraftingComponent component) {
            base.setBlockDefinition(draftingComponentEntity, component);
            Sequence clipper = ((DrawingView)(component)).getBoundaryClipperSet();
            com.renvonix.engineering.server.BlockDefinition block = component.getBlockDefinitionLocal();
            ForwardIterator decPrims = block.getDecoratorPrimitives().start();
            while (decPrims.hasMoreElements()) {
                // nextElement both returns the element and moves the iterator, unlike the
                // get/advance pair at 107–110.
                com.renvonix.engineering.server.DecoratorPrimitive decPrim = ((com.renvonix.engineering.server.DecoratorPrimitive)(decPrims.nextElement()));
                decPrim.setClipperSet(clipper);
            }
        }
        
        [InnerAttribute]
        [JavaFlags(32)]
        public class InstancePropertyAdapterFunction : AggregateFunction {
            
            /// <summary>
            /// The owning sponsor; it exports each adapter object that goes into a union.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DrawingViewSponsor sponsor;
            
            [JavaFlags(16)]
            public readonly STEPConverter converter;
            
            [JavaFlags(4)]
            public override void executeAggregate(RoseAggregate aggregate, object source) {
                // One DesignInstancePropertyAdapter entity is created and added for each source. A
                // source that is neither a part nor an assembly adapter still adds an entity, with
                // no union member set.
                RoseObject unionEntity = this.converter.getRoseDesign().newInstance("DesignInstancePropertyAdapter", null);
                if ((source is PartInstancePropertyAdapter)) {
                    unionEntity.putUnionObject(this.sponsor.getExportObject(source), "_PartInstancePropertyAdapter");
                }
                else {
                    if ((source is AssemblyInstancePropertyAdapter)) {
                        unionEntity.putUnionObject(this.sponsor.getExportObject(source), "_AssemblyInstancePropertyAdapter");
                    }
                }
                aggregate.addObject(unionEntity);
            }
            
            /// <summary>
            /// Stores the owning sponsor and the converter; both are used in executeAggregate.
            /// </summary>
            public InstancePropertyAdapterFunction(DrawingViewSponsor sponsor, STEPConverter converter) {
                if ((sponsor == null)) {
                    this.sponsor = sponsor;
                    com.ms.vjsharp.lang.ObjectImpl.getClass(sponsor);
                }
                else {
                    this.sponsor = sponsor;
                }
                this.converter = converter;
            }
        }
    }
}
