/*
 * Stores the ID of one localizable control and publishes the ControlID property descriptor that
 * LocalizableControl.ClassInfo registers. LocalizableControl forwards its getControlID and
 * setControlID calls here.
 */
using com.renvonix.utils;

using System;
using System.ComponentModel;

namespace com.renvonix.ui {
	public sealed class LocalizableControlAggregate {
		/// <summary>
		/// Declared on LocalizableControl with a string value type, so any subclass whose ClassInfo
		/// lists it shows a string ControlID.
		/// </summary>
		public static readonly com.ms.wfc.core.PropertyInfo PROPERTY_CONTROL_ID = new com.ms.wfc.core.PropertyInfo(java.lang.Class.FromType(typeof(LocalizableControl)), "ControlID", java.lang.Class.FromType(typeof(string)));
		private readonly ILocalizableControl localizableControl;
		/// <summary>
		/// Stays null until setControlID is called. The dialog walks skip controls whose ID is
		/// null.
		/// </summary>
		private System.String controlID;
		private System.String textID;

		/**
		 * <p>Creates a new instance.</p>
		 */
		public LocalizableControlAggregate(ILocalizableControl localizableControl) {
			this.localizableControl = localizableControl;
		}

		#region methods
		#region com.renvonix.ui.LocalizableControlAggregate methods
		/**
		 * <p>Gets the control's ID.</p>
		 */
		public System.String getControlID() {
			return controlID;
		}

		/**
		 * <p>Sets the control's ID.</p>
		 */
		public void setControlID(System.String controlID) {
			this.controlID = controlID;
		}
		#endregion methods

		#region java.lang.Object methods
		public System.Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		#endregion java.lang.Object methods
		#endregion methods
	}
}
