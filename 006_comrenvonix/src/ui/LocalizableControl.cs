/*
 * Provides an abstract WFC control base that meets ILocalizableControl by handing its control ID
 * to a LocalizableControlAggregate built in the constructor. The nested ClassInfo exposes that ID
 * as a designer property.
 */
using com.renvonix.utils;

using System;

namespace com.renvonix.ui {
	public abstract class LocalizableControl : com.ms.wfc.ui.Control, com.renvonix.ui.ILocalizableControl {
		/// <summary>
		/// Created once per instance, so getControlID and setControlID always reach the same store.
		/// </summary>
		private readonly LocalizableControlAggregate aggregate;

		/**
		 * <p>This is the only version of the constructor available.</p>
		 */
		public LocalizableControl() {
			this.aggregate = new LocalizableControlAggregate(this);
		}

		public virtual int getAttributes() {
			return 2;
		}

		/**
		 * <p>Returns the control's ID.</p>
		 */
		public override System.String getControlID() {
			return aggregate.getControlID();
		}

		public virtual void setBackgroundPainter(com.ms.wfc.ui.PaintEventHandler handler) {
			/*
			 * Intentionally left blank.
			 */
		}

		/**
		 * <p>Sets the control's ID.</p>
		 */
		public override void setControlID(System.String controlID) {
			aggregate.setControlID(controlID);
		}

		public override System.Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public class ClassInfo : com.ms.wfc.ui.Control.ClassInfo {
			/// <summary>
			/// The inherited Control properties are added first and ControlID after them, so the
			/// list keeps every base entry and gains this one.
			/// </summary>
			public override void getProperties(com.ms.wfc.core.IProperties properties) {
				base.getProperties(properties);
				properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
			}

			public ClassInfo() :
				base() {
				/*
				 * Intentionally left blank.
				 */
			}

			public override System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
