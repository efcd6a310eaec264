/*
 * Lets a properties editor change dimension settings on a working DimensionStyle built from the
 * context's default style. updateProperties builds it and must run before any getter or setter;
 * cancelPendingChanges rebuilds it, discarding edits. Setters store a value only when it differs
 * from the current one, then call noteDataChanged. Arrow settings are applied to both arrowheads,
 * and arrow length and width are clamped at zero.
 */
using System;
using com.renvonix.drawing.server;
using com.renvonix.engineering;
using com.renvonix.utils;
using com.ms.vjsharp.cor;

namespace com.renvonix.engineering.client
{
	public class DimensionOptionsMediator : EngineeringPropertiesMediator
	{
		private const double MINIMUM_SIZE = 0.0;
		/// <summary>
		/// Source of the default dimension style that updateProperties copies.
		/// </summary>
		private EngineeringContext context;
		/// <summary>
		/// Working style; null until updateProperties runs.
		/// </summary>
		private DimensionStyle localDimensionStyle;
		public DimensionOptionsMediator(EngineeringContext context) : base(context)
		{
			this.context = context;
		}
		public virtual int getAnnotationPlacement()
		{
			return localDimensionStyle.annotationPlacement;
		}
		public virtual int getDiametricDimensionOption()
		{
			return localDimensionStyle.diametricDimensionOption;
		}
		/// <summary>
		/// The arrow getters read the first arrowhead only; the setters keep the second one equal
		/// to it.
		/// </summary>
		public virtual double getDimArrowLength()
		{
			return localDimensionStyle.firstArrowHead.getLength();
		}
		public virtual int getDimArrowStyle()
		{
			return localDimensionStyle.firstArrowHead.getArrowStyle();
		}
		public virtual double getDimArrowWidth()
		{
			return localDimensionStyle.firstArrowHead.getWidth();
		}
		public virtual double getDimLineOvershoot()
		{
			return localDimensionStyle.dimLineOvershoot;
		}
		public virtual FontDescription getDimTextFont()
		{
			return localDimensionStyle.dimTextFont;
		}
		public virtual double getExtensionGap()
		{
			return localDimensionStyle.extensionGap;
		}
		public virtual double getExtensionOvershoot()
		{
			return localDimensionStyle.extensionOvershoot;
		}
		public virtual double getShoulderLength()
		{
			return localDimensionStyle.shoulderLength;
		}
		public virtual double getTextGap()
		{
			return localDimensionStyle.textGap;
		}
		public virtual void setAnnotationPlacement(int annotationPlacement)
		{
			if (localDimensionStyle.annotationPlacement != annotationPlacement)
			{
				localDimensionStyle.annotationPlacement = annotationPlacement;
				noteDataChanged();
			}
		}
		public virtual void setDiametricDimensionOption(int diametricDimensionOption)
		{
			if (localDimensionStyle.diametricDimensionOption != diametricDimensionOption)
			{
				localDimensionStyle.diametricDimensionOption = diametricDimensionOption;
				noteDataChanged();
			}
		}
		/// <summary>
		/// A length of -2 is clamped to 0.0 and written to both arrowheads; the comparison uses the
		/// first arrowhead and the unclamped argument.
		/// </summary>
		public virtual void setDimArrowLength(double dimArrowLength)
		{
			if (getDimArrowLength() != dimArrowLength)
			{
				double u;
				if (dimArrowLength < 0.0)
				{
					u = 0.0;
				}
				else
				{
					u = dimArrowLength;
				}
				dimArrowLength = u;
				localDimensionStyle.firstArrowHead.setLength(dimArrowLength);
				localDimensionStyle.secondArrowHead.setLength(dimArrowLength);
				noteDataChanged();
			}
		}
		public virtual void setDimArrowStyle(int dimArrowStyle)
		{
			if (getDimArrowStyle() != dimArrowStyle)
			{
				localDimensionStyle.firstArrowHead.setArrowStyle(dimArrowStyle);
				localDimensionStyle.secondArrowHead.setArrowStyle(dimArrowStyle);
				noteDataChanged();
			}
		}
		/// <summary>
		/// Width follows the same clamp as length, applied to the argument itself before both
		/// arrowheads are set.
		/// </summary>
		public virtual void setDimArrowWidth(double dimArrowWidth)
		{
			if (getDimArrowWidth() != dimArrowWidth)
			{
				if (dimArrowWidth < 0.0)
				{
					dimArrowWidth = 0.0;
				}
				localDimensionStyle.firstArrowHead.setWidth(dimArrowWidth);
				localDimensionStyle.secondArrowHead.setWidth(dimArrowWidth);
				noteDataChanged();
			}
		}
		/// <summary>
		/// Overshoots, gaps, shoulder length and text gap are stored as given; a negative value is
		/// not clamped.
		/// </summary>
		public virtual void setDimLineOvershoot(double dimLineOvershoot)
		{
			if (localDimensionStyle.dimLineOvershoot != dimLineOvershoot)
			{
				localDimensionStyle.dimLineOvershoot = dimLineOvershoot;
				noteDataChanged();
			}
		}
		/// <summary>
		/// Equals is called on the stored font, so dimTextFont must not be null.
		/// </summary>
		public virtual void setDimTextFont(FontDescription font)
		{
			if (!localDimensionStyle.dimTextFont.Equals(font))
			{
				localDimensionStyle.dimTextFont = font;
				noteDataChanged();
			}
		}
		public virtual void setExtensionGap(double extensionGap)
		{
			if (localDimensionStyle.extensionGap != extensionGap)
			{
				localDimensionStyle.extensionGap = extensionGap;
				noteDataChanged();
			}
		}
		public virtual void setExtensionOvershoot(double extensionOvershoot)
		{
			if (localDimensionStyle.extensionOvershoot != extensionOvershoot)
			{
				localDimensionStyle.extensionOvershoot = extensionOvershoot;
				noteDataChanged();
			}
		}
		public virtual void setShoulderLength(double shoulderLength)
		{
			if (localDimensionStyle.shoulderLength != shoulderLength)
			{
				localDimensionStyle.shoulderLength = shoulderLength;
				noteDataChanged();
			}
		}
		public virtual void setTextGap(double textGap)
		{
			if (localDimensionStyle.textGap != textGap)
			{
				localDimensionStyle.textGap = textGap;
				noteDataChanged();
			}
		}
		public override void updateProperties()
		{
			DimensionStyle u = context.getDefaultDimensionStyle();
			// A new style with the default's id and name receives the remaining settings through
			// setEqualTo, so the setters act on this object rather than on the one
			// getDefaultDimensionStyle returned.
			DimensionStyle v = new DimensionStyle(u.getId(), u.getName());
			v.setEqualTo(u);
			localDimensionStyle = v;
		}
		/// <summary>
		/// Discards pending edits by rebuilding the working style from the current default.
		/// </summary>
		[JavaFlags(4)]
		public override void cancelPendingChanges()
		{
			updateProperties();
		}
		[JavaFlags(4)]
		public override void setPrefixedProperties(Profile properties, string prefix)
		{
			// The style writes its own values; the 16350L argument is passed through as given.
			localDimensionStyle.setPrefixedProperties(properties, prefix, 16350L);
			// Outside a DrawingSession, the dimension arrow's length, style and width are also
			// saved under annotation arrow keys.
			if (!(getEngineeringContext().getEngineeringSession() is DrawingSession))
			{
				properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Annotation Arrow Length").ToString(), getDimArrowLength());
				properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Annotation Arrow Style").ToString(), getDimArrowStyle());
				properties.setValue((new java.lang.StringBuffer()).append(prefix).append("Aannotation Arrow Width").ToString(), getDimArrowWidth());
			}
		}
	}
}
