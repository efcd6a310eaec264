using System;
using System.Runtime.CompilerServices;
using com.renvonix.executive.locale;

using com.ms.vjsharp.lang;
namespace com.renvonix.utils
{

	/// <summary> The singleton/global busy body provides a means for performing
	/// any operations that update the status of the application
	/// busy/progress bar.
	/// <p>
	/// 
	/// </summary>
public abstract class BusyBody:IBusyBody
{
	/// <summary> All non-package level access methods are delegated to the current
	/// registered busy body. Typically there should be one busy body per
	/// Application, and while packages are convenient structures, an
	/// application should not require thread-level granularity
	/// of their busy bodies. To match the possibility that somewhere in the
	/// application two busy-bodies are required (connection verification, and
	/// file writing) we employ a stack to make up a "stack of busy bodies."
	/// Every time a start method is called after a start method has been called
	/// but no closing methods are called, the number of busy bodies increases
	/// by one. Specific lower-level busy bodies are not available for general
	/// use, but can be accessed through higher-level methods. The convention is
	/// to leave the busy body at its highest level before removing it.
	/// 
	/// IOW:
	/// 
	/// BusyBody.start( x );
	/// 
	/// start a second busy body
	/// BusyBody.start( 3 );
	/// BusyBody.consume( 2 );
	/// BusyBody.consume( 1 );
	/// BusyBody.consume( 1 );
	/// BusyBody.stop(); // stop busy body 2
	/// 
	/// BusyBody.consume( 4 );
	/// 
	/// BusyBody.stop(); // stop busy body 1
	/// 
	/// </summary>
	/// <see cref="IBusyBody">#getSingleton()</see>
	/// <see cref="IBusyBody">#terminateInternal()</see>
	/// 
	private static IBusyBody singleton;
	
	/// <summary> Provides hierarchical disabling of busy body by tracking
	/// calls to enabling and disabling (only disables and enables when the depth
	/// is 0). This value (the depth) has a min of 0.
	/// </summary>
	
	private static int disabledCounter = 0;
	
	private static bool enabled = true;
	
	private com.fenvovio.jgl.SList workStack;
	
	private bool canceled;
	
	private bool allowCancel;
	
	private bool NO_ERRORS;
	
	/// <summary>
	/// One level on the work stack. Its percentBlock is the share of the overall 0-100 that the
	/// level accounts for.
	/// </summary>
	private abstract class Work
	{
		public abstract void  consume(long units);
		public abstract bool isDone();
		public abstract float getSubPercentage();
		public abstract float getPercentConsumed();
		public abstract void  reset();
		public Work(BusyBody container):base()
		{
		}
	}
	
	/// <summary> Provides a progress mechanism where the status is auto-incremented
	/// as more units are consumed. Units are evenly divided, so, after 100 units
	/// are consumed, for instance, the progress will be at 100%.
	/// <p>
	/// 
	/// Each consume call represents one unit.
	/// 
	/// </summary>
	
	private class EqualWork:Work
	{
		private long maxUnits;
		private long consumedUnits;
		private float percentBlock;
		
		public EqualWork(BusyBody container, long maxUnits, float percentBlock):base(container)
		{
			// maxUnits is floored at 1 so that start(0) cannot divide by zero. A level started
			// with 0 or 1 is done after one consume.
			this.maxUnits = System.Math.Max(maxUnits, 1);
			this.percentBlock = percentBlock;
		}
		
		override public void  consume(long units)
		{
			consumedUnits += units;
		}
		
		override public void  reset()
		{
			consumedUnits = 0;
		}
		
		override public float getSubPercentage()
		{
			// This is the share of one unit, and it becomes the block of any nested level. For
			// example, start(4) under an empty stack gives 25; a nested start(5) then moves 5 per
			// unit.
			return percentBlock / maxUnits;
		}
		
		override public float getPercentConsumed()
		{
			// This can exceed percentBlock when more units are consumed than were started.
			return consumedUnits / (float) maxUnits * percentBlock;
		}
		
		override public bool isDone()
		{
			return (consumedUnits >= maxUnits);
		}
	}

	/// <summary> Provides a progress mechanism where the status is auto-incremented
	/// as more units are consumed. Units are not evenly divided. Instead the 
	/// array of units that is given to the constructor provides the percentages
	/// 
	/// Example: The unitIncrements are: { 30, 30, 40 }. This means that the first
	/// two units that are consumed will take the negotiated percent block, and unit "1" 
	/// being to reach 30% and unit "2" to reach 60%.  When Unit 3 gets consumed at 70% it
	/// will jump to 100%.
	/// </summary>
	private class UnequalWork:Work
	{
		private int maxUnits;
		private int[] unitIncrements;
		private int consumedUnits;
		private float percentBlock;
		
