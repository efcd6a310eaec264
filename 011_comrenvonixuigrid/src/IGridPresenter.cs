/*
 * Declares the calls a presenter gets from a grid: cell requests, after-edit, before-sort, row
 * insert and removal, and field-to-column mapping. It also includes bind and unbind for a Grid.
 */
using System;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
namespace com.renvonix.ui.grid
{
	/// <summary>
	/// Summary description for IGridPresenter.
	/// </summary>
	public interface IGridPresenter
	{
		void getCell(GetCellEvent e);
		void afterEdit(AfterEditEvent e);
		void beforeSort(BeforeSortEvent e);
		void removeRow(RemoveStripEvent e);
		void insertRow(InsertStripEvent e);
		void setField(String fieldName, Column col, int colPos);
		void bind(Grid grid);
		void unbind(Grid grid);
	} //interface IGridPresenter
}
