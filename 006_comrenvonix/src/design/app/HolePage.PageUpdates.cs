/*
 * Keeps the hole-editing controls and a shared mediator object in step in both directions.
 * updateHolePage pulls state from the mediator: it sets label fonts, the name, the hole type and
 * the boundary condition, and for an existing hole it also loads the thread lists.
 * onHoleTypeIndexChanged works the other way, pushing the selected hole, diameter source, thread
 * and length into the mediator before redrawing the thread controls. updateThreadsControls lets a
 * thread drive every diameter edit, or hands control back to the current hole type through
 * setHoleDiameter. Two fields tie this together: lastDiameter, and insideChange, which makes
 * updateBoundaryCondition do nothing while it is set.
 */
namespace com.renvonix.design.app{
	using com.renvonix.utils;
	using com.renvonix.ui;
	using System;
	using com.renvonix.engineering.ui;
	using com.renvonix.engineering;
	using com.renvonix.design.client;
	using com.renvonix.geometry;
	using com.renvonix.topology;
	public partial class HolePage : com.renvonix.ui.StandardPage{

	    /// <summary>
	    /// Enables the diameter label and edit for the first hole type in the chain that matches.
	    /// When allowed, it also writes the value and calls that edit's change handler directly, so
	    /// the new value is handled as if the user had typed it.
	    /// </summary>
	    private void setHoleDiameter(Hole hole, double diameter) {
	        // A value is written only when lastDiameter is positive and the page is not loading an
	        // existing hole; with lastDiameter at 0 the controls are just re-enabled and keep
	        // their text.
	        bool setDiameter = (lastDiameter > 0) &&
	            (!mediator.getIsModifyingExistingHole());
	        if (hole is CounterBoredDrilledHole) {
	            cBoredDrilledDiameter1Label.setEnabled(true);
	            cBoredDrilledDiameter1Edit.setEnabled(true);
	            if (setDiameter) {
	                cBoredDrilledDiameter1Edit.setValue(diameter);
	                // A null sender and Event.EMPTY are passed because the handler is invoked by
	                // code, not by a real control event.
	                onTextChangeForCBoredDrilledDiameter1(null, com.ms.wfc.core.Event.EMPTY);
	            }
	        } else if (hole is CounterDrilledDrilledHole) {
	            cDrilledDrilledDiameter1Label.setEnabled(true);
	            cDrilledDrilledDiameter1Edit.setEnabled(true);
	            if (setDiameter) {
	                cDrilledDrilledDiameter1Edit.setValue(diameter);
	                onTextChangeForCDrilledDrilledDiameter1(null, com.ms.wfc.core.Event.EMPTY);
	            }
	        } else if (hole is CounterBoredHole) {
	            counterBoredDiameter1Label.setEnabled(true);
	            counterBoredDiameter1Edit.setEnabled(true);
	            if (setDiameter) {
	                counterBoredDiameter1Edit.setValue(diameter);
	                onTextChangeForCounterBoredDiameter1(null, com.ms.wfc.core.Event.EMPTY);
	            }
	        } else if (hole is CounterDrilledHole) {
	            counterDrilledDiameter1Label.setEnabled(true);
	            counterDrilledDiameter1Edit.setEnabled(true);
	            if (setDiameter) {
	                counterDrilledDiameter1Edit.setValue(diameter);
	                onTextChangeForCounterDrilledDiameter1(null, com.ms.wfc.core.Event.EMPTY);
	            }
	        } else if (hole is CounterSunkHole) {
	            counterSunkDiameter1Label.setEnabled(true);
	            counterSunkDiameter1Edit.setEnabled(true);
	            if (setDiameter) {
	                counterSunkDiameter1Edit.setValue(diameter);
	                onTextChangeForCounterSunkDiameter1(null, com.ms.wfc.core.Event.EMPTY);
	            }
	        } else if (hole is CounterSunkDrilledHole) {
	            cSunkDrilledDiameter1Label.setEnabled(true);
	            cSunkDrilledDiameter1Edit.setEnabled(true);
	            if (setDiameter) {
	                cSunkDrilledDiameter1Edit.setValue(diameter);
	                onTextChangeForCSunkDrilledDiameter1(null, com.ms.wfc.core.Event.EMPTY);
	            }

	        } else if (hole is SimpleHole) {
	            simpleDiameterLabel.setEnabled(true);
	            simpleDiameterEdit.setEnabled(true);
	            if (setDiameter) {
	                simpleDiameterEdit.setValue(diameter);
	                onTextChangeForSimpleDiameter(null, com.ms.wfc.core.Event.EMPTY);
	            }
	        } else if (hole is SimpleDrilledHole) {
	            simpleDrilledDiameterLabel.setEnabled(true);
	            simpleDrilledDiameterEdit.setEnabled(true);
	            if (setDiameter) {
	                simpleDrilledDiameterEdit.setValue(diameter);
	                onTextChangeForSimpleDrilledDiameter(null, com.ms.wfc.core.Event.EMPTY);
	            }
	        } else if (hole is TaperedHole) {
	            // For both tapered types the minor-diameter controls are enabled while the value
	            // goes to the major-diameter edit and its handler.
	            taperedMinorDiameterLabel.setEnabled(true);
	            taperedMinorDiameterEdit.setEnabled(true);
	            if (setDiameter) {
	                taperedMajorDiameterEdit.setValue(diameter);
	                onTextChangeForTaperedMajorDiameter(null, com.ms.wfc.core.Event.EMPTY);
	            }
	        } else if (hole is TaperedDrilledHole) {
	            taperedDrilledMinorDiameterLabel.setEnabled(true);
	            taperedDrilledMinorDiameterEdit.setEnabled(true);
	            if (setDiameter) {
	                taperedDrilledMajorDiameterEdit.setValue(diameter);
	                onTextChangeForTaperedDrilledMajorDiameter(null, com.ms.wfc.core.Event.EMPTY);
	            }
	        }
	    }

