/*
 * Exposes one design's workspace settings to COM clients. Unit getters walk from the design to its
 * owning engineering workspace and cast that workspace's units to ADUnits. Density, number and
 * description are written through the owner's design session and read back from the owner's
 * property store under the same keys. ExtendedDesignProperty turns an enum value into a fixed ID
 * string, looks up a StandardDesignProperties entry, and fills it from a flattened profile that
 * the properties field caches after the first successful load. The explicit IADDesignProperties
 * properties at the end route COM property access to these get_ and set_ methods.
 */
#pragma warning disable 1591

namespace com.renvonix.automation
{
	
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADDesignProperties;com/ms/vjsharp/com/ICOMAccessable;")]
	public class DesignProperties : com.ms.com.IUnknown, ValreVo.IADDesignProperties, com.ms.vjsharp.com.ICOMAccessable
	{
		/// <summary>
		/// Every unit, property and session lookup below starts from this design's owner; the
		/// constructor does not check it, so a null design fails at the first lookup.
		/// </summary>
		private com.renvonix.design.IDesign design;
		/// <summary>
		/// Flattened name/value list from the owner's "standardDesignProperties" profile; null
		/// until ExtendedDesignProperty finds a Profile there, then reused on later calls.
		/// </summary>
		private com.fenvovio.jgl.Sequence properties;
		
		/// <summary>
		/// Wrapper returned by getNETCallableWrapper, created on the first request.
		/// </summary>
		[System.NonSerialized]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		private object _ncw_obj;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public DesignProperties(com.renvonix.design.IDesign design)
		{
			// Starting as null makes the first ExtendedDesignProperty call try to load the
			// profile.
			properties = null;
			this.design = design;
		}
		
		public virtual ValreVo.ADUnits get_MassUnits()
		{
			// Casts the design to IDesignComponent and its owner to IEngineeringWorkspace; either
			// cast throws InvalidCastException if the objects are of other types. The mass
			// factory's current units are cast straight to ADUnits with no mapping table.
			return (ValreVo.ADUnits) ((com.renvonix.engineering.IEngineeringWorkspace) ((com.renvonix.design.IDesignComponent) this.design).getOwner()).getMassFactory().getCurrentUnits();
		}
		
		public virtual ValreVo.ADUnits get_ModelUnits()
		{
			// Takes the same owner path as get_MassUnits, but returns the workspace's default
			// units rather than a factory's current units.
			return (ValreVo.ADUnits) ((com.renvonix.engineering.IEngineeringWorkspace) ((com.renvonix.design.IDesignComponent) this.design).getOwner()).getDefaultUnits();
		}
		
		public virtual ValreVo.ADUnits get_LengthDisplayUnits()
		{
			// Length and angle display units come from separate factories, so they can differ from
			// the model units and from each other.
			return (ValreVo.ADUnits) ((com.renvonix.engineering.IEngineeringWorkspace) ((com.renvonix.design.IDesignComponent) this.design).getOwner()).getDistanceFactory().getCurrentUnits();
		}
		
		public virtual ValreVo.ADUnits get_AngleDisplayUnits()
		{
			return (ValreVo.ADUnits) ((com.renvonix.engineering.IEngineeringWorkspace) ((com.renvonix.design.IDesignComponent) this.design).getOwner()).getAngleFactory().getCurrentUnits();
		}
		
		public virtual void set_Density(double pDensity)
		{
            // The value is written through the design session, while get_Density reads the owner's
            // "Density" property, so the key must be spelled the same in both.
            design.getOwner().getDesignSession().setWorkspaceProperty("Density", new java.lang.Double(pDensity));
		}
		
		public virtual double get_Density()
		{
			// The cast throws if the stored value is not a java.lang.Double.
			java.lang.Double double_ = (java.lang.Double)design.getOwner().getProperty("Density");
			double v;
			// A missing density yields 1 rather than 0; for example, a workspace where set_Density
			// was never called reports 1.
			if (double_ == null)
			{
				v = 1;
			}
			else
			{
				v = double_.doubleValue();
			}
			return v;
		}
		
		public virtual void set_Number(string pNumber)
		{
			com.renvonix.design.IDesignSession designSession = design.getOwner().getDesignSession();
            // The lowercase "number" key must match the one get_Number reads.
            designSession.setWorkspaceProperty("number", pNumber);
		}
		
		public virtual string get_Number()
		{
			return com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(design.getOwner().getProperty("number"));
		}
		
