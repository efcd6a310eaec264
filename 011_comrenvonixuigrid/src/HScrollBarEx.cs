/*
 * A horizontal scroll bar made of two child controls, a corner control and an inner HScrollBar
 * that fills the rest. Every value, range, step and event member shown is forwarded to the inner
 * bar. onLayout sizes both parts from system metrics and shows the corner only when a sibling
 * VScrollBar is visible.
 */
using System;
using com.ms.wfc.ui;
using com.ms.wfc.app;
using com.ms.wfc.core;
using java.lang;
namespace com.renvonix.ui.grid{
    public class HScrollBarEx : HScrollBar {
        /// <summary>
        /// This plain control has the scroll-bar colour and is shown only while a sibling vertical
        /// scroll bar is visible.
        /// </summary>
        private Control corner;
        /// <summary>
        /// This inner bar holds the real scroll state and raises the scroll events.
        /// </summary>
        private HScrollBar scrollBar;

        [com.ms.vjsharp.cor.JavaFlags(41)]
        public class ClassInfo : HScrollBar.ClassInfo{
            public ClassInfo(){
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077),com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }

        public HScrollBarEx(){
            corner = new Control();
            scrollBar = new HScrollBar();
            corner.setBackColor(com.ms.wfc.ui.Color.SCROLLBAR);
            corner.setDock(4);
            corner.setTabStop(false);
            scrollBar.setDock(5);
            // This control's children are replaced with the corner and the inner bar.
            this.setNewControls(new Control[]{corner, scrollBar});
        }

        public override void onLayout(LayoutEvent e){
            // Layout can run during the base constructor, before corner is assigned, so a null
            // corner or a missing parent stops it.
            if (this.getParent() == null || corner == null) {
                return;
            }
            this.setHeight(SystemInformation.getHorizScrollBarHeight());
            // The corner is made as wide as a vertical scroll bar.
            corner.setWidth(SystemInformation.getVertScrollBarWidth());
            bool visibleScrollBars = false;
            // Every sibling is checked, and any single visible VScrollBar is enough to show the
            // corner.
            for (int i = 0; i < this.getParent().getControlCount(); i++) {
                if (this.getParent().getControl(i) is VScrollBar && this.getParent().getControl(i).getVisible()) {
                    visibleScrollBars = true;
                }
            }
            corner.setVisible(visibleScrollBars);
            // Base layout runs after the sizes are set, so the docked children are arranged with
            // the new values.
            base.onLayout(e);
        }

        public override void addOnScroll(ScrollEventHandler seh){
            // Handlers are attached to the inner bar, which is the one the user moves.
            scrollBar.addOnScroll(seh);
        }

        public override void addOnValueChanged(com.ms.wfc.core.EventHandler eh){
            scrollBar.addOnValueChanged(eh);
        }

        public override int getLargeChange(){
            // The range, step and value members all read from and write to the inner bar, never
            // this control's own state.
            return scrollBar.getLargeChange();
        }

        public override int getMaximum(){
            return scrollBar.getMaximum();
        }

        public override int getMinimum(){
            return scrollBar.getMinimum();
        }

        public override int getSmallChange(){
            return scrollBar.getSmallChange();
        }

        public override int getValue(){
            return scrollBar.getValue();
        }

        public override void removeOnScroll(ScrollEventHandler seh){
            scrollBar.removeOnScroll(seh);
        }

        public override void removeOnValueChanged(com.ms.wfc.core.EventHandler eh){
            scrollBar.removeOnValueChanged(eh);
        }

        public override void setLargeChange(int value){
            scrollBar.setLargeChange(value);
        }

        public override void setMaximum(int value){
            scrollBar.setMaximum(value);
        }

        public override void setMinimum(int value){
            scrollBar.setMinimum(value);
        }

        public override void setSmallChange(int value){
            scrollBar.setSmallChange(value);
        }

        public override void setValue(int value){
            scrollBar.setValue(value);
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077),com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
