/*
 * Describes one named drawing layer: an integer id, a name and comment, deletable and locked
 * flags, and a LineStyle holding color, scale, visibility, weight and pattern. The color, scale,
 * visibility, weight and pattern accessors all delegate to that LineStyle, so changing them
 * mutates the style object itself. Any holder of the same LineStyle reference, such as one from
 * getLineStyle or copyProperties, sees the change. The name and id constants pair up per standard
 * layer, and EntityLayerManager builds its default set from them. Equality covers id, flags, style
 * and name but not the comment, and the hash is the id alone.
 */
using System;
using geometry = com.renvonix.geometry;

namespace com.renvonix.engineering
{
    [Serializable()]
    public class EntityLayer
    {
        /// <summary>
        /// Each string is both the name and the comment of the standard layer with the matching id
        /// constant below.
        /// </summary>
        public static readonly String CONTINUOUS_STRING = ("0");
        public static readonly String VISIBLE_STRING = ("VISIBLE");
        public static readonly String CENTER_STRING = ("CENTER");
        public static readonly String DASHED_STRING = ("DASHED");
        public static readonly String HIDDEN_STRING = ("HIDDEN");
        public static readonly String PHANTOM_STRING = ("PHANTOM");
        public static readonly String BEND_CENTER_STRING = ("BEND CENTER");
        public static readonly String TANGENT_EDGES_STRING = ("TANGENT EDGES");
        public static readonly String DIMENSIONS_STRING = ("DIMENSIONS");

        //Some layers are special/predefined by ID
        public const int CONTINUOUS_ID = 0;
        /// <summary>
        /// CONTINUOUS_ID matches EntityLayerManager.DEFAULT_LAYER_ID (0), and DIMENSIONS_ID matches
        /// DEFAULT_DIMESION_LAYER_ID (-4). The manager uses these as the fallback current layers.
        /// </summary>
        public const int CENTER_ID = 1;
        public const int DASHED_ID = 2;
        public const int HIDDEN_ID = 3;
        public const int PHANTOM_ID = 4;
        public const int BEND_CENTER_ID = -1;
        public const int VISIBLE_ID = -2;
        public const int TANGENT_EDGES_ID = -3;
        public const int DIMENSIONS_ID = -4;

        // the basic properties of a layer
        private bool isDeletable = true;
        private bool isLocked;

        /// <summary>
        /// Visibility is kept inside this style rather than in a field of its own.
        /// </summary>
        private geometry.LineStyle lineStyle;

        // the name and comment of a layer
        private int id;
        private System.String comment;
        private System.String name;

        /// <param name="id">: used as a unique identifier
        /// </param>
        /// <param name="lineScale">: could be changed to match the standard
        /// </param>
        public EntityLayer(int id, int color, System.String name, double lineScale, System.String comment, bool isVisible, bool isDeletable, bool isLocked, double weight, geometry.LinePattern linePattern)
        {
            // The LineStyle is built fresh from the scalar arguments; only the linePattern
            // reference is passed in as is.
            this.id = id;
            this.name = name;
            this.comment = comment;
            this.isDeletable = isDeletable;
            this.isLocked = isLocked;
            lineStyle = new geometry.LineStyle(color, lineScale, isVisible, weight, linePattern);
        }

        /// <summary>
        /// Provides the minimum set of properties to be instantiated
        /// </summary>
        public EntityLayer()
        {
            // The minimal layer takes id 0, an empty name and comment, and a visible style with
            // DEFAULT_COLOR (-1), scale 1.0, weight 1.0 and no pattern.
            this.id = CONTINUOUS_ID;
            this.name = "";
            this.comment = "";
            this.isDeletable = true;
            this.isLocked = false;
            this.lineStyle = new geometry.LineStyle(EntityLayerManager.DEFAULT_COLOR,
                1.0, true, 1.0, null);
        }

        /// <summary>
        /// Do copy here because assignment does not work across streams
        /// (this is used for transport)
        /// </summary>
        /// <param name="that"></param>
        public virtual void copyProperties(EntityLayer that)
        {
            // The LineStyle reference is taken over rather than rebuilt. Both layers then share
            // one style, so a later setColor on either shows on both.
            this.id = that.id;
            this.name = that.name;
            this.comment = that.comment;
            this.isDeletable = that.isDeletable;
            this.isLocked = that.isLocked;
            this.lineStyle = that.lineStyle;
        }

        public override bool Equals(System.Object candidate)
        {
            if (candidate is EntityLayer)
            {
                EntityLayer castCandidate = (EntityLayer)candidate;
                // A null style or name on this layer throws NullReferenceException. Layers that
                // differ only in their comment compare equal.
                return ((this.id == castCandidate.id) && (this.isDeletable == castCandidate.isDeletable) && (this.isLocked == castCandidate.isLocked) && this.lineStyle.Equals(castCandidate.lineStyle) && this.name.Equals(castCandidate.name));
            }
            else
                return false;
        }

        public virtual int getColor()
        {
            return lineStyle.getColor();
        }

        public virtual int getId()
        {
            return id;
        }

        public virtual geometry.ILinePattern getILinePattern()
        {
            return lineStyle.getLinePattern();
        }

        public virtual bool getIsDeletable()
        {
            return isDeletable;
        }

        public virtual bool getIsLocked()
        {
            return isLocked;
        }

        public virtual bool getIsVisible()
        {
            return lineStyle.getIsVisible();
        }

        public virtual double getLineScale()
        {
            return lineStyle.getLineScale();
        }

        public virtual geometry.LineStyle getLineStyle()
        {
            return lineStyle;
        }

        public virtual System.String getComment()
        {
            return comment;
        }

        public virtual geometry.LinePattern getLinePattern()
        {
            return lineStyle.getLinePattern();
        }

        public virtual System.String getName()
        {
            return name;
        }

        public virtual double getWeight()
        {
            return lineStyle.getWeight();
        }

        /// <summary>
        /// Agrees with Equals because equal layers share an id. Layers with the same id but
        /// different flags or style share a hash yet compare unequal.
        /// </summary>
        public override int GetHashCode()
        {
            return id;
        }

        /// <summary>
        /// Mutates the LineStyle in place; see copyProperties for when it is shared.
        /// </summary>
        public virtual void setColor(int color)
        {
            lineStyle.setColor(color);
        }

        public virtual void setName(System.String name)
        {
            this.name = name;
        }

        /// <summary>
        /// Changing the id of a layer already held in a hash-based collection moves its hash, so
        /// that collection can no longer find it.
        /// </summary>
        public virtual void setId(int id)
        {
            this.id = id;
        }

        public virtual void setIsDeletable(bool isDeletable)
        {
            this.isDeletable = isDeletable;
        }

        public virtual void setIsLocked(bool isLocked)
        {
            this.isLocked = isLocked;
        }

        public virtual void setLineScale(double lineScale)
        {
            lineStyle.setLineScale(lineScale);
        }

        public virtual void setComment(System.String comment)
        {
            this.comment = comment;
        }

        public virtual void setLinePattern(geometry.LinePattern linePattern)
        {
            lineStyle.setLinePattern(linePattern);
        }

        public virtual void setIsVisible(bool isVisible)
        {
            lineStyle.setIsVisible(isVisible);
        }

        public virtual void setWeight(double weight)
        {
            lineStyle.setWeight(weight);
        }

        /// <summary>
        /// Shows the name and the style but not the id or the comment.
        /// </summary>
        public override System.String ToString()
        {
            return "Name: " + name + " " + lineStyle.ToString();
        }
    }
}
