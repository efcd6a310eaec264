// Stand-in for WFC (com.ms.wfc.core), written for this project: the designer's editor of a property value (its
// text, its list of values, its painting). Nothing here runs a designer; the defaults are those of a plain value.
namespace com.ms.wfc.core
{
	public class ValueEditor
	{
		public virtual void editValue(IValueAccess valueAccess)
		{
		}

		/// <summary>The source text that names the value as a constant; null where there is none.</summary>
		public virtual string getConstantName(object value)
		{
			return null;
		}

		/// <summary>How the designer edits the value (a combination of style bits); 0 for plain text.</summary>
		public virtual int getStyle()
		{
			return 0;
		}

		public virtual SubProperty[] getSubProperties(object value)
		{
			return null;
		}

		public virtual string getTextFromValue(object value)
		{
			return value == null ? "" : value.ToString();
		}

		public virtual object getValueFromSubPropertyValues(object[] values)
		{
			return null;
		}

		/// <summary>The values to choose from; null where the value is typed.</summary>
		public virtual object[] getValues()
		{
			return null;
		}

		public virtual object getValueFromText(string text)
		{
			return text;
		}

		public virtual void paintValue(object value, global::com.ms.wfc.ui.Graphics graphics, global::com.ms.wfc.ui.Rectangle rectangle)
		{
		}

		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
