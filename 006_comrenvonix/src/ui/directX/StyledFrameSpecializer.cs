/*
 * Abstract FrameSpecializer that requires subclasses to return a LineStyle for a given source
 * object; its constructor only calls the base constructor.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using Microsoft.VisualBasic;

namespace com.renvonix.ui.directX
{
	public abstract class StyledFrameSpecializer : FrameSpecializer
	{
		public abstract LineStyle getLineStyle(global::System.Object source);
        public StyledFrameSpecializer():base()
        {            
        }
    }
}
