/*
 * Keeps a drawing's ordered sheets together with drawing-wide state: entity layers, a block
 * definition library, parameters, a configuration context, the bill-of-materials table version and
 * a map of dimension pools. Most queries walk the sheets and then each sheet's inhabitants, either
 * collecting results or forwarding the call. The pool map is keyed by a design reference paired
 * with a configuration id, and each pool holds DrawingDimensionAdapter objects keyed by guid. An
 * adapter's displaying view records which view shows it, and several methods assign, clear,
 * restore or list adapters by that view. replaceVersion can stage a BOM version in
 * pendingBOMVersion until commitPendingBOMVersionUpdate or updateAllVersions applies it, while
 * terminate tears down sheets, parameters and adapters and drops most references.
 */
using System;
using System.ComponentModel;
using com.renvonix.design;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics.server;
using com.renvonix.repository;
using com.renvonix.topology.server;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.fenvovio.jgl.predicates;
using java.util;
using Array = com.fenvovio.jgl.Array;
using Container = com.fenvovio.jgl.Container;
using Int32 = System.Int32;
using String = com.ms.vjsharp.lang.StringImpl;

namespace com.renvonix.drawing.server
{
	/// <summary>
	/// Sealed server-side drawing that is itself a named drawing component and serves the IDrawing
	/// interface.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/drawing/IDrawing;")]
	public sealed class Drawing : NamedDrawingComponent, IDrawing
	{
		/// <summary>
		/// Not serialized, so it reads false after deserialization until setBomTableVersion next
		/// recomputes it.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private bool bomTableChanged;
		/// <summary>
		/// BOM version staged by replaceVersion during a default update; it only takes effect
		/// through commitPendingBOMVersionUpdate, which then clears it.
		/// </summary>
		private RepositoryVersionReference pendingBOMVersion;
		private RepositoryVersionReference bomTableVersion;
		private ConfigurationContext configurationContext;
		private EntityLayerManager entityLayerManager;
		private BlockDefinitionLibrary library;
		private ParameterTable parameterTable;
		/// <summary>
		/// Position matters: getSheetByIndex, getIndexOfSheet, reorderSheets and
		/// SheetRemovalRestorer all work with indices into this list.
		/// </summary>
		private DList sheets;
		/// <summary>
		/// Maps a DesignReferenceConfigurationKey to a pool HashMap; each pool entry is a pair
		/// whose second element is a DrawingDimensionAdapter, and pools are looked up by adapter
		/// guid.
		/// </summary>
		private HashMap dimensionPoolMap;
		/// <summary>
		/// Starts at 2 from the constructor and is only read and written through its accessors in
		/// this class.
		/// </summary>
		private Int32 viewProjectionMode;

		public Drawing(DrawingWorkspace workspace)
            : base(workspace)
		{
			pendingBOMVersion = null;
			configurationContext = new ConfigurationContext();
			entityLayerManager = new EntityLayerManager(true);
			library = new BlockDefinitionLibrary();
			parameterTable = new ParameterTable();
			sheets = new DList();
			// Keys are matched with the EqualTo predicate, by equals rather than identity, which
			// is what lets every method below find a pool with a freshly built key.
			dimensionPoolMap = new HashMap(new EqualTo(), 3, 0.75f);
			viewProjectionMode = 2;
		}

		/// <summary>
		/// Scans every inhabitant of every sheet; an inhabitant counts if default update was chosen
		/// for it or it is markup-only, and once set the result stays true.
		/// </summary>
		public bool areAnyViewsMarkupOnly()
		{
			Sequence sheetList = getSheets();
			bool hasMarkups = false;
			ForwardIterator iter1 = sheetList.start();
			while (!iter1.atEnd())
			{
				DrawingSheet sheet = (DrawingSheet) iter1.nextElement();
				Sequence inhabitants = sheet.getInhabitants();
				ForwardIterator iter = inhabitants.start();
				while (!iter.atEnd())
				{
					SheetInhabitant inhabitant = (SheetInhabitant) iter.nextElement();
					if ((inhabitant.wasDefaultUpdateChosen() || inhabitant.isMarkupOnly()))
					{
						hasMarkups = true;
						break;
					}
				}
			}
			return hasMarkups;
		}

