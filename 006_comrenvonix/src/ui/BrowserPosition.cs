/*
 * Holds a browser window's top-left corner or client size, plus a checksum of the monitor setup at
 * the time the values were taken. The Point constructor fills only x and y, and the Rectangle
 * constructor fills only width and height. When a client context is initialized and has a user
 * profile, both constructors also write that pair to the profile. Both then stamp the result of
 * currentConfigurationCheckSum. The parameterless constructor leaves every field at zero,
 * including the checksum. A stored checksum can be compared with a fresh
 * currentConfigurationCheckSum() result to tell whether the monitor layout has changed since.
 */
using System;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.util;

using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.renvonix.xml;

namespace com.renvonix.ui {
	[Serializable]
	public class BrowserPosition: IXmlSerializable {
		private const long serialVersionUID = 7685098838293715791L;

		private int x, y;
		private int width, height;
		/// <summary>
		/// Monitor-layout sum captured when the object was built, or later through Checksum; it is
		/// 0 after the parameterless constructor.
		/// </summary>
		private int checksum;

		//********************************************************************
		public BrowserPosition(Point topLeft) {
			x = y = 0;
			width = height = 0;
			checksum = 0;

			// A null point or an uninitialized ClientContext leaves x and y at 0, but the checksum
			// below is still computed.
			if (topLeft != null && ClientContext.isClassInitialized()) {
				Profile userProfile = ClientContext.getSingleton().getUserProfile();
				if (userProfile != null) {
					userProfile.setValue("standardBrowserLocationX", new java.lang.Integer(topLeft.x));
					userProfile.setValue("standardBrowserLocationY", new java.lang.Integer(topLeft.y));
				}
				// The fields are set even when there is no profile, so the object is usable
				// without one.
				x = topLeft.x;
				y = topLeft.y;
			}
			// Stamped after the coordinates so the object records the monitor layout these values
			// belong to.
			checksum = currentConfigurationCheckSum();
		}

		//********************************************************************
		public BrowserPosition(Rectangle clientSize) {
			x = y = 0;
			width = height = 0;
			checksum = 0;

			// Same guard as the Point constructor: with a null rectangle or no client context,
			// width and height stay 0.
			if (clientSize != null && ClientContext.isClassInitialized()) {
				Profile userProfile = ClientContext.getSingleton().getUserProfile();
				if (userProfile != null) {
					userProfile.setValue("standardBrowserSizeWidth", new java.lang.Integer(clientSize.width));
					userProfile.setValue("standardBrowserSizeHeight", new java.lang.Integer(clientSize.height));
				}
				width = clientSize.width;
				height = clientSize.height;
			}
			// The checksum is taken after the size so it records the layout these values belong
			// to.
			checksum = currentConfigurationCheckSum();
		}

		//********************************************************************
		public BrowserPosition() {
			x = y = 0;
			width = height = 0;
			checksum = 0;
		}

		//********************************************************************
		public static int currentConfigurationCheckSum() {
			// Sums the monitor count, 1 if all monitors share a display format, and the
			// maximized-window and primary-monitor dimensions. For example, one monitor (1) + same
			// format (1) + maximized 1032x776 + screen 1024x768 gives 3602.
			Point maxWindowSize = SystemInformation.getPrimaryMonitorMaximizedWindowSize();
			Point monitorSize = SystemInformation.getPrimaryMonitorSize();

			int checksum = SystemInformation.getMonitorCount() +
				(SystemInformation.getMonitorsSameDisplayFormat() ? 1 : 0) +
				maxWindowSize.x + maxWindowSize.y + monitorSize.x + monitorSize.y;

			return checksum;
		}

		//********************************************************************
		public virtual int X { get { return x; } set { this.x = value; } }
		public virtual int Y { get { return y; } set { this.y = value; } }
		public virtual int Width { get { return width; } set { this.width = value; } }
		public virtual int Height { get { return height; } set { this.height = value; } }
		public virtual int Checksum { get { return checksum; } set { checksum = value; } }
		//********************************************************************

		//********************************************************************
		public virtual void onXmlSerializedClassRegistration() {
		}
		//********************************************************************

		//********************************************************************
		public virtual int getCheckSum() {
			// Same value as the Checksum property.
			return checksum;
		}

		//********************************************************************
		public virtual int getX() {
			return x;
		}

		//********************************************************************
		public virtual int getY() {
			return y;
		}

		//********************************************************************
		public virtual int getWidth() {
			return width;
		}

		//********************************************************************
		public virtual int getHeight() {
			return height;
		}
		//********************************************************************

		//********************************************************************
		public virtual void setX(int x) {
			this.x = x;
		}

		//********************************************************************
		public virtual void setY(int y) {
			this.y = y;
		}

		//********************************************************************
		public virtual void setWidth(int width) {
			this.width = width;
		}

		//********************************************************************
		public virtual void setHeight(int height) {
			this.height = height;
		}
		//********************************************************************
	}
}