	    /// <summary>
	    /// Recomputes every thread-related control from the mediator's current thread, diameter
	    /// source and thread length; it is called after hole-type changes and after an existing
	    /// hole is loaded.
	    /// </summary>
	    private void updateThreadsControls() {
	        TappedThread thread = mediator.getTappedThread();
	        if (thread == null) {
	            // Mapping null to noneTappedThread lets the Equals checks below and at the end
	            // treat "no thread" as one case.
	            thread = noneTappedThread;
	        }
	        // With no thread, all thread controls are disabled, the custom length text is cleared,
	        // and the current hole's own diameter edit is handed back.
	        if (thread.Equals(noneTappedThread)) {
	            threadTypeComboBox.setEnabled(false);
	            threadedTypeLabel.setEnabled(false);
	            threadLengthComboBox.setEnabled(false);
	            threadLengthLabel.setEnabled(false);
	            customThreadLengthLabel.setEnabled(false);
	            diameterSourceLabel.setEnabled(false);
	            diameterSourceCombo.setEnabled(false);
	            customThreadLengthDistanceEdit.setEnabled(false);
	            customThreadLengthDistanceEdit.setText("");

	            // restore the last diameter that was there before the thread was applied
	            setHoleDiameter(mediator.getCurrentHole(), lastDiameter);
	        } else {
	            double diameter = 0;
	            // Diameter source 3 picks the tap drill diameter, 2 the major diameter, 1 the
	            // pitch diameter, and any other value, including 0, the minor diameter.
	            switch (mediator.getThreadDiameterSource()) {
	                case 3:
	                    diameter = thread.getTapDrillDiameterInModelUnits();
	                    break;
	                case 2:
	                    diameter = thread.getMajorDiameterInModelUnits();
	                    break;
	                case 1:
	                    diameter = thread.getPitchDiameterInModelUnits();
	                    break;
					default:
						diameter = thread.getMinorDiameterInModelUnits();
						break;
	            }
	            // lastDiameter always takes the major diameter, whatever the source. For example,
	            // with source 3 the edits show the tap drill size, but removing the thread later
	            // restores the major diameter.
	            lastDiameter = thread.getMajorDiameterInModelUnits();

	            threadTypeComboBox.setEnabled(true);
	            threadedTypeLabel.setEnabled(true);
	            threadLengthComboBox.setEnabled(true);
	            threadLengthLabel.setEnabled(true);

	            // Reselects the source combo from the mediator so the combo matches the source
	            // value just used.
	            diameterSourceCombo.setSelectedHelper(new java.lang.Integer(mediator.getThreadDiameterSource()));
	            diameterSourceLabel.setEnabled(true);
	            diameterSourceCombo.setEnabled(true);

	            // Every per-type diameter edit is locked while a thread is applied, because the
	            // thread, not the user, now sets the diameter.
	            counterBoredDiameter1Label.setEnabled(false);
	            counterBoredDiameter1Edit.setEnabled(false);
	            cDrilledDrilledDiameter1Label.setEnabled(false);
	            cDrilledDrilledDiameter1Edit.setEnabled(false);
	            cBoredDrilledDiameter1Label.setEnabled(false);
	            cBoredDrilledDiameter1Edit.setEnabled(false);
	            counterDrilledDiameter1Label.setEnabled(false);
	            counterDrilledDiameter1Edit.setEnabled(false);
	            counterSunkDiameter1Label.setEnabled(false);
	            counterSunkDiameter1Edit.setEnabled(false);
	            taperedDrilledMinorDiameterLabel.setEnabled(false);
	            taperedDrilledMinorDiameterEdit.setEnabled(false);
	            cSunkDrilledDiameter1Label.setEnabled(false);
	            cSunkDrilledDiameter1Edit.setEnabled(false);
	            simpleDiameterLabel.setEnabled(false);
	            simpleDiameterEdit.setEnabled(false);
	            simpleDrilledDiameterLabel.setEnabled(false);
	            simpleDrilledDiameterEdit.setEnabled(false);
	            taperedMinorDiameterLabel.setEnabled(false);
	            taperedMinorDiameterEdit.setEnabled(false);

	            // A non-positive diameter from the thread leaves the hole and all edits unchanged.
	            // A positive one is written to every type's edit, so switching hole type
	            // afterwards shows the same value.
	            if (diameter > 0) {
	                mediator.getCurrentHole().setDiameter(diameter);
	                counterBoredDiameter1Edit.setValue(diameter);
	                cDrilledDrilledDiameter1Edit.setValue(diameter);
	                cBoredDrilledDiameter1Edit.setValue(diameter);
	                counterDrilledDiameter1Edit.setValue(diameter);
	                counterSunkDiameter1Edit.setValue(diameter);
	                taperedDrilledMinorDiameterEdit.setValue(diameter);
	                cSunkDrilledDiameter1Edit.setValue(diameter);
	                simpleDiameterEdit.setValue(diameter);
	                simpleDrilledDiameterEdit.setValue(diameter);
	                taperedMinorDiameterEdit.setValue(diameter);
	            }
	        }
	        // make sure all other control are adjusted properly given the current thread state
	        if (mediator.getCurrentHole() is TaperedDrilledHole ||
	            mediator.getCurrentHole() is TaperedHole ||
	            thread.Equals(noneTappedThread)) {
	            // Tapered holes and the no-thread case force the length combo back to its first
	            // entry and disable it, which overrides the enabling done in the thread branch
	            // above.
	            threadLengthComboBox.setSelectedIndex(0); // default
	            threadLengthComboBox.setEnabled(false);
	        } else {
	            threadLengthComboBox.setEnabled(true);
	        }

	        // The selected length entry decides the custom-length edit, with names compared
	        // ignoring case. HOLE_DEPTH disables and clears it, CUSTOM enables it with the
	        // mediator's length, any other entry shows that length read-only, and no selection
	        // disables and clears it.
	        com.renvonix.utils.ComboBoxHelper helper = (com.renvonix.utils.ComboBoxHelper)threadLengthComboBox.
	            getSelectedItem();
	        if (helper != null) {
	            if (string.Equals(helper.getName(), TappedThreadManager.HOLE_DEPTH, StringComparison.OrdinalIgnoreCase)) {
	                customThreadLengthDistanceEdit.setEnabled(false);
	                customThreadLengthLabel.setEnabled(false);
	                customThreadLengthDistanceEdit.setValue("");
	            } else if (string.Equals(helper.getName(),
		            TappedThreadManager.CUSTOM, StringComparison.OrdinalIgnoreCase)) {
	                customThreadLengthDistanceEdit.setEnabled(true);
	                customThreadLengthLabel.setEnabled(true);
	                customThreadLengthDistanceEdit.setValue
	                    (mediator.getThreadLength());
	            } else {
	                customThreadLengthDistanceEdit.setEnabled(false);
	                customThreadLengthLabel.setEnabled(false);
	                customThreadLengthDistanceEdit.setValue
		                (mediator.getThreadLength());
	            }
	        } else {
	            customThreadLengthDistanceEdit.setEnabled(false);
	            customThreadLengthLabel.setEnabled(false);
	            customThreadLengthDistanceEdit.setValue("");
	        }
	    }

