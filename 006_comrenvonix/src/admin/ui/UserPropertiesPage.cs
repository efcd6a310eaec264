/*
 * Options page that shows the well-known user properties in a grid, plus a checkbox that stores a
 * publish flag in the user profile and a link label that calls ClientContext.goOnline. The page
 * delegates to the private UserPropertiesGrid, which delegates its data to
 * UserPropertiesPresenter. The presenter holds the working UserProperties, the changed flag and
 * the callback. Passing an ICallback makes the grid editable with a third Public column, each edit
 * raises onChange, and commitChanges hands the edited properties to onSave. Without a callback the
 * grid is read-only.
 */
#region Using directives

using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.ui.grid;
using com.renvonix.utils;

using System;

using com.ms.wfc.core;
using com.ms.wfc.ui;

#endregion

namespace com.renvonix.admin.ui
{
public class UserPropertiesPage : StandardPage, IOptionsPage
{
	/// <summary>
	/// Supplied by the host; whether it is present alone decides whether the grid is editable.
	/// </summary>
	public interface ICallback
	{
		void onChange();

		void onSave(UserProperties userProperties);
	}

	private static readonly String PUBLISH_USER_KEY = "COLLABORATION_PUBLISH";

	private static readonly int BORDER = 5;

	private readonly UserPropertiesGrid grid;

	private FlatCheckBox publishCheck = new FlatCheckBox();
	private HyperLabel helpTopic1 = new HyperLabel();

	/// <summary>
	/// The grid must exist before initForm, which positions it and registers it as a child control.
	/// The initial properties are applied last so they reach the presenter.
	/// </summary>
	public UserPropertiesPage(ICallback callback, UserProperties userProperties)
	{
		setLocalizationMode(2);
		grid = new UserPropertiesGrid(callback);
		initForm();
		setLayout(0);
		// The page works on a shallow MemberwiseClone of the caller's object rather than the
		// instance passed in. A null argument becomes an empty UserProperties in the presenter.
		setUserProperties(userProperties != null ? (UserProperties) userProperties.MemberwiseClone() : null);
	}

	public UserPropertiesPage(UserProperties userProperties) : this(null, userProperties)
	{
	}

	public UserPropertiesPage(ICallback callback) : this(callback, null)
	{
	}

	public static String getTitle()
	{
		return LString.getLocalizedString("User_Information");
	}

	public virtual void cancelChanges()
	{
	}

	/// <summary>
	/// Forwards to the presenter, which calls ICallback.onSave with its current properties when a
	/// callback is set. The changed flag is not cleared here.
	/// </summary>
	public virtual void commitChanges()
	{
		grid.saveChanges();
	}

	public override String getHelpID()
	{
		return "User_Information";
	}

	public virtual bool hasChanged()
	{
		return grid.hasChanged();
	}

	public virtual bool canCommit()
	{
		return true;
	}
	
	public override void dispose()
	{
		base.dispose();
		grid.dispose();
	}

	public virtual void setUserProperties(UserProperties userProperties)
	{
		grid.setUserProperties(userProperties);
	}

	public virtual UserProperties getUserProperties()
	{
		return grid.getUserProperties();
	}
	
	public virtual void showOnlineLable(bool value)
	{
		helpTopic1.setVisible(value);
		grid.setVisible(!value);
		// When the online label is shown, the grid is hidden and the second layout (1) is used;
		// otherwise the reverse.
		setLayout(!value ? 0 : 1);
	}

	public virtual void displayPublishCheckBox(bool value)
	{
		publishCheck.setVisible(value);
	}

	/// <summary>
	/// User cancellation and restart requests while going online are swallowed; any other exception
	/// propagates out of the handler.
	/// </summary>
	private void goOnLine(object source, Event @event)
	{
		try
		{
			ClientContext.getSingleton().goOnline();
		}
		catch (UserCanceledOperationException uc)
		{
		}
		catch (RestartException rx)
		{
		}
	}

	/// <summary>
	/// Writes the publish flag to the user profile on every click, independently of commitChanges
	/// and cancelChanges.
	/// </summary>
	private void onPublishChanged(object sender, Event @event)
	{
		ClientContext.getSingleton().getUserProfile().setValue(PUBLISH_USER_KEY, new java.lang.Boolean(publishCheck.getChecked()));
	}

