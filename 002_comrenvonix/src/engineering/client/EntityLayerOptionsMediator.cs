/*
 * Edits the document's entity layers on a private EntityLayerManager and writes them back to the
 * engineering session on commit. updateProperties fills the manager from the context; adding,
 * deleting or choosing a current layer or dimension layer marks the data dirty and notifies.
 * setProperties is overridden to commit straight away and setPrefixedProperties writes nothing, so
 * no profile receives these values. The commit replaces the base one and neither notifies the
 * context nor clears the dirty flag. Color, line scale, weight and line pattern form a separate
 * override set that follows the current layer unless the override check is on.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
namespace com.renvonix.engineering.client
{
    using Object = System.Object;

    public class EntityLayerOptionsMediator : EngineeringPropertiesMediator
    {
        [JavaFlags(4)]
        public override void setProperties(Profile properties)
        {
            commitPendingChanges();
        }

        [JavaFlags(4)]
        public override void setPrefixedProperties(Profile properties, String prefix)
        {
        }

        /// <summary>
        /// Loads the session's layers (copies, so that a cancel leaves them) and both current ids;
        /// a context without layers (a BOM's) leaves none.
        /// </summary>
        public override void updateProperties()
        {
            // Without layers, the manager keeps whatever it held before.
            if (this.getEngineeringContext().getEntityLayers() == null)
                return;
            entityLayerManager.setEntityLayers(this.getEngineeringContext().getLayerManager().getClonedEntityLayers());
            entityLayerManager.setCurrentEntityLayerId(this.getEngineeringContext().getCurrentEntityLayerId());
            entityLayerManager.setCurrentDimensionEntityLayerId(this.getEngineeringContext().getCurrentDimensionEntityLayerId());
        }

        [JavaFlags(4)]
        public override void commitPendingChanges()
        {
            // Also reached from setProperties, so the base modifyProperties path commits here
            // whatever target is chosen.
            this.getEngineeringContext().getEngineeringSession().setEntityLayers(entityLayerManager.getEntityLayers());
            this.getEngineeringContext().getEngineeringSession().setCurrentEntityLayerId(entityLayerManager.getCurrentEntityLayerId());
            this.getEngineeringContext().getEngineeringSession().setCurrentDimensionEntityLayerId(entityLayerManager.getCurrentDimensionEntityLayerId());
        }

        /// <summary>
        /// Working copy edited by the page; it is only pushed to the session by
        /// commitPendingChanges.
        /// </summary>
        private EntityLayerManager entityLayerManager;
        /// <summary>
        /// When false, the four values below are refreshed from the current layer whenever that
        /// layer changes or the check is turned off.
        /// </summary>
        private bool overrideLayer;
        private int color;
        private double scale;
        private double weight;
        private LinePattern linePattern;

        public EntityLayerOptionsMediator(EngineeringContext context) : base(context)
        {
            // Assigned in the constructor body, after the base constructor has already registered
            // this mediator with the context.
            entityLayerManager = new EntityLayerManager(false);
            overrideLayer = false;
        }

        public virtual void addLayer(EntityLayer entityLayer)
        {
            entityLayerManager.addLayer(entityLayer);
            // Layer edits go through setEntityLayersChanged so hasDataChanged turns true; the
            // setNew setters and setOverRideCheck only call noteChanges and leave the flag alone.
            setEntityLayersChanged();
        }

        public virtual void deleteStyle(int id)
        {
            entityLayerManager.deleteLayer(id);
            setEntityLayersChanged();
        }

        /// <summary>
        /// Passes an equation through ParametricsHelper.internalizeEquation; getlocalizedString
        /// does the same with localizeEquation.
        /// </summary>
        public virtual String getinternalizeString(String value)
        {
            String retStr;
            retStr = ParametricsHelper.internalizeEquation(value);
            String retSt;
            retSt = retStr;
            return retSt;
        }

        public virtual String getlocalizedString(String value)
        {
            String retStr;
            retStr = ParametricsHelper.localizeEquation(value);
            String retSt;
            retSt = retStr;
            return retSt;
        }

        public virtual int getCurrentId()
        {
            int currEntLayId;
            currEntLayId = entityLayerManager.getCurrentEntityLayerId();
            return currEntLayId;
        }

        public virtual int getCurrentDimensionId()
        {
            int retStr;
            retStr = entityLayerManager.getCurrentDimensionEntityLayerId();
            return retStr;
        }

        public virtual Sequence getEntityLayers()
        {
            Sequence entLys;
            entLys = entityLayerManager.getEntityLayers();
            return entLys;
        }

        public virtual int getUniqueEntityLayerID()
        {
            int unqEnLyId;
            unqEnLyId = entityLayerManager.getUniqueEntityLayerID();
            return unqEnLyId;
        }

        /// <summary>
        /// The id is stored first, so the lookup below finds the layer just chosen; with the
        /// override on, the four values keep their user-set contents.
        /// </summary>
        public virtual void setCurrentId(int currentId)
        {
            entityLayerManager.setCurrentEntityLayerId(currentId);
            if (overrideLayer == false)
            {
                EntityLayer currentEntityLayer;
                // Example: choosing layer 3 with the override off copies layer 3's color, line
                // scale, weight and line pattern into the fields read by the getNew getters.
                currentEntityLayer = entityLayerManager.getEntityLayerById(currentId);
                color = currentEntityLayer.getColor();
                scale = currentEntityLayer.getLineScale();
                weight = currentEntityLayer.getWeight();
                linePattern = currentEntityLayer.getLinePattern();
            }
            setEntityLayersChanged();
        }

        public virtual void setCurrentDimensionId(int currentDimensionId)
        {
            entityLayerManager.setCurrentDimensionEntityLayerId(currentDimensionId);
            setEntityLayersChanged();
        }

        public virtual void setEntityLayersChanged()
        {
            setDataHasChanged();
            noteChanges();
        }

        public virtual void setOverRideCheck(bool @override)
        {
            overrideLayer = @override;
            if (overrideLayer == false)
            {
                EntityLayer currentEntityLayer;
                currentEntityLayer = entityLayerManager.getEntityLayerById(entityLayerManager.getCurrentEntityLayerId());
                color = currentEntityLayer.getColor();
                scale = currentEntityLayer.getLineScale();
                weight = currentEntityLayer.getWeight();
                linePattern = currentEntityLayer.getLinePattern();
            }
            noteChanges();
        }

        public virtual bool getOverRideCheck()
        {
            bool ovrdId;
            ovrdId = overrideLayer;
            return ovrdId;
        }

        /// <summary>
        /// Only stores the value and notifies; nothing in this class writes it to a layer or the
        /// session.
        /// </summary>
        public virtual void setNewColor(int color)
        {
            this.color = color;
            noteChanges();
        }

        public virtual int getNewColor()
        {
            int retCl;
            retCl = color;
            return retCl;
        }

        public virtual void setNewScale(double scale)
        {
            this.scale = scale;
            noteChanges();
        }

        public virtual double getNewScale()
        {
            double retScl;
            retScl = scale;
            return retScl;
        }

        public virtual void setNewWeight(double weight)
        {
            this.weight = weight;
            noteChanges();
        }

        public virtual double getNewWeight()
        {
            double retWeight;
            retWeight = weight;
            return retWeight;
        }

        public virtual void setNewLinePattern(LinePattern linePattern)
        {
            this.linePattern = linePattern;
            noteChanges();
        }

        public virtual LinePattern getNewLinePattern()
        {
            LinePattern retlinePattern;
            retlinePattern = linePattern;
            return retlinePattern;
        }
    }
}