		public virtual void set_Description(string pDescription)
		{
			com.renvonix.design.IDesignSession designSession = design.getOwner().getDesignSession();
            // The lowercase "description" key must match the one get_Description reads.
            designSession.setWorkspaceProperty("description", pDescription);
		}
		
		public virtual string get_Description()
		{
			return com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(design.getOwner().getProperty("description"));
		}
		
		/// <summary>
		/// Returns the value as a string, or null when the enum has no ID, the catalog has no
		/// entry, no profile pair matches, or the value is null.
		/// </summary>
		public virtual object ExtendedDesignProperty(ValreVo.ADExtendedDesignProperty propertyID)
		{
			DesignProperties designProperties = this;
			string propertyName = designProperties.getStringPropertyID(propertyID);
			// A new catalog is built on each call, so setValue below changes only this call's
			// EngineeringProperty; an unmapped enum value passes a null name here.
			com.renvonix.engineering.StandardDesignProperties standardDesignProperties = new com.renvonix.engineering.StandardDesignProperties();
			com.renvonix.engineering.EngineeringProperty engineeringProperty = standardDesignProperties.getProperty(propertyName);
			// The load is retried on each call until the owner's property is a Profile; once it is
			// cached, the same list is reused.
			if (properties == null)
			{
				com.renvonix.utils.Profile profile = null;
				object property = design.getOwner().getProperty("standardDesignProperties");
				if (property is com.renvonix.utils.Profile)
				{
					profile = (com.renvonix.utils.Profile) property;
					properties = profile.getFlattenedProfile();
				}
				
				profile = null;
				property = null;
			}
			
			bool foundMatch = System.Convert.ToBoolean(0);
			// Linear search that stops at the first pair whose name equals the property's ID, so
			// any later duplicates are ignored.
			if (properties != null && engineeringProperty != null)
			{
				com.fenvovio.jgl.ForwardIterator forwardIterator = properties.start();
				while (!forwardIterator.atEnd())
				{
					com.renvonix.utils.NameValuePair nameValuePair = (com.renvonix.utils.NameValuePair)forwardIterator.nextElement();
					bool isMatchingName = com.ms.vjsharp.lang.StringImpl.equals(nameValuePair.getName(), engineeringProperty.getID());
					if (isMatchingName)
					{
						engineeringProperty.setValue(nameValuePair.getValue());
						foundMatch = System.Convert.ToBoolean(1);
						break;
					}
				}
			}
			
			string valueText = null;
			if (engineeringProperty != null)
			{
				bool hasMatch = foundMatch;
				if (hasMatch)
				{
					object value = engineeringProperty.getValue();
					int dataType = engineeringProperty.getDataType();
					// Data type 2 takes the date path: the stored value's text is parsed as a long
					// and formatted as a short date.
					bool isDateType = dataType == 2;
					if (isDateType)
					{
						bool hasValue = value != null;
						if (hasValue)
						{
							bool isEmptyString = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.isInstanceOfString(value) && com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value)) == 0;
							// An empty-string date returns "" rather than null, so the caller gets
							// an empty value instead of no value.
							if (isEmptyString)
							{
								valueText = com.ms.vjsharp.lang.StringImpl.createString("");
							}
							else
							{
								// If the text is not numeric, for example "abc", the
								// java.lang.Long constructor throws here.
								com.ms.wfc.app.Time time = new com.ms.wfc.app.Time(new java.lang.Long(value.ToString()).longValue());
								value = time.formatShortDate();
								valueText = value.ToString();
							}
						}
					}
					else
					{
						// Any other data type returns the value's ToString text; a null value
						// leaves valueText null, and the method then returns null.
						bool hasPlainValue = value != null;
						if (hasPlainValue)
						{
							valueText = value.ToString();
						}
					}
					
					bool hasText = valueText != null;
					if (hasText)
					{
						object valueObject = valueText;
						return valueObject;
					}
				}
			}
			