	    /// <summary>
	    /// Does nothing while insideChange is set. Otherwise it fills the depth condition, offset,
	    /// hole base list and topology list from the mediator's boundary condition and base plane.
	    /// </summary>
	    private void updateBoundaryCondition() {
	        if (!insideChange) {
	            IBoundaryCondition boundaryCondition =
    	              mediator.getBoundaryConditionMediator().getBoundaryCondition();
	            double depth = 0.0;
	            DesignInstance design = owner.getCurrentDesign();
	            PartInstance part = (design.isPart()) ? (PartInstance)design : null;
	            MatingInstance topologyInstance = null;
	
	            if (boundaryCondition != null) {
	                depth = boundaryCondition.getActualDepth();
	                if (boundaryCondition is IBlindEndCondition) {
	                    // The combo index encodes the condition type: blind is 0,
	                    // offset-from-topology is 1 and through-all is 2. Only the offset case
	                    // reads a topology instance and an offset value.
	                    depthConditionCombo.setSelectedIndex(0);
	                } else if (boundaryCondition is IThroughAllEndCondition) {
	                    depthConditionCombo.setSelectedIndex(2);
	                } else if (boundaryCondition is IOffsetTopologyEndCondition) {
	                    depthConditionCombo.setSelectedIndex(1);
	                    topologyInstance =
		                    mediator.getBoundaryConditionMediator().getTopology();
	                    offsetEdit.setValue(((IOffsetTopologyEndCondition)boundaryCondition).getTopologyOffset());
	                }
	            }
	
	            depthDecorator.resetValue();
	
	            // Both lists are wrapped in beginUpdate/endUpdate and closed in reverse order, so
	            // each is refilled as one update.
	            holeBaseList.beginUpdate();
	            topologyItemList.beginUpdate();
	
	            // The hole base list is always rebuilt, but the topology list is cleared only when
	            // a new topology instance is found. Otherwise its previous entry stays.
	            holeBaseList.removeAll();
	
	            IPlaneProducerXYZ basePlaneProducer = mediator.getBasePlane();
	            bool isCatalogProducer = false;
	            IMember basePlaneMember = null;
	            // A catalog producer is unwrapped to its source plane, keeping its base plane
	            // member. The type checks below then test the source plane, and the catalog lookup
	            // is used to find the instance.
	            if (basePlaneProducer is ICatalogFeaturePlaneProducer) {
	                isCatalogProducer = true;
	                ICatalogFeaturePlaneProducer catalogProducer =
	                (ICatalogFeaturePlaneProducer)basePlaneProducer;
	                basePlaneMember = catalogProducer.getBasePlaneMember();
	                basePlaneProducer = catalogProducer.getSourcePlane();
	            }
	
	            if (basePlaneProducer is ITopologyObject ||
	                    basePlaneProducer is IDesignPlane) {
	                MatingInstance instance = null;
	                if (isCatalogProducer) {
	                    instance = mediator.getCatalogBasePlaneInstance
	                    ((IRemotePlaneProducerXYZ)basePlaneProducer,
	                    basePlaneMember);
	                } else {
	                    instance = mediator.getBasePlaneInstance();
	                }
	                if (instance != null) {
	                    holeBaseList.addItem(owner.getAdapterSelector().forceAdapter(instance));
	                    // The reverse checkbox is shown only when a design plane yields an
	                    // instance. It is hidden for producers that are neither topology objects
	                    // nor design planes, and is left as it was in the other cases.
	                    if (basePlaneProducer is IDesignPlane) {
	                        reverseCheckBox.setVisible(true);
	                    }
	                }
	            } else {
	                reverseCheckBox.setVisible(false);
	            }
	
	            if (topologyInstance != null) {
	                topologyItemList.removeAll();
	                topologyItemList.addItem(owner.getAdapterSelector().getAdapter(topologyInstance));
	            }
	
	            topologyItemList.endUpdate();
	            holeBaseList.endUpdate();
	         }
	    }
	
