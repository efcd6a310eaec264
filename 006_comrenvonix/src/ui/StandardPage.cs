using System;
using java.lang;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using Math = java.lang.Math;

namespace com.renvonix.ui
{
	/// <summary>
	/// This class defines essential information about pages that acts as containment 
	/// nodes in the UI hierarchy.
	/// Note that this class is abstract and some methods are endowed with some useless implemetation
	/// to make them easy to override
	/// </summary>

	abstract	public		class StandardPage : ResourceControl
	{


public static float TEXTNOTE_DISPLAY_FONTSIZE = 8;
public static Font STANDARD_FONT = new Font( "Verdana" , 8);
private static Color PAGE_BACKGROUND = new Color(238,236,225);
public static readonly Font NORMAL_FONT = new Font("Tahoma"  ,12,FontStyle.REGULAR  );
public static readonly Font BOLD_FONT = new Font("Tahoma"  , 12 , FontStyle.BOLD );

/// <summary>
/// The page background is set here so every derived page starts with the same colour before its own
/// controls are added.
/// </summary>
public StandardPage(){
	this.setBackColor(PAGE_BACKGROUND);
}
/** This method shound NOT be strfictly necessary in 5.5 : all autoscaling issues
 * should be addresed by a "reasonable placement strategy in the full hierarchy
* , however , having an autoscale set to false can't be harmfull anyway , since this code is
* the first executed after control instanciate
*/
private int heightAdjustment = 0 ;
private String helpID;
private String helpIDSuffix;

private bool ignorePlacement;

protected  int tabCounter = 0;


/// <summary>
/// Autoscale is turned off before the base creates the handle, so font-based scaling never resizes
/// the page once it exists.
/// </summary>
public override void onCreateHandle(Event @event){
this.setAutoScale(false);
base.onCreateHandle(@event);

}


/**get the location for the Application page if custom.  null if regular*/
public virtual Point getCustomLocation(){
return null;
}


public virtual String getHelpID(){
return this.helpID;
}



public virtual String getHelpIDSuffix(){
return this.helpIDSuffix;
}



public virtual int getHeightAdjustment(){
return this.heightAdjustment;
}



public virtual bool getIgnorePlacement(){
return this.ignorePlacement;
}

/// <summary>
/// Null means no minimum track size is imposed on the window.
/// </summary>
public override Point getMinTrackSize(){
return null;
}



/// <summary>
/// Returning true means the page agrees to go offline; overrides may return false to refuse when
/// allowCancel is set.
/// </summary>
public virtual bool goOffline(bool allowCancel){
return true;
}
public virtual void goOnline(){

}

/// <summary>
/// Children are enabled or disabled one by one before the page itself, so each direct child ends up
/// with the same enabled state.
/// </summary>
public override void setEnabled(bool value){
	for (int n=0;n<this.getControlCount();n++){
		this.getControl(n).setEnabled(value);
	}
	base.setEnabled(value);
}



public virtual void setHelpID(String helpID){
this.helpID = helpID;
}

public virtual void setHelpIDSuffix(String suffix){
helpIDSuffix = suffix;
}



public virtual void setHeightAdjustment(int heightAdjustment){
this.heightAdjustment = heightAdjustment;
}



public virtual void setIgnorePlacement(bool ignorePlacement){
this.ignorePlacement = ignorePlacement;
}



public virtual void showPage(){


}

/// <summary>
/// Form settings a page asks for before a dialog holds it; the StandardDialog that takes the page
/// applies them over its own defaults.
/// </summary>
private bool? maximizeBox, minimizeBox, controlBox, showInTaskbar;
private int startPosition = -1;
private bool iconSet;
private Icon icon;

public virtual void setMaximizeBox(bool value){ maximizeBox = value; }
public virtual void setMinimizeBox(bool value){ minimizeBox = value; }
public virtual void setControlBox(bool value){ controlBox = value; }
public virtual void setShowInTaskbar(bool value){ showInTaskbar = value; }
public virtual void setStartPosition(int value){ startPosition = value; }
public virtual void setIcon(Icon value){ icon = value; iconSet = true; }
public virtual Icon getIcon(){ return icon; }

public virtual void applyFormSettings(Form form){
	if (maximizeBox != null) form.setMaximizeBox(maximizeBox.Value);
	if (minimizeBox != null) form.setMinimizeBox(minimizeBox.Value);
	if (controlBox != null) form.setControlBox(controlBox.Value);
	if (showInTaskbar != null) form.setShowInTaskbar(showInTaskbar.Value);
	if (startPosition != -1) form.setStartPosition(startPosition);
	if (iconSet) form.setIcon(icon);
}

/// <summary>
/// The form the page sits in (its dialog), or null while it has none.
/// </summary>
public virtual Form getParentForm(){
	Control c = getParent();
	while (c != null && !(c is Form)) c = c.getParent();
	return (Form) c;
}

public virtual void close(){
	Form form = getParentForm();
	if (form != null) form.close();
}

public virtual void setDialogResult(int value){
	Form form = getParentForm();
	if (form != null) form.setDialogResult(value);
}

public virtual void setAcceptButton(IButtonControl button){
	Form form = getParentForm();
	if (form != null) form.setAcceptButton(button);
}

public virtual void setCancelButton(IButtonControl button){
	Form form = getParentForm();
	if (form != null) form.setCancelButton(button);
}


}//abstract public class StandardPage
}
