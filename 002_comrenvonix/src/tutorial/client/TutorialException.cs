/*
 * A tutorial-specific exception. Its constructor passes its text unchanged to LException, along
 * with a flag that tells whether the text is a message or a resource ID.
 */
using System;
using System.Windows.Forms;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.ms.win32;
using com.ms.wfc.app;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;


namespace com.renvonix.tutorial.client {
    public class TutorialException : LException {
        public TutorialException(String messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID) {
        } //TutorialException
        
        public override object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } //MemberwiseClone
    }

}