	    /// <summary>
	    /// Runs when the hole type selection changes. It swaps the visible sub-page and then pushes
	    /// the whole page's current choices into the mediator.
	    /// </summary>
	    private void onHoleTypeIndexChanged(object source, com.ms.wfc.core.Event e) {
	        if (currentHolePage != null) {
	            currentHolePage.setVisible(false);
	        }
	        HoleAdapter adapter = (HoleAdapter)holeTypeCombo.getSelectedItem();
	        currentHolePage = adapter.getHolePage();
	        currentHolePage.setVisible(true);
	        currentHolePage.bringToFront();
	        // The mediator gets the new hole before the thread settings are applied, because
	        // updateThreadsControls later works on mediator.getCurrentHole().
	        mediator.setCurrentHole(adapter.getHole());

	        // set thread diameter source first
	        java.lang.Integer threadSourceValue =
		        (java.lang.Integer) diameterSourceCombo.getSelectedHelperObject();
	        // Requires the source combo to hold an Integer selection; a null helper object would
	        // throw when intValue is called.
	        mediator.setThreadDiameterSource(threadSourceValue.intValue());

	        // set tapped thread now
	        com.renvonix.engineering.TappedThread thread = null;
	        if ((com.renvonix.engineering.TappedThread)
		            threadTypeComboBox.getSelectedHelperObject() != null) {
	            // The mediator receives the result of copy() on the selected thread rather than
	            // the combo's own item, and noneTappedThread when nothing is selected.
	            thread = ((TappedThread)threadTypeComboBox.
		            getSelectedHelperObject()).copy();
	        }
	        if (thread == null) {
	            thread = noneTappedThread;
	        }

	        mediator.setTappedThread(thread);

	        // set thread length now
	        if (threadLengthComboBox.getSelectedHelperObject() == null) {
	            // Selecting index 0 when nothing is chosen gives the Double cast below a value to
	            // read.
	            threadLengthComboBox.setSelectedIndex(0);
	        }
	        // don't set threadLength  if it is already set to something
	        if (java.lang.Math.abs( mediator.getThreadLength() ) < 0.000001) {
	            // The 0.000001 tolerance treats a stored length such as 0.0000005 as unset, so the
	            // combo's value replaces it.
	            mediator.setThreadLength(((java.lang.Double) threadLengthComboBox.
	                getSelectedHelperObject()).doubleValue());
	        }
	        // Runs before updateThreadsControls, which reads the thread, source and length back
	        // from the mediator.
	        mediator.forceUpdate();
	
	        updateThreadsControls();
	
	        // The newly shown sub-page was brought to the front above, so these shared controls
	        // are raised again to stay on top of it.
	        depthEdit.bringToFront();
	        depthDecorator.bringToFront();
	        depthLabel.bringToFront();
	        offsetEdit.bringToFront();
	        offsetLabel.bringToFront();
	        diameterSourceLabel.bringToFront();
	        diameterSourceCombo.bringToFront();
	    }
	    private void onClickReverseForPlane(object source, com.ms.wfc.core.Event
		    e) {
	        mediator.setIsPlaneReversed(reverseCheckBox.getChecked());
	    }