		public UnequalWork(BusyBody container, int[] unitIncrements, float percentBlock):base(container)
		{
			maxUnits = System.Math.Max(unitIncrements.Length, 1);
			this.percentBlock = percentBlock;
			
			int percentDone = 0;
			for (int ii = 0; ii < unitIncrements.Length; ii++)
			{
				percentDone += unitIncrements[ii];
			}
			if (percentDone == 100)
			{
				this.unitIncrements = unitIncrements;
			}
			else
			{
				// The increments must add up to exactly 100, otherwise the level is refused. An
				// empty array sums to 0 and is refused too.
				throw new java.lang.Exception("Progress Increments do not total 100.");
			}
		}
		
		override public void  consume(long units)
		{
			consumedUnits = (int) (consumedUnits + units);
		}
		
		override public void  reset()
		{
			consumedUnits = 0;
		}
		
		override public float getSubPercentage()
		{
			// A nested level gets this unit's weight as a fraction of this level's block. The
			// block is floored at 1e-6 so a nested level never gets a zero block.
			float result = unitIncrements[System.Math.Min(consumedUnits, unitIncrements.Length - 1)] / 100f * (percentBlock < 1E-06?0.000001f:percentBlock); // have a min tolerance  
			return result;
		}
		
		override public float getPercentConsumed()
		{
			int percentDone = 0;
			
			// Consumption beyond the array length is capped, so the sum stops at 100 percent of
			// the block.
			int numberOfUnitsConsumed = System.Math.Min(unitIncrements.Length, consumedUnits);
			for (int ii = 0; ii < numberOfUnitsConsumed; ii++)
			{
				percentDone += unitIncrements[ii];
			}
			float completeRatio = percentDone / 100f;
			
			float result = completeRatio * percentBlock;
			
			return result;
		}
		
		override public bool isDone()
		{
			return (consumedUnits >= maxUnits);
		}
	}
	
	/// <summary> Estimates the remaining time from the work done so far and shows it
	/// as the secondary text.
	/// </summary>
	
	public static void  calculateTimeLeft(long workDone, long totalWork, long elapsedTime, System.String postfixText)
	{
		// Nothing is shown with no registered busy body, while disabled, or before any work is
		// done, which also avoids dividing by zero.
		if (singleton != null && enabled && workDone > 0)
		{
			
			// The elapsed time is scaled linearly. For example, 25 of 100 done in 30000 ms gives
			// 120000 ms in total, 90000 ms left, and the text shows 1 min 31 s.
			long msTotalEstimated = elapsedTime * totalWork / workDone;
			long msTimeLeft = msTotalEstimated - elapsedTime;
			
			// The added second keeps the estimate from ever showing zero seconds.
			long sLeft = msTimeLeft / 1000 + 1;
			long hLeft = sLeft / 3600;
			sLeft %= 3600;
			long mLeft = sLeft / 60;
			sLeft %= 60;
			
			System.String sLeftPrint = "";
			if (hLeft > 0)
			{
				singleton.setSecondaryTextInternal(LString.getLocalizedString("CORE_EST_TIME_REMAINING_HMS", new System.Object[]{new java.lang.Long(hLeft), new java.lang.Long(mLeft), new java.lang.Long(sLeft), postfixText}));
			}
			else if (mLeft > 0)
			{
				singleton.setSecondaryTextInternal(LString.getLocalizedString("CORE_EST_TIME_REMAINING_MS", new java.lang.Long(mLeft), new java.lang.Long(sLeft), postfixText));
			}
			else if (sLeft > 1)
			{
				singleton.setSecondaryTextInternal(LString.getLocalizedString("CORE_EST_TIME_REMAINING_S", new java.lang.Long(sLeft), postfixText));
			}
			else
			{
				// This branch covers a remaining time that rounds to one second or less.
				singleton.setSecondaryTextInternal(LString.getLocalizedString("CORE_EST_TIME_REMAINING_1_S", postfixText));
			}
		}
	}
	
	/// <summary> Basic consumption and status update (100/MaxUnits => status increments).</summary>
	/// <see cref="#start(int)">
	/// </see>
	/// <see cref="">#stop()</see>
	public static void  consume()
	{
		if (singleton != null && enabled)
			singleton.consumeInternal(1);
	}
	
