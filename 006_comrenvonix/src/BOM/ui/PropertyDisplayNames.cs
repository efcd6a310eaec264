/*
 * Maps BOM property IDs to localized column names. The table is built once, on first use, from the
 * BOM engineering properties plus five fixed keys.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.engineering;
using com.fenvovio.jgl;
namespace com.renvonix.BOM.ui
{
	public class PropertyDisplayNames : IBOMTableConstants
	{
		private static HashMap columnNames;
		
		public static System.String getName(System.String id)
		{
			checkLoaded();
			// Appending "" turns a missing entry into an empty string, so unknown IDs return ""
			// and never null.
			System.String v = (System.String) columnNames.get(id) + "";
			System.String val_iner = ((v != null?v:""));
			return val_iner + "";
		}
		
		/*synchronized*/
		private static void  checkLoaded()
		{
			// Locking on the type makes the first concurrent callers build the map just once.
			lock (typeof(PropertyDisplayNames))
			{
				if (columnNames == null)
				{
					columnNames = new HashMap();
					Sequence seq = new BOMProperties().getProperties(false, true);
					java.util.Enumeration eEng = seq.elements();
					
					while (eEng.hasMoreElements())
					{
						EngineeringProperty engproperty = (EngineeringProperty) eEng.nextElement();
						
						System.String key = engproperty.getID();
						System.String value_Renamed = LString.getLocalizedString(key);
						// Properties with no localized string are left out, and so they resolve to
						// "".
						if (value_Renamed != null)
						{
							columnNames.add(key, value_Renamed);
						}
					}
					
					columnNames.add("ID_E6E51E08_2427_446C_968B_26372EA765C4", LString.getLocalizedString("ID_E6E51E08_2427_446C_968B_26372EA765C4"));
					columnNames.add("description", LString.getLocalizedString("ID_DESCRIPTION"));
					columnNames.add("number", LString.getLocalizedString("ID_PART_NUMBER"));
					columnNames.add("name", LString.getLocalizedString("ID_PART_NAME"));
					columnNames.add("Version_Comment", LString.getLocalizedString("ID_VERSION_COMMENT"));
				}
			}
		}
	}
}
