/*
 * Exports a DesignState and its child states to a RoseObject entity, and restores them onto a
 * state that already exists. Import does not build a state directly: importObject always throws.
 * Instead, doForceAssociation takes a target state and rebuilds its applied flag, its children,
 * its ID, its first error and its version from the entity. It recurses through forceAssociation
 * for each child.
 */
using System;

using com.ms.com;
using com.fenvovio.jgl;
using com.ms.win32;

using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.executive.locale;

using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	public sealed class DesignStateSponsor : ConversionSponsor
	{
		/// <summary>
		/// The version given to states whose entity has no stateVersion attribute.
		/// </summary>
		private static com.renvonix.utils.ProductVersion pre50StateVersion = new com.renvonix.utils.ProductVersion("PRODUCTVERSION 4,0,0,4000");

		public DesignStateSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DesignState)), "DesignState"){}

		public override void exportObject(RoseObject entity, Object source)
		{
			DesignState state = (DesignState)source;
			entity.putString(state.getName(),"name");
			entity.putObject(getExportObject(state.getOperationLocal()), "operation");
			entity.putBoolean(state.isApplied(),"isApplied");
			entity.putInteger(state.getStateID(),"designStateID");
			entity.putAggregate(newExportAggregate("DesignState",state.getAllChildStates()),"childStates");
			if (state.hasErrors()){
				Sequence errors = state.getErrors();
				// Only the first error is stored, which matches the single "error" attribute read
				// back on import.
				entity.putObject(getExportObject((ErrorState)errors.at(0)), "error");
			}
			entity.putObject(getExportObject(state.getVersion()), "stateVersion");
		}

		public override void doForceAssociation(RoseObject stateEntity, Object target) 
		{
			DesignState addTo = (DesignState)target;
			if (stateEntity.getBoolean("isApplied")) {
				addTo.makeApplied();
			}
			int stateId = stateEntity.getInteger("designStateID");
			RoseAggregate childStates = stateEntity.getAggregate("childStates");
			DesignState child = null;
			if (childStates != null) {
				int count = childStates.getCount();
				// Each child is created through the design as a new current state under addTo,
				// then filled recursively. Children are therefore rebuilt depth first, in stored
				// order. A child whose operation does not import is reported and skipped.
				for (int i = 0; i < count; ++i) {
					RoseObject stateObject = childStates.getObject(i);
					RoseObject operationEntity = stateObject.getObject("operation");
					DesignOperation operation = (DesignOperation)getImportObject(operationEntity);
					if (operation == null) {
						ErrorHandling.errorFound("Operation not found!");
						continue;
					}
					String stateName = stateObject.getString("name", getWorkspaceCodepage());
					child = addTo.getDesign().newCurrentState(operation,stateName,addTo);
					forceAssociation(stateObject,child);
				}
			}

			// An ID of zero is not applied, so the state keeps the ID it was given at creation.
			if (stateId != 0) {
				addTo.overrideDesignStateID(stateId);
			}
			ErrorState error = (ErrorState)getImportObject(stateEntity.getObject("error"));
			if(error != null)
				addTo.addError(error);

			ProductVersion stateVersion = (ProductVersion)getImportObject(stateEntity.getObject("stateVersion"));
			if(stateVersion == null)
				stateVersion = pre50StateVersion;
			addTo.setVersion(stateVersion);
		}

		private int getWorkspaceCodepage()
		{
			// Returns 0 when the root's sponsor is not an EngineeringWorkspaceSponsor. The result
			// is used as the codepage when reading child state names.
			String root = getConverter().getRootObject();
			ConversionSponsor sponsor = getConversionSponsor(root);
			if (sponsor is EngineeringWorkspaceSponsor)
				return ((EngineeringWorkspaceSponsor)sponsor).getWorkspaceCodepage();
			else
				return 0;
		}

		public override Object importObject(RoseObject entity)
		{
			throw new RoseException(entity.getString("name") + LString.getLocalizedString("SERVER_WAS_NOT_IMPORTED"), false);
		}
	}
}