	/// <summary> Consumption and status update proportional to the max units designated
	/// when the start() method was called:<br>
	/// <br>
	/// For Instance: if BusyBody.start( 100 ) then BusyBody.consume( 1 ) would
	/// increase the progress by 1%.</summary>
	/// <param name="units">the number of units to consume.
	/// 
	/// </param>
	/// <see cref="#start(int)">
	/// </see>
	public static void  consume(int units)
	{
		if (singleton != null && enabled)
			singleton.consumeInternal(units);
	}
	
	/// <summary> Consumption and status update proportional to the max units designated
	/// when the start() method was called:<br>
	/// <br>
	/// For Instance: if BusyBody.start( 100 ) then BusyBody.consume( 1 ) would
	/// increase the progress by 1%.</summary>
	/// <param name="units">the number of units to consume.
	/// 
	/// </param>
	/// <see cref="#start(long)">
	/// </see>
	public static void  consume(long units)
	{
		if (singleton != null && enabled)
			singleton.consumeInternal(units);
	}
	
	/// <summary> Disables the createList of IBusyBodies. This method works on a level based scheme.
	/// That is, each call to disable must be matched with an enable or the createList
	/// will remain disabled.
	/// 
	/// </summary>
	public static void  disable()
	{
		// Every disable raises the depth. Static calls are ignored until as many enables have been
		// made.
		disabledCounter++;
		enabled = false;
	}
	
	/// <summary> Enables the createList of IBusyBodies. This method works on a level based scheme.
	/// That is, each call to disable must be matched with an enable or the createList
	/// will remain disabled.
	/// 
	/// </summary>
	public static void  enable()
	{
		// The depth is floored at 0, so extra enables do not pile up as credit against later
		// disables.
		if (--disabledCounter <= 0)
		{
			disabledCounter = 0;
			enabled = true;
		}
	}
	
	/// <summary> Gets the percent consumed of the starting units:<br>
	/// <br>
	/// For Instance: if BusyBody.start( 100 ) then BusyBody.consume( 1 ) and then
	/// BusyBody.getPercentConsumed() would return 1.  Start( 300 ) and consume 15 would
	/// also return 1.<p></summary>
	/// <returns>the percent consumed according to the "max"/"consumed" ratios of the started
	/// IBusyBodies
	/// 
	/// </returns>
	/// <see cref="#start(int)">
	/// </see>
	public static int getPercentConsumed()
	{
		// With no busy body registered, the work counts as complete.
		return singleton == null?100:singleton.getPercentConsumedInternal();
	}
	
	/// <summary> Static access method for retrieving the current registered busy body.
	/// Should only be used at a top level (to allow cancel dialogs to be displayed, for instance).
	/// Defaults to <code>null</code> if none.<p>
	/// 
	/// </summary>
	
	public static IBusyBody getSingleton()
	{
		return singleton;
	}
	
	/// <summary> Static access method for checking state of singleton
	/// 
	/// </summary>
	
	public static bool isInitialized()
	{
		System.Boolean success = singleton != null?true:false;
		return success;
	}
	
	/// <summary> Progress is reset to zero percent (stack height is unaffected):<br>
	/// <br>
	/// 
	/// </summary>
	/// <see cref="#start()">
	/// </see>
	public static void  reset()
	{
		if (singleton != null && enabled)
			singleton.resetInternal();
	}
	
	/// <summary> Sets the progress text. IOW: this is the displayed information on
	/// which the consume, start and stop calls will be applied.
	/// 
	/// </summary>
	/// <param name="text">the new progress text</param>
	/// <see cref="#start(int)">
	/// </see>
	/// <see cref="">#stop()</see>
	/// <see cref="">#consumeProgress(int)</see>
	public static void  setProgressText(System.String text)
	{
		if (singleton != null && enabled)
			singleton.setProgressTextInternal(text);
	}
	
	/// <summary> Sets the non-progress text. IOW: this is the displayed information which the
	/// BusyBody does <b>not</b> update unless the method is called.
	/// 
	/// </summary>
	/// <param name="text">the new secondary text
	/// </param>
	public static void  setSecondaryText(System.String text)
	{
		if (singleton != null && enabled)
			singleton.setSecondaryTextInternal(text);
	}
	
