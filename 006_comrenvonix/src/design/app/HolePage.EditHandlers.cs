/*
 * Connects the hole page's controls to the hole and thread settings held by the mediator. Setup
 * code fills the combos, preview images and caption labels. The event handlers copy each edited
 * value into the matching hole, thread or boundary setting, and most then call
 * mediator.forceUpdate. The shared insideChange flag marks changes made by the code itself: the
 * series, thread, length, custom-length and diameter-source handlers return at once while it is
 * set, and the first-diameter handlers skip forceUpdate under it. The initial setup loads the
 * series, then the thread list, then the length list; the series handler reloads the length list
 * and then the thread list for the newly chosen series.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;

using SimpleHole = com.renvonix.design.SimpleHole;
using TaperedHole = com.renvonix.design.TaperedHole;
using CounterBoredHole = com.renvonix.design.CounterBoredHole;
using CounterSunkHole = com.renvonix.design.CounterSunkHole;
using CounterDrilledHole = com.renvonix.design.CounterDrilledHole;
using CounterBoredDrilledHole = com.renvonix.design.CounterBoredDrilledHole;
using CounterSunkDrilledHole = com.renvonix.design.CounterSunkDrilledHole;
using CounterDrilledDrilledHole = com.renvonix.design.CounterDrilledDrilledHole;
using SimpleDrilledHole = com.renvonix.design.SimpleDrilledHole;
using TaperedDrilledHole = com.renvonix.design.TaperedDrilledHole;
using Hole = com.renvonix.design.Hole;
using CommonCounterBoredHole = com.renvonix.design.CommonCounterBoredHole;
using CommonCounterDrilledHole = com.renvonix.design.CommonCounterDrilledHole;
using CommonCounterSunkHole = com.renvonix.design.CommonCounterSunkHole;
using CommonTaperedHole = com.renvonix.design.CommonTaperedHole;

namespace com.renvonix.design.app
{
	public partial class HolePage : com.renvonix.ui.StandardPage
	{
		/// <summary>
		/// Builds the page's starting state from the mediator: image lists, hole-type adapters,
		/// preview bitmaps, a default name and caption labels. It ends by filling the series combo,
		/// then the diameter-source combo, and then calling updateThreadsControls, so the thread
		/// controls are refreshed only after both combos are filled.
		/// </summary>
		private void initResources()
		{
			topologyItemList.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			holeBaseList.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			// Ten adapters are added, each pairing a tab page with the hole returned by one of the
			// mediator getters. The edit handlers below call the same getters.
			holeTypeCombo.setItems(new object[]{new HoleAdapter(this, cBoredDrilledTabPage, this.mediator.getCounterBoredDrilledHole()), new HoleAdapter(this, cDrilledDrilledTabPage, this.mediator.getCounterDrilledDrilledHole()), new HoleAdapter(this, counterBoredTabPage, this.mediator.getCounterBoredHole()), new HoleAdapter(this, counterDrilledTabPage, this.mediator.getCounterDrilledHole()), new HoleAdapter(this, counterSunkTabPage, this.mediator.getCounterSunkHole()), new HoleAdapter(this, cSunkDrilledTabPage, this.mediator.getCounterSunkDrilledHole()), new HoleAdapter(this, simpleTabPage, this.mediator.getSimpleHole()), new HoleAdapter(this, simpleDrilledTabPage, this.mediator.getSimpleDrilledHole())
			                                    , new HoleAdapter(this, taperedTabPage, this.mediator.getTaperedHole()), new HoleAdapter(this, taperedDrilledTabPage, this.mediator.getTaperedDrilledHole())});
			// One bitmap is loaded per hole type by resource key through getTransparentBitmap, and
			// each goes into that type's picture box; the single local is reused for all ten.
			Bitmap bitmap;
			bitmap = getTransparentBitmap("CBOREDDRILLED");
			cBoredDrilledPictureBox.setImage(bitmap);
			bitmap = getTransparentBitmap("CDRILLEDDRILLED");
			cDrilledDrilledPictureBox.setImage(bitmap);
			bitmap = getTransparentBitmap("COUNTERBORED");
			counterBoredPictureBox.setImage(bitmap);
			bitmap = getTransparentBitmap("SIMPLEDRILLED");
			simpleDrilledPictureBox.setImage(bitmap);
			bitmap = getTransparentBitmap("TAPERED");
			taperedPictureBox.setImage(bitmap);
			bitmap = getTransparentBitmap("TAPEREDDRILLED");
			taperedDrilledPictureBox.setImage(bitmap);
			bitmap = getTransparentBitmap("SIMPLE");
			simplePictureBox.setImage(bitmap);
			bitmap = getTransparentBitmap("CSUNKDRILLED");
			cSunkDrilledPictureBox.setImage(bitmap);
			bitmap = getTransparentBitmap("COUNTERSUNK");
			counterSunkPictureBox.setImage(bitmap);
			bitmap = getTransparentBitmap("COUNTERDRILLED");
			counterDrilledPictureBox.setImage(bitmap);
			// A null or empty name is replaced by an indexed name built from the localized HOLE
			// string; an existing name is kept.
			string name = mediator.getName();
			if (name == null || name == "")
				mediator.setName(mediator.getIndexedName(com.renvonix.executive.locale.LString.getLocalizedString("HOLE")));
			depthEdit.setCaptionLabel(depthLabel);
			nameEdit.setCaptionLabel(nameLabel);
			cBoredDrilledDiameter2Edit.setCaptionLabel(cBoredDrilledDiameter2EditLabel);
			cBoredDrilledDiameter1Edit.setCaptionLabel(cBoredDrilledDiameter1Label);
			cBoredDrilledEdit.setCaptionLabel(cBoredDrilledEditLabel);
			cBoredDrilledDepth2Edit.setCaptionLabel(cBoredDrilledDepth2Label);
			cDrilledDrilledDiameter1Edit.setCaptionLabel(cDrilledDrilledDiameter1Label);
			cDrilledDrilled1AngleEdit.setCaptionLabel(cDrilledDrilled1AngleLabel);
			cDrilledDrilledDiameter2Edit.setCaptionLabel(cDrilledDrilledDiameter2Label);
			cDrilledDrilled2AngleEdit.setCaptionLabel(cDrilledDrilled2Label);
			cDrilledDrilledDepth2Edit.setCaptionLabel(cDrilledDrilledDepth2Label);
			counterBoredDiameter1Edit.setCaptionLabel(counterBoredDiameter1Label);
			counterBoredDiameter2Edit.setCaptionLabel(counterBoredDiameter2Label);
			counterBoredDepth2Edit.setCaptionLabel(counterBoredDepth2Label);
			counterDrilledDiameter2Edit.setCaptionLabel(counterDrilledDiameter2Label);
			counterDrilledAngleEdit.setCaptionLabel(counterDrilledAngleLabel);
			counterDrilledDiameter1Edit.setCaptionLabel(counterDrilledDiameter1Label);
			counterDrilledDepth2Edit.setCaptionLabel(counterDrilledDepth2Label);
			counterSunkAngleEdit.setCaptionLabel(counterSunkAngleLabel);
			counterSunkDiameter2Edit.setCaptionLabel(counterSunkDiameter2Label);
			counterSunkDiameter1Edit.setCaptionLabel(counterSunkDiameter1Label);
			cSunkDrilledDiameter2Edit.setCaptionLabel(cSunkDrilledDiameter2Label);
			cSunkDrilled2AngleEdit.setCaptionLabel(cSunkDrilled2AngleLabel);
			cSunkDrilled1AngleEdit.setCaptionLabel(cSunkDrilled1AngleLabel);
			cSunkDrilledDiameter1Edit.setCaptionLabel(cSunkDrilledDiameter1Label);
			simpleDiameterEdit.setCaptionLabel(simpleDiameterLabel);
			simpleDrilledDiameterEdit.setCaptionLabel(simpleDrilledDiameterLabel);
			simpleDrilledAngleEdit.setCaptionLabel(simpleDrilledAngleLabel);
			taperedMajorDiameterEdit.setCaptionLabel(taperedMajorDiameterLabel);
			taperedMinorDiameterEdit.setCaptionLabel(taperedDrilledMinorDiameterLabel);
			taperedDrilledAngleEdit.setCaptionLabel(taperedDrilledAngleLabel);
			taperedDrilledMajorDiameterEdit.setCaptionLabel(taperedDrilledMajorDiameterLabel);
			taperedDrilledMinorDiameterEdit.setCaptionLabel(taperedMinorDiameterLabel);
			threadTypeComboBox.setCaptionLabel(threadedTypeLabel);
			threadLengthComboBox.setCaptionLabel(threadLengthLabel);
			customThreadLengthDistanceEdit.setCaptionLabel(customThreadLengthLabel);
			// These three calls stay last so the thread and diameter-source controls read the
			// mediator's current thread, length and source.
			initSeriesComboBox();
			initDiameterSourceCombo();
			updateThreadsControls();
		}

		/// <summary>
		/// Refills the diameter-source combo with four fixed entries whose position and helper
		/// value are both 0 to 3. That lets setSelectedIndex use the mediator's stored source
		/// directly as a position: a stored source of 2 selects the third entry. insideChange is
		/// held true throughout, so onDiameterSourceComboChanged returns early instead of writing
		/// the value back.
		/// </summary>
		private void initDiameterSourceCombo()
		{
			insideChange = true;
			diameterSourceCombo.beginUpdate();
			diameterSourceCombo.removeAll();
			diameterSourceCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_MINOR"), 0, 0);
			diameterSourceCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PITCH"), 1, 1);
			diameterSourceCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_MAJOR"), 2, 2);
			diameterSourceCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_TAP_DRILL"), 3, 3);
			diameterSourceCombo.setSelectedIndex(mediator.getThreadDiameterSource());
			diameterSourceCombo.endUpdate();
			insideChange = false;
		}

		/// <summary>
		/// Rebuilds the series combo. Entry 0 is the localized none series with helper 0. After it
		/// come the pairs from seriesNames, each using the Integer in first as its helper value and
		/// the text of second as its label. The current thread's type picks the selected series,
		/// and that same id picks the thread and length lists loaded next. For example, a thread of
		/// type 3 selects helper 3 and loads series 3's threads and lengths.
		/// </summary>
		private void initSeriesComboBox()
		{
			insideChange = true;
			seriesComboBox.beginUpdate();
			seriesComboBox.removeAll();
			seriesComboBox.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_NONE"), 0, 0);

			java.util.Enumeration enumeration = HolePage.seriesNames.start();
			while (enumeration.hasMoreElements())
			{
				com.fenvovio.jgl.Pair currentSeriesName = (com.fenvovio.jgl.Pair)enumeration.nextElement();
				seriesComboBox.addHelperEntry(currentSeriesName.second.ToString(), ((java.lang.Integer)currentSeriesName.first).intValue(), ((java.lang.Integer)currentSeriesName.first).intValue());
			}

			com.renvonix.engineering.TappedThread currentTappedThread = mediator.getTappedThread();
			// With no thread on the mediator, the series falls back to 0, the none entry.
			int currentThreadType = (currentTappedThread != null) ? currentTappedThread.getThreadType() : 0;
			seriesComboBox.setSelectedHelper(new java.lang.Integer(currentThreadType));
			seriesComboBox.endUpdate();

			// insideChange stays true across both loads, so any guarded thread or length handler
			// reached while the combos are refilled returns at once.
			com.fenvovio.jgl.Sequence threads = mediator.getTappedThreadManager().getInternalThreadsBySeries(currentThreadType);
			loadThreadsIntoComboBox(threads);
			com.fenvovio.jgl.Sequence threadLengths =
				mediator.getTappedThreadManager().getThreadLengthsBySeries(currentThreadType);
			loadThreadLengthsIntoComboBox(threadLengths);
			insideChange = false;
		}

		/// <summary>
		/// Registers one connector per hole class with updatePageRouter, ten in all. Each is keyed
		/// by the class object of a hole type and built on this page.
		/// </summary>
		private void initUpdateRouter()
		{
			updatePageRouter.registerConnector(global::java.lang.Class.FromType(typeof(CounterBoredDrilledHole)), new CounterBoredDrilledHoleConnector(this));
			updatePageRouter.registerConnector(global::java.lang.Class.FromType(typeof(CounterDrilledDrilledHole)), new CounterDrilledDrilledHoleConnector(this));
			updatePageRouter.registerConnector(global::java.lang.Class.FromType(typeof(CounterBoredHole)), new CounterBoredHoleConnector(this));
			updatePageRouter.registerConnector(global::java.lang.Class.FromType(typeof(CounterDrilledHole)), new CounterDrilledHoleConnector(this));
			updatePageRouter.registerConnector(global::java.lang.Class.FromType(typeof(CounterSunkHole)), new CounterSunkHoleConnector(this));
			updatePageRouter.registerConnector(global::java.lang.Class.FromType(typeof(CounterSunkDrilledHole)), new CounterSunkDrilledHoleConnector(this));
			updatePageRouter.registerConnector(global::java.lang.Class.FromType(typeof(SimpleHole)), new SimpleHoleConnector(this));
			updatePageRouter.registerConnector(global::java.lang.Class.FromType(typeof(SimpleDrilledHole)), new SimpleDrilledHoleConnector(this));
			updatePageRouter.registerConnector(global::java.lang.Class.FromType(typeof(TaperedHole)), new TaperedHoleConnector(this));
			updatePageRouter.registerConnector(global::java.lang.Class.FromType(typeof(TaperedDrilledHole)), new TaperedDrilledHoleConnector(this));
		}

		/// <summary>
		/// This method places a list of threads into the thread's combo box.
		/// </summary>
		/// <param name="threads">A list of threads to be displayed</param>
		private void loadThreadsIntoComboBox(com.fenvovio.jgl.Sequence threads)
		{
			// The combo is cleared before the new series' threads are added, so threads from a
			// previous series do not remain.
			threadTypeComboBox.beginUpdate();
			threadTypeComboBox.removeAll();

			//If the mediator doesn't already have a thread type set, set it to none.
			//By using a helper object many references later on can be avoided.
			com.renvonix.engineering.TappedThread defaultThread = mediator.getTappedThread();
			if (defaultThread == null || defaultThread.getName() == null)
				defaultThread = noneTappedThread;

			// Each thread is added with its ToString text as the label, the thread itself as the
			// value, and defaultThread as the third argument.
			java.util.Enumeration enumeration = threads.start();
			while (enumeration.hasMoreElements())
			{
				com.renvonix.engineering.TappedThread currentThread = (com.renvonix.engineering.TappedThread)enumeration.nextElement();
				threadTypeComboBox.addHelperEntry(currentThread.ToString(), currentThread, defaultThread);
			}

			//If there is no set thread type, this page should set the default type of none.
			if (defaultThread == noneTappedThread)
			{
				// With no thread set, position 0 is selected and a copy of its thread becomes the
				// mediator's thread, so the hole takes the list's first thread rather than staying
				// at none.
				threadTypeComboBox.setSelectedIndex(0);
				if (threadTypeComboBox.getSelectedHelperObject() != null)
				{
					com.renvonix.engineering.TappedThread defaultTappedThreadObject = ((com.renvonix.engineering.TappedThread)threadTypeComboBox.getSelectedHelperObject()).copy();
					mediator.setTappedThread(defaultTappedThreadObject);
					// If the length combo has no selection, it falls back to position 0.
					if (threadLengthComboBox.getSelectedHelperObject() == null)
						threadLengthComboBox.setSelectedIndex(0);

					// A stored length within 0.000001 of zero counts as unset and is replaced by
					// the selected length. For example, a stored 0 with a selected 12.5 becomes
					// 12.5, while a stored 8 is kept.
					if (java.lang.Math.abs(mediator.getThreadLength()) < 0.000001)
						mediator.setThreadLength(((java.lang.Double)threadLengthComboBox.getSelectedHelperObject()).doubleValue());
				}
			}

			threadTypeComboBox.endUpdate();

			//Loop through the threads in the list to find and select the matching thread.
			com.renvonix.utils.ComboBoxHelper currentThreadItem = (com.renvonix.utils.ComboBoxHelper)threadTypeComboBox.getSelectedItem();

			// If no entry is selected yet, positions 1 onward are searched for the first thread
			// whose pitch and major diameter both exactly equal defaultThread's, and that entry is
			// selected. Position 0 is never checked by this loop. With no match, the combo stays
			// unselected.
			if (currentThreadItem == null)
			{
				for (int i = 1; i <= threadTypeComboBox.getItemCount() - 1; i++)
				{
					com.renvonix.utils.ComboBoxHelper comboBoxHelper = (com.renvonix.utils.ComboBoxHelper)threadTypeComboBox.getItem(i);
					com.renvonix.engineering.TappedThread currentTappedThread = (com.renvonix.engineering.TappedThread)comboBoxHelper.getValue();

					if (currentTappedThread.getPitch() == defaultThread.getPitch()
						&& currentTappedThread.getMajorDiameter() == defaultThread.getMajorDiameter())
					{
						threadTypeComboBox.setSelectedIndex(i);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Fills the length combo with the ComboBoxHelper items from lengths, then tries to select
		/// the helper equal to the mediator's stored length.
		/// </summary>
		private void loadThreadLengthsIntoComboBox(com.fenvovio.jgl.Sequence lengths)
		{
			threadLengthComboBox.beginUpdate();
			threadLengthComboBox.removeAll();

			java.util.Enumeration enumeration = lengths.start();
			while (enumeration.hasMoreElements())
			{
				com.renvonix.utils.ComboBoxHelper threadLengthHelper = (com.renvonix.utils.ComboBoxHelper)enumeration.nextElement();
				threadLengthComboBox.addItem(threadLengthHelper);
			}

			// An unmatched positive length selects position 1, the entry this code pairs with the
			// custom edit. That edit and its label are enabled, and the edit shows the length: a
			// stored 7.5 missing from the list selects position 1 and puts 7.5 in the edit. An
			// unmatched zero or negative length leaves the selection as setSelectedHelper left it.
			if (threadLengthComboBox.setSelectedHelper(new java.lang.Double(mediator.getThreadLength())) == -1
				&& mediator.getThreadLength() > 0)
			{
				threadLengthComboBox.setSelectedIndex(1);
				customThreadLengthDistanceEdit.setValue(mediator.getThreadLength());
				customThreadLengthDistanceEdit.setEnabled(true);
				customThreadLengthLabel.setEnabled(true);
			}

			threadLengthComboBox.endUpdate();
		}

		/// <summary>
		/// Returns at once during changes made by the code. Otherwise it stores the selected
		/// source's Integer helper, forces an update and refreshes the thread controls. A null
		/// helper changes nothing.
		/// </summary>
		private void onDiameterSourceComboChanged(Object source, Event @event)
		{
			if (insideChange)
				return;
			// insideChange is held through updateThreadsControls, so guarded handlers reached from
			// that refresh do not write back.
			insideChange = true;
			java.lang.Integer theIndicatedType = (java.lang.Integer)diameterSourceCombo.getSelectedHelperObject();
			if (theIndicatedType != null)
			{
				mediator.setThreadDiameterSource(theIndicatedType.intValue());
				mediator.forceUpdate();
				updateThreadsControls();
			}
			insideChange = false;
		}

		/// <summary>
		/// The angle handlers write the editor's angle with no range check and always force an
		/// update.
		/// </summary>
		private void onTextChangeForCBoredDrilledAngle(Object sender, Event @event)
		{
			mediator.getCounterBoredDrilledHole().setAngle(cBoredDrilledEdit.getAngle());
			mediator.forceUpdate();
		}

		/// <summary>
		/// Only a positive value replaces the hole's diameter, so zero or a negative value keeps
		/// the previous diameter. The update is skipped while insideChange is set, unlike the
		/// second-diameter handlers, which always force it.
		/// </summary>
		private void onTextChangeForCBoredDrilledDiameter1(Object sender, Event @event)
		{
			double diameter = cBoredDrilledDiameter1Edit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getCounterBoredDrilledHole().setDiameter(diameter);
			if (!insideChange)
				mediator.forceUpdate();
		}

		/// <summary>
		/// Follows the same positive-only rule as the first diameter, but forceUpdate runs even
		/// while insideChange is set.
		/// </summary>
		private void onTextChangeForCBoredDrilledDiameter2(Object sender, Event @event)
		{
			double diameter = cBoredDrilledDiameter2Edit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getCounterBoredDrilledHole().setCBoreDiameter(diameter);
			mediator.forceUpdate();
		}

		private void onTextChangeForCDrilledDrilledAngle1(Object sender, Event @event)
		{
			mediator.getCounterDrilledDrilledHole().setDrillAngle(cDrilledDrilled1AngleEdit.getAngle());
			mediator.forceUpdate();
		}

		private void onTextChangeForCDrilledDrilledAngle2(Object sender, Event @event)
		{
            mediator.getCounterDrilledDrilledHole().setCounterDrillAngle(cDrilledDrilled2AngleEdit.getAngle());
			mediator.forceUpdate();
		}


		/// <summary>
		/// Applies the positive-only rule for the counter-drilled-drilled hole's diameter, with the
		/// update skipped under insideChange.
		/// </summary>
		private void onTextChangeForCDrilledDrilledDiameter1(Object sender, Event @event)
		{
			double diameter = cDrilledDrilledDiameter1Edit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getCounterDrilledDrilledHole().setDiameter(diameter);
			if (!insideChange)
				mediator.forceUpdate();
		}

		/// <summary>
		/// A positive value sets the counter-drill diameter; the update always runs.
		/// </summary>
		private void onTextChangeForCDrilledDrilledDiameter2(Object sender, Event @event)
		{
			double diameter = cDrilledDrilledDiameter2Edit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getCounterDrilledDrilledHole().setCounterDrillDiameter(diameter);
			mediator.forceUpdate();
		}

		/// <summary>
		/// Maps the combo position to a condition type. Position 0 gives type 0: depth edit on,
		/// selection and offset off. Position 1 gives type 2: depth off, selection and offset on.
		/// Position 2 gives type 3: everything off. Type 1 is never produced. Positions above 2
		/// give types above 3, which leave the controls unchanged but are still passed on.
		/// </summary>
		private void onTextChangeFordepthConditionCombo(Object sender, Event @event)
		{
			// insideChange is held true while controls are toggled, so guarded handlers reached
			// meanwhile return without writing.
			insideChange = true;
			int selIndex = depthConditionCombo.getSelectedIndex();
			selIndex = selIndex != 0 ? selIndex + 1 : 0;
			switch (selIndex)
			{
				case 0:
					depthEdit.setEnabled(true);
					depthLabel.setEnabled(true);
					enableSelection(false);
					enableOffsetValue(false);
					break;
				case 2:
					depthEdit.setEnabled(false);
					depthLabel.setEnabled(false);
					enableSelection(true);
					enableOffsetValue(true);
					break;
				case 3:
					depthEdit.setEnabled(false);
					depthLabel.setEnabled(false);
					enableSelection(false);
					enableOffsetValue(false);
					break;
			}
			// The mapped type, not the raw combo position, goes to the boundary condition
			// mediator.
			mediator.getBoundaryConditionMediator().setConditionType(selIndex);
			insideChange = false;
		}

		/// <summary>
		/// A positive value sets the counterbored hole's diameter; the update is skipped under
		/// insideChange.
		/// </summary>
		private void onTextChangeForCounterBoredDiameter1(Object sender, Event @event)
		{
			double diameter = counterBoredDiameter1Edit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getCounterBoredHole().setDiameter(diameter);
			if (!insideChange)
				mediator.forceUpdate();
		}

		/// <summary>
		/// A positive value sets the counterbore diameter; the update always runs.
		/// </summary>
		private void onTextChangeForCounterBoredDiameter2(Object sender, Event @event)
		{
			double diameter = counterBoredDiameter2Edit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getCounterBoredHole().setCBoreDiameter(diameter);
			mediator.forceUpdate();
		}

		private void onTextChangeForCounterDrilledAngle(Object sender, Event @event)
		{
            mediator.getCounterDrilledHole().setCounterDrillAngle(counterDrilledAngleEdit.getAngle());
			mediator.forceUpdate();
		}

		/// <summary>
		/// A positive value sets the counter-drilled hole's diameter; the update is skipped under
		/// insideChange.
		/// </summary>
		private void onTextChangeForCounterDrilledDiameter1(Object sender, Event @event)
		{
			double diameter = counterDrilledDiameter1Edit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getCounterDrilledHole().setDiameter(diameter);
			if (!insideChange)
				mediator.forceUpdate();
		}

		private void onTextChangeForCounterDrilledDiameter2(Object sender, Event @event)
		{
			double diameter = counterDrilledDiameter2Edit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getCounterDrilledHole().setCounterDrillDiameter(diameter);
			mediator.forceUpdate();
		}

		private void onTextChangeForCounterSunkAngle(Object sender, Event @event)
		{
            mediator.getCounterSunkHole().setCounterSinkAngle(counterSunkAngleEdit.getAngle());
			mediator.forceUpdate();
		}

		/// <summary>
		/// A positive value sets the countersunk hole's diameter; the update is skipped under
		/// insideChange.
		/// </summary>
		private void onTextChangeForCounterSunkDiameter1(Object sender, Event @event)
		{
			double diameter = counterSunkDiameter1Edit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getCounterSunkHole().setDiameter(diameter);
			if (!insideChange)
				mediator.forceUpdate();
		}

		/// <summary>
		/// A positive value sets the countersink diameter; the update always runs.
		/// </summary>
		private void onTextChangeForCounterSunkDiameter2(Object sender, Event @event)
		{
			double diameter = counterSunkDiameter2Edit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getCounterSunkHole().setCounterSinkDiameter(diameter);
			mediator.forceUpdate();
		}

		private void onTextChangeForCSunkDrilledAngle1(Object sender, Event @event)
		{
			mediator.getCounterSunkDrilledHole().setAngle(cSunkDrilled1AngleEdit.getAngle());
			mediator.forceUpdate();
		}

		private void onTextChangeForCSunkDrilledAngle2(Object sender, Event @event)
		{
            mediator.getCounterSunkDrilledHole().setCounterSinkAngle(cSunkDrilled2AngleEdit.getAngle());
			mediator.forceUpdate();
		}

		/// <summary>
		/// A positive value sets the countersunk-drilled hole's diameter; the update is skipped
		/// under insideChange.
		/// </summary>
		private void onTextChangeForCSunkDrilledDiameter1(Object sender, Event @event)
		{
			double diameter = cSunkDrilledDiameter1Edit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getCounterSunkDrilledHole().setDiameter(diameter);
			if (!insideChange)
				mediator.forceUpdate();
		}

		/// <summary>
		/// A positive value sets the countersink diameter of the countersunk-drilled hole; the
		/// update always runs.
		/// </summary>
		private void onTextChangeForCSunkDrilledDiameter2(Object sender, Event @event)
		{
			double diameter = cSunkDrilledDiameter2Edit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getCounterSunkDrilledHole().setCounterSinkDiameter(diameter);
			mediator.forceUpdate();
		}

		/// <summary>
		/// Reads the value from sender rather than a named field, so it serves whichever
		/// DistanceEdit raises it. It writes the offset without calling forceUpdate.
		/// </summary>
		private void onTextChangeForOffset(Object sender, Event @event)
		{
			mediator.getBoundaryConditionMediator().setTopologyOffset(((com.renvonix.engineering.ui.DistanceEdit)sender).getDoubleValue());
		}

		/// <summary>
		/// A positive value sets the simple hole's diameter; the update is skipped under
		/// insideChange.
		/// </summary>
		private void onTextChangeForSimpleDiameter(Object sender, Event @event)
		{
			double diameter = simpleDiameterEdit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getSimpleHole().setDiameter(diameter);

			if (!insideChange)
				mediator.forceUpdate();
		}

		private void onTextChangeForSimpleDrilledAngle(Object sender, Event @event)
		{
			mediator.getSimpleDrilledHole().setAngle(simpleDrilledAngleEdit.getAngle());
			mediator.forceUpdate();
		}

		/// <summary>
		/// A positive value sets the simple drilled hole's diameter; the update is skipped under
		/// insideChange.
		/// </summary>
		private void onTextChangeForSimpleDrilledDiameter(Object sender, Event @event)
		{
			double diameter = simpleDrilledDiameterEdit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getSimpleDrilledHole().setDiameter(diameter);
			if (!insideChange)
				mediator.forceUpdate();
		}

		/// <summary>
		/// The major diameter follows the positive-only rule, and its update is skipped under
		/// insideChange.
		/// </summary>
		private void onTextChangeForTaperedMajorDiameter(Object sender, Event @event)
		{
			double diameter = taperedMajorDiameterEdit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getTaperedHole().setMajorDiameter(diameter);
			if (!insideChange)
				mediator.forceUpdate();
		}

		/// <summary>
		/// The minor diameter is written through setDiameter. Its update runs even under
		/// insideChange.
		/// </summary>
		private void onTextChangeForTaperedMinorDiameter(Object sender, Event @event)
		{
			double diameter = taperedMinorDiameterEdit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getTaperedHole().setDiameter(diameter);
			mediator.forceUpdate();
		}

		private void onTextChangeForTaperedDrilledAngle(Object sender, Event @event)
		{
			mediator.getTaperedDrilledHole().setDrillAngle(taperedDrilledAngleEdit.getAngle());
			mediator.forceUpdate();
		}

		/// <summary>
		/// The tapered drilled hole's major diameter is positive-only, and its update is skipped
		/// under insideChange.
		/// </summary>
		private void onTextChangeForTaperedDrilledMajorDiameter(Object sender, Event @event)
		{
			double diameter = taperedDrilledMajorDiameterEdit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getTaperedDrilledHole().setMajorDiameter(diameter);
			if (!insideChange)
				mediator.forceUpdate();
		}

		/// <summary>
		/// The tapered drilled hole's minor diameter goes through setDiameter when positive. The
		/// update always runs.
		/// </summary>
		private void onTextChangeForTaperedDrilledMinorDiameter(Object sender, Event @event)
		{
			double diameter = taperedDrilledMinorDiameterEdit.getDoubleValue();
			if (diameter > 0.0)
                mediator.getTaperedDrilledHole().setDiameter(diameter);
			mediator.forceUpdate();
		}

		/// <summary>
		/// The depth handlers cast source to DistanceEdit and write its value with no positivity
		/// check, so a zero or negative depth reaches the hole.
		/// </summary>
		private void onTextChangeForCBoredDrilledDepth2(Object source, Event e)
		{
            mediator.getCounterBoredDrilledHole().setCBoreDepth(((com.renvonix.engineering.ui.DistanceEdit)source).getDoubleValue());
			mediator.forceUpdate();
		}

		private void onTextChangeForCBoredDepth2(Object source, Event e)
		{
            mediator.getCounterBoredHole().setCBoreDepth(((com.renvonix.engineering.ui.DistanceEdit)source).getDoubleValue());
			mediator.forceUpdate();
		}

		private void onTextChangeForCDrilledDrilledDepth2(Object source, Event e)
		{
            mediator.getCounterDrilledDrilledHole().setCounterDrillDepth(((com.renvonix.engineering.ui.DistanceEdit)source).getDoubleValue());
			mediator.forceUpdate();
		}

		private void onTextChangeForCDrilledDepth2(Object source, Event e)
		{
            mediator.getCounterDrilledHole().setCounterDrillDepth(((com.renvonix.engineering.ui.DistanceEdit)source).getDoubleValue());
			mediator.forceUpdate();
		}

		/// <summary>
		/// A series lists its threads and thread lengths; the hole takes the series' first thread
		/// (the none thread for the none series), as a thread picked in its combo is taken.
		/// </summary>
		private void onSeriesComboIndexChanged(Object source, Event e)
		{
			// Returns at once during changes made by the code, so the reloads below cannot
			// re-enter this handler.
			if (insideChange)
				return;
			insideChange = true;
			java.lang.Integer series = (java.lang.Integer)seriesComboBox.getSelectedHelperObject();
			// A null helper maps to series 0. The result is kept in the threadSeries field.
			threadSeries = (series != null) ? series.intValue() : 0;
			// Resetting the thread to noneTappedThread makes loadThreadsIntoComboBox take its none
			// path, which copies the new series' first thread into the mediator. The lengths load
			// first, so that path finds a filled length combo to read from.
			mediator.setTappedThread(noneTappedThread);
			loadThreadLengthsIntoComboBox(mediator.getTappedThreadManager().getThreadLengthsBySeries(threadSeries));
			loadThreadsIntoComboBox(mediator.getTappedThreadManager().getInternalThreadsBySeries(threadSeries));
			mediator.forceUpdate();
			updateThreadsControls();
			insideChange = false;
		}

		/// <summary>
		/// The chosen length (the hole's depth, a listed length, or custom, whose length the custom
		/// edit then takes) goes to the hole's thread.
		/// </summary>
		private void onThreadLenghthComboBoxIndexChanged(Object source, Event e)
		{
			if (insideChange)
				return;
			insideChange = true;
			// A null helper leaves the stored length unchanged; the update and control refresh
			// still run.
			java.lang.Double length = (java.lang.Double)threadLengthComboBox.getSelectedHelperObject();
			if (length != null)
				mediator.setThreadLength(length.doubleValue());
			mediator.forceUpdate();
			// The thread controls are refreshed after the length is stored; the custom edit's
			// state depends on which entry is now chosen.
			updateThreadsControls();
			insideChange = false;
		}

		/// <summary>
		/// Writes the custom edit's value with no range check, so zero or a negative value is
		/// stored. Unlike the combo handler, it does not call updateThreadsControls.
		/// </summary>
		private void onCustomThreadLengthDistanceEditValueChanged(Object source, Event e)
		{
			if (insideChange)
				return;
			insideChange = true;
			mediator.setThreadLength(customThreadLengthDistanceEdit.getDoubleValue());
			mediator.forceUpdate();
			insideChange = false;
		}

		private void onThreadTypeComboBoxSelectedIndexChanged(Object source, Event e)
		{
			if (insideChange)
				return;
			insideChange = true;
			// The mediator receives the copy() result rather than the listed thread itself. With
			// nothing selected, it receives noneTappedThread.
			com.renvonix.engineering.TappedThread selectedThread = (com.renvonix.engineering.TappedThread)threadTypeComboBox.getSelectedHelperObject();
			com.renvonix.engineering.TappedThread tappedThread = (selectedThread != null) ? selectedThread.copy() : null;
			if (tappedThread == null)
				tappedThread = noneTappedThread;

			mediator.setTappedThread(tappedThread);
			// Uses the same length fallback as loadThreadsIntoComboBox. An unselected length combo
			// moves to position 0, and a stored length under 0.000001 takes the selected length: a
			// stored 0 with 6.0 selected becomes 6.0.
			if (threadLengthComboBox.getSelectedHelperObject() == null)
				threadLengthComboBox.setSelectedIndex(0);

			if (java.lang.Math.abs(mediator.getThreadLength()) < 0.000001)
				mediator.setThreadLength(((java.lang.Double)threadLengthComboBox.getSelectedHelperObject()).doubleValue());

			mediator.forceUpdate();

			// The thread controls are refreshed after the update, while insideChange still blocks
			// re-entry from the combos they touch.
			updateThreadsControls();

			insideChange = false;
		}
	}
}
