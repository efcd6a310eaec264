/*
 * Holds the session-wide sheet-metal settings (thickness, bend radii, K factor, bend relief size
 * and type) plus a preserve flag as an edit-then-commit model. Getters fetch each parameter lazily
 * from the session's sheet-metal anchor and cache it, while setters only record pending values.
 * commitPendingChanges pushes each differing pending value into its parameter inside one
 * recording-and-observing bracket, and re-evaluates the parameter table if anything changed.
 * saveDataToUserProfile separately writes the pending values, or the parameters' current state, to
 * the client's user profile under sheet-metal-prefixed keys.
 */
using java.@lang;
using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.SM;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
namespace com.renvonix.design.client.SM
{
	public class SheetMetalParametersMediator : EngineeringMediator
	{
		private DesignObserver designObserver;
		private DesignContext context;
		private IDesignPart designPart;
		private IParameter thickness;
		/// <summary>
		/// Pending value for the parameter above; null means not edited. The save path accepts
		/// either a Double or a Pair whose first is the user expression and second the equation.
		/// </summary>
		private object thicknessValue;
		private IParameter minimumBendRadius;
		private object minimumBendRadiusValue;
		private IParameter globalBendRadius;
		private object globalBendRadiusValue;
		private IParameter kFactor;
		private object kFactorValue;
		private IParameter bendReliefWidth;
		private object bendReliefWidthValue;
		private IParameter bendReliefDepth;
		private object bendReliefDepthValue;
		private IIntegerParameter bendReliefType;
		private Integer bendReliefTypeValue;
		/// <summary>
		/// Starts from the session's setting. hasParameterChanged records that this flag or any
		/// parameter value was changed, and it gates the table re-evaluation on commit.
		/// </summary>
		private bool bPreservePreV91Flanges;
		private bool hasParameterChanged;

		public SheetMetalParametersMediator(DesignContext context) : base(context)
		{
			// context is assigned first because getSession reads it to fetch the initial preserve
			// flag.
			this.context = context;
			this.bPreservePreV91Flanges = getSession().getPreservePreV91Flanges();
		}

		[JavaFlags(17)]
		public DesignContext getContext()
		{
			DesignContext context;
			context = this.context;
			return context;
		}

		[JavaFlags(17)]
		public IDesignSession getSession()
		{
			IDesignSession session;
			session = this.context.getCurrentSession();
			return session;
		}

		/// <summary>
		/// Fetched once from the session's sheet-metal anchor and cached. Commit and save read the
		/// fields directly, so a parameter whose getter was never called stays null there.
		/// </summary>
		public virtual IParameter getBendReliefDepth()
		{
			if (this.bendReliefDepth == null)
			{
				this.bendReliefDepth = this.getSession().getSheetMetalAnchor().getBendReliefDepth();
			}
			IParameter parameter;
			parameter = this.bendReliefDepth;
			return parameter;
		}

		public virtual IIntegerParameter getBendReliefType()
		{
			if (this.bendReliefType == null)
			{
				this.bendReliefType = this.getSession().getSheetMetalAnchor().getBendReliefType();
			}
			IIntegerParameter parameter;
			parameter = this.bendReliefType;
			return parameter;
		}

		public virtual IParameter getBendReliefWidth()
		{
			if (this.bendReliefWidth == null)
			{
				this.bendReliefWidth = this.getSession().getSheetMetalAnchor().getBendReliefWidth();
			}
			IParameter parameter;
			parameter = this.bendReliefWidth;
			return parameter;
		}

		public virtual IParameter getGlobalBendRadius()
		{
			if (this.globalBendRadius == null)
			{
				this.globalBendRadius = this.getSession().getSheetMetalAnchor().getGlobalBendRadius();
			}
			IParameter parameter;
			parameter = this.globalBendRadius;
			return parameter;
		}

		public virtual IParameter getKFactor()
		{
			if (this.kFactor == null)
			{
				this.kFactor = this.getSession().getSheetMetalAnchor().getKFactor();
			}
			IParameter parameter;
			parameter = this.kFactor;
			return parameter;
		}

