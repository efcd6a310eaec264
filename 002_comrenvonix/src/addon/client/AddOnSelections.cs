/*
 * Records which add-ons were selected and which were rejected, by configuration file path, and
 * saves and restores them as XML through XMLSerializable. The constructor that takes AddOn arrays
 * copies each add-on's configuration file path. The no-argument constructor leaves both arrays
 * null until deserialize fills them. serialize writes both lists as AddOn elements inside one
 * SelectedAddOns collection under AddOnSetup, each marked selected "1" or "0". deserialize reads
 * that layout back and splits the entries on that flag.
 */
namespace com.renvonix.addon.client
{
    using System;
    using System.Runtime.CompilerServices;
    using com.renvonix.utils;

    public class AddOnSelections : XMLSerializable
    {
        /// <summary>
        /// Configuration file paths of the selected add-ons.
        /// </summary>
        private System.String[] selectedAddOns;

        /// <summary>
        /// Configuration file paths of the rejected add-ons.
        /// </summary>
        private System.String[] rejectedAddOns;

        public AddOnSelections(AddOn[] selectedAddOns, AddOn[] rejectedAddOns)
        {
            AddOnSelections @this;

            @this = this;
            this.selectedAddOns = @this.copyConfigFiles(selectedAddOns);
            this.rejectedAddOns = @this.copyConfigFiles(rejectedAddOns);
        }

        public AddOnSelections()
        {
        }

        public virtual System.String[] getRejectedConfigFiles()
        {
            return rejectedAddOns;
        }

        public virtual System.String[] getSelectedConfigFiles()
        {
            return selectedAddOns;
        }

        /// <summary>
        /// serialize and deserialize both lock this instance, so they do not interleave on the same
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void deserialize()
        {
            moveToRoot("AddOnSetup");
            com.fenvovio.jgl.Array selectedArray = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Array rejectedArray = new com.fenvovio.jgl.Array();
            // Descends into AddOnSetup, then into the SelectedAddOns child, then iterates its
            // AddOn children. If any of these steps fails, both lists end up empty.
            if (iterateChildren("SelectedAddOns") && moveToNextChild() && iterateChildren("AddOn"))
            {
                while (moveToNextChild())
                {
                    System.String configFile = getAttribute("configFile");
                    System.String isSelected = getAttribute("selected");
                    // An entry that lacks either attribute, or whose selected value is neither "0"
                    // nor "1", is dropped.
                    if ((isSelected != null) && (configFile != null))
                    {
                        if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(isSelected, "0"))
                        {
                            rejectedArray.add(configFile);
                        }
                        else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(isSelected, "1"))
                        {
                            selectedArray.add(configFile);
                        }
                    }
                    moveToParent();
                }
            }

            int selectedCount = selectedArray.size();
            if (selectedCount < 0)
            {
                throw new java.lang.NegativeArraySizeException();
            }
            // Both arrays are replaced outright, so any earlier contents are discarded.
            this.selectedAddOns = new System.String[selectedCount];
            selectedArray.copyTo(this.selectedAddOns);
            int rejectedCount = rejectedArray.size();
            if (rejectedCount < 0)
            {
                throw new java.lang.NegativeArraySizeException();
            }
            this.rejectedAddOns = new System.String[rejectedCount];
            rejectedArray.copyTo(this.rejectedAddOns);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void serialize()
        {
            AddOnSelections @this;

            @this = this;
            this.startCollection("AddOnSetup");
            this.startCollection("SelectedAddOns");
            // Selected entries are written first and rejected ones after, all in the same
            // collection. Only the selected attribute tells them apart when read back.
            @this.writeIdentifiers(this.selectedAddOns, true);
            @this.writeIdentifiers(this.rejectedAddOns, false);
            this.endCollection();
            this.endCollection();
        }

        private void writeIdentifiers(System.String[] configFiles, bool select)
        {
            // A null array, as after the no-argument constructor, writes no elements.
            if (configFiles == null)
            {
                return;
            }

            int count = configFiles.Length;
            for (int cnt = 0; cnt < count; cnt++)
            {
                System.String configFile = configFiles[cnt];
                // For example, a selected path "a.adc" is written as an AddOn element with
                // configFile "a.adc" and selected "1".
                this.addTerminatedTag("AddOn", new XMLSerializable.Attribute[]
                                        {
                                                new XMLSerializable.Attribute("configFile", configFile), new XMLSerializable.Attribute("selected", !select ? "0" : "1")
                                        });
            }
        }

        private System.String[] copyConfigFiles(AddOn[] addOns)
        {
            System.String[] files = null;
            // A null input gives an empty array, so the AddOn-array constructor never leaves
            // either field null.
            if (addOns == null)
            {
                files = new System.String[0];
            }
            else
            {
                int addOnsCount = addOns.Length;
                files = new System.String[addOnsCount];
                for (int nCnt = 0; nCnt < addOns.Length; nCnt++)
                {
                    AddOn addOn = addOns[nCnt];
                    // Each add-on contributes its configuration's filePath, so a null element in
                    // addOns throws here.
                    files[nCnt] = addOn.configuration.filePath;
                }
            }

            return files;
        }
    }
}
