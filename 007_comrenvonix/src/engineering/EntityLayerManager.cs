/*
 * Keeps the drawing's layers in a Sequence and tracks which layer new sketch entities and new
 * dimensions go on. It also keeps the highest layer id seen so far, which getUniqueEntityLayerID
 * uses. One constructor can fill in a standard set of nine layers, while the parameterless one
 * builds a single continuous layer for recovery. Lookups scan the sequence in order:
 * getEntityLayerById falls back to the first layer, while getLayerByName returns null.
 * EntityHeaderProperties resolves its layer queries through this class.
 */
using java.lang;
using java.util;
using com.fenvovio.jgl;
using LinePattern = com.renvonix.geometry.LinePattern;

namespace com.renvonix.engineering
{
    [System.Serializable()]
    public class EntityLayerManager
    {
        //This is the defauld id for an unassigned layer
        public const int DEFAULT_LAYER_ID = 0;
        //used for dimensions
        public const int DEFAULT_DIMESION_LAYER_ID = -4;
        //This is the EntityHeaderProperties default
        public const int NON_LAYER_ID = -1000;
        //Some entities do not conform to layer defintions, they have
        //dependencies that do not allow this
        public const int DISSOCIATED_LAYER_ID = -1001;
        /// <summary>
        /// CONTINUOUS_COLOR is used by the continuous, visible, tangent edges and dimensions
        /// layers. DEFAULT_COLOR (-1) equals the sentinel EntityHeaderOverridable uses for no color
        /// override.
        /// </summary>
        public const int CONTINUOUS_COLOR = -16777216;
        public const int DEFAULT_COLOR = -1;
        /// <summary>
        /// Every standard layer uses DEFAULT_LINE_WIEGHT except VISIBLE, which alone uses
        /// VISIBLE_LINE_WIEGHT.
        /// </summary>
        public const double DEFAULT_LINE_WIEGHT = 0.1;
        public const double VISIBLE_LINE_WIEGHT = 0.25;

        // all the entity layers that the EntityManager keeps track of
        private Sequence layers;

        // the layer on which new sketch elements will be added
        private int currentEntityLayerId;

        // the layer on which new dimensions for elements will be added
        private int currentDimensionEntityLayerId;

        // the layer id with the highest value
        private int highestEntityLayerId;
        /*
        * Standard instantiation
        * Set up the default layers
        */

        public EntityLayerManager(bool setupBasicLayers)
        {
            {
                // When setupBasicLayers is false, the manager starts empty and both current ids
                // and the highest id stay at 0. The dimension layer id is then 0 rather than -4.
                EntityLayerManager oThis = this;
                // create the collection of layers
                this.layers = new Array();
                if (setupBasicLayers)
                {
                    oThis.setupBasicLayers();
                }
            }
        }

        /// <summary>
        /// Used to instantiate a default instance during recovery
        /// </summary>
        public EntityLayerManager()
        {
            // Builds only one non-deletable layer with id 0 and DEFAULT_COLOR. The current ids are
            // never set, so both stay 0. addLayer raises highestEntityLayerId only above its
            // starting 0, so it stays 0 and the first unique id handed out is 1.
            layers = new Array();
            LineManager lm = new LineManager();
            LinePattern continuous = lm.getPatternById("CONTINUOUS");
            EntityLayer continuousLayer = new EntityLayer(EntityLayerManager.DEFAULT_LAYER_ID,
                EntityLayerManager.DEFAULT_COLOR, EntityLayer.CONTINUOUS_STRING, 1.0, EntityLayer.CONTINUOUS_STRING, true, false, false,
                EntityLayerManager.DEFAULT_LINE_WIEGHT, continuous);
            this.addLayer(continuousLayer);
        }

        /// <summary>
        /// Duplicate ids are not checked. A second layer with an existing id is appended, but
        /// getEntityLayerById keeps returning the earlier one.
        /// </summary>
        public virtual void addLayer(EntityLayer entityLayer)
        {
            EntityLayerManager oThis = this;
            layers.add(entityLayer);
            oThis.updateHighestEntityLayerID();
        }

