/*
 * Writes an axial tapped figure as its locator figure, thread, clipping figure, taper angle and
 * closed flag. It rebuilds the figure through the TappedFigureUV.createTappedFigureUV factory
 * rather than a constructor. The radial sponsor calls the same factory, and the two differ only in
 * which arguments they fill.
 */
using com.renvonix.rose;
using FigureUV = com.renvonix.geometry.FigureUV;
using ITappedThread = com.renvonix.geometry.ITappedThread;
using AngleUV = com.renvonix.geometry.AngleUV;
using TappedFigureUV = com.renvonix.geometry.TappedFigureUV;
using TappedFigureAxialUV = com.renvonix.geometry.TappedFigureAxialUV;

namespace com.renvonix.design.rose
{
    /** TappedFigureAxialSponsorUV.cs <br>
    Serialization sponsor for class com.renvonix.geometry.TappedFigureAxialUV
    */
    public class TappedFigureAxialSponsorUV : com.renvonix.rose.ConversionSponsor
    {
        public TappedFigureAxialSponsorUV(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(TappedFigureAxialUV)),"TappedFigureAxialUV")
        {
        } //TappedFigureAxialSponsorUV constructor

        /** Export Obect Data
        @param entity
        @param source
        */
        public override void exportObject(RoseObject entity, object source)
        {
            TappedFigureAxialUV sourceCast=(TappedFigureAxialUV)source; //Cast

            //export all data
            entity.putObject(getExportObject(sourceCast.getLocator()),"locator");
            entity.putObject(getExportObject(sourceCast.getTappedThread()),"thread");
            entity.putObject(getExportObject(sourceCast.getClippingFigure()),"clippingFigure");
            entity.putObject(getExportObject(sourceCast.getThreadTaper()),"threadTaper");
            entity.putBoolean(sourceCast.isClosed(),"isClosed");
        }//end of exportObject()

        /** Import Object Data
        @param entity
        @return ConversionSponsor
        */
        public override object importObject(RoseObject entity)
        {
            //TappedFigureAxialUV
            FigureUV locator=(FigureUV)getImportObject(entity.getObject("locator"));
            // The thread and clipping figure are passed on as read; a null is not replaced here.
            ITappedThread thread=(ITappedThread)getImportObject(entity.getObject("thread"));
            FigureUV clippingFigure=(FigureUV)getImportObject(entity.getObject("clippingFigure"));
            bool isClosed=entity.getBoolean("isClosed");
            AngleUV threadTaper=(AngleUV)getImportObject(entity.getObject("threadTaper"));
            // A missing taper becomes AngleUV.ZERO, so an entity without a taper imports as
            // untapered.
            if(threadTaper==null)
                threadTaper=AngleUV.ZERO;

            // The last two arguments are null; in the radial sponsor those positions carry
            // startAngle and emptyAngle.
            return TappedFigureUV.createTappedFigureUV(locator,thread,clippingFigure,threadTaper,isClosed, null, null);
        }//end of importObject()
    }//end of class definition
}
