/*
 * Converts ThreadFigureRadialUV objects to and from RoseObject entities. The locator and the start
 * and empty angles are written as nested exported objects, and the minor diameter as a plain
 * double. Import reads them back and builds the figure with ThreadFigureUV.createThreadFigureUV.
 */
using System;
using System.Runtime.Remoting;
using com.fenvovio.jgl;
using com.renvonix.design.server;
using com.renvonix.topology;
using com.renvonix.constraint.server;
using com.renvonix.parametrics.server;
using com.renvonix.drawing;
using com.renvonix.rose;
namespace com.renvonix.design.rose
{
	/// <summary> Class ThreadFigureRadialSponsorUV - For converting ThreadFigureRadialUV objects to and from a RoseObject</summary>
	public class ThreadFigureRadialSponsorUV:ConversionSponsor
	{
		

        /// <summary> Constructs a new ThreadFigureRadialSponsorUV</summary>
        public ThreadFigureRadialSponsorUV(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.ThreadFigureRadialUV)), "ThreadFigureRadialUV")
        {
            return;
        }

		public override void  exportObject(RoseObject entity, System.Object source) 
		{
			ThreadFigureRadialUV threadFigure = (ThreadFigureRadialUV) source;
			entity.putObject(getExportObject(threadFigure.getLocator()), "locator");
			entity.putDouble(threadFigure.getMinorDiameter(), "minorDiameter");
			entity.putObject(getExportObject(threadFigure.getStartAngle()), "startAngle");
			entity.putObject(getExportObject(threadFigure.getEmptyAngle()), "emptyAngle");
		}
		
		public override System.Object importObject(RoseObject entity) 
		{
			com.renvonix.geometry.FigureUV locator = (com.renvonix.geometry.FigureUV) getImportObject(entity.getObject("locator"));
			double minorDiameter = entity.getDouble("minorDiameter");
			com.renvonix.geometry.AngleUV startAngle = (com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("startAngle"));
			com.renvonix.geometry.AngleUV emptyAngle = (com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("emptyAngle"));
			// The major diameter, chamfer diameter and chamfer height are not stored for this
			// figure and are passed as -1. Runout and the seventh argument are false, and the two
			// imported angles fill the last two arguments.
			return ThreadFigureUV.createThreadFigureUV(locator, false, minorDiameter, - 1, - 1, - 1, false, startAngle, emptyAngle);
		}
	}
}