        /// <summary>
        /// Current ids are reset to the defaults before removal so they do not refer to the deleted
        /// id. An unknown id resolves to the first layer, and that layer is then the one removed.
        /// highestEntityLayerId is not lowered, so deleted ids are not handed out again.
        /// </summary>
        public virtual void deleteLayer(int id)
        {
            if (id == this.getCurrentEntityLayerId())
            {
                this.setCurrentEntityLayerId(EntityLayerManager.DEFAULT_LAYER_ID);
            }
            if (id == this.getCurrentDimensionEntityLayerId())
            {
                this.setCurrentDimensionEntityLayerId(EntityLayerManager.DEFAULT_DIMESION_LAYER_ID);
            }
            layers.remove(this.getEntityLayerById(id));
        }

        public virtual int getCurrentEntityLayerId()
        {
            return currentEntityLayerId;
        }

        public virtual int getCurrentDimensionEntityLayerId()
        {
            return currentDimensionEntityLayerId;
        }

        /// <summary>
        /// Returns the live sequence. Layers added through it skip updateHighestEntityLayerID.
        /// </summary>
        public virtual Sequence getEntityLayers()
        {
            return layers;
        }

        /// <summary>
        /// Builds a new sequence holding the same layer objects, in list order.
        /// </summary>
        public virtual Sequence getLockedEntityLayers()
        {
            Sequence lockedEntityLayers = new Array();
            java.util.Enumeration iter = layers.elements();
            while (iter.hasMoreElements())
            {
                EntityLayer layer = (EntityLayer)iter.nextElement();
                if (layer.getIsLocked()) lockedEntityLayers.add(layer);
            }
            return lockedEntityLayers;
        }

        /// <summary>
        /// Items that are not IHeaderPropertiesOwner count as unlocked. If the matching output is
        /// null, items of that kind are skipped. Items are appended, so anything already in locked
        /// or unlocked is kept.
        /// </summary>
        public virtual void segregateLockedAndUnlockedEntities(Sequence headerPropertyOwners, Sequence locked, Sequence unlocked)
        {
            java.util.Enumeration iter = headerPropertyOwners.elements();
            while (iter.hasMoreElements())
            {
                System.Object item = iter.nextElement();
                bool isLocked = (item is IHeaderPropertiesOwner) && ((IHeaderPropertiesOwner)item).getHeaderProperties().isLocked(this);
                if (isLocked && locked != null)
                {
                    locked.add(item);
                }
                else if (!isLocked && unlocked != null)
                {
                    unlocked.add(item);
                }
            }
        }

        /// <summary>
        /// Each clone gets a LineStyle built from the original's values, unlike copyProperties, so
        /// editing a clone's color leaves the managed layer alone. The LinePattern object is passed
        /// by reference.
        /// </summary>
        public virtual Sequence getClonedEntityLayers()
        {
            Sequence layerClones = new Array();
            java.util.Enumeration iter = layers.elements();
            while (iter.hasMoreElements())
            {
                EntityLayer current = (EntityLayer)iter.nextElement();
                EntityLayer clone = new EntityLayer(current.getId(),
                    current.getColor(),
                    current.getName(),
                    current.getLineScale(),
                    current.getComment(),
                    current.getIsVisible(),
                    current.getIsDeletable(),
                    current.getIsLocked(),
                    current.getWeight(),
                    current.getLinePattern());
                layerClones.add(clone);
            }
            return layerClones;
        }

        /// <summary>
        /// Returns one past the recorded highest id. After setupBasicLayers this is 10, because the
        /// highest id was set to the layer count 9 rather than the largest id 4. Nothing is
        /// reserved, so two calls with no addLayer between them return the same id.
        /// </summary>
        public virtual int getUniqueEntityLayerID()
        {
            return this.highestEntityLayerId + 1;
        }

