/*
 * Mesh for one filled arrowhead figure, whose mesh ID is set from the priority passed in and which
 * keeps the figure it was built from.
 */
using System;
using com.ms.wfc.ui;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.ui.directX;

namespace com.renvonix.engineering.ui
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public partial class FilledArrowMesh : MeshAdapter
	{
		private FigureUV arrowFigure;

		public FilledArrowMesh(GeometryCanvas canvas, System.Object source, int priority, FigureUV arrowFigure) : base(canvas, source, arrowFigure, 0)
		{
			this.arrowFigure = arrowFigure;
			// The priority given by the caller becomes this mesh's ID.
			setID(priority);
		}
	}
}
