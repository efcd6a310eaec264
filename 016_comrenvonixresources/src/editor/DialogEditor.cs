/*
 * Holds the LDialog resources of an editing session in one map keyed by dialogID, filled first
 * from the source map and then from the destination map, so a destination dialog replaces a source
 * dialog with the same ID. From construction until close it is registered as a DialogLocalization
 * observer with editing switched on, and each notification tells the alerter that changes exist.
 * close must be called to unregister it and switch editing off. fillInDialogResources merges the
 * dialogs with the pending edits from DialogLocalization into a caller's map.
 */
using System;
using com.renvonix.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;
using com.renvonix.client;
using com.ms.vjsharp.cor;

namespace com.renvonix.resources.editor {
    [JavaInterfaces(
         "1;com/renvonix/utils/IExtendedObserver;"
    )]
    public sealed class DialogEditor : IExtendedObserver {
        /// <summary>
        /// The alerter must also implement Notable, since update casts it to that type.
        /// </summary>
        readonly private Alerter alerter;
        readonly private HashMap dialogMap;
        
        [JavaFlags(0)]
        public DialogEditor(HashMap sourceMap, HashMap destinationMap, 
            Alerter alerter) {
            this.dialogMap = new HashMap();
            this.alerter = alerter;
            DialogLocalization.addLocalizationObserver(this);
            DialogLocalization.setEditing(true);

            java.util.Enumeration elements = sourceMap.elements();
            while (elements.hasMoreElements()) {
                Object item = elements.nextElement();
                // Values that are not LDialog are skipped, so the maps may also hold other
                // resources.
                if (item is LDialog) {
                    LDialog dialog = (LDialog)item;
                    this.dialogMap.put(dialog.dialogID, dialog);
                }
            }

            elements = destinationMap.elements();
            while (elements.hasMoreElements()) {
                Object item = elements.nextElement();
                if (item is LDialog) {
                    LDialog dialog = (LDialog)item;
                    this.dialogMap.put(dialog.dialogID, dialog);
                }
            }
        }
        
        /// <summary>
        /// Every notification marks the alerter as changed, whatever its argument.
        /// </summary>
        public void update(ExtendedObservable observable, Object argument) {
            ((Notable)this.alerter).noteChanges();
        }
        
        public bool wantUpdate(ExtendedObservable observable, Object argument)
            {
            return true;
        }

        public void close() {
            DialogLocalization.deleteLocalizationObserver(this);
            DialogLocalization.setEditing(false);

        }
        
        public void fillInDialogResources(HashMap resourceMap) {
            java.util.Enumeration elements = this.dialogMap.elements();
            while (elements.hasMoreElements()) {
                // The cast holds because only LDialog values are ever put into dialogMap.
                LDialog dialog = (LDialog)elements.nextElement();
                resourceMap.put(dialog.dialogID, dialog);
            }
            // Edits are applied after the stored dialogs so they win on the same ID, and they are
            // also copied into dialogMap so later lookups return the edited dialog; for example,
            // an edited "D1" replaces the stored "D1" in both maps.
            LDialog[] changes = DialogLocalization.getChanges();
            for (int idx = 0; idx<changes.Length; idx++) {
                resourceMap.put(changes[idx].dialogID, changes[idx]);
                this.dialogMap.put(changes[idx].dialogID, changes[idx]);
            }
        }
        
        public LDialog getDialogResource(String dialogID) {
            return (LDialog)this.dialogMap.@get(dialogID);
        }
        
        public bool isDirty() {
            return DialogLocalization.haveChanges();
        }
        
        public void undoAllChanges() {
            DialogLocalization.undoEdit(null, true);
        }

        [JavaFlags(0)]
        public void reloadDestinationResources(HashMap destinationMap) {
            // Existing entries are overwritten by ID, but dialogs absent from the new map are
            // kept.
            java.util.Enumeration elements = destinationMap.elements();
            while (elements.hasMoreElements()) {
                Object item = elements.nextElement();
                if (item is LDialog) {
                    LDialog dialog = (LDialog)item;
                    this.dialogMap.put(dialog.dialogID, dialog);
                }
            }
        }

        [JavaFlags(4227077), 
        JavaThrownExceptions(
             "1;java/lang/CloneNotSupportedException;")]
        public Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