	/// <summary> Static access method for setting the current registered busy body.
	/// Should only be used at a top level (to allow cancel dialogs to be displayed, for instance).
	/// Defaults to <code>null</code> if none.
	/// 
	/// </summary>
	/// <param name="busyBody">The new singleton busy body.</param>
	/// <deprecated> This method should no longer be used. The application
	/// should appropriately construct any custom busy body classes in their respective
	/// default constructors as is done in ValreVo with its WindowBusyBody.
	/// </deprecated>
	public static void  setSingleton(IBusyBody busyBody)
	{
		if (singleton != null)
		{
			// The previous busy body is terminated before it is replaced, so its display is
			// cleared.
			singleton.terminateInternal();
		}
		singleton = busyBody;
	}
	
	/// <summary> Determines whether or not the user may elect to cancel the current process.
	/// If cancel is allowed and the user has checked it, a
	/// UserCanceledOperationException is tossed on the
	/// next consume statement.
	/// 
	/// </summary>
	/// <param name="allowCancel">true iff cancel must be allowed.</param>
	
	public static void  setAllowCancel(bool allowCancel)
	{
		if (singleton != null && enabled)
			singleton.setAllowCancelInternal(allowCancel);
	}
	
	/// <summary> Calling this method clears the busy body layers, and calls terminate
	/// as though the process had completed normally.</summary>
	
	public static void  setCanceled()
	{
		if (singleton != null && enabled)
			singleton.setCanceledInternal();
	}
	
	/// <summary> Returns whether or not the user has requested that process status checks should
	/// stop. The caller should check to see if the process should be gracefully halted.
	/// 
	/// This method should not be confused with getAllowCancel() which merely determines if
	/// cancel is allowed (so that the "Cancel" button should be enabled on the UI)
	/// 
	/// </summary>
	
	public static bool getCanceled()
	{
		// While disabled, this reports not canceled even if a cancel is pending.
		return (singleton != null && enabled)?singleton.getCanceledInternal():false;
	}
	
	/// <summary> Starts a level of process feedback (typically equivalent to a method).
	/// This can be thought of as starting a new busy-body (a mini busy body) which manages
	/// progress only for its block of code. When completed the <code>BusyBody.stopInternal()</code>
	/// method must be called to clean up after the mini busy body (garbage collection will not work as
	/// many of the members of the class will not be eligible for garbage collection). These methods
	/// <strong>MUST</strong> be called in a <code>finally</code> block.<p>
	/// 
	/// Upon starting, the progress bar is reset (0%).  Consuming allows the progress bar to progress up
	/// to the next percentage point respective to the maxUnits.  If the overall progress is determined to be
	/// 20% complete when 5 units have been consumed, a total of 20 units are expected.  When the
	/// total number of units have been consumed the progress will be at 100% for this particular
	/// level.<p>
	/// 
	/// <CODE>
	/// 
	/// BusyBody.start( totalNumOfFiles );
	/// 
	/// for ( int i = 0; i &lt; totalNumOfFiles; i++ )
	/// {
	/// 
	/// BusyBody.setSecondaryText( fileArray[i].name );
	/// fileArray[i].process();
	/// 
	/// if ( i % iteration == 1)
	/// BusyBody.consume();
	/// }
	/// 
	/// finally
	/// {
	/// BusyBody.stop();
	/// }
	/// 
	/// </CODE><p>
	/// 
	/// </summary>
	
	public static void  start(int maxUnits)
	{
		if (singleton != null && enabled)
			singleton.startInternal(maxUnits);
	}
	
	/// <summary> Starts a level of process feedback (typically equivalent to a method).
	/// This can be thought of as starting a new busy-body (a mini busy body) which manages
	/// progress only for its block of code. When completed the <code>BusyBody.stopInternal()</code>
	/// method must be called to clean up after the mini busy body (garbage collection will not work as
	/// many of the members of the class will not be eligible for garbage collection). These methods
	/// <strong>MUST</strong> be called in a <code>finally</code> block.<p>
	/// 
	/// Upon starting, the progress bar is reset (0%).  Consuming allows the progress bar to progress up
	/// to the next percentage point respective to the maxUnits.  If the overall progress is determined to be
	/// 20% complete when 5 units have been consumed, a total of 20 units are expected.  When the
	/// total number of units have been consumed the progress will be at 100% for this particular
	/// level.<p>
	/// 
	/// <CODE>
	/// 
	/// BusyBody.start( totalNumOfFiles );
	/// 
	/// for ( int i = 0; i &lt; totalNumOfFiles; i++ )
	/// {
	/// 
	/// BusyBody.setSecondaryText( fileArray[i].name );
	/// fileArray[i].process();
	/// 
	/// if ( i % iteration == 1)
	/// BusyBody.consume();
	/// }
	/// 
	/// finally
	/// {
	/// BusyBody.stop();
	/// }
	/// 
	/// </CODE><p>
	/// 
	/// </summary>
	
