/*
 * Imports a tapped radial figure by importing its locator figure and thread and passing both to
 * TappedFigureUV.createTappedFigureUV; export does nothing.
 */
using System;

using com.renvonix.geometry;
using com.renvonix.rose;

namespace com.renvonix.design.rose.v8
{
    public class TappedFigureRadialSponsorUVV8 : com.renvonix.rose.ConversionSponsor
    {
        public TappedFigureRadialSponsorUVV8(STEPConverter converter) :
            base(converter, java.lang.Class.FromType(typeof(TappedFigureRadialUV)), "TappedFigureRadialUV")
        {
        }

        public override void exportObject(RoseObject entity, Object source)
        {

        }

        public override object importObject(RoseObject entity)
        {
            FigureUV locator = (FigureUV)getImportObject(entity.getObject("locator"));
            ITappedThread thread = (ITappedThread)getImportObject(entity.getObject("thread"));
            // The factory receives whatever the two lookups returned, which may be null if either
            // entity did not import.
            return TappedFigureUV.createTappedFigureUV(locator, thread);
        }
    }
}