		public virtual IParameter getMinimumBendRadius()
		{
			if (this.minimumBendRadius == null)
			{
				this.minimumBendRadius = this.getSession().getSheetMetalAnchor().getMinimumBendRadius();
			}
			IParameter parameter;
			parameter = this.minimumBendRadius;
			return parameter;
		}

		public virtual IParameter getThickness()
		{
			if (this.thickness == null)
			{
				this.thickness = this.getSession().getSheetMetalAnchor().getThickness();
			}
			IParameter parameter;
			parameter = this.thickness;
			return parameter;
		}

		/// <summary>
		/// Writes the value, equation and user-expression keys, each under the sheet-metal prefix,
		/// from one of three sources. With a live parameter it uses that parameter's value,
		/// equation and user expression. A Pair pending value stores defaultValue, with the Pair's
		/// second as equation and first as user expression. Any other value is cast to Double and
		/// stored with both text entries set to null, so an unexpected type fails that cast.
		/// </summary>
		private void  setProfileDoubleParameter(Profile profile, string valueKey, string equationKey, string userExpressionKey, object valueObject, double defaultValue, IParameter parameter)
		{
			if (parameter != null)
			{
				profile.setValue((new StringBuffer()).append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(valueKey).ToString(), new Double(parameter.getDoubleValue()));
				profile.setValue((new StringBuffer()).append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(equationKey).ToString(), parameter.getEquation());
				profile.setValue((new StringBuffer()).append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(userExpressionKey).ToString(), parameter.getUserExpression());
			}
			else if ((valueObject is Pair))
			{
				Pair pair;
				pair = (Pair)valueObject;
				profile.setValue((new StringBuffer()).append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(valueKey).ToString(), new Double(defaultValue));
				profile.setValue((new StringBuffer()).append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(equationKey).ToString(), pair.second);
				profile.setValue((new StringBuffer()).append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(userExpressionKey).ToString(), pair.first);
			}
			else
			{
				Double value;
				value = (Double)valueObject;
				profile.setValue((new StringBuffer()).append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(valueKey).ToString(), value);
				profile.setValue((new StringBuffer()).append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(equationKey).ToString(), null);
				profile.setValue((new StringBuffer()).append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(userExpressionKey).ToString(), null);
			}
		}

		/// <summary>
		/// Writes only parameters with a pending edit. With parametersValid true the committed
		/// parameter itself is saved; otherwise the raw pending value is saved, with the
		/// parameter's current double as the number for a Pair. That double is read either way, so
		/// the matching getter must have been called first.
		/// </summary>
		public virtual void  saveDataToUserProfile(bool parametersValid)
		{
			ClientContext clientContext;
			clientContext = ClientContext.getSingleton();
			Profile userProfile;
			userProfile = clientContext.getUserProfile();
			if (this.thicknessValue != null)
			{
				this.setProfileDoubleParameter(userProfile, "Thickness Double", "Thickness Equation", "ThicknessUser Expression", this.thicknessValue, this.thickness.getDoubleValue(), parametersValid?this.thickness:null);
			}
			if (this.minimumBendRadiusValue != null)
			{
				this.setProfileDoubleParameter(userProfile, "Minimum Bend Radius Double", "Minimum Bend Radius Equation", "Minimum Bend Radius User Expression", this.minimumBendRadiusValue, this.minimumBendRadius.getDoubleValue(), parametersValid?this.minimumBendRadius:null);
			}
			if (this.globalBendRadiusValue != null)
			{
				this.setProfileDoubleParameter(userProfile, "Global Bend Radius Double", "Global Bend Radius Equation", "Global Bend Radius User Expression", this.globalBendRadiusValue, this.globalBendRadius.getDoubleValue(), parametersValid?this.globalBendRadius:null);
			}
			if (this.kFactorValue != null)
			{
				this.setProfileDoubleParameter(userProfile, "K Factor Double", "K Factor Equation", "K Factor User Expression", this.kFactorValue, this.kFactor.getDoubleValue(), parametersValid?this.kFactor:null);
			}
			if (this.bendReliefWidthValue != null)
			{
				this.setProfileDoubleParameter(userProfile, "Bend Relief Width Double", "Bend Relief Width Equation", "Bend Relief Width User Expression", this.bendReliefWidthValue, this.bendReliefWidth.getDoubleValue(), parametersValid?this.bendReliefWidth:null);
			}
			if (this.bendReliefDepthValue != null)
			{
				this.setProfileDoubleParameter(userProfile, "Bend Relief Depth Double", "Bend Relief Depth Equation", "Bend Relief Depth User Expression", this.bendReliefDepthValue, this.bendReliefDepth.getDoubleValue(), parametersValid?this.bendReliefDepth:null);
			}
			// The relief type is stored as its Integer alone, with no equation or expression keys.
			if (this.bendReliefTypeValue != null)
			{
				userProfile.setValue((new StringBuffer()).append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append("Bend Relief Type").ToString(), this.bendReliefTypeValue);
			}
			// Persists every value set above in one save.
			clientContext.saveUserProfile();
		}

