/*
 * Fills the drawing owned by the imported workspace from a stored Drawing entity instead of
 * creating a new one. importObject first links or records the parameter table. It then maps the
 * layers aggregate onto configurations, picks the current configuration, imports each sheet and
 * installs the line style manager if one is present. The first layer is never added as a
 * configuration: its settings are copied onto the context's default configuration. A current layer
 * that resolves to that first layer is swapped for the default.
 */
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.rose;

namespace com.renvonix.drawing.rose.v4 {
	public sealed class DrawingSponsorV4 : com.renvonix.rose.ConversionSponsor {
		/// <summary>
		/// Set to the drawing's own parameter table only when the entity has no parameterTable;
		/// otherwise importObject leaves it unchanged.
		/// </summary>
		public com.renvonix.parametrics.server.ParameterTable currentTable;

		public DrawingSponsorV4(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.Drawing)), "Drawing") {
		}

		public sealed override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
		}

		public sealed override object importObject(com.renvonix.rose.RoseObject entity) {
			com.renvonix.drawing.server.Drawing drawing = DrawingWorkspaceSponsor.getImportedWorkspace().getOwnedDrawingLocal();
			if (entity.getObject("parameterTable") == null) {
				currentTable = drawing.getParameterTable();
			}
			else {
				// When the entity carries a parameter table, forceAssociation pairs that stored
				// object with the drawing's existing table rather than importing a separate one.
				base.forceAssociation(entity.getObject("parameterTable"), drawing.getParameterTable());
			}
			com.renvonix.rose.RoseAggregate aggregate = entity.getAggregate("layers");
			int count = aggregate.getCount();
			com.renvonix.engineering.server.ConfigurationContext configurationContext = drawing.getConfigurationContext();
			// Layer 0 serves only as a template. On the next line, its inhabitants, name, hidden
			// and locked flags, color, line pattern and comment overwrite the default
			// configuration.
			com.renvonix.engineering.server.Configuration firstConfiguration = (com.renvonix.engineering.server.Configuration)getImportObject(aggregate.getObject(0));
			com.renvonix.engineering.server.Configuration defaultConfiguration = configurationContext.getDefaultConfiguration();
			defaultConfiguration.modifyConfiguration(firstConfiguration.getInhabitants(), firstConfiguration.getName(), firstConfiguration.isHidden(), firstConfiguration.isLocked(), firstConfiguration.getColor(), firstConfiguration.getLinePattern(), firstConfiguration.getComment());
			int index = 1;
            com.renvonix.engineering.server.Configuration configuration;

			// Starts at 1 because layer 0 was merged into the default. With three layers, indices
			// 1 and 2 are added as new configurations.
			while (index < count) {
				configuration = (com.renvonix.engineering.server.Configuration)getImportObject(aggregate.getObject(index));
				configurationContext.addConfiguration(configuration);
				index++;
			}
			com.renvonix.engineering.server.Configuration currentConfiguration = (com.renvonix.engineering.server.Configuration)getImportObject(entity.getObject("currentLayer"));

			// This is a reference comparison. The object imported for layer 0 is not added to the
			// context here, so the default configuration that took over its settings is made
			// current instead.
			if (currentConfiguration == firstConfiguration) {
				currentConfiguration = defaultConfiguration;
			}
			drawing.getConfigurationContext().setCurrentConfiguration(currentConfiguration);
			com.renvonix.rose.RoseAggregate sheets = entity.getAggregate("sheets");
			int sheetCount = sheets.getCount();

            com.renvonix.drawing.server.DrawingSheet drawingSheet;
			// The loop keeps no result; each sheet is brought in through getImportObject's work
			// alone.
			for (int i = 0; i < sheetCount; i++) {
				com.renvonix.rose.RoseObject roseObject = sheets.getObject(i);
				drawingSheet = (com.renvonix.drawing.server.DrawingSheet)getImportObject(roseObject);
			}

			EntityLayerManager entityLayerManager = (EntityLayerManager)getImportObject(entity.getObject("lineStyleManager"));
			// A missing line style manager leaves the drawing's existing EntityLayerManager in
			// place.
			if (entityLayerManager != null) {
				drawing.setEntityLayerManager(entityLayerManager);
			}
			return drawing;
		}
	}
}