	public virtual void initForm()
	{
		this.setText(getTitle());
		this.setClientSize(new Point(344, 355));

		grid.setControlID("grid");
		// These values replace the size and location the grid constructor set for itself.
		grid.setSize(318, 287);
		grid.setLocation(2*BORDER, 2*BORDER);

		publishCheck.setControlID("publishCheck");
		// Places the checkbox 50 pixels above the bottom of the client area, so with the 355-pixel
		// client height set above it sits at y = 305.
		publishCheck.setLocation(new Point(2*BORDER, getClientSize().y - 50));
		publishCheck.setSize(new Point(272, 18));
		publishCheck.setTabIndex(0);
		publishCheck.setText(LString.getLocalizedString("DLG_CollaborationOptionsPage_295"));
		// Checked only when the profile value equals java.lang.Boolean.TRUE; a missing or
		// non-Boolean value leaves it unchecked.
		publishCheck.setChecked(java.lang.Boolean.TRUE.Equals(ClientContext.getSingleton().getUserProfile().getValue(UserPropertiesPage.PUBLISH_USER_KEY)));
		publishCheck.setThreeState(false);

		publishCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onPublishChanged));
		publishCheck.setVisible(true);

		helpTopic1.setControlID("helpTopic1");
		helpTopic1.setSize(new Point(120, 18));
		// Centers the 120-pixel label roughly horizontally (half the width minus 70). It sits just
		// above the vertical middle of the height left after the checkbox.
		helpTopic1.setLocation(new Point(getWidth()/2 - 70, (getHeight() - publishCheck.getHeight())/2 - 20));
		helpTopic1.setTabIndex(5);
		helpTopic1.setTabStop(true);
		helpTopic1.setText(LString.getLocalizedString("RENVONIX_CLICK_HERE_TO"));
		helpTopic1.setTextAlign(HorizontalAlignment.CENTER);

		helpTopic1.SetCommandHandler(new com.ms.wfc.core.EventHandler(this.goOnLine));
		helpTopic1.setVisible(true);