			return null;
		}
		
		public virtual void ExtendedDesignProperty(ValreVo.ADExtendedDesignProperty propertyID, object propertyValue)
		{
			// Setting is refused: every call throws ComFailException with a fixed code.
			throw new com.ms.com.ComFailException(-2147467263);
		}
		
		private string getStringPropertyID(ValreVo.ADExtendedDesignProperty propertyID)
		{
			ValreVo.ADExtendedDesignProperty aDExtendedDesignProperty = propertyID;
			string result;
			// Only enum values 0 through 23 have an ID string; any other value falls through to
			// null, which makes ExtendedDesignProperty return null.
			switch ((int) aDExtendedDesignProperty)
			{
				case 0:
				result = "ID_703E63AD_2069_4CFC_B884_E876EFCBBA62";
				return result;
				case 1:
				result = "ID_E310F753_638C_4FD4_B4C1_E6E290F95FA8";
				return result;
				case 2:
				result = "ID_3C5166E4_AD01_4766_A78E_6C797A0FC039";
				return result;
				case 3:
				result = "ID_B879C5D5_23A7_40ab_9B39_DC47E96AA659";
				return result;
				case 4:
				result = "ID_4CB7AABE_C9E9_4faa_8082_F9C3934B1D72";
				return result;
				case 5:
				result = "ID_21D13FF4_60F5_4dca_8178_67E25A0865C0";
				return result;
				case 6:
				result = "ID_5140E82D_BD86_4688_8FEA_B95AE66C105C";
				return result;
				case 7:
				result = "ID_C7A7C85C_2799_4d21_B30F_9112639A48F9";
				return result;
				case 8:
				result = "ID_48BEDB45_76D6_486a_85C6_35DC4EF14B53";
				return result;
				case 9:
				result = "ID_321C9A1F_1AB2_45b1_8A32_849027F0D4D3";
				return result;
				case 10:
				result = "ID_D6332117_4AD2_49c5_AB02_46CD4300145E";
				return result;
				case 11:
				result = "ID_242BA30D_CE86_4acf_B1E4_62D713F51E90";
				return result;
				case 12:
				result = "ID_1BBAA1AE_4252_4788_8DB0_11B0452E9AE6";
				return result;
				case 13:
				result = "ID_75B0C521_4D1B_417c_89E6_4728FD9E4947";
				return result;
				case 14:
				result = "ID_F40BEF92_8A2E_41c5_9CF1_AEE44C34F7E3";
				return result;
				case 15:
				result = "ID_9E3BE6A3_4B14_4a85_AB53_902F81C9EA87";
				return result;
				case 16:
				result = "ID_4B076A93_C9BF_4269_96AF_C29594B76B4C";
				return result;
				case 17:
				result = "ID_75C0FA48_F849_468c_821F_7DCA927CD4D7";
				return result;
				case 18:
				result = "ID_15A5CE98_780F_455C_9268_6E60571591E1";
				return result;
				case 19:
				result = "ID_E063E6DB_F5FB_405D_8809_814412957B9D";
				return result;
				case 20:
				result = "ID_B10871FD_4858_4E25_9615_6A368AE53A8F";
				return result;
				case 21:
				result = "ID_050FB185_45EB_4fda_9DFA_2C70E6A49063";
				return result;
				case 22:
				result = "ID_A048931E_476A_4AFB_B148_563BD18CDB64";
				return result;
				case 23:
				result = "ID_D2DD516E_B836_49d3_9979_23D317918408";
				return result;
			}
			result = null;
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// ObjectImpl.clone runs first, so its declared CloneNotSupportedException can stop the
			// copy before base.MemberwiseClone makes a shallow copy.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public virtual object getNETCallableWrapper()
		{
			// Created on the first request and reused afterward, so later calls return the same
			// wrapper.
			if (_ncw_obj == null)
			{
				_ncw_obj = new DesignProperties_NCW(this);
			}
			
			return _ncw_obj;
		}
		/// <summary>
		/// The four unit properties have only getters, so COM clients can read them but cannot
		/// assign them.
		/// </summary>
		ValreVo.ADUnits ValreVo.IADDesignProperties.AngleDisplayUnits { get { return get_AngleDisplayUnits(); } }
		double ValreVo.IADDesignProperties.Density { get { return get_Density(); } set { set_Density(value); } }
		string ValreVo.IADDesignProperties.Description { get { return get_Description(); } set { set_Description(value); } }
		ValreVo.ADUnits ValreVo.IADDesignProperties.LengthDisplayUnits { get { return get_LengthDisplayUnits(); } }
		ValreVo.ADUnits ValreVo.IADDesignProperties.MassUnits { get { return get_MassUnits(); } }
		ValreVo.ADUnits ValreVo.IADDesignProperties.ModelUnits { get { return get_ModelUnits(); } }
		string ValreVo.IADDesignProperties.Number { get { return get_Number(); } set { set_Number(value); } }
	}
}
