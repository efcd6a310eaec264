/*
 * Annotation that carries a figure, an orientation transform, a pen width, a colour, optional
 * text, a creator, a creation date and a scale. The creation date is taken when the object is
 * built, and the orientation starts as the identity transform. The optional text is the only
 * source of text objects, and setting it clears the cached data so that they are rebuilt.
 */
using System;
using java.util;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	
	[Serializable]
	public class Redline
		: AbstractAnnotation, ICloneable
	{
		private TransformXYZ
			m_Orientation;
		private FigureUV
			m_Figure = null;
		private int
			m_PenWidth = 3,
			m_Color = unchecked((int) 0xFFFF0000);
		private Text
			m_Text = null;
		private string
			m_Creator = null;
		private Calendar
			m_CreationDate;
		private double
			m_Scale;
		
		public Redline()
			: base()
		{
			m_Orientation = TransformXYZ.IDENTITY_TRANSFORM;
			m_CreationDate = Calendar.getInstance();
		}
		
		public override object MemberwiseClone()
		{
			try
			{
				// The base clone copies field references. The figure is then replaced by a copy
				// and the date by a clone, so the duplicate can be edited on its own, while the
				// orientation transform stays shared.
				Redline retVal = (Redline) base.MemberwiseClone();
				
				retVal.setColor(m_Color);
				retVal.setCreationDate((Calendar) m_CreationDate.MemberwiseClone());
				retVal.setCreator(m_Creator);
				retVal.setFigure(m_Figure.copy());
				retVal.setOrientation(m_Orientation);
				retVal.setPenWidth(m_PenWidth);
				
				return retVal;
			}
			catch (java.lang.CloneNotSupportedException x)
			{
				// A refused clone is sent to the application's problem reporter, and the caller
				// receives null.
				ApplicationContext.getSingleton().getProblemReporter().report(x);
			}
			return null;
		}
		
		public virtual int getColor()
		{
			return m_Color;
		}
		
		public virtual Calendar getCreationDate()
		{
			return m_CreationDate;
		}
		
		public virtual string getCreator()
		{
			return m_Creator;
		}
		
		public override ExtentUV getExtentsInMillimetersWithoutLeader()
		{
			// Override to get rid of PPM
			double PPM = getScale() * MILLIMETER_PER_POINTS;
			return (base.getExtentsInMillimetersWithoutLeader()).scale(1.0 / PPM);
		}
		
		public override FigureUV getFigure()
		{
			return m_Figure;
		}
		
		public virtual TransformXYZ getOrientation()
		{
			return m_Orientation;
		}
		
		public virtual int getPenWidth()
		{
			return m_PenWidth;
		}
		
		public override AngleUV getRotationAngle()
		{
			return null;
		}
		
		public override double getScale()
		{
			return m_Scale;
		}
		
		public virtual Text getText()
		{
			return m_Text;
		}
		
		public virtual void setColor(int color)
		{
			m_Color = color;
		}
		
		public virtual void setCreationDate(Calendar creationDate)
		{
			m_CreationDate = creationDate;
		}
		
		public virtual void setCreator(string creator)
		{
			m_Creator = creator;
		}
		
		public virtual void setFigure(FigureUV figure)
		{
			m_Figure = figure;
		}
		
		public virtual void setOrientation(TransformXYZ orientation)
		{
			m_Orientation = orientation;
		}
		
		public virtual void setPenWidth(int penWidth)
		{
			m_PenWidth = penWidth;
		}
		
		public virtual void setScale(double scale)
		{
			m_Scale = scale;
		}
		
		public virtual void setText(Text text)
		{
			m_Text = text;
			resetCachedData();
		}
		
		public override Sequence createTextObjects()
		{
			// With no text the result is an empty sequence; otherwise it is a one-element sequence
			// holding that text.
			Sequence samples = (m_Text == null) ? 
				new com.fenvovio.jgl.Array() : new com.fenvovio.jgl.Array(1, m_Text);
			
			return samples;
		}
	}
}
