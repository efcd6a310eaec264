/*
 * Extends IWorkspaceEditor with the calls that engineering code makes on its editor. These cover
 * checks for editing, markup-only use and whether a parameter may be viewed, and access to the
 * engineering context, parameter session, browser and adapter selector. They also insert, remove
 * and show the coordinate and DOF text panels, and drive the point page through its hint, mode and
 * coordinates.
 */
using System;
using com.renvonix.collaboration;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.ui;
using com.renvonix.utils;

namespace com.renvonix.engineering.ui
{
	public interface IEngineeringWorkspaceEditor : IWorkspaceEditor
	{
		void addViewer(ContextViewer viewer);

		bool canEdit();

		bool canMarkupOnly();

		bool canViewParameter(IParameter parameterToCheck);

		AdapterSelector getAdapterSelector();

		EngineeringContext getEngineeringContext();

		IEngineeringSession getParameterSession();

		StandardBrowser getStandardBrowser();

		bool hasSetStatusDOFText();

		void insertCoordinatesTextPanel();

		void insertDOFTextPanel();

		bool isPointPageShowing();

		bool isSketching();

		void removeCoordinatesTextPanel();

		void removeDOFTextPanel();

		void setPointPageHint(String hint);

		void setPointPageMode(int mode);

		/// <summary>
		/// Takes the point as separate u and v doubles, not as a PointUV.
		/// </summary>
		void setPointPageCartesianCoordinates(double u, double v);

		void setShowDOFText(bool showDOFText);

		void setShowLocationText(bool showLocationText);

		void setShowStatusText(bool showStatusText);

		void setStatusLocationText(String coordinates);

		void setStatusDOFText(String dof);

		void showPointPage(bool showPage);
	}
}
