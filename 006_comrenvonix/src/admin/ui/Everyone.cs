/*
 * Marker principal for all users: every Everyone instance equals every other, and the constant
 * hash code keeps hashing consistent with that. ToString gives the localized display name.
 */
using System;
using System.Windows.Forms;
using com.renvonix.app;
using com.renvonix.ui;
using com.renvonix.admin.ui;
using com.renvonix.client;
using com.renvonix.admin.client;
using com.renvonix.utils;
using com.renvonix.executive.locale;

namespace com.renvonix.admin.ui
{
	public class Everyone
	{
		public Everyone()
		{
		}
		
		public override bool Equals(Object that)
		{
			return that is Everyone;
		}
		
		public override int GetHashCode()
		{
			return 1;
		}
		
		public override System.String ToString()
		{
			return LString.getLocalizedString("DLG_SecureObjectPolicyPage_88");
		}
	}
}
