/*
 * Converts ThreadFigureEndUV objects to and from RoseObject entities. Only the locator and the
 * minor and major diameters are stored, and import rebuilds the figure with
 * ThreadFigureUV.createThreadFigureUV.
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
	/// <summary> Class ThreadFigureEndSponsorUV - For converting ThreadFigureEndUV objects to and from a RoseObject</summary>
	public class ThreadFigureEndSponsorUV:ConversionSponsor
	{
		
		/// <summary> Constructs a new ThreadFigureEndSponsorUV</summary>
		public ThreadFigureEndSponsorUV(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.ThreadFigureEndUV)), "ThreadFigureEndUV")
		{
			return ;
		}
		
		public override void  exportObject(RoseObject entity, System.Object source) 
		{
			ThreadFigureEndUV threadFigure = (ThreadFigureEndUV) source;
			entity.putObject(getExportObject(threadFigure.getLocator()), "locator");
			entity.putDouble(threadFigure.getMinorDiameter(), "minorDiameter");
			entity.putDouble(threadFigure.getMajorDiameter(), "majorDiameter");
		}
		
		public override System.Object importObject(RoseObject entity) 
		{
			com.renvonix.geometry.FigureUV locator = (com.renvonix.geometry.FigureUV) getImportObject(entity.getObject("locator"));
			double minorDiameter = entity.getDouble("minorDiameter");
			double majorDiameter = entity.getDouble("majorDiameter");
			// Values not stored for this figure are filled in here: runout is false, chamfer
			// diameter and chamfer height are -1 and both angles are null. The seventh argument is
			// true, where the axial and radial sponsors pass false.
			return ThreadFigureUV.createThreadFigureUV(locator, false, minorDiameter, majorDiameter, - 1, - 1, true, null, null);
		}
	}
}
