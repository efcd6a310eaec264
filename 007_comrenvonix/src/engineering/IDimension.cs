/*
 * Declares dimension producers that link to a base producer, list dependent producers, and give a
 * dimension, its formatter and a parameter. IDimensionXYZ adds the 3D plane of the dimension.
 */
namespace com.renvonix.engineering{
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IDimensionProducer
    {
        IDimensionProducer getBaseDimension();

        com.fenvovio.jgl.Sequence getDependentDimensionSet();

        DimensionUV getDimension();

        DimensionFormatter getDimensionFormatter();


        com.renvonix.parametrics.IParameter getParameter();
    }

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IDimensionProducer;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IDimensionXYZ:IDimensionProducer
    {
        com.renvonix.geometry.PlaneXYZ getPlane();
    }
}
