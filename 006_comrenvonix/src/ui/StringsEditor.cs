/*
 * Property value editor whose choices are the names of the public static final String fields on
 * IStrings, sorted and cached on first use; text and value are the same string, and the constant
 * name prefixes it with IStrings.
 */
using System;
using com.renvonix.executive.locale.resources;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.fenvovio.jgl.predicates;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using java.lang.reflect;

namespace com.renvonix.ui
{
	public class StringsEditor : ValueEditor
	{
		private static int MODIFIER_PUBLIC_STATIC_FINAL = Modifier.PUBLIC | Modifier.STATIC | Modifier.FINAL;

		private String[] stringIDs;

		public override void editValue(IValueAccess valueAccess)
		{
		}

		public override String getConstantName(System.Object @object)
		{
			// Null, empty or whitespace-only values yield IStrings.XXX; a value Title yields
			// IStrings.Title.
			return "IStrings." + (@object != null && com.ms.vjsharp.lang.StringImpl.trim((String) @object).Length != 0 ? @object.ToString() : "XXX");
		}

		public override int getStyle()
		{
			return 4;
		}

		public override SubProperty[] getSubProperties(System.Object value)
		{
			return null;
		}

		public override String getTextFromValue(System.Object value)
		{
			return value != null ? ((String) value) : "";
		}

		public override System.Object getValueFromSubPropertyValues(System.Object[] values)
		{
			return null;
		}

		public override System.Object[] getValues()
		{
			// Built once per editor instance; later calls return the same array.
			if (stringIDs == null)
			{
				com.fenvovio.jgl.Array vect = new com.fenvovio.jgl.Array();
				Field[] fields = java.lang.Class.FromType(typeof(IStrings)).getFields();
				for (int loopCounter = 0; loopCounter < fields.Length; loopCounter++)
				{
					Field f = fields[loopCounter];
					// The mask test needs all three modifier bits, so a field that is public
					// static but not final is left out.
					if (f.getType().Equals(java.lang.Class.FromType(typeof(String))) && ((f.getModifiers() & MODIFIER_PUBLIC_STATIC_FINAL) == MODIFIER_PUBLIC_STATIC_FINAL))
					{
						vect.add(f.getName());
					}
				}

				// Sorted with LessString so the list shows in string order rather than in the
				// order reflection returns the fields.
				Sorting.sort(vect, new LessString());

				stringIDs = new String[vect.size()];
				vect.copyTo(stringIDs);
			}

			return stringIDs;
		}

		public override System.Object getValueFromText(String text)
		{
			return text;
		}

		public override void paintValue(System.Object value, Graphics graphics, Rectangle rectangle)
		{
		}

		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