	public static void  start(long maxUnits)
	{
		if (singleton != null && enabled)
			singleton.startInternal(maxUnits);
	}
	
	/// <summary> Starts a level of process feedback (typically equivalent to a method) where the individual
	/// units may have a different weight based on the percentIncrements array given.
	/// 
	/// <br>
	/// For Instance: if BusyBody.start( 20% , 20% , 60% ) then you will know that there are
	/// three "units" and the first two units take a "block" of 20%.  The progress bar will take
	/// the full 60% on the last unit.</summary>
	/// <param name="percentIncrements">the list of increments.  The sum of all the values need to = 100.
	/// 
	/// </param>
	/// <see cref="#start(long)">
	/// </see>
	
	public static void  start(int[] percentIncrements)
	{
		if (singleton != null && enabled)
			singleton.startInternal(percentIncrements);
	}
	
	/// <summary> Local method counterpart to the static <code>start( )</code> method."
	/// </summary>
	/// <see cref="#start(int)">
	/// </see>
	/// <see cref="">#stop()</see>
	/// <see cref="">#consume()</see>
	
	public static void  stop()
	{
		// A stop made while disabled is ignored, so a start made while enabled keeps its level on
		// the stack.
		if (singleton != null && enabled)
			singleton.stopInternal();
	}
	
	/// <summary> Used to make sure that all of the applicable "display" components are
	/// actually hidden, and prepared for future use.
	/// 
	/// </summary>
	
	public static void  terminate()
	{
		if (singleton != null && enabled)
			singleton.terminateInternal();
	}
	
	/* FOR USE BY THE BUSY BODIES ONLY */
	
	/// <summary> Pseudoprivate method used by <code>BusyBody.consume( ... )</code> method."
	/// </summary>
	/// <param name="units">The current progress to assign based on the units
	/// and maxUnits of current Work block
	/// </param>
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void  consumeInternal(long units)
	{
		// A pending cancel is reported on the next consume by throwing, before any progress is
		// recorded.
		if (canceled)
		{
			throw new UserCanceledOperationException();
		}
		// A consume with no started level is ignored.
		if (!workStack.isEmpty())
		{
			Work currentWork = (Work) workStack.back();
			currentWork.consume(units);
			onConsume(units);
		}
	}
	