		setNewControls(new Control[]{publishCheck, helpTopic1, grid});
	}

	/// <summary>
	/// The grid has one header row (row 0) followed by one row per entry of WELL_KNWON_PROPERTIES,
	/// so row n shows entry n - 1.
	/// </summary>
	private class UserPropertiesGrid : FlatGrid
	{
		private readonly UserPropertiesPresenter presenter;

		// Columns
		private Column nameColumn = new Column();
		private Column valueColumn = new Column();
		private Column publishColumn = new Column();
		private com.ms.wfc.ui.Edit valueEdit = new com.ms.wfc.ui.Edit();

		private int minimumNameWidth = 0;
		private int minimumPublishWidth = 0;

		/// <summary>
		/// The third, Public column and editability exist only when the presenter can edit, that is
		/// when a callback was supplied.
		/// </summary>
		public UserPropertiesGrid(ICallback callback)
		{
			this.presenter = new UserPropertiesPresenter(this, callback);
			this.setBorderStyle(BorderStyle.FIXED_SINGLE);
			this.setHighlightStyle(com.renvonix.ui.grid.HighlightStyle.ROW_HIGHLIGHT_ONLY);
			this.setClientSize(new Point(426, 245));
			this.setPresenter(presenter);
			this.setLocation(new Point(10, 10));
			this.setSize(new Point(395, 176));
			this.setTabIndex(0);
			this.setTabStop(true);
			this.setText("");
			this.setAllowColMoving(false);
			this.setAllowColResizing(true);
			this.setAllowRowResizing(false);
			this.setAllowSorting(false);
			this.setLostFocusStyle(com.renvonix.ui.grid.LostFocusStyle.SHOW_SELECTION);
			this.setCanEdit(presenter.canEdit());

			nameColumn.setTextAlignment(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
			nameColumn.setName_text(LString.getLocalizedString("RENVONIX_ITEM"));
			nameColumn.setCanEdit(false);

			valueColumn.setTextAlignment(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
			valueColumn.setName_text(LString.getLocalizedString("RENVONIX_VALUE"));
			valueColumn.setCanEdit(presenter.canEdit());

			if (presenter.canEdit())
			{
				publishColumn.setTextAlignment(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
				publishColumn.setName_text(LString.getLocalizedString("RENVONIX_PUBLIC"));
				publishColumn.setCanEdit(true);

				this.setColumns(new Column[] { nameColumn, valueColumn, publishColumn });
			}
			else
			{
				this.setColumns(new Column[] { nameColumn, valueColumn  });
			}
		}

		/// <summary>
		/// Editors are attached only once the handle exists. The value editor reports every text
		/// change to the presenter, so the value column is updated as the user types rather than on
		/// leaving the cell.
		/// </summary>
		public override void onCreateHandle(Event @event)
		{
			base.onCreateHandle(@event);

			if (presenter.canEdit())
			{
				valueColumn.setEditor(valueEdit);
				valueEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this.onGridColumnEdit));
				publishColumn.setEditorToBooleanEditor();
			}

			Graphics graphics = this.createGraphics();
			try
			{
				this.minimumPublishWidth = graphics.getTextSize(LString.getLocalizedString("RENVONIX_PUBLISH")).x;

				for (int i = 0; i < UserPropertyDefinition.WELL_KNWON_PROPERTIES.Length; i++)
				{
					String resourceId = UserPropertyDefinition.getResourceIDForDefinition(UserPropertyDefinition.WELL_KNWON_PROPERTIES[i]);
					String name = LString.getLocalizedString(resourceId);

					this.minimumNameWidth = System.Math.Max(minimumNameWidth, graphics.getTextSize(name).x);
				}

				// Clamps the widest localized name so that the publish column plus 100 pixels
				// still fit, then enforces a 100-pixel floor. For example, a widest name of 150,
				// publish text of 50 and a client width of 300 give min(150, 150) = 150, then
				// max(150, 100) = 150.
				this.minimumNameWidth = System.Math.Min(minimumNameWidth, this.getClientSize().x - (minimumPublishWidth + 100));
				this.minimumNameWidth = System.Math.Max(minimumNameWidth, 100);
			}
			finally
			{
				graphics.dispose();
			}

			FontMetrics fontMetrics = this.getFont().getFontMetrics();
			// Adds four average character widths of padding to both minimums. With an average
			// width of 6, the example name column becomes 174 and the publish column 74.
			this.minimumNameWidth += (4*fontMetrics.averageWidth);
			this.minimumPublishWidth += (4*fontMetrics.averageWidth);

			// Row height is the font height plus the strip's logical height times six, rounded to
			// the nearest integer by adding 0.5 before truncation.
			this.setRowSize(fontMetrics.height + (int) (Strip.LOGICAL_SIZE_Y*6.0 + 0.5));
			this.resizeColumns();
			// One extra row for header row 0.
			this.setRowCount(UserPropertyDefinition.WELL_KNWON_PROPERTIES.Length + 1);
		}

    	public override void onEnterCell(EnterCellEvent @event)
    	{
    		base.onEnterCell(@event);

    		// Starts at 1 to skip the header, and leaves only the entered row selected by
    		// deselecting all others.
    		for (int i = 1; i < this.getRowCount(); i++)
    		{
    			this.setSelRow(i, @event.row == i);
    		}
    	}

    	public override void onResize(Event @event)
    	{
    		base.onResize(@event);
    		this.resizeColumns();
    	}

		public virtual bool hasChanged()
		{
			return presenter.hasChanged();
		}

		public virtual void saveChanges()
		{
			presenter.saveChanges();
		}

		public virtual void setUserProperties(UserProperties userProperties)
		{
			presenter.setUserProperties(userProperties);
		}

		public virtual UserProperties getUserProperties()
		{
			return presenter.getUserProperties();
		}

		/// <summary>
		/// Does nothing until the handle exists, because the minimum widths are only measured in
		/// onCreateHandle. The value column takes whatever width remains, e.g. 300 - (174 + 74) =
		/// 52 in the example above, and has no floor of its own.
		/// </summary>
		public virtual void resizeColumns()
		{
			if (this.getHandleCreated())
			{
				Point size = this.getClientSize();

				this.nameColumn.setSize(minimumNameWidth);
				if (presenter.canEdit())
				{
					this.publishColumn.setSize(minimumPublishWidth);
					this.valueColumn.setSize(size.x - (minimumNameWidth + minimumPublishWidth));
				}
				else
				{
					this.valueColumn.setSize(size.x - minimumNameWidth);
				}
			}
		}

		private void onGridColumnEdit(Object @object, Event @event)
		{
			presenter.afterEdit(new AfterEditEvent(valueEdit.getText()));
		}
	}

	/// <summary>
	/// Supplies cell content to the grid and applies edits to its UserProperties. A row's property
	/// definition is WELL_KNWON_PROPERTIES at the row index minus one.
	/// </summary>
	private class UserPropertiesPresenter : IGridPresenter
	{
		private readonly UserPropertiesGrid grid;
		private readonly ICallback callback;
		private readonly GridRect gridRect;

		private UserProperties userProperties = new UserProperties();
		
		private bool changed;

		public UserPropertiesPresenter(UserPropertiesGrid grid, ICallback callback)
		{
			this.grid = grid;
			this.callback = callback;
			// The repaint rectangle is sized from the property count and a column argument of 2
			// with a callback or 1 without. setUserProperties invalidates it.
			this.gridRect = new GridRect(grid, 0, 0, UserPropertyDefinition.WELL_KNWON_PROPERTIES.Length, callback != null ? 2 : 1);
		}

		public virtual void afterEdit(AfterEditEvent @event)
		{
			int colPos = grid.getSelCol();
			int rowPos = grid.getSelRow();

			// Row 0 is the header and holds no property.
			if (rowPos == 0)
			{
				return;
			}

			UserPropertyDefinition definition = UserPropertyDefinition.WELL_KNWON_PROPERTIES[rowPos - 1];
			UserProperty userProperty = userProperties.getProperty(definition);
			if (userProperty == null)
			{
				// A property not yet present starts with attributes 0 and an empty value, so the
				// first edit in either column creates it.
				userProperty = new UserProperty(definition, 0, "");
			}

			switch (colPos)
			{
				case 1:
					// Replaces the value but keeps the existing attribute bits.
					userProperties.setProperty(new UserProperty(definition, userProperty.attributes, @event.text));
					changed = true;
					callback.onChange();
					break;

				case 2:
					// Sets or clears only the PUBLIC_ALL bits and keeps the value. For example,
					// checking attributes 0 gives PUBLIC_ALL, and unchecking masks it out again,
					// leaving any other bits unchanged.
					int attributes = @event.getBoolean() ? userProperty.attributes | UserProperty.PUBLIC_ALL : userProperty.attributes & ~UserProperty.PUBLIC_ALL;
					userProperties.setProperty(new UserProperty(definition, attributes, userProperty.value));
					changed = true;
					callback.onChange();
					break;
			}
		}

		public virtual void beforeSort(BeforeSortEvent @event)
		{
		}

		public virtual void bind(Grid grid)
		{
		}

		public virtual void getCell(GetCellEvent @event)
		{
			if (@event.cell.rowPos == 0)
			{
				return;
			}

			UserPropertyDefinition definition = UserPropertyDefinition.WELL_KNWON_PROPERTIES[@event.cell.rowPos - 1];
			UserProperty userProperty = userProperties.getProperty(definition);
			// A property counts as published only if it exists and has any PUBLIC_ALL bit set.
			bool publish = userProperty != null && (userProperty.attributes & UserProperty.PUBLIC_ALL) != 0;

			switch (@event.cell.colPos)
			{
				case 0:
					String resourceId = UserPropertyDefinition.getResourceIDForDefinition(definition);
					// Falls back to the definition's raw name when no resource ID is found.
					String name = resourceId != null ? LString.getLocalizedString(resourceId) : definition.name;
					@event.cell.setText(name);
					break;

				case 1:
					@event.cell.setCanEdit(this.canEdit());
					if (userProperty == null)
					{
						@event.cell.setText("");
					}
					else if (!publish && !this.canEdit())
					{
						// In the read-only view, values not marked public are shown blank.
						@event.cell.setText("");
					}
					else if (userProperty.value.Trim().Length == 0)
					{
						// Whitespace-only values are also shown blank.
						@event.cell.setText("");
					}
					else
					{
						@event.cell.setText(userProperty.value);
					}
					break;

				case 2:
					@event.cell.setCanEdit(this.canEdit());
					@event.cell.setBoolean(publish);
					break;
			}
		}

		public virtual void insertRow(InsertStripEvent @event)
		{
		}

		public virtual void removeRow(RemoveStripEvent @event)
		{
		}

		public virtual void setField(String fieldName, Column col, int colPos)
		{
		}

		public virtual void unbind(Grid grid)
		{
		}

		public virtual bool canEdit()
		{
			// True exactly when a callback was supplied.
			return callback != null ? true : false;
		}

		public virtual bool hasChanged()
		{
			return changed;
		}

		public virtual void saveChanges()
		{
			if (callback != null)
			{
				callback.onSave(userProperties);
			}
		}

		public virtual void setUserProperties(UserProperties userProperties)
		{
			// Null is replaced by an empty set and the changed flag is reset. Any open edit is
			// stopped before the property area is repainted, so the grid reflects the new data.
			this.userProperties = userProperties == null ? new UserProperties() : userProperties;
			this.changed = false;
			grid.stopEdit(false);
			grid.invalidate(gridRect);
		}

		public virtual UserProperties getUserProperties()
		{
			return this.userProperties;
		}
	}
}
} //com.renvonix.admin.ui
