/*
 * Shows a small progress window with a centred label, a progress bar and a cancel button, and can
 * also show an animation at the left and a time-left label under the bar. The show methods move
 * the controls and resize the client area by fixed amounts, and three visibility flags record
 * which extras are showing so that the same change is never applied twice. A cancel can be caught
 * by the button's click handler or by polling checkCancel during a long loop. Either way it goes
 * through onCancelProgress, which tells the caller through the handlers added with
 * addOnCancelProgress.
 */
using System;
using System.IO;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.ui
{
	public partial class ProgressDialog : Form, INonLocalizable
	{
		/// <summary>
		/// Created on the first successful showAnimation call and kept afterwards; hiding it only
		/// stops and hides it.
		/// </summary>
		private Animation animation;
		/// <summary>
		/// Created on the first showTimeLeftLabel(true) call, so it stays null until then.
		/// </summary>
		private Label timeLeftLabel;

		/// <summary>
		/// Combined delegate of all handlers added through addOnCancelProgress; null when none are
		/// added.
		/// </summary>
		private EventHandler cancelProgress;
		
		/// <summary>
		/// The button starts visible, so this flag starts true; the other two flags start false,
		/// which matches the layout built by initForm.
		/// </summary>
		private bool isCancelButtonVisible;
		private bool isAnimationVisible;
		private bool isTimeLeftVisible;

		/// <summary>
		/// Read once, when the class is initialised, and used for both the form and the progress
		/// bar background.
		/// </summary>
		private static Color DIALOG_BACKGROUND = StyleSheet.getSingleton().getDialogBackgroundColor();
		
		private const int ANIMATION_WIDTH = 45;
		private const int ANIMATION_HEIGHT = 45;
		private const int ANIMATION_BUFFER = 5;
		private const String ANIMATION_FILENAME = "working.avi";
		private const int BUFFER = 4;

		private readonly FlatProgressBar progressBar;
		private readonly FlatLabel label;
		private readonly FlatButton cancelButton;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ProgressDialog()
		{
			this.cancelProgress = null;
			this.isCancelButtonVisible = true;
			
			progressBar = new FlatProgressBar();
			label = new FlatLabel();
			cancelButton = new FlatButton();
			
			this.initForm();
			
			this.centerToScreen();
		}

		/// <summary>
		/// Check to see if the "cancel" button has been pressed.
		/// This is done "manually" by peeking into the window's message queue.
		/// </summary>
		public virtual void checkCancel()
		{
			MSG message = new MSG();
			// Looks for a mouse-button-up message addressed to the cancel button; a remove flag of
			// 0 leaves the message in the queue.
			if (User32.PeekMessage(message, this.cancelButton.getHandle(), User32.WM_LBUTTONUP, User32.WM_LBUTTONUP, 0))
			{
				// A click found this way raises the same cancel path as a real button click.
				this.onCancelProgress(Event.EMPTY);
			}
		}

		public virtual void enableCancelButton(bool enable)
		{
			this.cancelButton.setEnabled(enable);
		}
		public virtual bool getCancelButtonVisible()
		{
			return this.cancelButton.getVisible();
		}

		public virtual long getProgress()
		{
			return this.progressBar.getValue();
		}

		/// <summary>
		/// Resets the dialog settings the its initial values.
		/// </summary>
		public virtual void reset()
		{
			this.setProgress(0);
			this.setLabel(LString.getLocalizedString("DLG_ProgressDialog_1433"));
			this.setTimeLeftLabel("");
			// Re-enables the button that onCancelProgress disabled, so the dialog can be reused
			// after a cancel.
			this.enableCancelButton(true);
		}

		public virtual void  setLabel(String text)
		{
			this.label.setText(text);
		}

		public virtual void setProgress(long progress)
		{
			this.progressBar.setValue(progress);
		}

		public virtual void setMax(long max)
		{
			this.progressBar.setMaximum(max);
		}

		public virtual void setStep(long increment)
		{
			this.progressBar.setStep(increment);
		}

		public virtual void setTimeLeftLabel(System.String text)
		{
			// Before the time-left label is first shown it does not exist, and this call does
			// nothing.
			if (this.timeLeftLabel != null)
			{
				this.timeLeftLabel.setText(text);
			}
		}

		public virtual void showTimeLeftLabel(bool show)
		{	
			if (show && !this.isTimeLeftVisible)
			{
				// The new label copies the main label's size, 376 by 16 from initForm.
				if (this.timeLeftLabel == null)
				{
					this.timeLeftLabel = new Label();
					this.timeLeftLabel.setWidth(this.label.getWidth());
					this.timeLeftLabel.setHeight(this.label.getHeight());
					this.timeLeftLabel.setTextAlign(HorizontalAlignment.LEFT);
					this.add(this.timeLeftLabel);
				}
				this.timeLeftLabel.setVisible(true);
				
				Point clientSize = this.getClientSize();
				// Adds the label height plus BUFFER; with the default sizes the client area grows
				// by 20, from 72 to 92.
				this.setClientSize(new Point(clientSize.x, clientSize.y + this.timeLeftLabel.getHeight() + BUFFER));
				
				if (this.isCancelButtonVisible)
				{
					Point progressBarPoint = this.progressBar.getLocation();
					// Places the label just under the bar: 24 + 20 + 4 = 48 with the default
					// layout.
					this.timeLeftLabel.setLocation(new Point(progressBarPoint.x, progressBarPoint.y + this.progressBar.getHeight() + BUFFER));
					Point timeLeftLabelPoint = this.timeLeftLabel.getLocation();
					// 152 is the button's left edge without the animation; the animation adds 45 +
					// 5, giving 202.
					int buttonPoint = 152;
					if (this.isAnimationVisible)
					{
						buttonPoint += ANIMATION_WIDTH + ANIMATION_BUFFER;
					}
					// Pushes the button under the new label: 48 + 16 + 4 = 68.
					this.cancelButton.setLocation(new Point(buttonPoint, timeLeftLabelPoint.y + this.timeLeftLabel.getHeight() + BUFFER));
				}
				else
				{
					Point progressBarPoint = this.progressBar.getLocation();
					this.timeLeftLabel.setLocation(new Point(progressBarPoint.x, progressBarPoint.y + this.progressBar.getHeight() + BUFFER));
				}
				this.isTimeLeftVisible = true;
			}
			else if (!show && this.isTimeLeftVisible)
			{
				this.timeLeftLabel.setVisible(false);
				
				Point clientSize = this.getClientSize();
				// Takes back the same height that showing the label added, so show and hide calls
				// must stay in pairs through these flags.
				this.setClientSize(new Point(clientSize.x, clientSize.y - this.timeLeftLabel.getHeight() - BUFFER));

				if (this.isCancelButtonVisible)
				{
					Point progressBarPoint = this.progressBar.getLocation();
					int buttonPoint = 152;
					if (this.isAnimationVisible)
					{
						buttonPoint += ANIMATION_WIDTH + ANIMATION_BUFFER;
					}
					// Puts the button back directly under the progress bar, where initForm first
					// placed it.
					this.cancelButton.setLocation(new Point(buttonPoint, progressBarPoint.y + this.progressBar.getHeight() + BUFFER));
				}
				this.isTimeLeftVisible = false;
			}
		}

		public virtual void showAnimation(bool show)
		{
			if (show && !this.isAnimationVisible)
			{
				ApplicationContext.getSingleton();
				String animationPath = new java.lang.StringBuffer().append(ApplicationContext.getHomeDirectoryPath()).append(java.io.File.separator).append(ANIMATION_FILENAME).ToString();
				// If the animation file is missing, nothing changes and the flag stays false, so a
				// later call tries again.
				if (com.ms.wfc.io.File.exists(animationPath))
				{
					Point clientSize = this.getClientSize();
					// Every control moves right by 50 (45 plus the 5 buffer) to make room for the
					// animation at the left edge.
					this.setClientSize(new Point(clientSize.x + ANIMATION_WIDTH + ANIMATION_BUFFER, clientSize.y));
					
					Point point = this.label.getLocation();
					this.label.setLocation(new Point(point.x + ANIMATION_WIDTH + ANIMATION_BUFFER, point.y));
					
					point = this.cancelButton.getLocation();
					this.cancelButton.setLocation(new Point(point.x + ANIMATION_WIDTH + ANIMATION_BUFFER, point.y));
					
					point = this.progressBar.getLocation();
					this.progressBar.setLocation(new Point(point.x + ANIMATION_WIDTH + ANIMATION_BUFFER, point.y));

					if (this.isTimeLeftVisible)
					{
						point = this.timeLeftLabel.getLocation();
						this.timeLeftLabel.setLocation(new Point(point.x + ANIMATION_WIDTH + ANIMATION_BUFFER, point.y));
					}

					// The control is created only once and sits at (1, 1) in the 45-pixel space
					// freed at the left.
					if (this.animation == null)
					{
						this.animation = new Animation();
						this.animation.setFileName(animationPath);
						this.animation.setLocation(new Point(1, 1));
						this.animation.setSize(new Point(ANIMATION_WIDTH, ANIMATION_HEIGHT));
						this.animation.setCentered(true);
						this.add(this.animation);
					}
					this.animation.setVisible(true);
					this.animation.start(-1, 1, -1);
					
					this.isAnimationVisible = true;
				}
			}
			else if (!show && this.isAnimationVisible)
			{
				Point clientSize = this.getClientSize();
				// Reverses the 50-pixel widening and shifts done when the animation was shown.
				this.setClientSize(new Point(clientSize.x - ANIMATION_WIDTH - ANIMATION_BUFFER, clientSize.y));
				
				Point point = this.label.getLocation();
				this.label.setLocation(new Point(point.x - ANIMATION_WIDTH - ANIMATION_BUFFER, point.y));

				point = this.cancelButton.getLocation();
				this.cancelButton.setLocation(new Point(point.x - ANIMATION_WIDTH - ANIMATION_BUFFER, point.y));

				point = this.progressBar.getLocation();
				this.progressBar.setLocation(new Point(point.x - ANIMATION_WIDTH - ANIMATION_BUFFER, point.y));

				if (this.isTimeLeftVisible)
				{
					point = this.timeLeftLabel.getLocation();
					this.timeLeftLabel.setLocation(new Point(point.x - ANIMATION_WIDTH - ANIMATION_BUFFER, point.y));
				}

				this.animation.stop();
				this.animation.setVisible(false);
				
				this.isAnimationVisible = false;
			}
		}

		public virtual void showCancelButton(bool show)
		{
			if (show && !this.isCancelButtonVisible)
			{
				// Once the time-left label has been created, the button goes under it; otherwise
				// it goes under the progress bar.
				Point point = (this.timeLeftLabel == null) ? this.progressBar.getLocation() : this.timeLeftLabel.getLocation();
				int labelHeight = (this.timeLeftLabel == null) ? this.progressBar.getHeight() : this.timeLeftLabel.getHeight();
				
				// 202 equals 152 + ANIMATION_WIDTH + ANIMATION_BUFFER, the same offset used in
				// showTimeLeftLabel.
				int buttonPoint = (!this.isAnimationVisible) ? 152 : 202;
				this.cancelButton.setLocation(new Point(buttonPoint, point.y + labelHeight + BUFFER));
				
				Point clientSize = this.getClientSize();
				// Adds the button height plus BUFFER, 23 + 4 = 27, to the client height.
				this.setClientSize(new Point(clientSize.x, clientSize.y + this.cancelButton.getHeight() + BUFFER));
				
				this.isCancelButtonVisible = true;
			}
			else if (!show && this.isCancelButtonVisible)
			{
				Point clientSize = this.getClientSize();
				this.setClientSize(new Point(clientSize.x, clientSize.y - this.cancelButton.getHeight() - BUFFER));
				
				this.isCancelButtonVisible = false;
			}
			
			// Runs on every call, even when the flag shows that no change was needed.
			this.cancelButton.setVisible(show);
			
		}

		public virtual void updateCancel()
		{
			// Asks for the button to be repainted, which helps a caller busy in a loop that only
			// polls checkCancel.
			this.cancelButton.invalidate();
		}

		/// <summary>
		/// Adds the event handler for the event that is raised when "cancel" is pressed.
		/// </summary>
		/// <param name="handler">The handler to add.
		/// </param>
		public virtual void addOnCancelProgress(EventHandler handler)
		{
			// Several handlers can be added; all of them run when cancel is raised.
			this.cancelProgress = (EventHandler)com.ms.lang.Delegate.combine(this.cancelProgress, handler);
		}

		/// <summary>
		/// Initializes dialog parameters.
		/// </summary>
		private void initForm()
		{
			this.setText(LString.getLocalizedString("DLG_ProgressDialog_1432"));
			this.setAutoScaleBaseSize(new Point(5, 13));
			// The initial height fits the default stack: label at 4, bar at 24 to 44, and button
			// at 48 to 71.
			this.setClientSize(new Point(376, 72));
			this.setBorderStyle(FormBorderStyle.FIXED_3D);
			this.setControlBox(false);
			this.setMaximizeBox(false);
			this.setShowInTaskbar(false);
			
			this.setBackColor(DIALOG_BACKGROUND);

			this.label.setLocation(new Point(0, 4));
			this.label.setSize(new Point(376, 16));
			this.label.setTabIndex(1);
			this.label.setTabStop(false);
			this.label.setTextAlign(HorizontalAlignment.CENTER);
			this.label.setText(LString.getLocalizedString("DLG_ProgressDialog_1433"));
			// The label height was set to 16 just above, so the bar starts at y 24.
			this.progressBar.setLocation(new Point(0, this.label.getHeight() + 8));
			this.progressBar.setSize(new Point(372, 20));
			this.progressBar.setTabIndex(0);
			this.progressBar.setBackColor(DIALOG_BACKGROUND);
			this.progressBar.setForeColor(StyleSheet.getSingleton().getHighlightColor());
			this.progressBar.setBorderColor(StyleSheet.getSingleton().getControlBorderColor());
			this.progressBar.setBorderStyle(BorderStyle.FIXED_SINGLE);
			this.progressBar.setText("");
			// The button sits BUFFER pixels under the bar, at y 48.
			this.cancelButton.setLocation(new Point(152, this.progressBar.getLocation().y + this.progressBar.getHeight() + BUFFER));
			this.cancelButton.setSize(new Point(75, 23));
			this.cancelButton.setTabIndex(2);
			this.cancelButton.setText(LString.getLocalizedString("DLG_Common_1"));
			this.cancelButton.setDialogResult(DialogResult.NONE);
			// A real click arrives through onProgressCancel; checkCancel reaches the same path by
			// polling.
			this.cancelButton.addOnClick(new EventHandler(this, "onProgressCancel"));
			this.setNewControls(new Control[] { this.cancelButton, this.progressBar, this.label });
		}

		/// <summary>
		/// Raises the event that is raised when the user presses "cancel".
		/// </summary>
		/// <param name="event">The description of the event.
		/// </param>
		public virtual void onCancelProgress(Event @event)
		{
			// The button is disabled first, so another click cannot raise cancel a second time;
			// reset enables it again.
			this.cancelButton.setEnabled(false);
			this.setLabel(LString.getLocalizedString("RENVONIX_CANCELING"));
			if (this.cancelProgress != null)
			{
				// The dialog is passed as the sender, with the given event data.
				this.cancelProgress.invoke(this, @event);
			}
		}

		private void  onProgressCancel(Object sender, Event e)
		{
			this.onCancelProgress(Event.EMPTY);
		}

		/// <summary>
		/// Removes the event handler from the event that is raised when "cancel" is pressed.
		/// </summary>
		/// <param name="handler">The event handler to remove.
		/// </param>
		public virtual void removeOnCancelProgress(EventHandler handler)
		{
			this.cancelProgress = (EventHandler)com.ms.lang.Delegate.remove(this.cancelProgress, handler);
		}

		/// <summary>
		/// Adds the cancelProgress event to the events listed by the base form class.
		/// </summary>
		public class ClassInfo : Form.ClassInfo
		{
			public static readonly EventInfo cancelProgress;

			public override void getEvents(IEvents events)
			{
				base.getEvents(events);
				events.add(cancelProgress);
			}

			public ClassInfo()
			{
			}
		}
	}
}
