using com.renvonix.rose;
using TaggedFieldInstance = com.renvonix.engineering.TaggedFieldInstance;

namespace com.renvonix.design.rose
{
    /** TaggedFieldInstanceSponsor.cs <br>
    Serialization sponsor for class com.renvonix.engineering.TaggedFieldInstance
    */
    public sealed class TaggedFieldInstanceSponsor : com.renvonix.rose.ConversionSponsor
    {
        public TaggedFieldInstanceSponsor(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(TaggedFieldInstance)), "TaggedFieldInstance")
        {
        } //TaggedFieldInstanceSponsor constructor

        /** Export Obect Data
        @param entity
        @param source
        */
        public override void exportObject(RoseObject entity, object source)
        {
            // Only value and tag are persisted; any other instance state is not restored on
            // import.
            TaggedFieldInstance sourceCast=(TaggedFieldInstance)source; //Cast

            //export all data
            entity.putString(sourceCast.getValue(),"taggedFieldValue");
            entity.putString(sourceCast.getTag(),"tag");
        }//end of exportObject()

        /** Import Object Data
        @param entity
        @return ConversionSponsor
        */
        public override object importObject(RoseObject entity)
        {
            //TaggedFieldInstance
            TaggedFieldInstance reciever=(new TaggedFieldInstance());
            // Value is set before tag, both through setters on a default-constructed instance.
            reciever.setValue(entity.getString("taggedFieldValue"));
            reciever.setTag(entity.getString("tag"));
            return reciever;
        }//end of importObject()

    }//end of class definition
}
