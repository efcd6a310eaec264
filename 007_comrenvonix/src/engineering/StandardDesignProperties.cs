/*
 * Provides a fixed catalogue of engineering properties, built in the constructor and kept in a
 * public Array. Callers can take the whole list, a list filtered by property type bits, or a
 * single property looked up by its ID string. debugDump prints the catalogue in an indented column
 * layout whose header comes from EngineeringProperty.
 */
using System;
using java.lang;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.renvonix.utils;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.engineering
{
	
	[JavaInterfaces("1;com/renvonix/engineering/IEngineeringProperties;")]
	public class StandardDesignProperties : IEngineeringProperties
	{
		/// <summary>
		/// Public field; getAllProperties returns this same Array, so a change made through either
		/// is seen by every caller.
		/// </summary>
		[JavaFlags(4)]
		public Array properties;

		public StandardDesignProperties()
		{
			// Lookups and dumps walk the entries in the order they are added here. getProperty
			// returns the first matching ID, so an entry that repeats an earlier ID could never be
			// found.
			properties = new Array();
			properties.add(new EngineeringProperty("name", 1, 2));
			properties.add(new EngineeringProperty("number", 1, 2));
			properties.add(new EngineeringProperty("description", 1, 2));
			properties.add(new EngineeringProperty("Version_Comment", 1, 2));
			properties.add(new EngineeringProperty("ID_42B49253_FE2F_49a1_A5AF_7B2706A78B6A", 0, 12));
			properties.add(new EngineeringProperty("ID_41B364E9_07E7_4b56_A5D6_0440AD3DC43E", 0, 4));
			properties.add(new EngineeringProperty("ID_CONFIGURATION_NAME", 1, 4));
			properties.add(new EngineeringProperty("ID_PART_CONFIGURATION_NAME", 1, 4));
			properties.add(new EngineeringProperty("ID_PART_FILE_NAME", 1, 4));
			properties.add(new EngineeringProperty("ID_703E63AD_2069_4CFC_B884_E876EFCBBA62", 1, 1));
			properties.add(new EngineeringProperty("ID_E310F753_638C_4FD4_B4C1_E6E290F95FA8", 1, 1));
			properties.add(new EngineeringProperty("ID_3C5166E4_AD01_4766_A78E_6C797A0FC039", 1, 1));
			properties.add(new EngineeringProperty("ID_B879C5D5_23A7_40ab_9B39_DC47E96AA659", 1, 1));
			properties.add(new EngineeringProperty("ID_4CB7AABE_C9E9_4faa_8082_F9C3934B1D72", 2, 1));
			properties.add(new EngineeringProperty("ID_21D13FF4_60F5_4dca_8178_67E25A0865C0", 1, 1));
			properties.add(new EngineeringProperty("ID_5140E82D_BD86_4688_8FEA_B95AE66C105C", 2, 1));
			properties.add(new EngineeringProperty("ID_C7A7C85C_2799_4d21_B30F_9112639A48F9", 1, 1));
			properties.add(new EngineeringProperty("ID_48BEDB45_76D6_486a_85C6_35DC4EF14B53", 1, 1));
			properties.add(new EngineeringProperty("ID_321C9A1F_1AB2_45b1_8A32_849027F0D4D3", 1, 1));
			properties.add(new EngineeringProperty("ID_D6332117_4AD2_49c5_AB02_46CD4300145E", 1, 1));
			properties.add(new EngineeringProperty("ID_242BA30D_CE86_4acf_B1E4_62D713F51E90", 2, 1));
			properties.add(new EngineeringProperty("ID_1BBAA1AE_4252_4788_8DB0_11B0452E9AE6", 1, 1));
			properties.add(new EngineeringProperty("ID_75B0C521_4D1B_417c_89E6_4728FD9E4947", 1, 1));
			properties.add(new EngineeringProperty("ID_F40BEF92_8A2E_41c5_9CF1_AEE44C34F7E3", 2, 1));
			properties.add(new EngineeringProperty("ID_9E3BE6A3_4B14_4a85_AB53_902F81C9EA87", 2, 1));
			properties.add(new EngineeringProperty("ID_4B076A93_C9BF_4269_96AF_C29594B76B4C", 1, 1));
			properties.add(new EngineeringProperty("ID_75C0FA48_F849_468c_821F_7DCA927CD4D7", 1, 1));
			properties.add(new EngineeringProperty("ID_15A5CE98_780F_455C_9268_6E60571591E1", 1, 1));
			properties.add(new EngineeringProperty("ID_E063E6DB_F5FB_405D_8809_814412957B9D", 1, 1));
			properties.add(new EngineeringProperty("ID_B10871FD_4858_4E25_9615_6A368AE53A8F", 1, 1));
			properties.add(new EngineeringProperty("ID_050FB185_45EB_4fda_9DFA_2C70E6A49063", 1, 1));
			properties.add(new EngineeringProperty("ID_A048931E_476A_4AFB_B148_563BD18CDB64", 1, 1));
			properties.add(new EngineeringProperty("ID_D2DD516E_B836_49d3_9979_23D317918408", 1, 1));
		}

		public virtual Sequence getAllProperties()
		{
			return properties;
		}

		/// <summary>
		/// Filters on the bits of getPropertyType. Bit 2 marks a property that is left out when
		/// includeCore is false, bit 4 one that is left out when includeComputed is false, and a
		/// property with neither bit is always kept. Example: type 6 with includeCore true and
		/// includeComputed false passes the first test but fails the second, so it is skipped.
		/// </summary>
		public virtual Sequence getProperties(bool includeCore, bool includeComputed)
		{
			Array results = new Array();
			ForwardIterator iter = properties.start();
			while (!iter.atEnd())
			{
				EngineeringProperty p = (EngineeringProperty)iter.nextElement();
				int type = p.getPropertyType();
				// The empty branches skip the property; only the final else adds it.
				if (!includeCore && (type & 2) == 2)
				{
				}
				else if (!includeComputed && (type & 4) == 4)
				{
				}
				else
				{
					results.add(p);
				}
			}
			return results;
		}

		/// <summary>
		/// Linear search that returns the first property whose ID equals uniqueID, or null when
		/// none does.
		/// </summary>
		public virtual EngineeringProperty getProperty(string uniqueID)
		{
			ForwardIterator iter = properties.start();
			while (!iter.atEnd())
			{
				EngineeringProperty p = (EngineeringProperty)iter.nextElement();
				if (StringImpl.equals(p.getID(), uniqueID))
				{
					return p;
				}
			}
			return null;
		}

		public virtual void debugDump(string prefix)
		{
			// A null prefix is treated as empty, and the nested lines are indented by three more
			// spaces.
			if (prefix == null)
			{
				prefix = "";
			}
			java.lang.System.@out.println(ApplicationContext.getShortClassNameAndHash(this));
			prefix = new StringBuffer().append(prefix).append("   ").ToString();
			java.lang.System.@out.println(new StringBuffer().append(prefix).append("properties.size() = ").append(properties.size()).ToString());
			java.lang.System.@out.println(EngineeringProperty.getDebugDumpColumHeader(prefix));
			ForwardIterator iter = properties.start();
			while (iter.hasMoreElements())
			{
				EngineeringProperty p = (EngineeringProperty)iter.get();
				p.debugDump(prefix);
				iter.advance();
			}
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
