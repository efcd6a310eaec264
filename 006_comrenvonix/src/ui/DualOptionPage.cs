/*
 * Shows two mutually exclusive radio buttons on a page and reports which one is picked, as 1 or 2.
 * initForm builds both buttons at fixed default positions with the first one checked. Once the
 * window handle exists, onCreateHandle calls customizePage, which measures both texts and resizes
 * the page and buttons to fit them. getSelectedOption reads only the first button, so any state in
 * which it is unchecked counts as the second option.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using Microsoft.VisualBasic;

namespace com.renvonix.ui
{
	public class DualOptionPage : StandardPage
	{
		public const int FIRST_OPTION = 1;
		public const int SECOND_OPTION = 2;
		private const int MIN_WIDTH = 280;
		private const int MIN_HEIGHT = 60;
		private const int BORDER = 8;
		private const int SPACING = 4;
		private const int CHECK_ALLOWANCE = 40;
		private readonly FlatRadioButton firstOptionRadio = new FlatRadioButton();
		private readonly FlatRadioButton secondOptionRadio = new FlatRadioButton();
		private readonly string firstOptionText;
		private readonly string secondOptionText;
		public DualOptionPage(string firstOptionText, string secondOptionText)
		{
			this.firstOptionText = firstOptionText;
			this.secondOptionText = secondOptionText;
			setLocalizationMode(1);
			initForm();
		}
		public virtual int getSelectedOption()
		{
            return firstOptionRadio.getChecked() ? FIRST_OPTION : SECOND_OPTION;
		}
		[JavaFlags(4)]
		public override void onCreateHandle(Event @event)
		{
			base.onCreateHandle(@event);
			// Measuring and resizing run after base.onCreateHandle and replace the fixed layout
			// that initForm set in the constructor.
			customizePage();
		}
        private void customizePage()
        {
            // Both texts are measured in BOLD_FONT before the font goes back to NORMAL_FONT, so
            // the layout is sized for the wider bold extents.
            setFont(BOLD_FONT);
            Point ftsz = GraphicsHelper.getTextSize(this, firstOptionText);
            Point stsz = GraphicsHelper.getTextSize(this, secondOptionText);
            setFont(NORMAL_FONT);

            // Example: texts measuring 150x16 and 120x14 give textWidth 190 and textHeight 16, so
            // width max(280, 206) = 280, height max(60, 52) = 60, xpos (280-190)/2 = 45 and ftpos
            // (60-36)/2 = 12.
            int textWidth = global::System.Math.Max(ftsz.x, stsz.x) + CHECK_ALLOWANCE;
            int textHeight = global::System.Math.Max(ftsz.y, stsz.y);
            
            int width = global::System.Math.Max(MIN_WIDTH, BORDER + textWidth + BORDER);
            int height = global::System.Math.Max(MIN_HEIGHT, BORDER + textHeight +
                 SPACING + textHeight + BORDER);
            
            // Both buttons share the same horizontally centred x, and the pair of rows is centred
            // vertically as one block.
            int xpos = (width - textWidth) / 2;
            int ftpos = (height - (textHeight + SPACING + textHeight)) / 2;
            
            setClientSize(width, height);
            
            firstOptionRadio.setLocation(xpos, ftpos);
            firstOptionRadio.setSize(textWidth, textHeight);
            // The second button is offset by the first text's own measured height plus SPACING
            // rather than by textHeight; in the example above it lands at 12+16+4 = 32.
            secondOptionRadio.setLocation(xpos, ftpos + ftsz.y + SPACING);
            secondOptionRadio.setSize(textWidth, textHeight);
        }
		private void initForm()
		{
			 setSize(new Point(300, 70));
			 setVisible(false);
			 firstOptionRadio.setLocation(new Point(8, 14));
			 firstOptionRadio.setSize(new Point(284, 18));
			 firstOptionRadio.setTabIndex(0);
			 firstOptionRadio.setText(firstOptionText);
			 firstOptionRadio.setChecked(true);
			 secondOptionRadio.setLocation(new Point(8, 38));
			 secondOptionRadio.setSize(new Point(284, 18));
			 secondOptionRadio.setTabIndex(1);
			 secondOptionRadio.setText(secondOptionText);
			 secondOptionRadio.setChecked(false);
			 setNewControls(new Control[]{firstOptionRadio, secondOptionRadio});
		}
	}
}
