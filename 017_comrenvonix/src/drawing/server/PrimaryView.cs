/*
 * Base for drawing views that read their units from a design. designModelUnits starts at 0, which
 * counts as not ready, and getDesignModelUnits asks the subclass to fill it in on first use. The
 * exploded view ID is not serialized and follows whichever exploded view adapter is set.
 * initialize also copies an optional auto explode distance from the workspace properties.
 */
using System;
using com.renvonix.design;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using java.lang;
using Boolean = System.Boolean;
using Guid = com.renvonix.utils.Guid;
using String = System.String;

namespace com.renvonix.drawing.server
{
	public abstract class PrimaryView : DrawingView
	{
		private int designModelUnits;

		[NonSerialized(), JavaFlags(130)]
		private Guid assemblyExplodedViewID;

		[JavaFlags(1028)]
		public abstract void setupDesignModelUnits();

		public PrimaryView(DrawingSheet sheet, DetailingOptions detailingOptions, PointUV viewOrigin,
			RepositoryVersionReference version, int activeConfigurationID, double scaleNumerator,
			double scaleDenominator, String name, bool showHiddenLines, bool showTangentEdges,
			bool showWithPerspectives, bool showViewTitle, bool showExploded,
			bool showAsFlatPattern, bool showScale, IPlaneProducerXYZ planeHolder) : base(sheet, detailingOptions, viewOrigin, planeHolder, version, activeConfigurationID, scaleNumerator, scaleDenominator, name, showHiddenLines, showTangentEdges, showWithPerspectives, showViewTitle, showExploded, showAsFlatPattern, showScale)
		{
			// Zero marks the units as unset; see isDesignModelUnitReady.
			designModelUnits = 0;
		}

		public override Guid getAssemblyExplodedViewID()
		{
			return assemblyExplodedViewID;
		}

		public override int getDesignModelUnits()
		{
			PrimaryView _this = this;
			if (!_this.isDesignModelUnitReady())
			{
				// If the subclass leaves the value at 0 or below, 0 is returned and the setup is
				// tried again on the next call.
				setupDesignModelUnits();
			}
			return designModelUnits;
		}

		public override void initialize(DrawingSheet sheet)
		{
			base.initialize(sheet);
			object value = getWorkspace().getProperty("Auto Explode Distance");
			if (value != null)
			{
				// The property must be a java.lang.Double, otherwise the cast throws; when the
				// property is missing, the distance is left as it was.
				setAutoExplodeDistance(((java.lang.Double)value).doubleValue());
			}
		}

		[JavaFlags(17)]
		public sealed override void setAssemblyExplodedViewAdapter(AssemblyExplodedViewAdapter assemblyExplodedViewAdapter, bool showExplodedViewAuxData)
		{
			base.setAssemblyExplodedViewAdapter(assemblyExplodedViewAdapter, showExplodedViewAuxData);
			// A null adapter clears the stored ID.
			assemblyExplodedViewID = assemblyExplodedViewAdapter == null ? null : assemblyExplodedViewAdapter.getAssemblyExplodedViewID();
		}

		[JavaFlags(17)]
		public void setAssemblyExplodedViewID(Guid assemblyExplodedViewID)
		{
			this.assemblyExplodedViewID = assemblyExplodedViewID;
		}

		public virtual void setDesignModelUnits(int designModelUnits)
		{
			this.designModelUnits = designModelUnits;
		}

		private bool isDesignModelUnitReady()
		{
			// Only a positive unit value counts as ready.
			return designModelUnits > 0 ? true : false;
		}
	}
}