        /// <summary>
        /// A linear scan that returns the first match. An id that is not present yields the front
        /// layer rather than null.
        /// </summary>
        public virtual EntityLayer getEntityLayerById(int Id)
        {
            java.util.Enumeration iter = layers.elements();
            while (iter.hasMoreElements())
            {
                EntityLayer entityLayer = (EntityLayer)iter.nextElement();
                if (entityLayer.getId() == Id)
                {
                    return entityLayer;
                }
            }
            return (EntityLayer)layers.front();
        }

        /// <summary>
        /// Uses EntityLayer.Equals, so a layer counts as contained only when id, flags, style and
        /// name all match, not just the id.
        /// </summary>
        public virtual bool contains(EntityLayer layer)
        {
            ForwardIterator allLayers = layers.start();
            while (allLayers.hasMoreElements())
            {
                if (allLayers.nextElement().Equals(layer)) return true;
            }
            return false;
        }

        /// <summary>
        /// Exact, case-sensitive match where the first hit wins. Returns null when no layer
        /// matches, and a stored layer with a null name throws.
        /// </summary>
        public virtual EntityLayer getLayerByName(System.String styleName)
        {

            java.util.Enumeration iter = layers.elements();
            while (iter.hasMoreElements())
            {
                EntityLayer layer = (EntityLayer)iter.nextElement();
                if (layer.getName().Equals(styleName)) return layer;
            }
            return null;
        }

        public virtual void setCurrentEntityLayerId(int currentEntityLayerId)
        {
            this.currentEntityLayerId = currentEntityLayerId;
        }

        public virtual void setCurrentDimensionEntityLayerId(int currentDimensionEntityLayerId)
        {
            this.currentDimensionEntityLayerId = currentDimensionEntityLayerId;
        }

        /// <summary>
        /// Adopts the given sequence itself. The highest id can only rise here, so replacing the
        /// list with lower ids keeps the old value.
        /// </summary>
        public virtual void setEntityLayers(Sequence layers)
        {
            EntityLayerManager oThis = this;
            this.layers = layers;
            oThis.updateHighestEntityLayerID();
        }

