// Stand-in for WFC (com.ms.wfc.core), written for this project: the designer's editor of an enumeration
// value; it turns the value into its text and back through the enumeration's public int constants.
namespace com.ms.wfc.core
{
	public class EnumEditor
	{
		private readonly System.Type enumType;

		public EnumEditor(java.lang.Class enumType)
		{
			this.enumType = java.lang.Class.ToType(enumType);
		}

		public virtual int getStyle()
		{
			return 1;
		}

		public virtual string getTextFromValue(object value)
		{
			foreach (System.Reflection.FieldInfo f in enumType.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
			{
				if (f.IsLiteral && f.FieldType == typeof(int) && value != null && ((int)f.GetRawConstantValue()).ToString() == value.ToString())
				{
					return f.Name;
				}
			}
			return value == null ? "" : value.ToString();
		}

		public virtual object getValueFromText(string text)
		{
			System.Reflection.FieldInfo f = enumType.GetField(text, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			if (f != null && f.IsLiteral && f.FieldType == typeof(int))
			{
				return new java.lang.Integer((int)f.GetRawConstantValue());
			}
			return new java.lang.Integer(java.lang.Integer.parseInt(text));
		}
	}
}