		/// <summary>
		/// Setters only record the pending value; nothing reaches the model until
		/// commitPendingChanges.
		/// </summary>
		public virtual void  setBendReliefDepth(object value)
		{
			this.bendReliefDepthValue = value;
		}

		public virtual void  setBendReliefType(int value)
		{
			this.bendReliefTypeValue = new Integer(value);
		}

		public virtual void  setBendReliefWidth(object value)
		{
			this.bendReliefWidthValue = value;
		}

		public virtual void  setGlobalBendRadius(object value)
		{
			this.globalBendRadiusValue = value;
		}

		public virtual void  setKFactor(object value)
		{
			this.kFactorValue = value;
		}

		public virtual void  setMinimumBendRadius(object value)
		{
			this.minimumBendRadiusValue = value;
		}

		public virtual void  setThickness(object value)
		{
			this.thicknessValue = value;
		}

		public virtual bool getPreservePreV91Flanges()
		{
			bool preserveFlanges;
			preserveFlanges = this.bPreservePreV91Flanges;
			return preserveFlanges;
		}

		/// <summary>
		/// Marks a change even when the value is unchanged, so the next commit pushes the flag and
		/// re-evaluates the table.
		/// </summary>
		public virtual void  setPreservePreV91Flanges(bool value)
		{
			this.bPreservePreV91Flanges = value;
			this.hasParameterChanged = true;
		}

		[JavaFlags(4)]
		public override void  cancelPendingChanges()
		{
		}

		/// <summary>
		/// Clears the selection, then applies the pending values in a fixed order between the start
		/// and stop of session recording and observing. The finally block closes the bracket even
		/// if a set throws.
		/// </summary>
		[JavaFlags(4)]
		public override void  commitPendingChanges()
		{
			SheetMetalParametersMediator _this;
			_this = this;
			try
			{
				_this.getContext().clearSelection();
                _this.getSession().startRecordingAndObserving();
				_this.setParameterValue(_this.thickness, _this.thicknessValue);
				_this.setParameterValue(_this.minimumBendRadius, _this.minimumBendRadiusValue);
				_this.setParameterValue(_this.globalBendRadius, _this.globalBendRadiusValue);
				_this.setParameterValue(_this.kFactor, _this.kFactorValue);
				_this.setParameterValue(_this.bendReliefWidth, _this.bendReliefWidthValue);
				_this.setParameterValue(_this.bendReliefDepth, _this.bendReliefDepthValue);
				_this.setParameterValue(_this.bendReliefType, _this.bendReliefTypeValue);
				// After all values are set, any real parameter change or a preserve-flag edit
				// pushes the flag to the session and re-evaluates the parameter table once.
				if (_this.hasParameterChanged)
				{
                    _this.getSession().setPreservePreV91Flanges(_this.bPreservePreV91Flanges);
                    _this.getSession().evaluateParameterTable();
				}
			}
			finally
			{
                _this.getSession().stopRecordingAndObserving();
			}
		}

		/// <summary>
		/// Skips a missing parameter, an unedited (null) value, or one equal to the current value.
		/// A pending thickness equal to the present thickness therefore causes no session call and
		/// no change flag.
		/// </summary>
		private void  setParameterValue(IParameter parameter, object value)
		{
			if (parameter != null && value != null && !parameter.equalsValue(value))
			{
                this.getSession().setParameterValue(parameter, value);
				this.hasParameterChanged = true;
			}
		}
	}
}
