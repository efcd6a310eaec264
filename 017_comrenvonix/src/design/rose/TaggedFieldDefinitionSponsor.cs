/*
 * Converts tagged field definitions to and from entities, with one named key per property. Export
 * writes scalars directly and writes the nested point, text bundle, angle and header objects
 * through getExportObject. Import reads the same keys by name, so reading order need not match
 * writing order, and passes every value to the constructor in one call. A missing rotation angle
 * or missing header properties get defaults, so the constructor never receives null for those two.
 */
using com.renvonix.rose;
using TaggedFieldDefinition = com.renvonix.engineering.server.TaggedFieldDefinition;
using PointUV = com.renvonix.geometry.PointUV;
using TextBundle = com.renvonix.utils.TextBundle;
using AngleUV = com.renvonix.geometry.AngleUV;
using EntityHeaderProperties = com.renvonix.engineering.EntityHeaderProperties;

namespace com.renvonix.design.rose
{
    /** TaggedFieldDefinitionSponsor.cs <br>
    Serialization sponsor for class com.renvonix.engineering.server.TaggedFieldDefinition
    */
    public sealed class TaggedFieldDefinitionSponsor : com.renvonix.rose.ConversionSponsor
    {
        public TaggedFieldDefinitionSponsor(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(TaggedFieldDefinition)), "TaggedFieldDefinition")
        {
        } //TaggedFieldDefinitionSponsor constructor

        /** Export Obect Data
        @param entity
        @param source
        */
        public override void exportObject(RoseObject entity, object source)
        {
            TaggedFieldDefinition sourceCast=(TaggedFieldDefinition)source; //Cast
            //export all data
            entity.putBoolean(sourceCast.isPreset(),"isPreset");
            entity.putString(sourceCast.getDefaultValue(),"defaultValue");
            entity.putObject(getExportObject(sourceCast.getPositionPoint()),"positionPoint");
            entity.putString(sourceCast.getPrompt(),"prompt");
            entity.putString(sourceCast.getTag(),"tag");
            entity.putString(sourceCast.getDesignTag(),"designTag");
            entity.putInteger(sourceCast.getDesignTagType(),"designTagType");
            entity.putObject(getExportObject(sourceCast.getTextBundle()),"textBundle");
            entity.putObject(getExportObject(sourceCast.getRotationAngle()),"rotationAngle");
            entity.putObject(getExportObject(sourceCast.getHeaderProperties()),"headerProperties");
        }//end of exportObject()

        /** Import Object Data
        @param entity
        @return ConversionSponsor
        */
        public override object importObject(RoseObject entity)
        {
            bool isPreset=entity.getBoolean("isPreset");
            string defaultValue=entity.getString("defaultValue");
            string prompt=entity.getString("prompt");
            string tag=entity.getString("tag");
            string designTag=entity.getString("designTag");
            int designTagType=entity.getInteger("designTagType");
            // positionPoint and textBundle have no fallback, so a null from getImportObject is
            // passed straight to the constructor.
            PointUV positionPoint=(PointUV)getImportObject(entity.getObject("positionPoint"));
            TextBundle textBundle=(TextBundle)getImportObject(entity.getObject("textBundle"));
            AngleUV rotationAngle=(AngleUV)getImportObject(entity.getObject("rotationAngle"));
            // A stored definition without a rotation angle comes back unrotated, using
            // AngleUV.ZERO.
            if(rotationAngle==null)
                rotationAngle=AngleUV.ZERO;
            EntityHeaderProperties headerProps=(EntityHeaderProperties)getImportObject(entity.getObject("headerProperties"));
            // Missing header properties are replaced by new EntityHeaderProperties(0, null)
            // instead of being left null.
            if(headerProps==null)
                headerProps=(new EntityHeaderProperties(0, null));

            // Constructor order is header properties, isPreset, defaultValue, positionPoint,
            // prompt, tag, designTag, designTagType, textBundle and rotationAngle, which differs
            // from the export order.
            TaggedFieldDefinition reciever=(new TaggedFieldDefinition(headerProps,isPreset,defaultValue,positionPoint,prompt,tag,designTag,
                designTagType,textBundle,rotationAngle));

            return reciever;
        }//end of importObject()

    }//end of class definition
}
