/*
 * Lets a properties editor read and change drafting options on a working copy, localOptions,
 * rather than on the drawing's own options; these cover center lines and marks, hatching, detail
 * and section views, and automatic creation flags. updateProperties must run first, because every
 * getter and setter dereferences localOptions, which stays null until then. Each setter compares
 * the new value with the stored one, and only when they differ does it store the value, clamping
 * some sizes to zero, and call noteDataChanged. setPrefixedProperties writes the working values
 * into a Profile under keys made of a prefix and a fixed label.
 */
using System;
using System.Drawing;
using com.renvonix.drawing.client;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering.client
{
	[JavaInterfaces("1;com/renvonix/engineering/IHatchProperties;")]
	public class DetailingOptionsMediator : EngineeringPropertiesMediator, IHatchProperties
	{
		private const double MINIMUM_SIZE = 0.0;
		/// <summary>
		/// Kept so that updateProperties can read the detailing options; that cast needs the
		/// context to be a DrawingContext.
		/// </summary>
		private EngineeringContext context;
		/// <summary>
		/// Working copy of the detailing options; null until updateProperties runs, and replaced on
		/// each later call.
		/// </summary>
		private DetailingOptions localOptions;
		public DetailingOptionsMediator(EngineeringContext context) : base(context)
		{
			this.context = context;
		}
		public virtual int getCenterMarksStyle()
		{
			return localOptions.centerLineBundle.getCenterMarkStyle();
		}
		/// <summary>
		/// The center mark size is held as the center line bundle's short dash; setCenterMarksSize
		/// writes the same value.
		/// </summary>
		public virtual double getCenterMarksSize()
		{
			return localOptions.centerLineBundle.getShortDash();
		}
		public virtual double getCenterLinesExtension()
		{
			return localOptions.centerLineBundle.getExtension();
		}
		public virtual double getCenterLinesGap()
		{
			return localOptions.centerLineBundle.getGap();
		}
		/// <summary>
		/// Only the detail view arrow's style is exposed; its length and width are taken from the
		/// annotation options whenever the style is set.
		/// </summary>
		public virtual int getDetailViewArrowStyle()
		{
			return localOptions.detailViewArrow.getArrowStyle();
		}
		public virtual int getDetailViewLayerId()
		{
			return localOptions.detailViewLayerId;
		}
		public virtual FontDescription getDetailViewFont()
		{
			return localOptions.detailViewFont;
		}
		public virtual string getDetailViewName()
		{
			return localOptions.detailViewName;
		}
		/// <summary>
		/// Returns the working copy's hatch itself, the same object that the hatch setters below
		/// modify.
		/// </summary>
		public virtual Hatch getHatch()
		{
			return localOptions.hatch;
		}
		public virtual HatchPattern getHatchPattern()
		{
			return localOptions.hatch.getHatchPattern();
		}
		public virtual double getHatchingAngle()
		{
			return localOptions.hatch.getHatchingAngle();
		}
		public virtual int getHatchingColor()
		{
			return localOptions.hatch.getHatchingColor();
		}
		public virtual int getHatchingWeight()
		{
			return localOptions.hatch.getHatchingWeight();
		}
		/// <summary>
		/// The start offset is the hatch's tweak distance under another name.
		/// </summary>
		public virtual double getHatchingStartOffset()
		{
			return localOptions.hatch.getTweakDistance();
		}
		/// <summary>
		/// Stored as an AngleUV and returned in degrees; setHatchingAngleOffset converts back with
		/// fromDegrees.
		/// </summary>
		public virtual double getHatchingAngleOffset()
		{
			return localOptions.hatchingAngleOffset.getDegrees();
		}
		public virtual double getHatchingScale()
		{
			return localOptions.hatch.getHatchingScale();
		}
		/// <summary>
		/// The auto-create flags are plain fields of the working copy; setPrefixedProperties saves
		/// the bend center, center line and center mark flags under Show labels.
		/// </summary>
		public virtual bool getAutoCreateBendCenters()
		{
			return localOptions.autoCreateBendCenters;
		}
		public virtual bool getAutoCreateCenterLines()
		{
			return localOptions.autoCreateCenterLines;
		}
		public virtual bool getAutoCreateCenterMarks()
		{
			return localOptions.autoCreateCenterMarks;
		}
		public virtual bool getAutoCreateCosmeticThreads()
		{
			return localOptions.autoCreateCosmeticThreads;
		}
		public virtual bool getAutoCreateHoleCallouts()
		{
			return localOptions.autoCreateHoleCallouts;
		}
		public virtual bool getAutoCreateExternalThreadCallouts()
		{
			return localOptions.autoCreateExternalThreadCallouts;
		}
		public virtual bool getAutoProjectDesignDimensions()
		{
			return localOptions.autoProjectDesignDimensions;
		}
		public virtual bool getAutoOffsetHatchAngles()
		{
			return localOptions.autoOffsetHatchAngle;
		}
		/// <summary>
		/// Unlike the other getters, this one has no get prefix; its setter is
		/// setUseThirdAngleProjection.
		/// </summary>
		public virtual bool useThirdAngleProjection()
		{
			return localOptions.useThirdAngleProjection;
		}
		public virtual int getSectionViewStyle()
		{
			return localOptions.sectionViewStyle;
		}
		public virtual FontDescription getSectionViewFont()
		{
			return localOptions.sectionViewFont;
		}
		public virtual string getSectionViewName()
		{
			return localOptions.sectionViewName;
		}
		/// <summary>
		/// The equality test uses the raw argument and the clamp comes after it. A size of -1.5 is
		/// stored as 0.0, while passing the current size returns without calling noteDataChanged.
		/// </summary>
		public virtual void setCenterMarksSize(double centerMarksSize)
		{
			if (getCenterMarksSize() != centerMarksSize)
			{
				CenterLineBundle u = localOptions.centerLineBundle;
				double v;
				if (centerMarksSize < 0.0)
				{
					v = 0.0;
				}
				else
				{
					v = centerMarksSize;
				}
				u.setShortDash(v);
				noteDataChanged();
			}
		}
		/// <summary>
		/// There is no range check: any int style is handed to the center line bundle.
		/// </summary>
		public virtual void setCenterMarksStyle(int centerMarksStyle)
		{
			if (getCenterMarksStyle() != centerMarksStyle)
			{
				localOptions.centerLineBundle.setCenterMarkStyle(centerMarksStyle);
				noteDataChanged();
			}
		}
		/// <summary>
		/// Uses the same clamp as the center mark size: -0.25 becomes 0.0, and positive values pass
		/// through unchanged.
		/// </summary>
		public virtual void setCenterLinesExtension(double centerLinesExtension)
		{
			if (getCenterLinesExtension() != centerLinesExtension)
			{
				CenterLineBundle u = localOptions.centerLineBundle;
				double v;
				if (centerLinesExtension < 0.0)
				{
					v = 0.0;
				}
				else
				{
					v = centerLinesExtension;
				}
				u.setExtension(v);
				noteDataChanged();
			}
		}
		/// <summary>
		/// Negative gaps are clamped to 0.0 before they reach the center line bundle.
		/// </summary>
		public virtual void setCenterLinesGap(double centerLinesGap)
		{
			if (getCenterLinesGap() != centerLinesGap)
			{
				CenterLineBundle u = localOptions.centerLineBundle;
				double v;
				if (centerLinesGap < 0.0)
				{
					v = 0.0;
				}
				else
				{
					v = centerLinesGap;
				}
				u.setGap(v);
				noteDataChanged();
			}
		}
		/// <summary>
		/// Compares with isEquivalentTo rather than by reference, so passing an equivalent pattern
		/// leaves the stored one in place and notes no change.
		/// </summary>
		public virtual void setHatchPattern(HatchPattern hatchPattern)
		{
			if (!localOptions.hatch.getHatchPattern().isEquivalentTo(hatchPattern))
			{
				localOptions.hatch.setHatchPattern(hatchPattern);
				noteDataChanged();
			}
		}
		/// <summary>
		/// Negative angles are clamped to 0.0, not wrapped: -30 is stored as 0.0.
		/// </summary>
		public virtual void setHatchingAngle(double hatchPatternAngle)
		{
			if (getHatchingAngle() != hatchPatternAngle)
			{
				Hatch u = localOptions.hatch;
				double v;
				if (hatchPatternAngle < 0.0)
				{
					v = 0.0;
				}
				else
				{
					v = hatchPatternAngle;
				}
				u.setHatchingAngle(v);
				noteDataChanged();
			}
		}
		/// <summary>
		/// Replaces the whole AngleUV with one built from degrees; unlike the hatch angle, a
		/// negative offset is kept.
		/// </summary>
		public virtual void setHatchingAngleOffset(double hatchAngleOffset)
		{
			if (getHatchingAngleOffset() != hatchAngleOffset)
			{
				localOptions.hatchingAngleOffset = AngleUV.fromDegrees(hatchAngleOffset);
				noteDataChanged();
			}
		}
		/// <summary>
		/// Scale is clamped at 0.0, so zero itself is accepted and stored.
		/// </summary>
		public virtual void setHatchingScale(double hatchPatternScale)
		{
			if (getHatchingScale() != hatchPatternScale)
			{
				Hatch u = localOptions.hatch;
				double v;
				if (hatchPatternScale < 0.0)
				{
					v = 0.0;
				}
				else
				{
					v = hatchPatternScale;
				}
				u.setHatchingScale(v);
				noteDataChanged();
			}
		}
		/// <summary>
		/// Colour and weight are stored as given, with no validation of the int.
		/// </summary>
		public virtual void setHatchingColor(int color)
		{
			if (getHatchingColor() != color)
			{
				localOptions.hatch.setHatchingColor(color);
				noteDataChanged();
			}
		}
		public virtual void setHatchingWeight(int weight)
		{
			if (getHatchingWeight() != weight)
			{
				localOptions.hatch.setHatchingWeight(weight);
				noteDataChanged();
			}
		}
		/// <summary>
		/// The start offset is not clamped; a negative distance is stored unchanged.
		/// </summary>
		public virtual void setHatchingStartOffset(double offset)
		{
			if (getHatchingStartOffset() != offset)
			{
				localOptions.hatch.setTweakDistance(offset);
				noteDataChanged();
			}
		}
		/// <summary>
		/// Every boolean setter follows this pattern, so setting a flag to its current value does
		/// not mark the data changed.
		/// </summary>
		public virtual void setAutoCreateBendCenters(bool autoCreateBendCenters)
		{
			if (localOptions.autoCreateBendCenters != autoCreateBendCenters)
			{
				localOptions.autoCreateBendCenters = autoCreateBendCenters;
				noteDataChanged();
			}
		}
		public virtual void setAutoCreateCenterLines(bool autoCreateCenterLines)
		{
			if (localOptions.autoCreateCenterLines != autoCreateCenterLines)
			{
				localOptions.autoCreateCenterLines = autoCreateCenterLines;
				noteDataChanged();
			}
		}
		public virtual void setAutoCreateCenterMarks(bool autoCreateCenterMarks)
		{
			if (localOptions.autoCreateCenterMarks != autoCreateCenterMarks)
			{
				localOptions.autoCreateCenterMarks = autoCreateCenterMarks;
				noteDataChanged();
			}
		}
		public virtual void setAutoCreateCosmeticThreads(bool autoCreateCosmeticThreads)
		{
			if (localOptions.autoCreateCosmeticThreads != autoCreateCosmeticThreads)
			{
				localOptions.autoCreateCosmeticThreads = autoCreateCosmeticThreads;
				noteDataChanged();
			}
		}
		public virtual void setAutoCreateHoleCallouts(bool autoCreateHoleCallouts)
		{
			if (localOptions.autoCreateHoleCallouts != autoCreateHoleCallouts)
			{
				localOptions.autoCreateHoleCallouts = autoCreateHoleCallouts;
				noteDataChanged();
			}
		}
		public virtual void setAutoCreateExternalThreadCallouts(bool autoCreateExternalThreadCallouts)
		{
			if (localOptions.autoCreateExternalThreadCallouts != autoCreateExternalThreadCallouts)
			{
				localOptions.autoCreateExternalThreadCallouts = autoCreateExternalThreadCallouts;
				noteDataChanged();
			}
		}
		public virtual void setAutoProjectDesignDimensions(bool autoProjectDesignDimensions)
		{
			if (localOptions.autoProjectDesignDimensions != autoProjectDesignDimensions)
			{
				localOptions.autoProjectDesignDimensions = autoProjectDesignDimensions;
				noteDataChanged();
			}
		}
		public virtual void setAutoOffsetHatchAngles(bool autoOffsetHatchAngles)
		{
			if (localOptions.autoOffsetHatchAngle != autoOffsetHatchAngles)
			{
				localOptions.autoOffsetHatchAngle = autoOffsetHatchAngles;
				noteDataChanged();
			}
		}
		/// <summary>
		/// Builds a new ArrowHead from the style plus the length and width of the object
		/// MemberwiseClone returns for the annotation arrow head. Any earlier size on the detail
		/// view arrow is therefore replaced by the current annotation values.
		/// </summary>
		public virtual void setDetailViewArrowStyle(int arrowStyle)
		{
			if (getDetailViewArrowStyle() != arrowStyle)
			{
				ArrowHead u = (ArrowHead)getEngineeringContext().getAnnotationOptions().annotationArrowHead.MemberwiseClone();
				localOptions.detailViewArrow = new ArrowHead(u.getLength(), u.getWidth(), arrowStyle);
				noteDataChanged();
			}
		}
		/// <summary>
		/// Equals is called on the stored font, so localOptions.detailViewFont must not be null
		/// here.
		/// </summary>
		public virtual void setDetailViewFont(FontDescription font)
		{
			if (!localOptions.detailViewFont.Equals(font))
			{
				localOptions.detailViewFont = font;
				noteDataChanged();
			}
		}
		/// <summary>
		/// Layer ids are stored without any check.
		/// </summary>
		public virtual void setDetailViewLayerId(int layerId)
		{
			if (localOptions.detailViewLayerId != layerId)
			{
				localOptions.detailViewLayerId = layerId;
				noteDataChanged();
			}
		}
		/// <summary>
		/// Names are compared through StringImpl.equals, so an equal name is not stored again.
		/// </summary>
		public virtual void setDetailViewName(string detailViewName)
		{
			if (!StringImpl.equals(localOptions.detailViewName, detailViewName))
			{
				localOptions.detailViewName = detailViewName;
				noteDataChanged();
			}
		}
		public virtual void setUseThirdAngleProjection(bool useThirdAngleProjection)
		{
			if (localOptions.useThirdAngleProjection != useThirdAngleProjection)
			{
				localOptions.useThirdAngleProjection = useThirdAngleProjection;
				noteDataChanged();
			}
		}
		/// <summary>
		/// The section view style is an int stored without a range check.
		/// </summary>
		public virtual void setSectionViewStyle(int sectionViewStyle)
		{
			if (localOptions.sectionViewStyle != sectionViewStyle)
			{
				localOptions.sectionViewStyle = sectionViewStyle;
				noteDataChanged();
			}
		}
		/// <summary>
		/// As with the detail view font, Equals is called on the stored section font, which must
		/// not be null.
		/// </summary>
		public virtual void setSectionViewFont(FontDescription font)
		{
			if (!localOptions.sectionViewFont.Equals(font))
			{
				localOptions.sectionViewFont = font;
				noteDataChanged();
			}
		}
		public virtual void setSectionViewName(string sectionViewName)
		{
			if (!StringImpl.equals(localOptions.sectionViewName, sectionViewName))
			{
				localOptions.sectionViewName = sectionViewName;
				noteDataChanged();
			}
		}
		/// <summary>
		/// Takes a copy of the drawing's options. DetailingOptions.MemberwiseClone duplicates the
		/// nested centerLineBundle and hatch, so edits to them do not reach the drawing before a commit.
		/// </summary>
		public override void updateProperties()
		{
			// Any edits made since the last call are discarded, because the whole working copy is
			// replaced.
			localOptions = (DetailingOptions)((DrawingContext)context).getDetailingOptions().MemberwiseClone();
		}
		/// <summary>
		/// Each key is the prefix followed by a label; with the prefix "Detailing." the center line
		/// flag goes under "Detailing.Show Center Lines". Values come from the working copy, so
		/// edits not yet in the drawing's options are written too.
		/// </summary>
		[JavaFlags(4)]
		public override void setPrefixedProperties(Profile properties, string prefix)
		{
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Show Bend Centers").ToString(), localOptions.autoCreateBendCenters);
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Show Center Lines").ToString(), localOptions.autoCreateCenterLines);
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Show Center Marks").ToString(), localOptions.autoCreateCenterMarks);
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Auto Create Cosmetic Threads").ToString(), localOptions.autoCreateCosmeticThreads);
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Auto Project Design Dimensions").ToString(), localOptions.autoProjectDesignDimensions);
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Auto Create Hole Callouts").ToString(), localOptions.autoCreateHoleCallouts);
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Auto Create External Thread Callouts").ToString(), localOptions.autoCreateExternalThreadCallouts);
			// Center line values are read straight from the bundle, and the center mark size is
			// saved as its short dash.
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Center Marks Style").ToString(), localOptions.centerLineBundle.getCenterMarkStyle());
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Center Marks Size").ToString(), localOptions.centerLineBundle.getShortDash());
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Center Lines Extension").ToString(), localOptions.centerLineBundle.getExtension());
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Center Lines Gap").ToString(), localOptions.centerLineBundle.getGap());
			// Hatch values are read through the getters, so the start offset saved is the hatch's
			// tweak distance.
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Hatch Pattern").ToString(), getHatchPattern());
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Hatching Scale").ToString(), getHatchingScale());
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Hatching Angle").ToString(), getHatchingAngle());
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Hatching Line Weight").ToString(), getHatchingWeight());
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Hatching Color").ToString(), getHatchingColor());
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Hatching Start Offset").ToString(), getHatchingStartOffset());
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Offset Hatching Angles").ToString(), getAutoOffsetHatchAngles());
			// The angle offset is saved in degrees, as the getter returns it.
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Hatching Angle Offset").ToString(), getHatchingAngleOffset());
			// Only the style of the detail view arrow is saved, not its length or width.
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Detail View Arrow Style").ToString(), localOptions.detailViewArrow.getArrowStyle());
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Detail View Layer ID").ToString(), localOptions.detailViewLayerId);
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Detail View Font").ToString(), localOptions.detailViewFont);
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Detail View Name").ToString(), localOptions.detailViewName);
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Section View Style").ToString(), localOptions.sectionViewStyle);
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Section View Font").ToString(), localOptions.sectionViewFont);
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Section View Name").ToString(), localOptions.sectionViewName);
			properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Use Third Angle Projections").ToString(), localOptions.useThirdAngleProjection);
		}
	}
}
