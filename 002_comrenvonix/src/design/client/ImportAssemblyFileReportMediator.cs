/*
 * Lets a report view step through the parts of an imported assembly, one solid body at a time,
 * where the base mediator only handles the single current part. The constructor loads index 0, and
 * setCurrentPartIndex swaps in another body's part instance, import options and import report.
 * Each lookup takes the body at an index in subSessionSolidBodies, maps it to a PartInstance, and
 * reads the import operation from the first state of that part's design. getPartInformation builds
 * a name and error-count pair per body, in the same order as those indexes.
 */
using System;
using om = com.ms.vjsharp;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.topology;
using java.lang;
using java.util;
using com.fenvovio.jgl;
using com.renvonix.utils;
using Array = com.fenvovio.jgl.Array;
using HashMap = com.fenvovio.jgl.HashMap;
namespace com.renvonix.design.client {
	
	public sealed class ImportAssemblyFileReportMediator : ImportFileReportMediator {
		/// <summary>
		/// Keyed by solid body; a body may hold more than one part instance, as
		/// getCurrentPartInstances enumerates every value for a key.
		/// </summary>
		private HashMap subSessionPartInstanceMap;
		
		private Array subSessionSolidBodies;
		
		/// <summary>
		/// Index into subSessionSolidBodies; the constructor loads index 0 so this starts at 0 to
		/// match.
		/// </summary>
		private int currentPartIndex;
		
		private PartInstance currentPartInstance;
		
		public ImportAssemblyFileReportMediator(DesignContext context, HashMap subSessionPartInstanceMap, Array subSessionSolidBodies, StringBuffer conversionLogBuffer) : 
				base(context, conversionLogBuffer) {
			this.currentPartIndex = 0;
			this.currentPartInstance = null;
			this.subSessionPartInstanceMap = subSessionPartInstanceMap;
			this.subSessionSolidBodies = subSessionSolidBodies;
            // The base constructor used here leaves options and report unset, so they are filled
            // from the first body.
            this.currentPartInstance = getPartInstanceAtIndex(0);
			this.setImportFileOptions(this.getImportFileOptionsAtIndex(0));
			this.setImportFileReport(this.getImportFileReportAtIndex(0));
		}
		
		public override PartInstance getCurrentPartInstance() {
			return this.currentPartInstance;
		}
		
		public override Sequence getCurrentPartInstances() {
			Sequence seq = new Array();
			ISolidBody body;
			body = (ISolidBody)this.subSessionSolidBodies.at(this.currentPartIndex);
			// values(body) yields every part instance mapped to this body, not just the one
			// get(body) returns.
			Enumeration keyEnum = this.subSessionPartInstanceMap.values(body);
			while (keyEnum.hasMoreElements()) {
				seq.add(keyEnum.nextElement());
			}
			return seq;
		}
		
		public Array getPartInformation() {
			Array partInfo = new Array();
			ForwardIterator iter = subSessionSolidBodies.start();
			while (!iter.atEnd()) {
				ISolidBody body = (ISolidBody)iter.get();
				
				PartInstance pi = (PartInstance)subSessionPartInstanceMap.get(body);
				String assyFileName = pi.getDesign().getOwner().getName();
				// -1 means no error count: there are no states, the first operation is not an
				// import, or neither a check-body nor a healing report was requested.
				int totalErrors = -1;
				IDesign partInstance = pi.getDesign();
				Sequence partStates = partInstance.getStates();
				if (partStates != null && !partStates.isEmpty()) {
					IDesignState state = (IDesignState)partStates.front();
					if (state.getOperation() is IImportFileOperation) {
						IImportFileOperation ifop = (IImportFileOperation)state.getOperation();
						ImportFileOperationOptions ifom = ifop.getImportFileOperationOptions();
						if (ifom.getCreateCheckBodyReport() || ifom.getCreateHealingReport()) {
							totalErrors = ifop.getImportFileOperationReport().getErrorNumber();
						}
						else {
							totalErrors = -1;
						}
					}
				}
				// One pair per body in list order, so the position in the result is the index
				// setCurrentPartIndex expects, e.g. a checked part with 3 errors gives (name, 3).
				partInfo.add(new Pair(assyFileName, new Integer(totalErrors)));
				iter.advance();
			}
			return partInfo;
		}
		
		public void setCurrentPartIndex(int newIndex) {
			// Reselecting the same part returns without raising a change notification.
			if (newIndex == currentPartIndex) {
				return;
			}
			ImportFileOperationReport notationReport = null;
			notationReport = getImportFileReportAtIndex(newIndex);
			currentPartInstance = getPartInstanceAtIndex(newIndex);
			setImportFileOptions(getImportFileOptionsAtIndex(newIndex));
			setImportFileReport(notationReport);
			setFileReportChanged(true);
			currentPartIndex = newIndex;
			// Notifies last, after the index, options, report and changed flag are all updated.
			noteChanges();
		}
		
		private ImportFileOperationReport getImportFileReportAtIndex(int index) {
			// Returns null when the first design state is missing or is not an import operation.
			ISolidBody body = (ISolidBody)subSessionSolidBodies.at(index);
			PartInstance pi = (PartInstance)subSessionPartInstanceMap.get(body);
			IDesign partInstance = pi.getDesign();
			Sequence partStates = partInstance.getStates();
			if (partStates != null && !partStates.isEmpty()) {
				IDesignState state = (IDesignState)partStates.front();
				if (state.getOperation() is IImportFileOperation) {
					IImportFileOperation iop = (IImportFileOperation)state.getOperation();
					return iop.getImportFileOperationReport();
				}
			}
			return null;
		}
		
		private ImportFileOperationOptions getImportFileOptionsAtIndex(int index) {
			ISolidBody body = (ISolidBody)subSessionSolidBodies.at(index);
			PartInstance pi = (PartInstance)subSessionPartInstanceMap.get(body);
			IDesign partInstance = pi.getDesign();
			Sequence partStates = partInstance.getStates();
			if (partStates != null && !partStates.isEmpty()) {
				IDesignState state = (IDesignState)partStates.front();
				if (state.getOperation() is IImportFileOperation) {
					IImportFileOperation iop = (IImportFileOperation)state.getOperation();
					return iop.getImportFileOperationOptions();
				}
			}
			return null;
		}
		
		private PartInstance getPartInstanceAtIndex(int index) {
			ISolidBody body = (ISolidBody)subSessionSolidBodies.at(index);
			return (PartInstance)subSessionPartInstanceMap.get(body);
		}
	}
}
