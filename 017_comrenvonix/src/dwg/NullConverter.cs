/*
 * Supplies a shared converter whose importEntity always returns null, plus a helper that reports
 * why an entity type is not imported. The helper maps the entity type to a display name and a
 * localized label. The drawing's image and OLE types can override that label. It then adds
 * not-supported messages to the drawing's output arguments, with an extra message for 3D types.
 */
using System;
using com.renvonix.executive.locale;

namespace com.renvonix.dwg
{
	public sealed class NullConverter : EntityConverter
	{
		private static NullConverter singleton;

		/// <summary>
		/// Creates the instance on the first call and returns that same instance afterwards.
		/// </summary>
		public static NullConverter getSingleton()
		{
			return singleton == null?(singleton = new NullConverter()):singleton;
		}

		private NullConverter() : base(-1)
		{
		}
		public sealed override object importEntity(DwgEntity entity)
		{
			object importObject = null;

			return importObject;
		}

		public void printSomethignSTring(DwgEntity entity)
		{
			string entityName = "";
			string localization = "";
			bool trigger3DTrace = false;
			
			int imageType = entity.getParentSpace().getDwgDrawing().getImageType();
			int oleType = entity.getParentSpace().getDwgDrawing().getOLEType();
			// Types not listed here leave both strings empty.
			switch (entity.getType())
			{
				case DwgConstants.POINT:
					entityName = "Point Converter";
					localization = "Point";
					break;
				case DwgConstants.TRACE:
					entityName = "Trace Converter";
					localization = "Trace";
					break;
				case DwgConstants.REGION:
					entityName = "Region Converter";
					localization = "Region";
					break;
				case DwgConstants.SOLID:
					entityName = "Solid Converter";
					localization = "Solid";
					break;
				case DwgConstants.LINE3D:
					entityName = "Line3D Converter";
					localization = "Line3D";
					trigger3DTrace = true;
					break;
				case DwgConstants.FACE3D:
					entityName = "Face3D Converter";
					localization = "Face 3D";
					trigger3DTrace = true;
					break;
				case DwgConstants.ATTRIB:
					entityName = "Attrib Converter";
					localization = "Attribute";
					break;
				case DwgConstants.RAY:
					entityName = "Ray Converter";
					localization = "Ray";
					break;
				case DwgConstants.XLINE:
					entityName = "XLine Converter";
					localization = "XLine";
					break;
				case DwgConstants.MTEXT:
					entityName = "MText Converter";
					localization = "MText";
					break;
				case DwgConstants.LEADER:
					entityName = "Leader Converter";
					localization = "Leader";
					break;
				case DwgConstants.TOLERANCE:
					entityName = "Tolerance Converter";
					localization = "Tolerance";
					break;
				case DwgConstants.MLINE:
					entityName = "MLine Converter";
					localization = "MLine";
					break;
				case DwgConstants.ATTRDEF:
					entityName = "Attribute Definition Converter";
					localization = "Attribute Definition";
					break;
				case DwgConstants.SHAPE:
					entityName = "Shape Converter";
					localization = "Shape";
					break;
				case DwgConstants.SOLID3D:
					entityName = "Solid3D Converter";
					localization = "Solid3D";
					trigger3DTrace = true;
					break;
			}
			
			// Reached only for types outside the table, so the trace text then holds just the
			// suffix.
			if (entityName.Length == 0)
			{
				com.renvonix.utils.ApplicationContext.trace(entityName + "not supported");
			}
			// These checks run after the switch, so the image and OLE labels replace any label set
			// there.
			if (entity.getType() == imageType)
			{
				localization = "Image";
			}
			else if (entity.getType() == oleType)
			{
				localization = "OLE Object";
			}
			// Every label set above is longer than one character, so any listed, image or OLE type
			// adds a message and other types add none.
			if (localization.Length > 1)
			{
				entity.getParentSpace().getDwgDrawing().addOutArg(LString.getLocalizedString("SERVER_ENTITY_NOT_SUPPORTED_0", localization));
			}
			// Set only for Line3D, Face3D and Solid3D, which add this second message after the
			// first.
			if (trigger3DTrace)
			{
				entity.getParentSpace().getDwgDrawing().addOutArg("" + LString.getLocalizedString("SERVER_NOT_SUPPORTED_3D"));
			}
		}
	}
}
