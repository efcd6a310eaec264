/*
 * Keeps an audit trail of AuditItem records in a binary file of fixed-size records, and can also
 * write them as formatted text lines to a daily log file. The file has two regions: bytes before
 * newItemsAt hold records found when start opened it, and bytes from newItemsAt up to end hold
 * records written during this run. Registered IAuditable sources are polled through update, driven
 * by a clock observer at most once per minute; each item name keeps one slot that later polls
 * overwrite, while discrete items are appended. logToFile, a day change and terminate move records
 * into the text log and then truncate the binary file. Any failed file operation closes the handle
 * and sets it to -1, after which every file method does nothing.
 */
using System;
using System.Runtime.CompilerServices;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
using com.renvonix.executive;
using java.lang;
using java.util;
using java.text;
using java.io;
namespace com.renvonix.utils
{
	/// <summary>
	/// Registered as an observer of a clock only by start, and only when the file opened;
	/// wantUpdate filters the notifications before update(observable, argument) runs.
	/// </summary>
	public sealed class Auditor:IExtendedObserver
	{
		/// <summary>
		/// Thin static wrappers over the Kernel32 file calls; every handle in this class is a plain
		/// int, with -1 used as the "no open file" value.
		/// </summary>
		public static bool CloseHandle(int hObject) => com.ms.win32.Kernel32.CloseHandle(hObject);
		/// <summary>
		/// Converts a non-null attributes object to its helper form before the call and copies the
		/// helper back into it afterwards; a null argument skips both steps. start is the only
		/// caller and passes null.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperName("CreateFile<PInvokeHelper>KERNEL32")]
		[System.Diagnostics.DebuggerHidden()]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static int CreateFile(System.String @lpFileName, int @dwDesiredAccess, int @dwShareMode, com.ms.win32.SECURITY_ATTRIBUTES @lpSecurityAttributes, int @dwCreationDisposition, int @dwFlagsAndAttributes, int @hTemplateFile)
		{
			int HresultVar;
			com.ms.win32.SECURITY_ATTRIBUTES.SECURITY_ATTRIBUTESHelper @SEC_ATTR_HELPER_lpSecurityAttributes;
			@SEC_ATTR_HELPER_lpSecurityAttributes = (@lpSecurityAttributes == null) ? null : (com.ms.win32.SECURITY_ATTRIBUTES.SECURITY_ATTRIBUTESHelper) @lpSecurityAttributes.getUrtStruct();
			HresultVar = CreateFile_PInvoke(@lpFileName, @dwDesiredAccess, @dwShareMode, @SEC_ATTR_HELPER_lpSecurityAttributes, @dwCreationDisposition, @dwFlagsAndAttributes, @hTemplateFile);
			if (@lpSecurityAttributes != null)
				@lpSecurityAttributes.copyToJavaStruct(@SEC_ATTR_HELPER_lpSecurityAttributes);
			return HresultVar;
		}
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static int CreateFile_PInvoke(System.String @lpFileName, int @dwDesiredAccess, int @dwShareMode, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.In()] com.ms.win32.SECURITY_ATTRIBUTES.SECURITY_ATTRIBUTESHelper @lpSecurityAttributes, int @dwCreationDisposition, int @dwFlagsAndAttributes, int @hTemplateFile) => com.ms.win32.Kernel32.CreateFile(@lpFileName, @dwDesiredAccess, @dwShareMode, null, @dwCreationDisposition, @dwFlagsAndAttributes, @hTemplateFile);
		public static bool FlushFileBuffers(int @hFile) => com.ms.win32.Kernel32.FlushFileBuffers(@hFile);
		public static int GetFileSize(int @hFile, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.In()] int[] @lpFileSizeHigh) => com.ms.win32.Kernel32.GetFileSize(@hFile, @lpFileSizeHigh);
		/// <summary>
		/// Same conversion pattern as CreateFile, applied to the OVERLAPPED argument; every caller
		/// here passes null and reads synchronously from the current file position.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperName("ReadFile<PInvokeHelper>KERNEL32")]
		[System.Diagnostics.DebuggerHidden()]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static bool ReadFile(int @hFile, int @pBuffer, int @nNumberOfBytesToRead, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.In()] int[] @lpNumberOfBytesRead, com.ms.win32.OVERLAPPED @lpOverlapped)
		{
			bool HresultVar;
			com.ms.win32.OVERLAPPED.OVERLAPPEDHelper @OVERLAPPED_HELPER_lpOverlapped;
			@OVERLAPPED_HELPER_lpOverlapped = (@lpOverlapped == null) ? null : (com.ms.win32.OVERLAPPED.OVERLAPPEDHelper) @lpOverlapped.getUrtStruct();
			HresultVar = ReadFile_PInvoke(@hFile, @pBuffer, @nNumberOfBytesToRead, @lpNumberOfBytesRead, @OVERLAPPED_HELPER_lpOverlapped);
			if (@lpOverlapped != null)
				@lpOverlapped.copyToJavaStruct(@OVERLAPPED_HELPER_lpOverlapped);
			return HresultVar;
		}
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static bool ReadFile_PInvoke(int @hFile, int @pBuffer, int @nNumberOfBytesToRead, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.In()] int[] @lpNumberOfBytesRead, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.In()] com.ms.win32.OVERLAPPED.OVERLAPPEDHelper @lpOverlapped) => com.ms.win32.Kernel32.ReadFile(@hFile, @pBuffer, @nNumberOfBytesToRead, @lpNumberOfBytesRead, null);
		public static bool SetEndOfFile(int @hFile) => com.ms.win32.Kernel32.SetEndOfFile(@hFile);
		public static int SetFilePointer(int @hFile, int @lDistanceToMove, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.In()] int[] @lpDistanceToMoveHigh, int @dwMoveMethod) => com.ms.win32.Kernel32.SetFilePointer(@hFile, @lDistanceToMove, @lpDistanceToMoveHigh, @dwMoveMethod);
		/// <summary>
		/// Mirrors ReadFile; callers check both the returned flag and that written[0] equals the
		/// requested byte count, treating a short write as a failure.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperName("WriteFile<PInvokeHelper>KERNEL32")]
		[System.Diagnostics.DebuggerHidden()]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static bool WriteFile(int @hFile, int @pBuffer, int @nNumberOfBytesToWrite, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.In()] int[] @lpNumberOfBytesWritten, com.ms.win32.OVERLAPPED @lpOverlapped)
		{
			bool HresultVar;
			com.ms.win32.OVERLAPPED.OVERLAPPEDHelper @OVERLAPPED_HELPER_lpOverlapped;
			@OVERLAPPED_HELPER_lpOverlapped = (@lpOverlapped == null) ? null : (com.ms.win32.OVERLAPPED.OVERLAPPEDHelper) @lpOverlapped.getUrtStruct();
			HresultVar = WriteFile_PInvoke(@hFile, @pBuffer, @nNumberOfBytesToWrite, @lpNumberOfBytesWritten, @OVERLAPPED_HELPER_lpOverlapped);
			if (@lpOverlapped != null)
				@lpOverlapped.copyToJavaStruct(@OVERLAPPED_HELPER_lpOverlapped);
			return HresultVar;
		}
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static bool WriteFile_PInvoke(int @hFile, int @pBuffer, int @nNumberOfBytesToWrite, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.In()] int[] @lpNumberOfBytesWritten, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.In()] com.ms.win32.OVERLAPPED.OVERLAPPEDHelper @lpOverlapped) => com.ms.win32.Kernel32.WriteFile(@hFile, @pBuffer, @nNumberOfBytesToWrite, @lpNumberOfBytesWritten, null);
		
		/// <summary>
		/// Clock callback, reached only after wantUpdate returned true. When text logging is active
		/// it first handles a change of day, then always polls the sources through update().
		/// Exceptions are reported rather than thrown, so one bad tick does not stop later ones.
		/// </summary>
		public void  update(ExtendedObservable observable, System.Object argument)
		{
			Auditor auditor = this;
			if (!isTerminated)
			{
				try
				{
					if (formatter != null)
					{
						GregorianCalendar now = new GregorianCalendar();
						// Only the day of the month is compared, so a tick on the 6th after a last
						// recorded day of the 5th triggers the rollover.
						if (now.get(Calendar.DAY_OF_MONTH) != today.get(Calendar.DAY_OF_MONTH))
						{
							// Roll over to new file...
							addDiscreteItems(getNewItems());
							// The new records were just written to the old day's text log, so they
							// are truncated from the binary file to avoid writing them twice.
							clearNewItems();
							try
							{
								printWriter.close();
								// getLogFileName reads the current date, so the reopened writer
								// appends to the file named for the new day.
								printWriter = new PrintWriter(new FileWriter(auditor.getLogFileName(), true));
							}
							catch (System.Exception exception)
							{
								Throwable throwable;
								
								throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
								ApplicationContext.report(throwable, false, false);
								// With the formatter cleared, later discrete items fall back to
								// binary records instead of text lines.
								formatter = null;
							}
							
							// Updated even when reopening failed, so the rollover is not retried
							// on every tick of the same day.
							today = now;
						}
					}
					
					update();
				}
				catch (System.Exception exception)
				{
					Throwable throwable;
					
					throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					ApplicationContext.report(throwable, false, false);
				}
			}
		}
		
		/// <summary>
		/// Accepts only Clock notifications and throttles them: an update is allowed only when
		/// UPDATE_INTERVAL has passed since the last accepted one. lastTime moves only on
		/// acceptance, so rejected ticks do not push the next update back.
		/// </summary>
		public bool wantUpdate(ExtendedObservable observable, System.Object argument)
		{
			long time;
			
			if (!(observable is Clock))
				return false;
			
			time = java.lang.System.currentTimeMillis();
			
			if (isTerminated || time - lastTime < UPDATE_INTERVAL)
				return false;
			
			lastTime = time;
			
			return true;
		}

		/// <summary>
		/// The public addDiscreteItem overloads build an item through the matching newAuditItem
		/// overload and hand it to the private addDiscreteItem(AuditItem), which records it through
		/// addDiscreteItems.
		/// </summary>
		public void  addDiscreteItem(System.String name, bool success, System.String message)
		{
			Auditor auditor = this;
			
			auditor.addDiscreteItem(newAuditItem(name, success, message));
		}
		
		public void  addDiscreteItem(System.String name, bool success)
		{
			Auditor auditor = this;
			
			auditor.addDiscreteItem(newAuditItem(name, success));
		}
		
		public void  addDiscreteItem(System.String name, User user, bool success)
		{
			Auditor auditor = this;
			
			auditor.addDiscreteItem(newAuditItem(name, user, success));
		}
		
		public void  addDiscreteItem(System.String name, User user, bool success, System.String message)
		{
			Auditor auditor = this;
			
			auditor.addDiscreteItem(newAuditItem(name, user, success, message));
		}
		
		public void  addDiscreteItem(System.String name, User user, long amount, bool success)
		{
			Auditor auditor = this;
			
			auditor.addDiscreteItem(newAuditItem(name, user, amount, success));
		}
		
		public void  addDiscreteItem(System.String name, User user, long amount, bool success, System.String message)
		{
			Auditor auditor = this;
			
			auditor.addDiscreteItem(auditor.newAuditItem(name, user, amount, success, message));
		}
		/// <exception cref="java.lang.Exception">	N.B. java.lang.Exception is an unchecked exception.</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception")]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  addDiscreteItems(Sequence items)
		{
			// Records each item once, in sequence order. The handler sees every item, and then the
			// item becomes either a formatted text line (when a formatter is set) or a new binary
			// record appended at end. Binary appends are not entered in nameToPositionMap, so a
			// later poll never overwrites them.
			Auditor auditor = this;
			
			// Text logging is also skipped while the binary file is closed, because this guard
			// covers both paths.
			if (hFile != -1 && items != null)
			{
				try
				{
					java.util.Enumeration elements = items.elements();
					while (elements.hasMoreElements())
					{
						AuditItem item = (AuditItem) elements.nextElement();
						
						try
						{
							// Handler failures are swallowed so that they cannot keep the item
							// from being recorded.
							if (onItemHandler != null)
								onItemHandler.execute(item);
						}
						catch (System.Exception)
						{
						}
						
						// The formatter is checked for every item, so if it fails partway through,
						// the remaining items of the same call go to the binary file.
						if (formatter != null)
						{
							try
							{
								System.String string_Renamed = (System.String) formatter.execute(item);
								printWriter.println(string_Renamed);
							}
							catch (System.Exception exception)
							{
								Throwable throwable;
								
								throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
								// Disables text logging for the rest of the run after the first
								// formatting or printing error.
								formatter = null;
								ApplicationContext.report(throwable, false, false);
							}
						}
						else
						{
							// serializeItem fills the managed buffer. Its SIZEOF bytes are then
							// copied to unmanaged memory and written at end. Example: with end at
							// 890 the record covers bytes 890 to 1334, and end becomes 1335.
							auditor.serializeItem(item);
							
							if (SetFilePointer(hFile, end, null, 0) != end)
								throw new java.lang.Exception("Auditor.addDiscreteItems: SetFilePointer failed");
							
							int[] written = new int[1];
							pBuffer = auditor.getBuffer(buffer.Length);
							com.ms.dll.DllLib.copy(buffer, 0, pBuffer, buffer.Length);
							
							if (!com.renvonix.utils.Auditor.WriteFile(hFile, pBuffer, buffer.Length, written, null) || written[0] != buffer.Length)
								throw new java.lang.Exception("Auditor.addDiscreteItems: WriteFile failed");
							
							end += SIZEOF;
						}
					}
					
					// The flush happens once per batch rather than per line; its failures are
					// ignored.
					if (formatter != null)
					{
						try
						{
							printWriter.flush();
						}
						catch (System.Exception)
						{
						}
					}
				}
				catch (System.Exception exception)
				{
					Throwable throwable;
					
					throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					// On any binary I/O failure the handle is closed and set to -1, which turns
					// every later file operation into a no-op for the rest of the run.
					CloseHandle(hFile);
					hFile = -1;
					ApplicationContext.advise(throwable.getMessage());
					ApplicationContext.advise(CLOSIING_MESSAGE);
				}
			}
		}
		/// <exception cref="java.lang.Exception">	N.B. java.lang.Exception is an unchecked exception.</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception")]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  clearNewItems()
		{
			// Cuts the file back to newItemsAt, discarding every record written this run; nothing
			// happens when that region is already empty. The name map must be cleared too,
			// otherwise update would write names at offsets past the new end of the file.
			if (hFile != -1 && end != newItemsAt)
			{
				try
				{
					nameToPositionMap.clear();
					end = newItemsAt;
					
					if (SetFilePointer(hFile, end, null, 0) != end)
						throw new java.lang.Exception("Auditor.clearNewItems: SetFilePointer failed");
					
					if (!com.renvonix.utils.Auditor.SetEndOfFile(hFile))
						throw new java.lang.Exception("Auditor.clearNewItems: SetEndOfFile failed");
				}
				catch (System.Exception exception)
				{
					Throwable throwable;
					
					throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					CloseHandle(hFile);
					hFile = -1;
					ApplicationContext.advise(throwable.getMessage());
					ApplicationContext.advise(CLOSIING_MESSAGE);
				}
			}
		}
		/// <exception cref="java.lang.Exception">	N.B. java.lang.Exception is an unchecked exception.</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception")]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  clearOldItems()
		{
			// Drops the old region by rewriting the new records from offset 0. Example: with
			// newItemsAt 890 and end 1335, the single new record is read, the file is truncated to
			// 0, and that record is written at 0, so end becomes 445 and newItemsAt becomes 0.
			Auditor auditor = this;
			
			if (hFile != -1 && newItemsAt != 0)
			{
				try
				{
					// The new records must be read before the truncation, which destroys them in
					// the file.
					Sequence newItems = getNewItems();
					
					if (SetFilePointer(hFile, 0, null, 0) != 0)
						throw new java.lang.Exception("Auditor.clearOldItems: SetFilePointer failed");
					
					if (!com.renvonix.utils.Auditor.SetEndOfFile(hFile))
						throw new java.lang.Exception("Auditor.clearOldItems: SetEndOfFile failed");
					
					// Setting newItemsAt to 0 makes every rewritten record part of the new region.
					end = newItemsAt = 0;
					nameToPositionMap.clear();
					
					for (int itemIndex = 0; itemIndex < newItems.size(); ++itemIndex)
					{
						AuditItem item = (AuditItem) newItems.at(itemIndex);
						
						auditor.serializeItem(item);
						// Rebuilds the name map with the compacted offsets. If two records share a
						// name, the later one wins, so update afterwards overwrites that later
						// slot.
						nameToPositionMap.put(item.name, new java.lang.Integer(end));
						
						if (SetFilePointer(hFile, end, null, 0) != end)
							throw new java.lang.Exception("Auditor.clearOldItems: SetFilePointer failed");
						
						int[] written = new int[1];
						pBuffer = auditor.getBuffer(buffer.Length);
						com.ms.dll.DllLib.copy(buffer, 0, pBuffer, buffer.Length);
						
						if (!com.renvonix.utils.Auditor.WriteFile(hFile, pBuffer, buffer.Length, written, null) || written[0] != buffer.Length)
							throw new java.lang.Exception("Auditor.clearOldItems: WriteFile failed");
						
						end += SIZEOF;
					}
				}
				catch (System.Exception exception)
				{
					Throwable throwable;
					
					throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					CloseHandle(hFile);
					hFile = -1;
					ApplicationContext.advise(throwable.getMessage());
					ApplicationContext.advise(CLOSIING_MESSAGE);
				}
			}
		}
		/// <exception cref="java.lang.Exception">	N.B. java.lang.Exception is an unchecked exception.</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception")]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Sequence getNewItems()
		{
			// Returns the records of the new region in file order, or an empty Array when the file
			// is closed or a read fails partway through. update() runs first so that polled items
			// carry their latest values.
			Auditor auditor = this;
			com.fenvovio.jgl.Array items = new com.fenvovio.jgl.Array();
			
			if (hFile != -1)
			{
				try
				{
					update();
					
					// Steps through whole records only; start keeps the file size a multiple of
					// SIZEOF, so each read returns a full record.
					for (int position = newItemsAt; position < end; position += SIZEOF)
					{
						if (SetFilePointer(hFile, position, null, 0) != position)
							throw new java.lang.Exception("Auditor.getNewItems: SetFilePointer failed");
						
						int[] read = new int[1];
						pBuffer = auditor.getBuffer(buffer.Length);
						
						if (!com.renvonix.utils.Auditor.ReadFile(hFile, pBuffer, buffer.Length, read, null) || read[0] != buffer.Length)
							throw new java.lang.Exception("Auditor.getNewItems: ReadFile failed");
						
						com.ms.dll.DllLib.copy(pBuffer, buffer, 0, buffer.Length);
						
						AuditItem item = auditor.deserializeItem();
						
						items.add(item);
					}
				}
				catch (System.Exception exception)
				{
					Throwable throwable;
					
					throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					CloseHandle(hFile);
					hFile = -1;
					ApplicationContext.advise(throwable.getMessage());
					ApplicationContext.advise(CLOSIING_MESSAGE);
				}
			}
			
			return items;
		}
		/// <exception cref="java.lang.Exception">	N.B. java.lang.Exception is an unchecked exception.</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception")]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Sequence getOldItems()
		{
			Auditor auditor = this;
			com.fenvovio.jgl.Array items = new com.fenvovio.jgl.Array();
			
			if (hFile != -1)
			{
				try
				{
					// Reads the region that existed when start opened the file, from offset 0 up
					// to newItemsAt, one record at a time.
					for (int position = 0; position < newItemsAt; position += SIZEOF)
					{
						if (SetFilePointer(hFile, position, null, 0) != position)
							throw new java.lang.Exception("Auditor.getOldItems: SetFilePointer failed");
						
						int[] read = new int[1];
						pBuffer = auditor.getBuffer(buffer.Length);
						
						if (!com.renvonix.utils.Auditor.ReadFile(hFile, pBuffer, buffer.Length, read, null) || read[0] != buffer.Length)
							throw new java.lang.Exception("Auditor.getOldItems: ReadFile failed");
						
						com.ms.dll.DllLib.copy(pBuffer, buffer, 0, buffer.Length);
						
						AuditItem item = auditor.deserializeItem();
						
						items.add(item);
					}
				}
				catch (System.Exception exception)
				{
					Throwable throwable;
					
					throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					CloseHandle(hFile);
					hFile = -1;
					ApplicationContext.advise(throwable.getMessage());
					ApplicationContext.advise(CLOSIING_MESSAGE);
				}
			}
			
			return items;
		}
		/// <exception cref="java.lang.Exception">	N.B. java.lang.Exception is an unchecked exception.</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception")]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  logToFile(UnaryFunction formatter)
		{
			// If the text writer cannot be opened, the error is reported, the formatter is left as
			// it was, and processing continues. The old records are then passed to
			// addDiscreteItems and dropped from the front of the file by clearOldItems.
			Auditor auditor = this;
			
			try
			{
				if (formatter != null)
				{
					printWriter = new PrintWriter(new FileWriter(auditor.getLogFileName(), true));
					this.formatter = formatter;
				}
			}
			catch (System.Exception exception)
			{
				Throwable throwable;
				
				throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.report(throwable, false, false);
			}
			
			// With a formatter set, the old records become text lines. Without one they are
			// appended again as binary records at end, and clearOldItems then compacts them into
			// the front of the new region, so they are kept rather than lost.
			addDiscreteItems(getOldItems());
			clearOldItems();
		}
		
		/// <summary>
		/// The short overloads fill the missing fields before calling the full private
		/// newAuditItem: no user (so the default user applies), amount 0 and no message. The
		/// amount-only form records success as true.
		/// </summary>
		public AuditItem newAuditItem(System.String name, long amount)
		{
			Auditor auditor = this;
			
			AuditItem result = auditor.newAuditItem(name, null, amount, true, null);
			
			return result;
		}
		
		public AuditItem newAuditItem(System.String name, bool success)
		{
			Auditor auditor = this;
			
			AuditItem result = auditor.newAuditItem(name, null, 0, success, null);
			
			return result;
		}
		
		public AuditItem newAuditItem(System.String name, bool success, System.String message)
		{
			Auditor auditor = this;
			
			AuditItem result = auditor.newAuditItem(name, null, 0, success, message);
			
			return result;
		}
		
		public AuditItem newAuditItem(System.String name, User user, bool success)
		{
			Auditor auditor = this;
			
			AuditItem result = auditor.newAuditItem(name, user, 0, success, null);
			
			return result;
		}
		
		public AuditItem newAuditItem(System.String name, User user, bool success, System.String message)
		{
			Auditor auditor = this;
			
			AuditItem result = auditor.newAuditItem(name, user, 0, success, message);
			
			return result;
		}
		
		public AuditItem newAuditItem(System.String name, User user, long amount, bool success)
		{
			Auditor auditor = this;
			
			AuditItem result = auditor.newAuditItem(name, user, amount, success, null);
			
			return result;
		}
		
		/// <summary>
		/// Sources are held in a set, so registering the same source twice still polls it once per
		/// update.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  registerAuditable(IAuditable auditable)
		{
			auditableSet.put(auditable);
		}
		
		/// <summary>
		/// Used by newAuditItem whenever an item is created with a null user.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  setDefaultUser(User user)
		{
			defaultUser = user;
		}
		
		/// <summary>
		/// The handler receives each recorded AuditItem before it is formatted or written.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  setOnItemHandler(UnaryFunction handler)
		{
			onItemHandler = handler;
		}
		/// <exception cref="java.lang.Exception">	N.B. java.lang.Exception is an unchecked exception.</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception")]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  start(System.String fileName)
		{
			// Opens or creates the audit file. A result of -1 means failure, and is also the value
			// every other method checks before touching the file.
			hFile = CreateFile(fileName, unchecked((int) 0xc0000000), 0, null, 4, unchecked((int) 0x88000080), 0);
			
			if (hFile == -1)
				ApplicationContext.advise(new java.lang.StringBuffer().append("Auditor.start: open failed, error = ").append(com.ms.dll.DllLib.getLastWin32Error()).ToString());
			else
			{
				// Everything already in the file counts as old. Only the low 32 bits of the size
				// are used, since no high-word array is passed.
				end = newItemsAt = GetFileSize(hFile, null);
				
				// A size that is not a whole number of records empties the file. For example, 900
				// bytes leaves a remainder of 10 and is truncated to 0, while 890 bytes is kept as
				// 2 records.
				if (end % SIZEOF != 0)
				{
					try
					{
						if (SetFilePointer(hFile, 0, null, 0) != 0)
							throw new java.lang.Exception("Auditor.start: SetFilePointer failed");
						
						if (!com.renvonix.utils.Auditor.SetEndOfFile(hFile))
							throw new java.lang.Exception("Auditor.start: SetEndOfFile failed");
						
						end = newItemsAt = 0;
					}
					catch (System.Exception exception)
					{
						Throwable throwable;
						
						throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
						CloseHandle(hFile);
						hFile = -1;
						ApplicationContext.advise(throwable.getMessage());
						ApplicationContext.advise(CLOSIING_MESSAGE);
					}
				}
			}
			
			// Only an open file starts the periodic polling through the clock.
			if (hFile != -1)
				ApplicationContext.getSingleton().getClock15().addObserver(this);
		}
		/// <summary>
		/// Runs once: later calls find isTerminated set and do nothing. When text logging is active
		/// the new records are moved into the text log before the handle is closed.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  terminate()
		{
			if (!isTerminated)
			{
				// Set first, so that clock callbacks and wantUpdate stop acting during and after
				// shutdown.
				isTerminated = true;
				notifier.signalEvent();
				
				if (formatter != null)
				{
					addDiscreteItems(getNewItems());
					clearNewItems();
				}
				
				if (hFile != -1)
				{
					CloseHandle(hFile);
					hFile = -1;
				}
			}
		}
		/// <exception cref="java.lang.Exception">	N.B. java.lang.Exception is an unchecked exception.</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception")]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  update()
		{
			// Asks every registered source for its current items and writes each valid one into
			// the slot kept for its name. The first item with a given name claims a new slot at
			// end, and later items with that name overwrite it in place, so the new region holds
			// the latest value per name.
			Auditor auditor = this;
			
			if (hFile != -1)
			{
				try
				{
					java.util.Enumeration enumerator = auditableSet.elements();
					
					while (enumerator.hasMoreElements())
					{
						IAuditable auditable = (IAuditable) enumerator.nextElement();
						Sequence items = auditable.getAuditItems(auditor);
						
						if (items != null)
						{
							java.util.Enumeration itemEnumerator = items.elements();
							while (itemEnumerator.hasMoreElements())
							{
								AuditItem item = (AuditItem) itemEnumerator.nextElement();
								
								if (item.isValid())
								{
									java.lang.Integer position = (java.lang.Integer) nameToPositionMap.get(item.name);
									
									if (position == null)
									{
										// The slot is reserved and end advanced before the write,
										// so a write failure can leave end beyond the written
										// data; the handle is then closed anyway.
										position = new java.lang.Integer(end);
										end += SIZEOF;
										nameToPositionMap.put(item.name, position);
									}
									
									serializeItem(item);
									
									int positionIntValue = position.intValue();
									
									if (SetFilePointer(hFile, positionIntValue, null, 0) != positionIntValue)
										throw new java.lang.Exception("Auditor.update: SetFilePointer failed");
									
									int[] written = new int[1];
									pBuffer = getBuffer(buffer.Length);
									com.ms.dll.DllLib.copy(buffer, 0, pBuffer, buffer.Length);
									
									if (!com.renvonix.utils.Auditor.WriteFile(hFile, pBuffer, buffer.Length, written, null) || written[0] != buffer.Length)
										throw new java.lang.Exception("Auditor.update: WriteFile failed");
								}
							}
						}
					}
				}
				catch (System.Exception exception)
				{
					Throwable throwable;
					
					throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					CloseHandle(hFile);
					hFile = -1;
					ApplicationContext.advise(throwable.getMessage());
					ApplicationContext.advise(CLOSIING_MESSAGE);
				}
			}
		}
		
		/// <summary>
		/// Signalled once, by terminate.
		/// </summary>
		private EventNotifier notifier;
		
		/// <summary>
		/// Registered IAuditable sources, polled by update.
		/// </summary>
		private com.fenvovio.jgl.HashSet auditableSet;
		/// <summary>
		/// Maps an item name to a java.lang.Integer byte offset in the file for the records written
		/// by update and clearOldItems.
		/// </summary>
		private com.fenvovio.jgl.HashMap nameToPositionMap;

		private const System.String CLOSIING_MESSAGE = "Closing audit file";
		private const System.String LOG_FILE_PREFIX = "RenvonixAudit";
		private const System.String LOG_FILE_EXTENSION = ".log";
		
		/// <summary>
		/// Each limit counts string characters, not encoded bytes; truncate applies the limits
		/// before the strings are written.
		/// </summary>
		private const int MAX_NAME_LENGTH = 40;
		private const int MAX_GROUP_LENGTH = 40;
		private const int MAX_USER_LENGTH = 40;
		private const int MAX_MESSAGE_LENGTH = 200;
		private const int RESERVED = 100;
		/// <summary>
		/// 445 is the largest record these limits allow when every character encodes as one byte
		/// (2+40 name, 8 time, 2+40 instance, 8 amount, 1 flag, 2+40 user, 2+200 message, which is
		/// 345), plus RESERVED (100).
		/// </summary>
		private const int SIZEOF = 445;
		
		/// <summary>
		/// 60,000 milliseconds, the minimum gap between accepted clock updates.
		/// </summary>
		private const long UPDATE_INTERVAL = 1000 * 60;
		
		/// <summary>
		/// Managed staging area for one record; serialize and deserialize work on it through the
		/// cursor next.
		/// </summary>
		private sbyte[] buffer;
		private int hFile;
		/// <summary>
		/// Byte offset just past the last record; always a multiple of SIZEOF after start.
		/// </summary>
		private int end;
		/// <summary>
		/// Read and write cursor into buffer; serializeItem and deserializeItem reset it to 0
		/// before each record.
		/// </summary>
		private int next;
		private User defaultUser;
		/// <summary>
		/// Byte offset where the records of this run begin; anything before it came from an earlier
		/// run.
		/// </summary>
		private int newItemsAt;
		private bool isTerminated;
		private UnaryFunction onItemHandler;
		private AuditItem[] singleItem;
		private ObjectArray singleItemSequence;
		private PrintWriter printWriter;
		private UnaryFunction formatter;
		/// <summary>
		/// Unmanaged memory used by the Win32 read and write calls; it is reused through getBuffer.
		/// </summary>
		private int pBuffer;
		private int bufferSize;
		/// <summary>
		/// Start of the current throttle interval, in milliseconds since the epoch.
		/// </summary>
		private long lastTime;
		/// <summary>
		/// The calendar day the current text log was opened for, compared on each clock callback.
		/// </summary>
		private GregorianCalendar today;
		/// <summary>
		/// The private path behind every public addDiscreteItem overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void  addDiscreteItem(AuditItem item)
		{
			// A single shared one-element array avoids allocating a sequence per item. This
			// method is synchronized, so the array is filled and recorded under one lock.
			singleItem[0] = item;
			addDiscreteItems(singleItemSequence);
		}
		/// <exception cref="java.lang.Exception">	N.B. java.lang.Exception is an unchecked exception.</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception")]
		private AuditItem deserializeItem()
		{
			Auditor auditor = this;
			
			// Decodes fields in exactly the order serializeItem wrote them; changing one order
			// without the other corrupts every record.
			next = 0;
			
			System.String name = auditor.readString();
			// A null date was written as 0, so it reads back as the epoch date rather than null.
			java.util.Date dateTime = new java.util.Date(auditor.readLong());
			System.String instanceIDAsString = auditor.readString();
			// An empty string stands for a missing instance ID or user, matching the empty strings
			// serializeItem writes for null.
			Guid instanceID = instanceIDAsString.Length != 0?new Guid(instanceIDAsString):null;
			long amount = auditor.readLong();
			bool success = auditor.readByte() == 1;
			System.String userAsString = auditor.readString();
			User user = userAsString.Length != 0?new User(userAsString):null;
			System.String message = auditor.readString();
			
			AuditItem item = new AuditItem(name, dateTime, instanceID, user, amount, success, message);
			
			return item;
		}
		
		/// <summary>
		/// Grows the unmanaged block only when a larger size is requested, freeing the old block
		/// first. Every caller passes buffer.Length, so after the first call the same block is
		/// returned.
		/// </summary>
		private int getBuffer(int size)
		{
			if (bufferSize < size)
			{
				if (bufferSize != 0)
					com.ms.dll.DllLib.freeHGlobal(pBuffer);
				
				pBuffer = com.ms.dll.DllLib.allocHGlobal(size);
				bufferSize = size;
			}
			
			return pBuffer;
		}
		
		/// <summary>
		/// Builds the home directory path, then a separator, the prefix, today's date and the
		/// extension, so each calendar day has its own text log.
		/// </summary>
		private System.String getLogFileName()
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			
			buffer.append(ApplicationContext.getHomeDirectoryPath());
			buffer.append(File.separator);
			buffer.append(LOG_FILE_PREFIX);
			
			DateFormat format = new SimpleDateFormat("yyyyMMdd");
			
			buffer.append(format.format(new java.util.Date()));
			buffer.append(LOG_FILE_EXTENSION);
			
			System.String result = buffer.ToString();
			
			return result;
		}
		
		/// <summary>
		/// Builds a fully populated item stamped with the current date. A failure to obtain the
		/// instance ID is replaced by Guid.NULL_GUID rather than propagated, a null user falls back
		/// to defaultUser, and a null message becomes an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private AuditItem newAuditItem(System.String name, User user, long amount, bool success, System.String message)
		{
			Auditor auditor = this;
			
			Guid instanceID = null;
			
			try
			{
				instanceID = new Guid(com.renvonix.executive.Executive.getInstanceID());
			}
			catch (System.Exception)
			{
				instanceID = Guid.NULL_GUID;
			}
			
			AuditItem item = new AuditItem(name, new java.util.Date(), instanceID, user != null?user:auditor.defaultUser, amount, success, message != null?message:"");
			
			return item;
		}
		/// <summary>
		/// Returns the sign-extended byte, so 1 reads as 1 and the success test in deserializeItem
		/// stays exact.
		/// </summary>
		private int readByte()
		{
			int result = buffer[next++];
			
			return result;
		}
		/// <summary>
		/// Big-endian: the first byte becomes the top 8 bits. Masking with 0xff stops a negative
		/// sbyte from setting higher bits.
		/// </summary>
		private long readLong()
		{
			long result = 0;
			
			for (int shiftIndex = 56; shiftIndex >= 0; shiftIndex -= 8)
				result |= (buffer[next++] & 0xffL) << shiftIndex;
			
			return result;
		}
		/// <summary>
		/// Reads two bytes most significant first, then narrows to short. Bytes 0x01 0x2C give 300,
		/// while 0x80 0x00 gives -32768.
		/// </summary>
		private short readShort()
		{
			int result = 0;
			
			for (int shiftIndex = 8; shiftIndex >= 0; shiftIndex -= 8)
				result |= (buffer[next++] & 0xff) << shiftIndex;
			
			return (short) result;
		}
		/// <exception cref="java.lang.Exception">	N.B. java.lang.Exception is an unchecked exception.</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception")]
		private System.String readString()
		{
			Auditor auditor = this;
			
			int length = auditor.readShort();
			// A negative length from a damaged record raises an exception, which the calling file
			// method catches by closing the file.
			if (length < 0)
				throw new java.lang.NegativeArraySizeException();
			sbyte[] bytes = new sbyte[length];
			java.lang.System.arraycopy(buffer, next, bytes, 0, bytes.Length);
			next += bytes.Length;
			
			System.String result = com.ms.vjsharp.lang.StringImpl.createString(bytes, "UTF8");
			
			return result;
		}
		/// <exception cref="java.lang.Exception">	N.B. java.lang.Exception is an unchecked exception.</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception")]
		private void  serializeItem(AuditItem item)
		{
			// Writes a length-prefixed name, the time as 8 bytes, the instance ID, the amount, a
			// success byte of 0 or 1, the user name and the message, all starting at offset 0 of
			// buffer. Null optional fields are written as empty strings or 0.
			Auditor auditor = this;
			
			next = 0;
			
			auditor.writeString(auditor.truncate(item.name, MAX_NAME_LENGTH));
			auditor.writeLong(item.dateTime != null?item.dateTime.getTime():0);
			auditor.writeString(auditor.truncate(item.instanceID != null?item.instanceID.ToString():"", MAX_GROUP_LENGTH));
			auditor.writeLong(item.amount);
			auditor.writeByte(!item.success?0:1);
			auditor.writeString(auditor.truncate(item.user != null?item.user.getUserName():"", MAX_USER_LENGTH));
			auditor.writeString(auditor.truncate(item.message != null?item.message:"", MAX_MESSAGE_LENGTH));
		}
		
		/// <summary>
		/// Cuts the string by character count. For example, a 45-character name with a limit of 40
		/// keeps its first 40 characters.
		/// </summary>
		private System.String truncate(System.String string_Renamed, int maxLength)
		{
			System.String result = string_Renamed.Length <= maxLength?string_Renamed:string_Renamed.Substring(0, maxLength);
			
			return result;
		}
		
		private void  writeByte(int byteValue)
		{
			buffer[next++] = (sbyte) byteValue;
		}
		
		/// <summary>
		/// Writes the eight bytes most significant first, the inverse of readLong.
		/// </summary>
		private void  writeLong(long longValue)
		{
			for (int shiftIndex = 56; shiftIndex >= 0; shiftIndex -= 8)
				buffer[next++] = (sbyte) ((longValue >> shiftIndex) & 0xffL);
		}
		
		/// <summary>
		/// Writes the low 16 bits of the value most significant first; 300 becomes 0x01 then 0x2C.
		/// </summary>
		private void  writeShort(int intValue)
		{
			for (int shiftIndex = 8; shiftIndex >= 0; shiftIndex -= 8)
				buffer[next++] = (sbyte) ((intValue >> shiftIndex) & 0xff);
		}
		/// <exception cref="java.lang.Exception">	N.B. java.lang.Exception is an unchecked exception.</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception")]
		private void  writeString(System.String string_Renamed)
		{
			// The UTF-8 byte count is written as a two-byte prefix, followed by the bytes
			// themselves, matching readString.
			Auditor auditor = this;
			sbyte[] bytes = com.ms.vjsharp.lang.StringImpl.getBytes(string_Renamed, "UTF8");
			
			auditor.writeShort(bytes.Length);
			java.lang.System.arraycopy(bytes, 0, buffer, next, bytes.Length);
			next += bytes.Length;
		}
		
		/// <summary>
		/// A new instance has no open file (hFile is -1) until start succeeds. Its throttle timer
		/// starts now, so the first accepted clock update comes at least a minute later.
		/// </summary>
		public Auditor()
		{
			notifier = new EventNotifier();
			auditableSet = new com.fenvovio.jgl.HashSet();
			nameToPositionMap = new com.fenvovio.jgl.HashMap();
			buffer = new sbyte[SIZEOF];
			hFile = -1;
			singleItem = new AuditItem[1];
			singleItemSequence = new ObjectArray(singleItem);
			lastTime = java.lang.System.currentTimeMillis();
			today = new GregorianCalendar();
		}
	}
}
