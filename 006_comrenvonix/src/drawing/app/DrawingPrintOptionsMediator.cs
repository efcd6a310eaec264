/*
 * Keeps four print flags (collate, black and white, print screen, scale to fit) that it reads from
 * the profile stored under PRINT_OPTIONS_PROFILE_KEY. The constructor loads them into fields, and
 * the setters change those fields and flag the mediator as changed. commitPendingChanges writes
 * all four back into that profile. The static setDefaults seeds only the black-and-white and
 * scale-to-fit keys.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.renvonix.client;
using com.renvonix.utils;

namespace com.renvonix.drawing.app
{
	[JavaInterfaces("1;com/renvonix/drawing/app/IDrawingProfileKeys;")]
	public class DrawingPrintOptionsMediator : ProfileMediator, IDrawingProfileKeys
	{
		/// <summary>
		/// The profile key of the print options; the base constructor receives it.
		/// </summary>
		public static String PRINT_OPTIONS_PROFILE_KEY = "DrawingPrint.Options";
		/// <summary>
		/// Set by any setter, even when the value stays the same. hasChanged returns it.
		/// </summary>
		private bool dataChanged;
		private bool printBlackAndWhite;
		private bool printScreen;
		private bool scaleToFit;
		private bool collate;
		
		public DrawingPrintOptionsMediator(): base(PRINT_OPTIONS_PROFILE_KEY)
		{
			initializeMediatorVariables();
		} //DrawingPrintOptionsMediator
		
		/// <summary>
		/// Writes defaults for two keys only. Collate and print screen are left unset, so they read
		/// as false.
		/// </summary>
		public static void  setDefaults(Profile profile)
		{
			profile.setValue("Print Black and White", false);
			profile.setValue("Print Scale To Fit", true);
		} //setDefaults
		
		public virtual bool getCollate()
		{
			return collate;
		} //getCollate
		
		public virtual bool getScaleToFit()
		{
			return scaleToFit;
		} //getScaleToFit
		
		public virtual bool getPrintBlackAndWhite()
		{
			return printBlackAndWhite;
		} //getPrintBlackAndWhite
		
		public virtual bool getPrintScreen()
		{
			return printScreen;
		} //getPrintScreen
		
		public override bool hasChanged()
		{
			return dataChanged;
		} //hasChanged
		
		public virtual void  setScaleToFit(bool scaleToFit)
		{
			this.scaleToFit = scaleToFit;
			// Marks the mediator changed without comparing old and new values.
			dataChanged = true;
		} //setScaleToFit
		
		public virtual void  setCollate(bool collate)
		{
			this.collate = collate;
			dataChanged = true;
		} //setCollate
		
		public virtual void  setPrintBlackAndWhite(bool printBlackAndWhite)
		{
			this.printBlackAndWhite = printBlackAndWhite;
			dataChanged = true;
		} //setPrintBlackAndWhite
		
		public virtual void  setPrintScreen(bool printScreen)
		{
			this.printScreen = printScreen;
			dataChanged = true;
		} //setPrintScreen
		
		[JavaFlags(4)]
		public override void  commitPendingChanges()
		{
			((Profile)getValue()).setValue("Print Collate", new java.lang.Boolean(collate));
			((Profile)getValue()).setValue("Print Black and White", new java.lang.Boolean(printBlackAndWhite));
			((Profile)getValue()).setValue("Print Screen", new java.lang.Boolean(printScreen));
			((Profile)getValue()).setValue("Print Scale To Fit", new java.lang.Boolean(scaleToFit));
			// The profile values are written before the base commit runs. noteChanges comes last.
			base.commitPendingChanges();
            this.noteChanges();
		} //commitPendingChanges
		
		private void  initializeMediatorVariables()
		{
			// Only a stored java.lang.Boolean TRUE gives true. A missing key (null) or any other
			// value gives false.
			collate = java.lang.Boolean.TRUE.Equals(((Profile)getValue()).getValue("Print Collate"));
			printBlackAndWhite = java.lang.Boolean.TRUE.Equals(((Profile)getValue()).getValue("Print Black and White"));
			printScreen = java.lang.Boolean.TRUE.Equals(((Profile)getValue()).getValue("Print Screen"));
			scaleToFit = java.lang.Boolean.TRUE.Equals(((Profile)getValue()).getValue("Print Scale To Fit"));
		} //initializeMediatorVariables
		
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public override Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } //MemberwiseClone

        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        } //ToString
	} //DrawingPrintOptionsMediator
}
