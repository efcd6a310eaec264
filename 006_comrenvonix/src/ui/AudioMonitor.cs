/*
 * Shows recording and playback levels as two side-by-side bar meters, each below an icon: the
 * microphone on the left and the speaker on the right. The control subscribes to the application's
 * audio processor when its handle is created and unsubscribes when the handle is destroyed. Each
 * AudioMonitorEvent notification goes to the thread broker with a MeterUpdater, which turns each
 * meter on or off and sets its level. onResize works out the icon points and meter bounds that
 * onPaint and the meters use.
 */
using com.renvonix.audio;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.wfc.ui;
using com.ms.wfc.core;

namespace com.renvonix.ui
{
	public class AudioMonitor : LocalizableControl, IExtendedObserver
	{
		private const int USER_PAINT_STYLE = 2;
		private const int METER_SPACING = 3;
		private const int METER_BORDER = 3;

		private readonly UIThreadBroker threadBroker;
		private BarMeter recordMeter;
		private BarMeter playMeter;
		private Image microphoneIcon = null;
		private Image speakerIcon = null;
		private Point microphoneAt;
		private Point speakerAt;

		public AudioMonitor(UIThreadBroker threadBroker)
		{
			// Both meters start disabled until an event reports a level other than INACTIVE.
			setStyle(USER_PAINT_STYLE, true);

			recordMeter = new BarMeter();
			playMeter = new BarMeter();
			recordMeter.setEnabled(false);
			playMeter.setEnabled(false);

			add(recordMeter);
			add(playMeter);

			this.threadBroker = threadBroker;
		}

		/// <summary>
		/// Other argument types are ignored; the meter change itself runs in MeterUpdater.execute,
		/// which reads the event back as its second argument.
		/// </summary>
		public virtual void update(ExtendedObservable observable, object argument)
		{
			if (argument is AudioMonitorEvent)
			{
				threadBroker.execute(recordMeter, new MeterUpdater(this), observable, argument);
			}
		}

		/// <summary>
		/// Accepts every notification; filtering by argument type happens in update.
		/// </summary>
		public virtual bool wantUpdate(ExtendedObservable observable, object argument)
		{
			return true;
		}

		public override void onCreateHandle(Event @event)
		{
			ApplicationContext.getSingleton().getAudioProcessor().addObserver(this);
		}

		/// <summary>
		/// Unsubscribes only when ApplicationContext reports its class as initialized, so
		/// getSingleton is not called otherwise.
		/// </summary>
		public override void onDestroyHandle(Event @event)
		{
			if (ApplicationContext.isClassInitialized() == true)
			{
				ApplicationContext.getSingleton().getAudioProcessor().deleteObserver(this);
			}
		}

		public override void onPaint(PaintEvent @event)
		{
			AudioMonitor instance = this;
			@event.graphics.drawImage(instance.getMicrophoneIcon(), microphoneAt);
			@event.graphics.drawImage(instance.getSpeakerIcon(), speakerAt);
		}

		public override void onResize(Event @event)
		{
			Rectangle b = getClientRect();
			int halfWidth = b.width / 2;
			// Centres a 16-pixel span in each half: with a client width of 100, halfWidth is 50
			// and iconX is 17, so the icons sit at x 17 and 67.
			int iconX = (halfWidth - 16) / 2;
			microphoneAt = new Point(iconX, 0);
			speakerAt = new Point(halfWidth + iconX, 0);

			// The two meters share the width left after two borders and one gap; a width of 100
			// gives (100 - 9) / 2 = 45, which places the meters at x 3 and x 51, both starting at
			// y 17 below the icon row.
			int width = (b.width - (2 * METER_BORDER + METER_SPACING))/2;

			Rectangle recordRect = new Rectangle(METER_BORDER, 17, width, b.height-17);
			Rectangle playRect = new Rectangle(METER_BORDER + width + METER_SPACING, 17, width,
					b.height-17);

			recordMeter.setLocation(recordRect.x, recordRect.y);
			recordMeter.setSize(recordRect.width, recordRect.height);
			playMeter.setLocation(playRect.x, playRect.y);
			playMeter.setSize(playRect.width, playRect.height);
		}

		private Image getMicrophoneIcon()
		{
			if (microphoneIcon == null) {
				microphoneIcon = LImage.getLocalizedImage("MICROPHONE_ICON");
			}
			return microphoneIcon;
		}

		private Image getSpeakerIcon()
		{
			if (speakerIcon ==null) {
				speakerIcon = LImage.getLocalizedImage("SPEAKER_ICON");
			}
			return speakerIcon;
		}

		public class ClassInfo : LocalizableControl.ClassInfo
		{
			public ClassInfo()
			{
			}
		}

		public class MeterUpdater : BinaryFunction
		{
			private AudioMonitor owner;

			public MeterUpdater(AudioMonitor owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object object1, object object2)
			{
				AudioMonitorEvent amEvent = (AudioMonitorEvent)object2;
				// INACTIVE disables the meter and sets its value to zero, so no bar stays lit.
				if (amEvent.recordLevel == AudioMonitorEvent.INACTIVE)
				{
					owner.recordMeter.setEnabled(false);
					owner.recordMeter.setValue(0);
				}
				else
				{
					owner.recordMeter.setEnabled(true);
					owner.recordMeter.setValue(amEvent.recordLevel);
				}
				if (amEvent.playLevel == AudioMonitorEvent.INACTIVE)
				{
					owner.playMeter.setEnabled(false);
					owner.playMeter.setValue(0);
				}
				else
				{
					owner.playMeter.setEnabled(true);
					owner.playMeter.setValue(amEvent.playLevel);
				}
				return null;
			}
		}
	}
}