        /// <summary>
        /// Replaces all layers with the nine standard ones and resets the current ids. Line
        /// patterns are looked up by name from a new LineManager.
        /// </summary>
        private void setupBasicLayers()
        {
            LineManager lm = new LineManager();
            LinePattern continuous = lm.getPatternById("CONTINUOUS");
            LinePattern dashed = lm.getPatternById("DASHED");
            LinePattern hidden = lm.getPatternById("HIDDEN");
            LinePattern phantom = lm.getPatternById("PHANTOM");
            LinePattern center = lm.getPatternById("CENTER");

            // define some standard colors for layers
            int CENTER_COLOR = -8384106;
            int DASHED_COLOR = -15368176;
            int HIDDEN_COLOR = -5592406;
            int PHANTOM_COLOR = -8189936;

            // create all the standard layers
            EntityLayer continuousLayer =
                new EntityLayer(
                    EntityLayer.CONTINUOUS_ID,
                    EntityLayerManager.CONTINUOUS_COLOR,
                    EntityLayer.CONTINUOUS_STRING,
                    1.0,
                    EntityLayer.CONTINUOUS_STRING,
                    true,
                    false,
                    false,
                    EntityLayerManager.DEFAULT_LINE_WIEGHT,
                    continuous
                );

            // The only standard layer that gets VISIBLE_LINE_WIEGHT.
            EntityLayer layerVisible =
               new EntityLayer(
                   EntityLayer.VISIBLE_ID,
                   EntityLayerManager.CONTINUOUS_COLOR,
                   EntityLayer.VISIBLE_STRING,
                   1.0,
                   EntityLayer.VISIBLE_STRING,
                   true,
                   false,
                   false,
                   EntityLayerManager.VISIBLE_LINE_WIEGHT,
                   continuous
               );

            EntityLayer layerCenter =
                new EntityLayer(
                    EntityLayer.CENTER_ID,
                    CENTER_COLOR,
                    EntityLayer.CENTER_STRING,
                    1.0,
                    EntityLayer.CENTER_STRING,
                    true,
                    false,
                    false,
                    EntityLayerManager.DEFAULT_LINE_WIEGHT,
                    center
                );

            EntityLayer layerDashed =
                new EntityLayer(
                    EntityLayer.DASHED_ID,
                    DASHED_COLOR,
                    EntityLayer.DASHED_STRING,
                    1.0,
                    EntityLayer.DASHED_STRING,
                    true,
                    false,
                    false,
                    EntityLayerManager.DEFAULT_LINE_WIEGHT,
                    dashed
                );

            EntityLayer layerHidden =
                new EntityLayer(
                    EntityLayer.HIDDEN_ID,
                    HIDDEN_COLOR,
                    EntityLayer.HIDDEN_STRING,
                    1.0,
                    EntityLayer.HIDDEN_STRING,
                    true,
                    false,
                    false,
                    EntityLayerManager.DEFAULT_LINE_WIEGHT,
                    hidden
                );

            EntityLayer layerPhantom =
                new EntityLayer(
                    EntityLayer.PHANTOM_ID,
                    PHANTOM_COLOR,
                    EntityLayer.PHANTOM_STRING,
                    1.0,
                    EntityLayer.PHANTOM_STRING,
                    true,
                    false,
                    false,
                    EntityLayerManager.DEFAULT_LINE_WIEGHT,
                    phantom
                );

            // Reuses the center color and pattern under its own negative id.
            EntityLayer bendCenterLayer =
                new EntityLayer(
                    EntityLayer.BEND_CENTER_ID,
                    CENTER_COLOR,
                    EntityLayer.BEND_CENTER_STRING,
                    1.0,
                    EntityLayer.BEND_CENTER_STRING,
                    true,
                    false,
                    false,
                    EntityLayerManager.DEFAULT_LINE_WIEGHT,
                    center
                );
            EntityLayer tangentedgesLayer =
               new EntityLayer(
                   EntityLayer.TANGENT_EDGES_ID,
                   EntityLayerManager.CONTINUOUS_COLOR,
                   EntityLayer.TANGENT_EDGES_STRING,
                   1.0,
                   EntityLayer.TANGENT_EDGES_STRING,
                   true,
                   false,
                   false,
                   EntityLayerManager.DEFAULT_LINE_WIEGHT,
                   continuous
               );
            EntityLayer dimensionsLayer =
               new EntityLayer(
                   EntityLayer.DIMENSIONS_ID,
                   EntityLayerManager.CONTINUOUS_COLOR,
                   EntityLayer.DIMENSIONS_STRING,
                   1.0,
                   EntityLayer.DIMENSIONS_STRING,
                   true,
                   false,
                   false,
                   EntityLayerManager.DEFAULT_LINE_WIEGHT,
                   continuous
               );

            // fill the entity layer array
            layers.clear();
            // Continuous goes first, which makes it the layer getEntityLayerById returns for an
            // unknown id.
            layers.add(continuousLayer);
            layers.add(layerCenter);
            layers.add(layerDashed);
            layers.add(layerHidden);
            layers.add(layerPhantom);
            layers.add(bendCenterLayer);
            layers.add(layerVisible);
            layers.add(tangentedgesLayer);
            layers.add(dimensionsLayer);
            // Set to the count (9) rather than the largest id (4), and assigned directly, so new
            // ids start at 10.
            this.highestEntityLayerId = layers.size();
            // New sketch entities go on the continuous layer (0) and new dimensions on the
            // dimensions layer (-4).
            this.currentEntityLayerId = EntityLayerManager.DEFAULT_LAYER_ID;
            this.currentDimensionEntityLayerId = EntityLayerManager.DEFAULT_DIMESION_LAYER_ID;
        }

        private void updateHighestEntityLayerID()
        {
            // The value only ever rises, starting from what is stored (0 in a new manager), so a
            // list holding only negative ids leaves it at 0.
            if (layers != null)
            {
                java.util.Enumeration iter = layers.elements();
                while (iter.hasMoreElements())
                {
                    EntityLayer entityLayer = (EntityLayer)iter.nextElement();
                    if (entityLayer.getId() > highestEntityLayerId)
                    {
                        highestEntityLayerId = entityLayer.getId();
                    }
                }
            }
        }
    }
}
