/*
 * Abstract annotation that keeps an integer property type fixed at construction and returns it
 * from getPropertyType, passing the options and header properties on to Annotation.
 */
namespace com.renvonix.engineering
{
	public abstract class PropertyAnnotation
		: Annotation, IPropertyAnnotation
	{
		private int
			m_PropertyType;
		
		public PropertyAnnotation(int propertyType, AnnotationOptions annotationOptions, EntityHeaderProperties headerProperties)
			: base(annotationOptions, headerProperties)
		{
			m_PropertyType = -1;
			m_PropertyType = propertyType;
		}
		
		public virtual int getPropertyType()
		{
			return m_PropertyType;
		}
	}
}
