/*
 * Wraps the Win32 SysAnimate32 common control as a WFC control that plays an AVI clip. Four flags
 * (centered, transparent, auto-play, timer) become window style bits in getCreateParams, so each
 * of their setters recreates the handle. onCreateHandle then reopens the stored file name and
 * reapplies the bounds captured during WM_CREATE, so the loaded clip carries over to each new
 * window. start and stop send ACM_PLAY and ACM_STOP directly. The control's start and stop
 * notifications come back as reflected WM_COMMAND messages in wndProc and are raised through the
 * start and stop handler chains.
 */
using System;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
    using Delegate = com.ms.lang.Delegate;
    using EventHandler = com.ms.wfc.core.EventHandler;
    
    /// <summary>Creates a native Win32 Animate control in the WFC developer's
    /// model.</summary>
    [JavaFlags(33)]
	public class Animation:LocalizableControl
	{
        /// <summary>
        /// Messages sent to the native control: ACM_OPEN loads a clip by file name, ACM_PLAY plays
        /// a frame range and ACM_STOP halts playback.
        /// </summary>
        private const int ACM_OPEN = 0x0464;
        private const int ACM_PLAY = 0x0465;
        private const int ACM_STOP = 0x0466;
        /// <summary>
        /// Notification codes the control reports in the high word of wParam; wmReflectCommand
        /// compares against them.
        /// </summary>
        private const int ACN_START = 1;
        private const int ACN_STOP = 2;
        private const int WM_CREATE = 0x0001;
        /// <summary>
        /// The parent hands the control's WM_COMMAND (0x0111) back to the control offset by 0x2000,
        /// which is where the ACN notifications are read.
        /// </summary>
        private const int WM_REFLECT_COMMAND = 0x2111;

        /// <summary>
        /// Multicast chain built by addOnStart and removeOnStart and invoked by onStart; it stays
        /// null until a handler is added.
        /// </summary>
        private EventHandler startHandler;

        /// <summary>
        /// Same pattern as startHandler, driven by addOnStop, removeOnStop and onStop.
        /// </summary>
        private EventHandler stopHandler;

		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.autoPlay"]/*' />
        [JavaFlags(0)] bool autoPlay = false;
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.centered"]/*' />
        [JavaFlags(0)] bool centered = false;
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.fileName"]/*' />
        [JavaFlags(0)] string fileName;
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.timer"]/*' />
        [JavaFlags(0)] bool timer = false;
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.transparent"]/*' />
        [JavaFlags(0)] bool transparent = false;
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.tempBounds"]/*' />
        [JavaFlags(0)] com.ms.wfc.ui.Rectangle tempBounds = null;

		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.Animation"]/*' />
        [JavaFlags(0)]
        public Animation():base() 
		{
			// Turning USERPAINT off leaves all drawing to the native animate control; the default
			// size is 75 by 75 and the control takes no tab stop.
			setStyle(ControlStyle.USERPAINT, false);
			setBounds(0, 0, 75, 75);
			setTabStop(false);
		}

		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.setFileName"]/*' />
        [JavaFlags(0x11)]
        public void setFileName(String s)
		{
			// The name is kept even without a handle, so onCreateHandle can open it once the
			// window exists or is recreated.
			fileName = s;
			if (getHandleCreated())
			{
				sendMessage(ACM_OPEN, 0, s);
			}
			invalidate();
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.getUseTimer"]/*' />
        [JavaFlags(0x11)]
        public bool getUseTimer()
		{
            System.Boolean tmpBool;
            System.Boolean copy_1 = tmpBool = timer;
            return tmpBool;
        }

		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.setUseTimer"]/*' />
        [JavaFlags(0x11)]
        public void setUseTimer(bool flag)
		{
            timer = flag;
            // The timer flag is read only in getCreateParams, so it takes effect only on the
            // recreated window; the same holds for the other three style setters.
            recreateHandle();
		}

		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.stop"]/*' />
        [JavaFlags(0x11)]
        public bool stop()
		{
			// The control's nonzero reply to ACM_STOP is reported as true.
			return (sendMessage(ACM_STOP, 0, 0) == 0?0:1) != 0;
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.getTransparent"]/*' />
        [JavaFlags(0x11)]
        public bool getTransparent()
		{
            System.Boolean tmpBool;
            System.Boolean copy_1 = tmpBool = transparent;
            return tmpBool;
        }

		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.setTransparent"]/*' />
        [JavaFlags(0x11)]
        public void setTransparent(bool flag)
		{
            transparent = flag;
            recreateHandle();
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.toString"]/*' />
        [JavaFlags(4)]
        public override String ToString()
		{
			return base.ToString() + ", fileName: " + fileName;
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.removeOnStart"]/*' />
        [JavaFlags(0x11)]
        public void removeOnStart(EventHandler eventhandler)
		{
			startHandler = (EventHandler) Delegate.remove(startHandler, eventhandler);
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.addOnStart"]/*' />
        [JavaFlags(0x11)]
        public void addOnStart(EventHandler eventhandler)
		{
			startHandler = (EventHandler) Delegate.combine(startHandler, eventhandler);
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.removeOnStop"]/*' />
        [JavaFlags(0x11)]
        public void removeOnStop(EventHandler eventhandler)
		{
			stopHandler = (EventHandler) Delegate.remove(stopHandler, eventhandler);
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.start"]/*' />
        [JavaFlags(0x11)]
        public bool start()
		{
			// Repeat count 1 plays the clip once; the low word 0 of lParam is the first frame and
			// the high word 0xFFFF is -1, meaning the last frame, so the whole clip plays one
			// time.
			return (sendMessage(ACM_PLAY, 1, unchecked((int) 0xffff0000)) == 0?0:1) != 0;
		}
		
		/// <summary>
		/// Plays frames from to to (-1: the last frame) repeat times (-1: until stopped).
		/// </summary>
		public bool start(int repeat, int from, int to)
		{
			// Packs the range into one int: from=2, to=5 gives 0x00050002; to=-1 shifted left 16
			// gives 0xFFFF0000, the last-frame marker in the high word.
			return sendMessage(ACM_PLAY, repeat, (from & 0xFFFF) | (to << 16)) != 0;
		}

		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.addOnStop"]/*' />
        [JavaFlags(0x11)]
        public void addOnStop(EventHandler eventhandler)
		{
			stopHandler = (EventHandler) Delegate.combine(stopHandler, eventhandler);
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.getAutoPlay"]/*' />
        [JavaFlags(0x11)]
        public bool getAutoPlay()
		{
            System.Boolean tmpBool;
            System.Boolean copy_1 = tmpBool = autoPlay;
            System.Boolean result = tmpBool;
			return result;
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.getCentered"]/*' />
        [JavaFlags(0x11)]
        public bool getCentered()
		{
            System.Boolean tmpBool;
            System.Boolean copy_1 = tmpBool = centered;
            System.Boolean result = tmpBool;
			return result;
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.setAutoPlay"]/*' />
        [JavaFlags(0x11)]
        public void setAutoPlay(bool flag)
		{
            autoPlay = flag;
            recreateHandle();
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.getFileName"]/*' />
        [JavaFlags(0x11)]
        public String getFileName()
		{
            System.String tmpString;
            System.String copy_1 = tmpString = fileName;
            System.String result = tmpString;
			return result;
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.setCentered"]/*' />
        [JavaFlags(0x11)]
        public void setCentered(bool flag)
		{
			centered = flag;
			recreateHandle();
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.dispose"]/*' />
        [JavaFlags(1)]
        public override void dispose()
		{
			try
			{
				base.dispose();
			}
			catch (System.Exception exception)
			{
				com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
			}
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.onStart"]/*' />
        [JavaFlags(4)]
        public virtual void onStart(Event event_Renamed)
		{
			if (startHandler != null)
			{
				// Raised only from wmReflectCommand when the control reports ACN_START, always
				// with Event.EMPTY.
				startHandler.invoke(this, event_Renamed);
			}
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.wndProc"]/*' />
        [JavaFlags(4)]
        public override void wndProc(Message message)
		{
			switch (message.msg)
			{
				case WM_CREATE:
				{
					// Bounds are captured as the window is being created; onCreateHandle applies
					// them again after the base handle setup.
					wmCreate(message);
					base.wndProc(message);
					break;
				}
				
				case WM_REFLECT_COMMAND:
				{
					// Reflected commands are consumed here and not passed on to base.wndProc.
					wmReflectCommand(message);
					break;
				}
				
				default:
				{
					base.wndProc(message);
					break;
				}
				
			}
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.onCreateHandle"]/*' />
        [JavaFlags(4)]
        public override void onCreateHandle(Event event_Renamed)
		{
			// A new window has no clip loaded, so the stored name is sent again after each handle
			// creation, including those forced by the style setters.
			base.onCreateHandle(event_Renamed);
			if (fileName != null)
			{
				sendMessage(ACM_OPEN, 0, fileName);
			}
			if (tempBounds != null)
			{
				setBounds(tempBounds);
			}
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.onStop"]/*' />
        [JavaFlags(4)]
        public virtual void onStop(Event event_Renamed)
		{
			if (stopHandler != null)
			{
				stopHandler.invoke(this, event_Renamed);
			}
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.getCreateParams"]/*' />
        [JavaFlags(4)]
        public override CreateParams getCreateParams()
		{
			// Registers the common control window classes so the SysAnimate32 class name resolves
			// when the window is created.
			com.ms.wfc.win32.comctl32.InitCommonControls();
			CreateParams createParams = base.getCreateParams();
			createParams.className = "SysAnimate32";
			if (centered)
			{
				// The bits set here are the standard animate styles: 0x1 centers the clip, 0x2
				// draws it transparent, 0x4 plays it as soon as it opens, 0x8 drives it by a
				// timer.
				createParams.style = createParams.style | 0x1;
			}
			if (transparent)
			{
				createParams.style = createParams.style | 0x2;
			}
			if (autoPlay)
			{
				createParams.style = createParams.style | 0x4;
			}
			if (timer)
			{
				createParams.style = createParams.style | 0x8;
			}
			return createParams;
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.wmCreate"]/*' />
        [JavaFlags(0)]
        private void  wmCreate(Message message)
		{
			tempBounds = getBounds();
		}
		
		/// <include file='doc\Animation.uex' path='docs/doc[@for="Animation.wmReflectCommand"]/*' />
        [JavaFlags(0)]
        private void  wmReflectCommand(Message message)
		{
            // Only notifications whose lParam names this control's own window are acted on; others
            // are ignored.
            if (message.lParam == getHandle())
			{
				// The high word of wParam carries the notification code; codes other than
				// ACN_START and ACN_STOP fall through unhandled.
				switch ((message.wParam >> 16) & 0xFFFF)
				{
					
					case ACN_START:
					{
						onStart(Event.EMPTY);
						break;
					}
					
					case ACN_STOP:
					{
						onStop(Event.EMPTY);
						break;
					}
					
				}
			}
		}

    /// <summary>
    /// Empty descriptor class nested in Animation that only derives from
    /// LocalizableControl.ClassInfo.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(41)]
    public class ClassInfo : com.renvonix.ui.LocalizableControl.ClassInfo
    {
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public ClassInfo()
        {
        }
    }
	}
}