	/// <summary>                  Pseudoprivate method used by <code>BusyBody.getPercentConsumed( ... )</code> method."
	/// 
	/// </summary>
	/// <returns>the percent of all block components
	/// </returns>
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public int getPercentConsumedInternal()
	{
		int percent = 0;
		// floating point rounding errors that don't consume the last
		// unit increment were resulted in >100% done messages in the past
		// so, now as a sanity check that shouldn't flag error situations
		// we just run the final calc (below) in an int
		if (!workStack.isEmpty())
		{
			// computes the total percentage of all blocks complete
			// foreach block
			java.util.Enumeration stackEnum = workStack.start();
			while (stackEnum.hasMoreElements())
			{
				Work work = (Work) stackEnum.nextElement();
				// The sum is truncated to an int after each level is added, so each step drops its
				// fractional part.
				percent = com.ms.vjsharp.util.Utilities.floatToInt(percent + work.getPercentConsumed());
			}
		}
		// Sanity check that will prevent errors in non-fatal situations
		if (NO_ERRORS)
		{
			if (percent < 0)
				percent = 0;
			else if (percent > 100)
				percent = 100;
		}
		int ret = percent;
		
		return ret;
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  addOnCancelCallback(com.fenvovio.jgl.BinaryFunction function)
	{
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  removeOnCancelCallback(com.fenvovio.jgl.BinaryFunction function)
	{
	}
	
	/// <summary>                  Pseudoprivate method used by <code>BusyBody.reset( ... )</code> method."
	/// </summary>
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void  resetInternal()
	{
		// Every level's progress is zeroed while the levels themselves stay on the stack.
		java.util.Enumeration stackEnum = workStack.start();
		while (stackEnum.hasMoreElements())
			((Work) stackEnum.nextElement()).reset();
		onReset();
	}
	
	/// <summary>                  Pseudoprivate method used by <code>BusyBody.setProgressText( ... )</code> method."
	/// </summary>
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void setProgressTextInternal(System.String text)
	{
		if (canceled)
		{
			throw new UserCanceledOperationException();
		}
		onSetProgressText(text);
	}
	
	/// <summary>                  Pseudoprivate method used by <code>BusyBody.setSecondaryTextInternal( ... )</code> method."
	/// </summary>
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void setSecondaryTextInternal(System.String text)
	{
		if (canceled)
		{
			throw new UserCanceledOperationException();
		}
		onSetSecondaryText(text);
	}
	
	/// <summary>                  Pseudoprivate method used by <code>BusyBody.start( ... )</code> method."
	/// </summary>
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void  startInternal(long maxUnits)
	{
		if (canceled)
		{
			throw new UserCanceledOperationException();
		}
		
		if (workStack.isEmpty())
		{
			// The first level owns the whole 0-100 range. Later levels take the share of one unit
			// of the level currently on top.
			workStack.add(new EqualWork(this, maxUnits, 100.0f));
		}
		else
		{
			Work rootWork = (Work) workStack.back();
			workStack.add(new EqualWork(this, maxUnits, rootWork.getSubPercentage()));
		}
		
		onStart();
	}
	
	/// <summary>                  Pseudoprivate method used by <code>BusyBody.startInternal( ... )</code> method where
	/// the units can have different weights"
	/// </summary>
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void  startInternal(int[] percentIncrements)
	{
		if (canceled)
		{
			throw new UserCanceledOperationException();
		}
		
		if (workStack.isEmpty())
		{
			workStack.add(new UnequalWork(this, percentIncrements, 100.0f));
		}
		else
		{
			Work rootWork = (Work) workStack.back();
			workStack.add(new UnequalWork(this, percentIncrements, rootWork.getSubPercentage()));
		}
		
		onStart();
	}
	
	/// <summary>                  Pseudoprivate method used by <code>BusyBody.Stop( )</code> method."
	/// </summary>
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void  stopInternal()
	{
		if (!workStack.isEmpty())
		{
			workStack.popBack();
			if (workStack.isEmpty())
			{
				// Popping the last level terminates through the static entry point, which acts on
				// the registered singleton and only while enabled.
				terminate();
			}
		}
	}
	
	/// <summary>                  Pseudoprivate method used by <code>BusyBody.terminate( )</code> method.
	/// Used to make sure that all of the applicable "display" components are
	/// actually hidden, and prepared for future use.
	/// 
	/// </summary>
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void  terminateInternal()
	{
		// This goes through the static setter, so the registered singleton's cancel flag is
		// cleared, and only while enabled.
		setAllowCancel(false);
		// The cancel flag is cleared here, so a cancel does not carry over into the next
		// operation.
		canceled = false;
		workStack.clear();
		
		onTerminate();
	}
	
	/// <summary>   Pseudoprivate method used by <code>BusyBody.setAllowCancel( ... )</code> method.
	/// </summary>
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void  setAllowCancelInternal(bool allowCancel)
	{
		this.allowCancel = allowCancel;
		onAllowCancel(allowCancel);
	}
	
	/// <summary>		Pseudoprivate method used by <code>BusyBody.setCanceled( )</code> method.
	/// </summary>
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void  setCanceledInternal()
	{
		canceled = true;
		onCancel();
	}
	
	/// <summary>		Psuedoprivate method used by <code>BusyBody.getCanceled( )</code> method.
	/// 
	/// </summary>
	/// <returns>true if canceled
	/// </returns>
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public bool getCanceledInternal()
	{
		return canceled;
	}
	
	/// <summary> Pseudoprivate method used by <code>BusyBody.getAllowCancel( )</code> method.
	/// </summary>
	public bool getAllowCancel()
	{
		return allowCancel;
	}
	public abstract void  onConsume(long units);
	public abstract void  onReset();
	public abstract void  onSetProgressText(System.String text);
	public abstract void  onSetSecondaryText(System.String text);
	public abstract void  onStart();
	public abstract void  onTerminate();
	
	public abstract void  onAllowCancel(bool allowCancel);
	
	public abstract void  onCancel();
	
	public BusyBody():base()
	{
		
		// The stack must exist before registering, because setSingleton may terminate the previous
		// instance and that instance then clears its own stack.
		workStack = new com.fenvovio.jgl.SList();
		NO_ERRORS = true;
		// Constructing any busy body makes it the global one and terminates the previous one.
		setSingleton(this);
	}
}
}
