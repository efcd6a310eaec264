/*
 * Holds the drawing settings for center marks and center lines: a mark style code, a direction
 * angle, and the extension, gap and short dash lengths. copy and the ICloneable Clone both return
 * a new bundle with the same field values. equals compares two bundles field by field, with a
 * tolerance on the three lengths. CenterFigureUV uses equals to decide whether a bundle change
 * needs a redraw.
 */
using System;
namespace com.renvonix.geometry
{
	[Serializable]
	public partial class CenterLineBundle : ICloneable
	{
		/// <summary>
		/// MemberwiseClone makes a shallow copy, so a reference-typed field value is shared with
		/// the clone rather than duplicated.
		/// </summary>
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		public const int CENTER_MARKS_MARKS = 1;
		public const int CENTER_MARKS_LINES = 2;
		public const string CENTER_MARK = "CENTER_MARK";
		public const string CENTER_MARK_LINESTYLE = "CENTER_MARK_LINESTYLE";
		public const string CENTER_MARK_VERTICAL = "CENTER_MARK_VERTICAL";
		public const string CENTER_MARK_LINESTYLE_VERTICAL = "CENTER_MARK_LINESTYLE_VERTICAL";
		public const string CENTER_LINE = "CENTER_LINE";
		public const string CENTER_LINE_VERTICAL = "CENTER_LINE_VERTICAL";
		public const string NO_CENTER_LINE = "NO_CENTER_LINE";
		public const string NO_CENTER_LINE_VERTICAL = "NO_CENTER_LINE_VERTICAL";
		public const string NO_CENTER_MARK = "NO_CENTER_MARK";
		public const string NO_CENTER_MARK_VERTICAL = "NO_CENTER_MARK_VERTICAL";
		private int centerMarkStyle;
		private AngleUV direction;
		private double extension;
		private double gap;
		private double shortDash;
		public CenterLineBundle(int centerMarkStyle, AngleUV direction, double extension,
			double gap, double shortDash)
		{
			this.centerMarkStyle = centerMarkStyle;
			this.direction = direction;
			this.extension = extension;
			this.gap = gap;
			this.shortDash = shortDash;
		}
		public virtual CenterLineBundle copy()
		{
			CenterLineBundle rc = new CenterLineBundle(centerMarkStyle, direction, 
				extension, gap, shortDash);
			return rc;
		}
		/// <summary>
		/// Style must match exactly and direction must match through AngleUV's Equals, while the
		/// three lengths only need to agree within areDoubleValuesEqual's tolerance. anotherBundle
		/// must not be null.
		/// </summary>
		public virtual bool equals(CenterLineBundle anotherBundle)
		{
			int a;
			if (centerMarkStyle != anotherBundle.getCenterMarkStyle() || 
				!direction.Equals(anotherBundle.getDirection()) || 
				!areDoubleValuesEqual(extension, anotherBundle.getExtension()) || 
				!areDoubleValuesEqual(gap, anotherBundle.getGap()) || 
				!areDoubleValuesEqual(shortDash, anotherBundle.getShortDash()))
			{
				a = 0;
			}
			else
			{
				a = 1;
			}
			return a != 0;
		}
		public virtual int getCenterMarkStyle()
		{
			return centerMarkStyle;
		}
		public virtual AngleUV getDirection()
		{
			return direction;
		}
		public virtual double getExtension()
		{
			return extension;
		}
		public virtual double getGap()
		{
			return gap;
		}
		public virtual double getShortDash()
		{
			return shortDash;
		}
		public virtual void setCenterMarkStyle(int centerMarkStyle)
		{
			this.centerMarkStyle = centerMarkStyle;
		}
		public virtual void setDirection(AngleUV direction)
		{
			this.direction = direction;
		}
		public virtual void setExtension(double extension)
		{
			this.extension = extension;
		}
		public virtual void setGap(double gap)
		{
			this.gap = gap;
		}
		public virtual void setShortDash(double shortDash)
		{
			this.shortDash = shortDash;
		}
		/// <summary>
		/// Absolute tolerance: values that differ by less than 1e-6 count as equal whatever their
		/// size, so 2.0 and 2.0000005 are equal.
		/// </summary>
		public virtual bool areDoubleValuesEqual(double a, double b)
		{
			return (System.Math.Abs(a - b) < 0.000001 ? 1 : 0) != 0;
		}
	}
}
