/*
 * Writes a radial tapped figure as its locator figure, thread, start angle and empty angle. It
 * rebuilds the figure through TappedFigureUV.createTappedFigureUV, the same factory the axial
 * sponsor uses. Import fills the radial slots and leaves the axial ones at fixed neutral values.
 */
using com.renvonix.rose;
using FigureUV = com.renvonix.geometry.FigureUV;
using ITappedThread = com.renvonix.geometry.ITappedThread;
using AngleUV = com.renvonix.geometry.AngleUV;
using TappedFigureUV = com.renvonix.geometry.TappedFigureUV;
using TappedFigureRadialUV = com.renvonix.geometry.TappedFigureRadialUV;

namespace com.renvonix.design.rose
{
    /** TappedFigureRadialSponsorUV.cs <br>
    Serialization sponsor for class com.renvonix.geometry.TappedFigureRadialUV
    */
    public class TappedFigureRadialSponsorUV : com.renvonix.rose.ConversionSponsor
    {
        public TappedFigureRadialSponsorUV(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(TappedFigureRadialUV)),"TappedFigureRadialUV")
        {
        } //TappedFigureRadialSponsorUV constructor

        /** Export Obect Data
        @param entity
        @param source
        */
        public override void exportObject(RoseObject entity, object source)
        {
            TappedFigureRadialUV sourceCast=(TappedFigureRadialUV)source; //Cast

            //export all data
            entity.putObject(getExportObject(sourceCast.getLocator()),"locator");
            entity.putObject(getExportObject(sourceCast.getTappedThread()),"thread");
            entity.putObject(getExportObject(sourceCast.getStartAngle()),"startAngle");
            entity.putObject(getExportObject(sourceCast.getEmptyAngle()),"emptyAngle");
        }//end of exportObject()

        /** Import Object Data
        @param entity
        @return ConversionSponsor
        */
        public override object importObject(RoseObject entity)
        {
            //TappedFigureRadialUV
            FigureUV locator=(FigureUV)getImportObject(entity.getObject("locator"));
            ITappedThread thread=(ITappedThread)getImportObject(entity.getObject("thread"));
            AngleUV startAngle=(AngleUV)getImportObject(entity.getObject("startAngle"));
            // No default is applied to either angle, so a missing angle reaches the factory as
            // null.
            AngleUV emptyAngle=(AngleUV)getImportObject(entity.getObject("emptyAngle"));

            // The axial sponsor's clipping figure, taper and closed slots get null, AngleUV.ZERO
            // and false here, while startAngle and emptyAngle fill the last two arguments.
            return TappedFigureUV.createTappedFigureUV(locator,thread, null, AngleUV.ZERO,false,startAngle,emptyAngle);
        }//end of importObject()
    }//end of class definition
}
