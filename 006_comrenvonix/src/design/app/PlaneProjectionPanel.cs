/*
 * Shows a small page with two distance fields, u and v, each captioned by a localized label, and
 * exposes their values as doubles. The constructor creates every child control first. Then
 * initForm sizes and places them inside a single panel, and initUIScheme binds each field to its
 * caption label. Both steps dereference the fields, so they must run after the fields are
 * constructed.
 */
namespace com.renvonix.design.app
{
	using com.renvonix.ui;
	using com.renvonix.executive.locale;
	using com.ms.vjsharp;
	using com.ms.vjsharp.cor;
	using com.ms.wfc;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.data;
	using com.ms.wfc.ui;
	using com.renvonix.engineering.ui;
	
	public class PlaneProjectionPanel : StandardPage
	{
		[JavaFlags(0)]
		public Container components;
		
		[JavaFlags(0)]
		public FlatPanel panel1;
		
		[JavaFlags(0)]
		public DistanceEdit uValue;
		
		[JavaFlags(0)]
		public FlatLabel uLabel;
		
		[JavaFlags(0)]
		public FlatLabel vLabel;
		
		[JavaFlags(0)]
		public DistanceEdit vValue;
		
		public PlaneProjectionPanel()
			: base()
		{
			PlaneProjectionPanel _this = this;
			
			components = new Container();
			panel1 = new FlatPanel();
			uValue = new DistanceEdit();
			uLabel = new FlatLabel();
			vLabel = new FlatLabel();
			vValue = new DistanceEdit();
			// The localization mode is set before initForm runs, so it is in place before any
			// label text is assigned.
			this.setLocalizationMode(/*ALOC_META_ONLY*/2);
			_this.initForm();
			_this.initUIScheme();
			// This is applied last, after initForm has placed every control by explicit location
			// and size.
			this.setLayout(/*LayoutOptions.NONE*/0);
		} //PlaneProjectionPanel
		
		private void  initUIScheme()
		{
			// Links each edit to its caption label. The labels must already exist, which the
			// constructor's order ensures.
			uValue.setCaptionLabel(uLabel);
			vValue.setCaptionLabel(vLabel);
		} //initUIScheme
		
		[JavaFlags(0)]
		public virtual double getUValue()
		{
			// Reads the field's value as a double through DistanceEdit rather than parsing its
			// displayed text.
			return uValue.getDoubleValue();
		} //getUValue
		
		[JavaFlags(0)]
		public virtual double getVValue()
		{
			return vValue.getDoubleValue();
		} //getVValue
		
		[JavaFlags(0)]
		public virtual void  setUValue(double newUValue)
		{
			// Writes through DistanceEdit, replacing the initial text that initForm gave the
			// field.
			uValue.setValue(newUValue);
		} //setUValue
		
		[JavaFlags(0)]
		public virtual void  setVValue(double newVValue)
		{
			vValue.setValue(newVValue);
		} //setVValue
		
		private void  initForm()
		{
			this.setSize(new Point(157, 78));
			this.setText("PlaneProjectionPanel");
			panel1.setControlID("panel1");
			panel1.setSize(new Point(156, 76));
			panel1.setTabIndex(0);
			panel1.setText("panel1");
			uValue.setControlID("uValue");
			uValue.setLocation(new Point(68, 12));
			uValue.setSize(new Point(82, 20));
			// Tab order within panel1 is uValue (0) and then vValue (2). Both labels carry index 1
			// but are skipped because their tab stop is turned off.
			uValue.setTabIndex(0);
			uValue.setText("edit1");
			uLabel.setControlID("uLabel");
			uLabel.setLocation(new Point(6, 14));
			uLabel.setSize(new Point(52, 16));
			uLabel.setTabIndex(1);
			uLabel.setTabStop(false);
			uLabel.setText(LString.getLocalizedString("VALREVO_OFFSET"));
			vLabel.setControlID("vLabel");
			vLabel.setLocation(new Point(6, 46));
			vLabel.setSize(new Point(52, 16));
			vLabel.setTabIndex(1);
			vLabel.setTabStop(false);
			vLabel.setText(LString.getLocalizedString("RENVONIX_Y_OFFSET"));
			vValue.setControlID("vValue");
			vValue.setLocation(new Point(68, 44));
			vValue.setSize(new Point(82, 20));
			vValue.setTabIndex(2);
			vValue.setText("edit2");
			// Only panel1 is a direct child of the page. The four controls are nested in it, so
			// their locations are relative to panel1.
			this.setNewControls(new Control [] { panel1 });
			panel1.setNewControls(new Control [] { uLabel, vValue, vLabel, uValue });
		} //initForm
		
		[JavaFlags(41)]
		public class ClassInfo : UserControl.ClassInfo
		{
			public ClassInfo()
				: base()
			{
			} //ClassInfo
		} //ClassInfo
	} //PlaneProjectionPanel
}
