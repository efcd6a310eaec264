/*
 * Converts ThreadFigureAxialUV objects to and from RoseObject entities. Export writes the locator
 * figure, the minor, major and chamfer diameters, the chamfer height and the runout flag. Import
 * reads these back under the same names and builds the figure through
 * ThreadFigureUV.createThreadFigureUV rather than a constructor. It passes false and two null
 * angles for the arguments that the end and radial sponsors set differently.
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
	/// <summary> Class ThreadFigureAxialSponsorUV - For converting ThreadFigureAxialUV objects to and from a RoseObject</summary>
	public class ThreadFigureAxialSponsorUV:ConversionSponsor
	{

        /// <summary> Constructs a new ThreadFigureAxialSponsorUV</summary>
        public ThreadFigureAxialSponsorUV(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.ThreadFigureAxialUV)), "ThreadFigureAxialUV")
        {
            return;
        }

		public override void  exportObject(RoseObject entity, System.Object source) 
		{
			ThreadFigureAxialUV threadFigure = (ThreadFigureAxialUV) source;
			entity.putObject(getExportObject(threadFigure.getLocator()), "locator");
			entity.putDouble(threadFigure.getMinorDiameter(), "minorDiameter");
			entity.putDouble(threadFigure.getMajorDiameter(), "majorDiameter");
			entity.putDouble(threadFigure.getChamferDiameter(), "chamferDiameter");
			entity.putDouble(threadFigure.getChamferHeight(), "chamferHeight");
			entity.putBoolean(threadFigure.getIsRunoutVisible(), "runoutVisible");
		}
		
		public override System.Object importObject(RoseObject entity) 
		{
			com.renvonix.geometry.FigureUV locator = (com.renvonix.geometry.FigureUV) getImportObject(entity.getObject("locator"));
			double minorDiameter = entity.getDouble("minorDiameter");
			double majorDiameter = entity.getDouble("majorDiameter");
			double chamferDiameter = entity.getDouble("chamferDiameter");
			double chamferHeight = entity.getDouble("chamferHeight");
			bool runoutVisible = entity.getBoolean("runoutVisible");
			// The argument order differs from the export order: runoutVisible comes second, right
			// after the locator, and the two trailing angle arguments are null because no angles
			// are stored for this figure.
			return ThreadFigureUV.createThreadFigureUV(locator, runoutVisible, minorDiameter, majorDiameter, chamferDiameter, chamferHeight, false, null, null);
		}
	}
}
