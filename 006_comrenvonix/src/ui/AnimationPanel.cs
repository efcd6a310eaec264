/*
 * Status bar panel that shows a progress AVI through the Animation control held by a
 * StatusBarItem. It builds the clip path from the application home directory plus a fixed file
 * name. startAnimation loads that clip, switches on transparency and plays it once. stopAnimation
 * halts playback and clears the file name.
 */
using System;
using com.ms.wfc.io;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;
using com.ms.wfc.win32;

namespace com.renvonix.ui
{
    using Type = System.Type;
    
    [JavaFlags(32)]
	public class AnimationPanel:StatusBarPanel
	{
        [JavaFlags(24)]
        private const String PATH_SEPARATOR = "\\";
        [JavaFlags(24)]
        private const String AVI_FILE_NAME = "progress.avi";
        
        [JavaFlags(24)]
        private const String ANIMATION_PANEL_ID = "ANIMATION_PANEL";

        private const int CS_OWNDC = 0x20;
		
		/// <include file='doc\AnimationPanel.uex' path='docs/doc[@for="AnimationPanel.animationItem"]/*' />
        [JavaFlags(0)] private StatusBarItem animationItem;
		
		/// <include file='doc\AnimationPanel.uex' path='docs/doc[@for="AnimationPanel.animation"]/*' />
        [JavaFlags(0)] private Animation animation;
		
		/// <include file='doc\AnimationPanel.uex' path='docs/doc[@for="AnimationPanel.animationFlag"]/*' />
        [JavaFlags(0)] private bool animationFlag = false;

		/// <include file='doc\AnimationPanel.uex' path='docs/doc[@for="AnimationPanel.AnimationPanel"]/*' />
        [JavaFlags(0)]
        public AnimationPanel(StatusBarItem animationItem):base(ANIMATION_PANEL_ID) 
		{
			this.animationItem = animationItem;
			// The cast requires the item's control to be an Animation; any other control type
			// throws here.
			animation = (Animation) animationItem.getControl();
		}

		/// <include file='doc\AnimationPanel.uex' path='docs/doc[@for="AnimationPanel.clearAnimationControl"]/*' />
        [JavaFlags(0)]
        public virtual void clearAnimationControl()
		{
			animation.setFileName(null);
		}
		
		/// <include file='doc\AnimationPanel.uex' path='docs/doc[@for="AnimationPanel.getAnimationControl"]/*' />
        [JavaFlags(0)]
        public virtual Animation getAnimationControl()
		{
	    Animation tmpAnimation;
	    Animation copy_1 = tmpAnimation = animation;
	    Animation result = tmpAnimation;
			return result;
		}
		
		
		/// <include file='doc\AnimationPanel.uex' path='docs/doc[@for="AnimationPanel.isInitialized"]/*' />
        [JavaFlags(0)]
        public virtual bool isInitialized()
		{
			// Reports whether the progress clip exists in the home directory; startAnimation
			// itself does not check this.
			return File.exists(ApplicationContext.getHomeDirectoryPath() + AnimationPanel.PATH_SEPARATOR + AnimationPanel.AVI_FILE_NAME);
		}
		
        
        
		/// <include file='doc\AnimationPanel.uex' path='docs/doc[@for="AnimationPanel.startAnimation"]/*' />
        [JavaFlags(0)]
        public virtual void startAnimation()
		{
			animation.setFileName(ApplicationContext.getHomeDirectoryPath() + AnimationPanel.PATH_SEPARATOR + AnimationPanel.AVI_FILE_NAME);
			// Setting transparency recreates the control's handle, and onCreateHandle reopens the
			// file just set, so start plays the clip in the new window.
			animation.setTransparent(true);
			animation.start();
		}
		
		/// <include file='doc\AnimationPanel.uex' path='docs/doc[@for="AnimationPanel.stopAnimation"]/*' />
        [JavaFlags(0)]
        public virtual void stopAnimation()
		{
			animationFlag = false;
			animation.stop();
			animation.setFileName(null);
		}
		
		/// <include file='doc\AnimationPanel.uex' path='docs/doc[@for="AnimationPanel.getCreateParams"]/*' />
        [JavaFlags(4)]
        public override CreateParams getCreateParams()
		{
			CreateParams createParams = base.getCreateParams();
			// CS_OWNDC gives each window of this class a private device context that keeps its
			// settings between paints.
			createParams.classStyle = createParams.classStyle | CS_OWNDC;
			return createParams;
		}
	}
}
