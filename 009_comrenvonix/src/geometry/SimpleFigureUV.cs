/*
 * Base for UV figures that can be mapped onto an XYZ plane, adding a stored signature string whose
 * accessors subclasses cannot override.
 */
namespace com.renvonix.geometry
{
    public abstract class SimpleFigureUV : FigureUV
    {
        private string signature;

        public abstract FigureXYZ mapToFigureXYZ(PlaneXYZ figurePlane);

        public sealed override string getSignature()
        {
            return signature;
        }

        public sealed override void setSignature(string signature)
        {
            this.signature = signature;
        }
    }
}
