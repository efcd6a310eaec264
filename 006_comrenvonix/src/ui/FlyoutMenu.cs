/*
 * An owner-drawn popup menu whose rows are MenuCommandAdapters, each row lineSpacing pixels tall;
 * a null adapter is drawn as a divider. onPopup measures the menu text, sets lineSpacing and sizes
 * the menu. Every row position after that is index times lineSpacing. Mouse movement and the arrow
 * keys change the selected index. onSelectedIndexChanged repaints the old and new rows through
 * paintItem and opens or closes a submenu flyout. Mouse release or a mnemonic key runs the chosen
 * command. lastIndex and lineSpacing are the state these handlers share.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	
	public class FlyoutMenu : FlatMenu
	{
		/// <summary>
		/// Static, so every FlyoutMenu shares these brushes and this pen, built once from the
		/// FlatMenu colors.
		/// </summary>
		private static Brush BACKGROUND_BRUSH = new Brush(FlatMenu.BACKGROUND_COLOR);

		private static Brush HIGHLIGHT_BRUSH = new Brush(FlatMenu.HIGHLIGHT_COLOR);

		private static Pen TEXT_PEN = new Pen(FlatMenu.TEXT_COLOR);

		/// <summary>
		/// Row height in pixels, set in onPopup; row i starts at y = i * lineSpacing.
		/// </summary>
		private int lineSpacing;

		/// <summary>
		/// The row drawn highlighted last, so it can be repainted plain when the selection moves;
		/// -1 means none.
		/// </summary>
		private int lastIndex;

		public FlyoutMenu(MenuCommandAdapter[] adapters): base(adapters)
		{
			lastIndex = -1;
			this.setBackColor(FlatMenu.BACKGROUND_COLOR);
			this.setFont(FlatMenu.MENU_FONT);
			this.setForeColor(FlatMenu.TEXT_COLOR);
		}

		[JavaFlags(4)]
		public override void onMouseDown(MouseEvent @event)
		{
			int index = getSelectedIndex();
			if (index < countAdapters() && getAdapter(index) != null)
			{
				// The flyout opens at the menu's right edge, level with the row: row 3 at a
				// spacing of 16 opens at (width, 48) in client coordinates, converted to screen
				// coordinates.
				showFlyout(this.pointToScreen(new Point(this.getWidth(), index * lineSpacing)));
			}
		}

		[JavaFlags(4)]
		public override void onMouseUp(MouseEvent @event)
		{
			int index = getSelectedIndex();
			// A release with no row selected closes the menu.
			if (index == -1)
			{
				this.close();
			}
			else
			{
				MenuCommandAdapter adapter = getAdapter(index);
				if (adapter != null)
				{
					MenuCommand command = adapter.getCommand();
					// The menu is closed before the command runs. A missing or unavailable command
					// leaves the menu open.
					if (command != null && command.isAvailable())
					{
						this.close();
						command.execute();
						onExecute(new com.ms.wfc.core.Event());
					}
				}
			}
		}

		[JavaFlags(4)]
		public override void onClosed(com.ms.wfc.core.Event @event)
		{
			if (getSubMenu() != null)
			{
				getSubMenu().close();
			}
			base.onClosed(@event);
		}

		[JavaFlags(4)]
		public override void onKeyDown(KeyEvent @event)
		{
			int index = getSelectedIndex();
			switch (@event.getKeyCode())
			{
				
				case Keys.ESCAPE: 
					this.close();
					break;
				
				case Keys.UP: 
					if (index <= 0)
					{
						// Moving up from the first row, or from no selection, wraps to the last
						// row: with 5 rows, index 0 becomes 5 and then 4.
						index = countAdapters();
					}
					setSelectedIndex(--index);
					break;
				
				case Keys.DOWN: 
					if (index >= countAdapters() - 1)
					{
						// Moving down from the last row wraps to row 0 (-1 incremented to 0).
						index = - 1;
					}
					setSelectedIndex(++index);
					break;
				
				default: 
					bool found = false;
					int i = 0;
					while (!found && i < countAdapters())
					{
						if (getAdapter(i) != null)
						{
							// The loop stops at the first adapter whose text matches. i has
							// already stepped past that adapter, so --i below lands back on it.
							found = isMnemonic((char) @event.getKeyCode(), getAdapter(i).getMenuText());
						}
						i++;
					}
					if (found)
					{
						setSelectedIndex(--i);
						this.onClick(new com.ms.wfc.core.Event());
					}
					else
					{
						base.onKeyDown(@event);
					}
					break;
				
			}
		}

		[JavaFlags(4)]
		public override void onMouseLeave(com.ms.wfc.core.Event @event)
		{
			base.onMouseLeave(@event);
			if (getSubMenu() == null)
			{
				setSelectedIndex(- 1);
			}
		}

		public override void onMouseMove(MouseEvent @event)
		{
			FlatMenu sub = getSubMenu();
			int index = (sub == null)?- 1:getSelectedIndex();
			// Inside the menu's width, the row is y divided by lineSpacing (y=40 at spacing 16
			// gives row 2). Outside it, the selection is kept while a submenu is open and cleared
			// otherwise.
			if (@event.x > 0 && @event.x < this.getWidth())
			{
				index = @event.y / lineSpacing;
			}
			setSelectedIndex(index);
			
			base.onMouseMove(@event);
		}

		[JavaFlags(4)]
		public override void onPaint(PaintEvent @event)
		{
			Graphics g = @event.graphics;
			Pen oldPen = g.getPen();
			Brush oldBrush = g.getBrush();
			
			g.setPen(TEXT_PEN);
			g.setBrush(BACKGROUND_BRUSH);
			
			int iWidth = this.getWidth();
			int xLeft = 18;
			int index = getSelectedIndex();
			
			for (int i = 0; i < countAdapters(); i++)
			{
				if (getAdapter(i) == null)
				{
					// Divider rows draw a line through the middle of their slot.
					int divider = lineSpacing * i + lineSpacing / 2;
					g.drawLine(4, divider, iWidth - 4, divider);
				}
				else
				{
					com.ms.wfc.ui.MenuItem mi = getAdapter(i).getMenuItem();
					MenuCommand command = getAdapter(i).getCommand();
					// A row is active if it has sub-adapters or an available command. Inactive
					// rows are never highlighted and use the inactive text color.
					bool active = (getAdapter(i).getSubAdapters() != null || (command != null && command.isAvailable()));
					bool highlighted = (index == i && active);
					g.fill(1, lineSpacing * i, iWidth - 2, lineSpacing, highlighted?HIGHLIGHT_BRUSH:BACKGROUND_BRUSH);
					g.setBackColor(highlighted?FlatMenu.HIGHLIGHT_COLOR:FlatMenu.BACKGROUND_COLOR);
					g.setTextColor(active?FlatMenu.TEXT_COLOR:FlatMenu.INACTIVE_COLOR);
					g.drawString(mi.getText(), xLeft, lineSpacing * i + 2);
					if (mi.getItemCount() > 0)
					{
						drawFlyoutArrow(g, iWidth - xLeft, lineSpacing * i + 2);
					}
					else if (mi.getChecked())
					{
						drawCheck(g, 3, lineSpacing * i + 3, 10, 10);
					}
				}
			}
			
			g.setBrush(oldBrush);
			g.setPen(oldPen);
		}

		[JavaFlags(4)]
		public override void onPopup(com.ms.wfc.core.Event @event)
		{
			base.onPopup(@event);
			int largestWidth = 0;
			Graphics g = this.createGraphics();
			for (int i = 0; i < countAdapters(); i++)
			{
				if (getAdapter(i) != null)
				{
					largestWidth = java.lang.Math.max(largestWidth, g.getTextSize(getAdapter(i).getMenuText()).x);
				}
			}
			// Font height plus 2. Example: a widest text of 100 and 5 rows at a spacing of 16 give
			// a size of 132x84.
			lineSpacing = FlatMenu.MENU_FONT.getFontMetrics().height + 2;
			//for three checkbox/border pixels on each side (+6) plus some space between the text and the edges
			//for ten arrow pixels and space (+16) plus the largest text width
			this.setSize(largestWidth + 32, lineSpacing * countAdapters() + 4);
			g.dispose();
		}

		[JavaFlags(4)]
		public override void onSelectedIndexChanged(com.ms.wfc.core.Event @event)
		{
			base.onSelectedIndexChanged(@event);
			this.paintItem(lastIndex);
			lastIndex = getSelectedIndex();
			this.paintItem(lastIndex);
			// When showFlyout reports that it opened nothing, any submenu still open is closed.
			if (!showFlyout(this.pointToScreen(new Point(this.getWidth(), getSelectedIndex() * lineSpacing))) && getSubMenu() != null)
			{
				getSubMenu().close();
			}
		}

		private void paintItem(int index)
		{
			Graphics g = this.createGraphics();
			// An out-of-range index such as -1 paints nothing. Clipping to the row keeps onPaint's
			// full redraw from touching other rows.
			if (index >= 0 && index < countAdapters())
			{
				Rectangle ir = new Rectangle(1, lineSpacing * index, this.getWidth() - 2, lineSpacing);
				g.setClip(ir);
				onPaint(new PaintEvent(g, ir));
			}
			g.dispose();
		}
	}
}