	    /// <summary>
	    /// Bolds the one label whose interest area matches the mediator's current area, compared by
	    /// reference, and sets the other labels to normal weight.
	    /// </summary>
	    private void setInterestArea() {
	        com.renvonix.utils.InterestArea area =
		        mediator.getCurrentInterestArea();
	        holeBaseLabel.setFont((area == HoleMediator.SET_CENTER_POINT) ?
		        BOLD_FONT : NORMAL_FONT);
	        holeTypeLabel.setFont((area == HoleMediator.SET_TYPE) ?
		        BOLD_FONT : NORMAL_FONT);
	        offsetLabel.setFont((area == HoleMediator.SET_SURFACE_OFFSET) ?
		        BOLD_FONT : NORMAL_FONT);
	        depthLabel.setFont((area == HoleMediator.SET_DEPTH) ?
		        BOLD_FONT : NORMAL_FONT);
	        depthConditionLabel.setFont((area == HoleMediator.SET_DEPTH_CONDITION) ?
		        BOLD_FONT : NORMAL_FONT);
	        topologyItemLabel.setFont((area == HoleMediator.SET_TOPOLOGY) ?
		        BOLD_FONT : NORMAL_FONT);
	    }

	    /// <summary>
	    /// Order matters here: the hole type is selected and the page router run before the
	    /// boundary condition, and the thread state is applied last.
	    /// </summary>
	    private void updateHolePage() {
	        setInterestArea();

	        setNameEdit(mediator.getName());
	        reverseCheckBox.setChecked(mediator.getIsPlaneReversed());

	        int index = getTabIndexForHole(mediator.getCurrentHole());
	        // getTabIndexForHole returns -1 when no adapter has the hole's exact type. The null
	        // check on adapt then skips the router and the boundary update.
	        holeTypeCombo.setSelectedIndex(index);
	        HoleAdapter adapt = (HoleAdapter) holeTypeCombo.getSelectedItem();
	        if (adapt != null) {
	            updatePageRouter.execute(adapt.getHole());
	            updateBoundaryCondition();
	        }

	        // now fill in the existing state
	        if (mediator.getIsModifyingExistingHole()) {
	            // fix the threaded hole page
	            TappedThread thread =  mediator.getTappedThread();
	            if (thread == null) {
	                thread = noneTappedThread;
	            }
	            // insideChange is saved and forced on, so updateBoundaryCondition does nothing
	            // while the combos are reloaded; the old value is restored afterwards.
	            bool oldInsideChange = insideChange;
		    insideChange = true;
	            // A thread type of 0 skips loading the series-specific thread and length lists,
	            // although the series combo is still set to 0.
	            if (thread.getThreadType() != 0) {
	                loadThreadsIntoComboBox(mediator.getTappedThreadManager().
	                    getInternalThreadsBySeries(thread.getThreadType()));
	                loadThreadLengthsIntoComboBox(mediator.
	                    getTappedThreadManager().getThreadLengthsBySeries
	                    (thread.getThreadType()));
	            }
	            seriesComboBox.setSelectedHelper(new java.lang.Integer(thread.getThreadType()));

	            // now set the controls properly based on the thread        
	            updateThreadsControls();
	            // Clearing the flag lets later setHoleDiameter calls write diameter values, since
	            // it skips writing while an existing hole is being modified.
	            mediator.setIsModifyingExistingHole(false);
	            insideChange = oldInsideChange;
	        }
	    }

