/*
 * Base for DWG entity converters. It holds a type code and sponsor classes set by one of three
 * constructors, a default export that does nothing, and an abstract import. It also offers two
 * shared helpers: one projects 3D points onto a viewport plane, the other turns a DWG text height
 * into a font size in points.
 */
using System;
using com.ms.wfc.ui;
using DWGUTILSLib;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dwg
{
	public abstract class EntityConverter : DwgAdapter, IDWGConstants
	{
		public const int SOLID	 = 0;
		public const int DASHED	 = 1;

		public readonly int type;
		private java.lang.Class[] sponsorClasses;

		public EntityConverter(int type) {
			this.type = type;
			// Uses an empty array, not null, so getSponsorClasses returns an empty list for this
			// constructor.
			this.sponsorClasses = new java.lang.Class[0];
		}

		public EntityConverter(int type, java.lang.Class sponsorClass) {
			this.type = type;
			this.sponsorClasses = new java.lang.Class[1];
			sponsorClasses[0] = sponsorClass;
		}

		public EntityConverter(int type, java.lang.Class[] sponsorClasses) {
			this.type = type;
			// The caller's array is stored as given, without copying or a null check.
			this.sponsorClasses = sponsorClasses;
		}

		public virtual void exportEntity(
			IDWGPlaceHolder blockHandle,
			IDWGPlaceHolder layerHandle,
			IDWGPlaceHolder overrideLineTypeHandle,
			int overrideColorIndex,
			double lineTypeScale,
			Object exportObject
		) {}
		public abstract Object importEntity(DwgEntity entity);

		public virtual java.lang.Class[] getSponsorClasses() {
			return sponsorClasses;
		}

		public virtual double getFontSizeInPoints(double acadTextHeight, double unitConversionFactor) {
			return getFontSizeInPoints(acadTextHeight, unitConversionFactor, 1.0);
		}

		public virtual double getFontSizeInPoints(
			double acadTextHeight,
			double unitConversionFactor,
			double acadWidthToHeightRatio
		) {
			// Converts drawing units to points: unitConversionFactor is millimetres per unit, and
			// 25.4/72 is millimetres per point. A factor of 1.0 gives about 2.835 points per unit.
			double mmToPoint = unitConversionFactor / (25.4 / 72.0);
			double renvonixHeight = acadTextHeight * mmToPoint;
			FontDescription systemFontSelector = new FontDescription(FontDescription.DEFAULT_UNICODE);
			// A 144-point font is measured only to get the ratio of ascent to full line height.
			systemFontSelector.setSizeInPoints(144f);
			FontMetrics metrics = systemFontSelector.getRealizedMetrics();
			double ascentDescentProportion =
                metrics.ascent /
				(double)(metrics.externalLeading + metrics.internalLeading + metrics.height);
			// Dividing by that ratio makes the ascent match the DWG height. The result is clamped
			// to at least 1 point.
			double candidate = renvonixHeight / ascentDescentProportion * acadWidthToHeightRatio;
			return Math.Max(candidate, 1.0);
		}

		public virtual PointUV getProjectedPoint(
			double x,
			double y,
			double z,
			TransformUV transform,
			PlaneXYZ projectionPlane
		) {
			return getProjectedPoint(new PointXYZ(x, y, z), transform, projectionPlane);
		}

		public virtual PointUV getProjectedPoint(
			PointXYZ sourcePoint,
			TransformUV transform,
			PlaneXYZ projectionPlane
		) {
			// The point is first mapped into the plane's UV coordinates and then through the
			// viewport transform.
			PointUV planarCoordinates = projectionPlane.mapXYZtoUV(sourcePoint);
			return transform.transform(planarCoordinates);
		}
	}
}