		/// <summary>
		/// Only scans when the current version is not temporary and the workspace's stepFileVersion
		/// property parses to a major version below 10; otherwise, or with the property missing,
		/// the answer is false. For a major version of 9, the first DrawingView not reprojected
		/// with PHL returns true.
		/// </summary>
		public bool areAnyUnprojectedLegacyViews()
		{
			RepositoryVersionReference currentVersion = ((EngineeringSession) (getWorkspace().getEngineeringSession().getRootSession())).getEngineeringWorkspace().getCurrentVersion();
			if (currentVersion.isTemporaryReference())
				return false;
			string stepFileVersion = ((string) getWorkspace().getProperty("stepFileVersion"));
			ProductVersion productVersion = ((stepFileVersion == null) ? null : new ProductVersion(stepFileVersion));
			if (productVersion != null && productVersion.getMajorVersion() < 10)
			{
				Sequence sheetList = getSheets();
				ForwardIterator iter1 = sheetList.start();
				while (!iter1.atEnd())
				{
					DrawingSheet sheet = (DrawingSheet) iter1.nextElement();
					Sequence inhabitants = sheet.getInhabitants();
					ForwardIterator iter = inhabitants.start();
					while (!iter.atEnd())
					{
						SheetInhabitant inhabitant = (SheetInhabitant) iter.nextElement();
						if (inhabitant is DrawingView && !((DrawingView) inhabitant).getIsViewReprojectedWithPHL())
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Goes through setBomTableVersion so bomTableChanged is recomputed; the staged value is
		/// cleared even when it was already null.
		/// </summary>
		public void commitPendingBOMVersionUpdate()
		{
			if (pendingBOMVersion != null)
				setBomTableVersion(pendingBOMVersion);
			pendingBOMVersion = null;
		}

		/// <summary>
		/// Flattens each sheet's BOM views, in sheet order, into a new Array, so changes to the
		/// result do not touch the sheets.
		/// </summary>
		public Sequence getBOMViews()
		{
			Array bomViews = new Array();
			ForwardIterator iter1 = sheets.start();
			while (!iter1.atEnd())
			{
				Sequence sheetBomViews = ((DrawingSheet) iter1.nextElement()).getBOMViews();
				ForwardIterator iter = sheetBomViews.start();
				while (!iter.atEnd())
				{
					bomViews.add((BOMView) iter.nextElement());
				}
			}
			return bomViews;
		}

		public int getCurrentEntityLayerId()
		{
			return entityLayerManager.getCurrentEntityLayerId();
		}

		public int getCurrentDimensionEntityLayerId()
		{
			return entityLayerManager.getCurrentDimensionEntityLayerId();
		}

		public IBlockDefinitionLibrary getDefinitions()
		{
			return library;
		}

		public EntityLayerManager getEntityLayerManager()
		{
			return entityLayerManager;
		}

		public Sequence getEntityLayers()
		{
			return entityLayerManager.getClonedEntityLayers();
		}


		public IDrawingWorkspace getOwner()
		{
			return getWorkspace();
		}

		public Sequence getParameters()
		{
			return parameterTable.getParameters();
		}

		/// <summary>
		/// An out-of-range index yields null instead of an exception; with three sheets, both -1
		/// and 3 return null.
		/// </summary>
		public IDrawingSheet getSheetByIndex(int index)
		{
			return (index < 0 || index >= sheets.size()) ? null : (IDrawingSheet) sheets.at(index);
		}

		/// <summary>
		/// A null sheet gives -1 without consulting the list.
		/// </summary>
		public int getIndexOfSheet(IDrawingSheet sheet)
		{
			return (sheet != null) ? sheets.indexOf(sheet) : -1;
		}

		/// <summary>
		/// Returns the live list, not a copy; callers see and can alter the drawing's own sheets.
		/// </summary>
		public Sequence getSheets()
		{
			return sheets;
		}


		/// <summary>
		/// Concatenates each sheet's drawing views in sheet order into a new Array.
		/// </summary>
		public Sequence getDrawingViews()
		{
			Array drawingViews = new Array();
			Enumeration enumeration1 = sheets.elements();
			while (enumeration1.hasMoreElements())
			{
				IDrawingSheet sheet = (IDrawingSheet) enumeration1.nextElement();
				Sequence sheetViews = sheet.getDrawingViews();
				Enumeration enumeration = sheetViews.elements();
				while (enumeration.hasMoreElements())
				{
					drawingViews.add(enumeration.nextElement());
				}
			}
			return drawingViews;
		}

		/// <summary>
		/// Detaches every adapter in the view's pool that currently shows this view and returns
		/// their guids, so restoreDimensionsForView can reattach them later. Returns null for a
		/// non-DrawingView, a view with no design version, or a missing or empty pool; returns an
		/// empty sequence when the pool exists but none of its adapters shows this view.
		/// </summary>
		public Sequence clearDimensionsFromView(SheetInhabitant inhabitant)
		{
			if (!(inhabitant is DrawingView))
				return null;
			DrawingView view = (DrawingView) inhabitant;
			RepositoryVersionReference designVersion = view.getDesignVersion();
			if (designVersion == null)
				return null;
			// The pool is chosen by the view's design item together with its active configuration,
			// so views of one design in different configurations use separate pools.
			HashMap pool = (HashMap) dimensionPoolMap.get(new DesignReferenceConfigurationKey(designVersion.getRepositoryItemReference(), view.getActiveConfigurationID()));
			if ((pool == null || pool.isEmpty()))
				return null;
			Sequence guids = new Array();
			ForwardIterator iter = ((Container) pool).start();
			while (!iter.atEnd())
			{
				DrawingDimensionAdapter adapter = (DrawingDimensionAdapter) ((Pair)iter.nextElement()).second;
				if (view.Equals(adapter.getDisplayingView()))
				{
					adapter.setDisplayingView(null);
                    guids.add(adapter.getGuid());
				}
			}
			return guids;
		}

		/// <summary>
		/// Clears the view assignment of each adapter in the given sequence, whether or not it
		/// belongs to a pool here.
		/// </summary>
		public void clearViewAssignments(Sequence adapters)
		{
			ForwardIterator iter = adapters.start();
			while (!iter.atEnd())
			{
				DrawingDimensionAdapter adapter = (DrawingDimensionAdapter) iter.nextElement();
				adapter.setDisplayingView(null);
			}
		}

		public Drawing copyIntoWorkspace(DrawingWorkspace workspace)
		{
			return new Drawing(workspace);
		}

		/// <summary>
		/// Returns the first sheet in list order whose name matches, or null when none does.
		/// </summary>
		public IDrawingSheet findSheet(string name)
		{
			ForwardIterator i = sheets.start();
			while (!i.atEnd())
			{
				DrawingSheet sheet = (DrawingSheet) i.nextElement();
				if (String.equals(name, sheet.getName()))
					return sheet;
			}
			return null;
		}

		/// <summary>
		/// Asks every adapter in the view's pool for a projectable dimension. Each non-null result
		/// is stamped with the drawing's current dimension layer before being collected. Returns an
		/// empty sequence, never null, when there is no design version or pool.
		/// </summary>
		public Sequence getAllAvailableDimensionsToProject(DrawingView view)
		{
			Sequence dimensions = new Array();
			RepositoryVersionReference designVersion = view.getDesignVersion();
			if (designVersion == null)
				return dimensions;
			HashMap pool = (HashMap) dimensionPoolMap.get(new DesignReferenceConfigurationKey(view.getDesignVersion().getRepositoryItemReference(), view.getActiveConfigurationID()));
			if ((pool == null || pool.isEmpty()))
				return dimensions;
			ForwardIterator iter = pool.start();
			while (!iter.atEnd())
			{
				DrawingDimensionAdapter adapter = (DrawingDimensionAdapter) ((Pair)iter.nextElement()).second;
				DimensionUV dimension = adapter.getAvailableProjectedDimension(view);
				if (dimension != null)
				{
					dimension.setHeaderProperties(new EntityHeaderProperties(getCurrentDimensionEntityLayerId(), null));
					dimensions.add(dimension);
				}
			}
			return dimensions;
		}

		/// <summary>
		/// Collects the adapters in the pool for this design and configuration that no view shows
		/// yet; with no pool the result is an empty Array.
		/// </summary>
		public Sequence getUnassignedDimensionAdapters(RepositoryReference design, int configurationId)
		{
			HashMap pool = (HashMap) dimensionPoolMap.get(new DesignReferenceConfigurationKey(design, configurationId));
			Array unassigned = new Array();
			if ((pool == null || pool.isEmpty()))
				return unassigned;
			ForwardIterator iter = pool.start();
			while (!iter.atEnd())
			{
				DrawingDimensionAdapter adapter = (DrawingDimensionAdapter) ((Pair)iter.nextElement()).second;
				if (adapter.getDisplayingView() == null)
					unassigned.add(adapter);
			}
			return unassigned;
		}

		/// <summary>
		/// Gathers the BOM version, when set, plus every sheet's versions into a HashSet, so a
		/// version used on several sheets appears once.
		/// </summary>
		public Container getAllVersions()
		{
			HashSet versions = new HashSet();
			if (bomTableVersion != null)
				versions.add(bomTableVersion);
			ForwardIterator iter = sheets.start();
			while (!iter.atEnd())
			{
				DrawingSheet sheet = (DrawingSheet) iter.nextElement();
				Copying.copy(sheet.getAllVersions(), versions);
			}
			return versions;
		}

		public RepositoryVersionReference getBomTableVersion()
		{
			return bomTableVersion;
		}

		/// <summary>
		/// Tries three matches in order of strictness: the same repository item, then the same
		/// final name segment with the same item type, then the same relative item reference. If
		/// none match, the input itself is returned. A null item name skips the last two passes.
		/// </summary>
		public RepositoryReference getClosestMatch(RepositoryReference reference)
		{
			HashSet versions = (HashSet) getAllVersions();
			ForwardIterator iter = versions.start();
			while (!iter.atEnd())
			{
				RepositoryVersionReference version = (RepositoryVersionReference)iter.nextElement();
				if (version.getRepositoryItemReference().Equals(reference))
					return version.getRepositoryItemReference();
			}
			string itemName = reference.getItemName();
			if (itemName == null)
				return reference;
			// For an item name "parts/bolt" the slash sits at 5, so "bolt" is compared with each
			// version's item name.
			int slashIndex = String.lastIndexOf(itemName, "/");
			if (slashIndex > -1 && slashIndex != String.length(itemName))
				itemName = String.substring(itemName, slashIndex + 1);
			ForwardIterator iter1 = versions.start();
			while (!iter1.atEnd())
			{
				RepositoryVersionReference version = (RepositoryVersionReference)iter1.nextElement();
				if ((String.equals(itemName, version.getItemName()) && reference.getItemType() == version.getItemType()))
					return version.getRepositoryItemReference();
			}
			string relativeReference = reference.getRelativeItemReference();
			ForwardIterator iter2 = versions.start();
			while (!iter2.atEnd())
			{
				RepositoryVersionReference version = (RepositoryVersionReference)iter2.nextElement();
				if (String.equals(relativeReference, version.getItemReference()))
					return version.getRepositoryItemReference();
			}
			return reference;
		}

		public ConfigurationContext getConfigurationContext()
		{
			return configurationContext;
		}

		public BlockDefinitionLibrary getDefinitionsLocal()
		{
			return library;
		}

		public HashMap getDimensionPoolMap()
		{
			return dimensionPoolMap;
		}

		/// <summary>
		/// Direct lookup; returns null when no pool exists for this design and configuration.
		/// </summary>
		public HashMap getDimensionPoolForDesign(RepositoryReference design, Int32 configId)
		{
			return (HashMap) dimensionPoolMap.get(new DesignReferenceConfigurationKey(design, configId));
		}

		/// <summary>
		/// Copies the pool entries whose adapter shows this view, as pairs, into a new map; when
		/// the view has no design version or pool the map is empty.
		/// </summary>
		public HashMap getDimensionsForView(DrawingView view)
		{
			HashMap _pool = new HashMap();
			RepositoryVersionReference _designVersion = view.getDesignVersion();
			if (_designVersion == null)
				return _pool;
			HashMap poolMap = (HashMap) dimensionPoolMap.get(new DesignReferenceConfigurationKey(view.getDesignVersion().getRepositoryItemReference(), view.getActiveConfigurationID()));
			if ((poolMap == null || poolMap.isEmpty()))
				return _pool;
			ForwardIterator iter = poolMap.start();
			while (!iter.atEnd())
			{
				Pair _adapterPair = (Pair) iter.nextElement();
				if (view.Equals(((DrawingDimensionAdapter) _adapterPair.second).getDisplayingView()))
				{
					_pool.add(_adapterPair);
				}
			}
			return _pool;
		}

		/// <summary>
		/// Counts everything getInhabitants returns on each sheet, not only drawing views.
		/// </summary>
		public int getNumberOfViews()
		{
			int _numberOfViews = 0;
			ForwardIterator i = getSheets().start();
			while (!i.atEnd())
			{
				IDrawingSheet sheet = (IDrawingSheet) i.nextElement();
				_numberOfViews += sheet.getInhabitants().size();
			}
			return _numberOfViews;
		}

		/// <summary>
		/// Same walk as getAllAvailableDimensionsToProject, except that it asks each adapter for a
		/// newly available dimension instead.
		/// </summary>
		public Sequence getNewlyAvailableDimensionsToProject(DrawingView view)
		{
			Sequence dimensions = new Array();
			if (view.getDesignVersion() == null)
				return dimensions;
			HashMap pool = (HashMap) dimensionPoolMap.get(new DesignReferenceConfigurationKey(view.getDesignVersion().getRepositoryItemReference(), view.getActiveConfigurationID()));
			if ((pool == null || pool.isEmpty()))
				return dimensions;
			ForwardIterator iter = pool.start();
			while (!iter.atEnd())
			{
				DrawingDimensionAdapter adapter = (DrawingDimensionAdapter) ((Pair)iter.nextElement()).second;
				DimensionUV dimension = adapter.getNewlyAvailableProjectedDimension(view);
				if (dimension != null)
				{
					dimension.setHeaderProperties(new EntityHeaderProperties(getCurrentDimensionEntityLayerId(), null));
					dimensions.add(dimension);
				}
			}
			return dimensions;
		}

		public ParameterTable getParameterTable()
		{
			return parameterTable;
		}

		public RepositoryVersionReference getPendingBOMVersion()
		{
			return pendingBOMVersion;
		}

		public Int32 getViewProjectionMode()
		{
			return viewProjectionMode;
		}

		public bool hasBOMTableChanged()
		{
			return bomTableChanged;
		}

		/// <summary>
		/// Delegates to the root engineering session of the workspace.
		/// </summary>
		public bool isObsoleteVersion(RepositoryVersionReference candidateVersion)
		{
			EngineeringSession session = (EngineeringSession) getWorkspace().getEngineeringSession().getRootSession();
			return session.isObsoleteVersion(candidateVersion);
		}

		/// <summary>
		/// The new sheet is appended after the existing sheets and owned by this drawing.
		/// </summary>
		public DrawingSheet newSheet(string name, BlockDefinition template, Sequence templateInhabitants, double scaleNumerator, double scaleDenominator, Sequence taggedFieldInstances, ExtentUV drawingSheetSize)
		{
			DrawingSheet sheet = new DrawingSheet(this, name, template, templateInhabitants, scaleNumerator, scaleDenominator, taggedFieldInstances, drawingSheetSize);
			sheets.add(sheet);
			sheet.setOwner(this);
			return sheet;
		}

		/// <summary>
		/// Records the owner and index before removing the sheet, so the returned restorer can put
		/// it back at the same position under the same owner.
		/// </summary>
		public Restorer removeSheet(DrawingSheet sheet)
		{
			IDrawing owner = sheet.getOwner();
			int index = sheets.indexOf(sheet);
			sheets.remove(sheet);
			sheet.setOwner(null);
			return new Drawing.SheetRemovalRestorer(this, sheets, sheet, index, sheet, owner);
		}

		/// <summary>
		/// Overwrites positions 0, 1, 2 and so on with the given order. When the given sequence is
		/// shorter than the list, the trailing positions keep their previous sheets.
		/// </summary>
		public void reorderSheets(Sequence reorderedSheets)
		{
			int i = 0;
			ForwardIterator iter = reorderedSheets.start();
			while (!iter.atEnd())
			{
				DrawingSheet sheet = (DrawingSheet) iter.nextElement();
				sheets.put(i, sheet);
				++i;
			}
		}

		/// <summary>
		/// The drawing treats a null parentVersion, or one equal to the workspace's current
		/// version, as its own version. Only then does it swap a BOM table version equal to
		/// oldVersion: at once for a normal update, or staged in pendingBOMVersion for a default
		/// update. Every sheet receives the same call either way.
		/// </summary>
		public void replaceVersion(RepositoryVersionReference parentVersion, RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion, bool isDefaultUpdate)
		{
			bool isOwnVersion = false;
			if (parentVersion == null || (getWorkspace().getCurrentVersion().Equals(parentVersion)))
				isOwnVersion = true;
			if ((isOwnVersion && (bomTableVersion != null && bomTableVersion.Equals(oldVersion))))
			{
				if (!isDefaultUpdate)
				{
					setBomTableVersion(newVersion);
				}
				else
					pendingBOMVersion = newVersion;
			}
			ForwardIterator iter = sheets.start();
			while (!iter.atEnd())
			{
				DrawingSheet sheet = (DrawingSheet) iter.nextElement();
				sheet.replaceVersion(parentVersion, oldVersion, newVersion, isDefaultUpdate);
			}
			// When a temporary version is replaced, pool keys naming its item are updated in place
			// to the new item, so the pools stay reachable under the new reference.
			if ((isOwnVersion && oldVersion.isTemporaryReference()))
			{
				RepositoryReference oldReference = oldVersion.getRepositoryItemReference();
				ForwardIterator iter1 = dimensionPoolMap.start();
				while (iter1.hasMoreElements())
				{
					Pair entry = (Pair) iter1.nextElement();
					DesignReferenceConfigurationKey key = (DesignReferenceConfigurationKey) entry.first;
					if (key.getRepositoryReference().Equals(oldReference))
					{
						key.setRepositoryReference(newVersion.getRepositoryItemReference());
					}
				}
			}
		}

		/// <summary>
		/// Forwards the change to every sheet.
		/// </summary>
		public void registerConstituentChange(RepositoryVersionReference parentReference, RepositoryVersionReference childReference)
		{
			ForwardIterator iter = sheets.start();
			while (!iter.atEnd())
			{
				DrawingSheet sheet = (DrawingSheet) iter.nextElement();
				sheet.onConstituentChanged(parentReference, childReference);
			}
		}

		/// <summary>
		/// Reverses clearDimensionsFromView: each guid is looked up in the view's pool and that
		/// adapter is pointed at the view again. Unknown guids are skipped, and a null guid
		/// sequence, a missing pool or a non-DrawingView makes the call do nothing.
		/// </summary>
		public void restoreDimensionsForView(SheetInhabitant inhabitant, Sequence guids)
		{
			if (!(inhabitant is DrawingView))
				return;
			DrawingView view = (DrawingView) inhabitant;
			RepositoryVersionReference designVersion = view.getDesignVersion();
			if (designVersion == null)
				return;
			HashMap pool = (HashMap) dimensionPoolMap.get(new DesignReferenceConfigurationKey(designVersion.getRepositoryItemReference(), view.getActiveConfigurationID()));
			if ((guids == null || (pool == null || pool.isEmpty())))
				return;
			ForwardIterator iter = guids.start();
			while (!iter.atEnd())
			{
				DrawingDimensionAdapter adapter = (DrawingDimensionAdapter) pool.get(iter.nextElement());
				if (adapter != null)
					adapter.setDisplayingView(view);
			}
		}

		public void setCurrentEntityLayerId(int currentId)
		{
			entityLayerManager.setCurrentEntityLayerId(currentId);
		}

		public void setCurrentDimensionEntityLayerId(int currentDimensionId)
		{
			entityLayerManager.setCurrentDimensionEntityLayerId(currentDimensionId);
		}

		[JavaFlags(17)]
		public void setBomTableVersion(RepositoryVersionReference bomTableVersion)
		{
			// The flag is set only when the new reference names a different item, or one side is
			// null. The stored version is always replaced by the given one.
			if (((this.bomTableVersion != null) && (!this.bomTableVersion.isSameItem(bomTableVersion))) || ((bomTableVersion != null) && ((!bomTableVersion.isSameItem(this.bomTableVersion)))))
			{
				// Replacing one version of item A with another version of item A leaves the flag
				// false; replacing it with a version of item B sets it.
				bomTableChanged = true;
			}
			else
			{
				bomTableChanged = false;
			}
			this.bomTableVersion = bomTableVersion;
		}

		/// <summary>
		/// The first pool for a key is stored as given. Otherwise each new adapter reconciles with
		/// the old adapter of the same guid, which is null for a new guid, and the new pool then
		/// replaces the old one. Old adapters whose guid is absent from the new pool are dropped.
		/// </summary>
		public void setDimensionPool(RepositoryReference designReference, Int32 configId, HashMap newDimensionPool)
		{
			HashMap oldPool = (HashMap) dimensionPoolMap.get(new DesignReferenceConfigurationKey(designReference, configId));
			if (oldPool == null)
			{
				dimensionPoolMap.add(new DesignReferenceConfigurationKey(designReference, configId), newDimensionPool);
			}
			else
			{
				ForwardIterator iter = newDimensionPool.start();
				while (!iter.atEnd())
				{
					DrawingDimensionAdapter newAdapter = (DrawingDimensionAdapter) ((Pair)iter.nextElement()).second;
					DrawingDimensionAdapter oldAdapter = (DrawingDimensionAdapter) oldPool.get(newAdapter.getGuid());
					newAdapter.reconcile(oldAdapter);
				}
				dimensionPoolMap.put(new DesignReferenceConfigurationKey(designReference, configId), newDimensionPool);
			}
		}

		/// <summary>
		/// Replaces the whole map without reconciling any adapters.
		/// </summary>
		public void setDimensionPoolMap(HashMap dimensionPoolMap)
		{
			this.dimensionPoolMap = dimensionPoolMap;
		}

		public void setViewProjectionMode(Int32 viewProjectionMode)
		{
			this.viewProjectionMode = viewProjectionMode;
		}

		/// <summary>
		/// Writes the pool map to the console, with each nesting level indented three further
		/// spaces past the given prefix; a null prefix is treated as empty.
		/// </summary>
		public void dumpDimensionPoolMap(string prefix)
		{
			if (prefix == null)
				prefix = "";
			System.Console.Out.WriteLine(prefix + "Drawing.dimensionPoolMap ...");
			System.Console.Out.WriteLine(prefix + "----------------------------");
			int keyIndex = 0;
			prefix = prefix + "   ";
			ForwardIterator iter = dimensionPoolMap.start();
			while (iter.hasMoreElements())
			{
				Pair entry = (Pair) iter.@get();
				DesignReferenceConfigurationKey key = (DesignReferenceConfigurationKey) entry.first;
				System.Console.Out.WriteLine(prefix + "DesignReferenceConfigurationKey[" + keyIndex + "]");
				System.Console.Out.WriteLine(prefix + "-----------------------------------");
				++keyIndex;
				key.debugDump(prefix + "   ");
				HashMap pool = (HashMap) entry.second;
				int adapterIndex = 0;
				ForwardIterator iter1 = pool.start();
				while (iter1.hasMoreElements())
				{
					Pair poolEntry = (Pair) iter1.@get();
					DrawingDimensionAdapter adapter = (DrawingDimensionAdapter) poolEntry.second;
					System.Console.Out.WriteLine(prefix + "   " + "DrawingDimensionAdapter[" + adapterIndex + "]");
					System.Console.Out.WriteLine(prefix + "   " + "---------------------------");
					++adapterIndex;
					adapter.debugDump(prefix + "      ");
					iter1.advance();
				}
				iter.advance();
			}
		}

		public void setEntityLayerManager(EntityLayerManager entityLayerManager)
		{
			this.entityLayerManager = entityLayerManager;
		}

		public void setEntityLayers(Sequence entityLayers)
		{
			entityLayerManager.setEntityLayers(entityLayers);
		}

		/// <summary>
		/// Tears down in a fixed order: sheets are popped from the front and terminated until the
		/// list is empty, then parameters, then the adapters of every non-empty pool. Only after
		/// that are the fields nulled and the workspace detached, so other methods called
		/// afterwards meet null fields.
		/// </summary>
		public void terminate()
		{
			while (!sheets.isEmpty())
			{
				DrawingSheet sheet = (DrawingSheet) sheets.popFront();
				sheet.terminate();
				sheet = null;
			}
			if (parameterTable != null)
			{
				ForwardIterator iter = getParameters().start();
				while (!iter.atEnd())
				{
					Parameter parameter = (Parameter) iter.nextElement();
					if (parameter != null)
					{
						parameter.terminate();
					}
					parameter = null;
				}
			}
			if (dimensionPoolMap != null)
			{
				ForwardIterator iter1 = dimensionPoolMap.start();
				while (!iter1.atEnd())
				{
					HashMap pool = ((HashMap) ((Pair) iter1.nextElement()).second);
					if ((pool == null || pool.isEmpty()))
						continue;
					ForwardIterator iter2 = pool.start();
					while (!iter2.atEnd())
					{
						((DrawingDimensionAdapter) ((Pair) iter2.nextElement()).second).terminate();
					}
				}
			}
			bomTableVersion = null;
			configurationContext = null;
			entityLayerManager = null;
			library = null;
			parameterTable = null;
			sheets = null;
			dimensionPoolMap = null;
			setWorkspace(null);
		}

		/// <summary>
		/// When the workspace is not light-load capable, pending BOM and inhabitant version updates
		/// are committed first. Inhabitants are reordered so a reference view comes before its
		/// dependents. Non-dependent inhabitants are pushed to the front, and a dependent view goes
		/// just after its reference view, or to the back if that view is not listed yet. For a base
		/// view A and dependent D, either input order gives [A, D].
		/// </summary>
		public void updateAllVersions()
		{
			bool isLightLoadCapable = getWorkspace().isLightLoadCapable();
			if (!isLightLoadCapable)
			{
				commitPendingBOMVersionUpdate();
			}
			DList orderedInhabitants = new DList();
			ForwardIterator iter1 = sheets.start();
			while (!iter1.atEnd())
			{
				DrawingSheet sheet = (DrawingSheet) iter1.nextElement();
				ForwardIterator iter = sheet.getInhabitants().start();
				while (iter.hasMoreElements())
				{
					SheetInhabitant inhabitant = (SheetInhabitant) iter.nextElement();
					if (inhabitant is DependentView)
					{
						DListIterator position = orderedInhabitants.find(((DependentView) inhabitant).getReferenceViewLocal());
						if (!position.atEnd())
						{
							position.advance();
							orderedInhabitants.insert(position, inhabitant);
						}
						else
							orderedInhabitants.pushBack(inhabitant);
					}
					else
						orderedInhabitants.pushFront(inhabitant);
				}
			}
			ForwardIterator iter2 = orderedInhabitants.start();
			while (!iter2.atEnd())
			{
				SheetInhabitant inhabitant = (SheetInhabitant) iter2.nextElement();
				if (!isLightLoadCapable)
				{
					inhabitant.commitPendingVersionUpdate();
				}
				inhabitant.updateAllVersions();
			}
		}

		/// <summary>
		/// Forwards to every sheet in order.
		/// </summary>
		public void updateFormatHolders()
		{
			ForwardIterator iter = sheets.start();
			while (!iter.atEnd())
			{
				DrawingSheet sheet = (DrawingSheet) iter.nextElement();
				sheet.updateFormatHolders();
			}
		}

		/// <summary>
		/// Topology lookup caches are cleared before the sheets update, so no cached lookup
		/// survives into the per-sheet update.
		/// </summary>
		public void updateVersion(RepositoryVersionReference version)
		{
			(this).clearTopologyContextCache();
			ForwardIterator iter = sheets.start();
			while (!iter.atEnd())
			{
				DrawingSheet sheet = (DrawingSheet) iter.nextElement();
				sheet.updateVersion(version);
			}
		}

		/// <summary>
		/// For each drawing view with a design, narrows the design through the Orb singleton to the
		/// server Design and clears its workspace's topology lookup cache.
		/// </summary>
		private void clearTopologyContextCache()
		{
			ForwardIterator iterCheet = sheets.start();
			while (!iterCheet.atEnd())
			{
				DrawingSheet sheet = (DrawingSheet) iterCheet.nextElement();
				ForwardIterator iter = sheet.getInhabitants().start();
				while (!iter.atEnd())
				{
					object inhabitant = iter.nextElement();
					if (inhabitant is DrawingView)
					{
						IDesign design = (com.renvonix.design.server.Design) ((DrawingView) inhabitant).getDesign();
						if (design != null)
						{
							com.renvonix.design.server.Design serverDesign = ((com.renvonix.design.server.Design) Orb.getSingleton().narrow(design));
							TopologyContext topologyContext = serverDesign.getWorkspace().getTopologyContext();
							topologyContext.clearTopologyLookupCache();
						}
					}
				}
			}
		}

		/// <summary>
		/// Groups dimensions that have no style id by equal DimensionStyle, covering each sheet's
		/// own block dimensions and then those of its inhabitants. The first style seen becomes the
		/// key for every later equal style. The map is built to allow duplicate keys, so one style
		/// key can carry many dimensions.
		/// </summary>
		public HashMap collateDimensions()
		{
			HashMap dimensionsByStyle = new HashMap(true);
			Drawing.DimStyleHashSet styleSet = new DimStyleHashSet();
			Sequence sheetList = getSheets();
			ForwardIterator iter1 = sheetList.start();
			while (!iter1.atEnd())
			{
				DrawingSheet sheet = (DrawingSheet) iter1.nextElement();
				ForwardIterator iter = sheet.getBlockDefinitionLocal().getDimensions().start();
				while (!iter.atEnd())
				{
					BlockDimension blockDimension = (BlockDimension) iter.nextElement();
					DimensionUV dimension = blockDimension.getDimension();
					java.lang.Integer styleId = dimension.getDimensionStyleId();
					if (styleId == null)
					{
						DimensionStyle style = dimension.getDimensionStyle();
						// If S1 is added first, null comes back and S1 becomes the key. A later S2
						// equal to S1 returns S1, so its dimension is filed under S1.
						DimensionStyle existingStyle = styleSet.add(style);
						if (existingStyle == null)
						{
							dimensionsByStyle.add(style, dimension);
						}
						else
							dimensionsByStyle.add(existingStyle, dimension);
					}
				}
				ForwardIterator iter2 = sheet.getInhabitants().start();
				while (!iter2.atEnd())
				{
					SheetInhabitant inhabitant = (SheetInhabitant) iter2.nextElement();
					ForwardIterator iter3 = inhabitant.getBlockDefinitionLocal().getDimensions().start();
					while (!iter3.atEnd())
					{
						BlockDimension inhabitantBlockDimension = (BlockDimension) iter3.nextElement();
						DimensionUV inhabitantDimension = inhabitantBlockDimension.getDimension();
						java.lang.Integer inhabitantStyleId = inhabitantDimension.getDimensionStyleId();
						if (inhabitantStyleId == null)
						{
							DimensionStyle inhabitantStyle = inhabitantDimension.getDimensionStyle();
							DimensionStyle existingInhabitantStyle = styleSet.add(inhabitantStyle);
							if (existingInhabitantStyle == null)
							{
								dimensionsByStyle.add(inhabitantStyle, inhabitantDimension);
							}
							else
								dimensionsByStyle.add(existingInhabitantStyle, inhabitantDimension);
						}
					}
				}
			}
			return dimensionsByStyle;
		}

		/// <summary>
		/// Set of dimension styles kept as a singly linked list and searched linearly, with
		/// equality decided by isEqualTo instead of hashing.
		/// </summary>
		[JavaFlags(41)]
		public class DimStyleHashSet
		{
			[JavaFlags(0)]
			public SList dimStylesList;

			public DimStyleHashSet()
			{
				dimStylesList = new SList();
			}

			/// <summary>
			/// Returns the already stored equal style, or adds the candidate and returns null when
			/// none matches.
			/// </summary>
			public virtual DimensionStyle add(DimensionStyle candidate)
			{
				Enumeration styles = dimStylesList.elements();
				while (styles.hasMoreElements())
				{
					DimensionStyle style = (DimensionStyle) styles.nextElement();
					if (candidate.isEqualTo(style))
						return style;
				}
				dimStylesList.add(candidate);
				return null;
			}

			/// <summary>
			/// Clone and string conversion go through the ObjectImpl runtime helpers.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

        /// <summary>
        /// Undo record returned by removeSheet that puts the removed sheet back into the drawing.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
		public class SheetRemovalRestorer : DListRemovalRestorer
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
            private Drawing drawing;
            [JavaFlags(16)]
			public readonly IDrawing previousOwner;
            [JavaFlags(16)]
			public readonly int sheetIndex;
            [JavaFlags(16)]
			public readonly DrawingSheet removedSheet;

			/// <summary>
			/// Runs the base restore first. It then reinserts the sheet at its former index and
			/// gives back the previous owner, but only while the drawing's sheet list still exists,
			/// which it no longer does after terminate.
			/// </summary>
			public override void restore()
			{
				base.restore();
                if (drawing.sheets != null)
                {
                    drawing.sheets.insert(sheetIndex, removedSheet);
                    removedSheet.setOwner(previousOwner);
                }
			}

            /// <summary>
            /// removeSheet passes the same sheet both as the base class's removed item and as
            /// removedSheet.
            /// </summary>
            public SheetRemovalRestorer(Drawing drawing, DList list, object removedItem, int index, DrawingSheet sheet, IDrawing owner)
                : base(list, removedItem)
			{
                this.drawing = drawing;
				sheetIndex = index;
				removedSheet = sheet;
				previousOwner = owner;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