	    private void onTextChangeForName(object sender, com.ms.wfc.core.Event e) {
		    // The flag stays true only for the setName call, which runs under the mediator's lock.
		    // If updateBoundaryCondition is reached during that call, it does nothing.
		    lock (mediator) {
	      		insideChange = true;
		  		mediator.setName(nameEdit.getText());
           		insideChange = false;
        	}
	    }
	    /// <summary>
	    /// Returns the combo index of the adapter whose hole has exactly the same runtime type; a
	    /// subclass does not match.
	    /// </summary>
	    private int getTabIndexForHole(Hole hole) {
	        object[] items = holeTypeCombo.getItems();
	        int i = 0;
	        bool found = false;

	        for (; ((!found) && (i < items.Length)); ++i) {
	            found = (((HoleAdapter)items[i]).getHole().GetType() == hole.GetType());
	        }

	        // ++i runs once more after the match is found, hence i - 1. For example, a match at
	        // index 2 ends the loop with i = 3 and returns 2; with no match it returns -1.
	        return (found) ? i - 1 : - 1;
	    }

	    private void holeBaseList_enter(object source, com.ms.wfc.core.Event
		    e) {
	        // Focusing the base list marks the center-point area as current, which setInterestArea
	        // shows by bolding holeBaseLabel.
	        mediator.setCurrentInterestArea(HoleMediator.SET_CENTER_POINT);
	    }

	    private void topologyItemList_enter(object source, com.ms.wfc.core.Event
		    e) {
	        // Focusing the topology list marks the topology area as current, which setInterestArea
	        // shows by bolding topologyItemLabel.
	        mediator.setCurrentInterestArea(HoleMediator.SET_TOPOLOGY);
	    }
	}
}
