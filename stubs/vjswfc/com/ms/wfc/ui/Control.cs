// Stand-in for WFC (com.ms.wfc.ui), written for this project: a WFC control over a System.Windows.Forms
// control (its peer). The peer's events reach the WFC on... methods, which call the WFC handlers.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public class Control : global::com.ms.wfc.core.Component
	{
		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<WF.Control, Control> owners = new System.Runtime.CompilerServices.ConditionalWeakTable<WF.Control, Control>();

		private readonly WF.Control peer;

		private Cursor cursor;

		private Font font;

		private int handle;

		private global::com.ms.wfc.core.EventHandler clickHandler;

		private global::com.ms.wfc.core.EventHandler doubleClickHandler;

		private KeyEventHandler keyDownHandler;

		private global::com.ms.wfc.core.EventHandler resizeHandler;
		private LayoutEventHandler layoutHandler;

		public Control() : this(null)
		{
		}

		/// <summary>A WFC control driving <paramref name="existing"/>, or a new peer when it is null.</summary>
		protected Control(WF.Control existing)
		{
			peer = existing ?? createPeer();
			owners.Add(peer, this);
			hookPeer();
		}

		/// <summary>The System.Windows.Forms control that this control drives; subclasses give their own kind.</summary>
		protected virtual WF.Control createPeer()
		{
			return new Peer(this);
		}

		public WF.Control getPeer()
		{
			return peer;
		}

		/// <summary>The WFC control that drives <paramref name="c"/>, or null.</summary>
		public static Control fromPeer(WF.Control c)
		{
			Control result = null;
			if (c != null)
			{
				owners.TryGetValue(c, out result);
			}
			return result;
		}

		private bool handleReported;

		private bool mousePressed;

		private System.Action clickAfterMouseUp;

		private void hookPeer()
		{
			peer.Paint += (s, e) =>
			{
				Graphics g = new Graphics(e.Graphics);
				try
				{
					onPaint(new PaintEvent(g, new Rectangle(e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.Width, e.ClipRectangle.Height)));
				}
				finally
				{
					g.release();
				}
			};
			// A click made with the mouse is reported after its mouse-up, as WFC does (WinForms reports it before): handlers read in onClick what onMouseUp set.
			peer.MouseDown += (s, e) => { mousePressed = true; onMouseDown(new MouseEvent(e)); };
			peer.MouseMove += (s, e) => onMouseMove(new MouseEvent(e));
			peer.MouseUp += (s, e) => { mousePressed = false; onMouseUp(new MouseEvent(e)); System.Action click = clickAfterMouseUp; clickAfterMouseUp = null; if (click != null) click(); };
			peer.MouseWheel += (s, e) => onMouseWheel(new MouseEvent(e));
			peer.Click += (s, e) => { if (mousePressed) clickAfterMouseUp = () => onClick(global::com.ms.wfc.core.Event.EMPTY); else onClick(global::com.ms.wfc.core.Event.EMPTY); };
			peer.MouseEnter += (s, e) => onMouseEnter(global::com.ms.wfc.core.Event.EMPTY);
			peer.MouseLeave += (s, e) => onMouseLeave(global::com.ms.wfc.core.Event.EMPTY);
			peer.TextChanged += (s, e) =>
			{
				onTextChanged(global::com.ms.wfc.core.Event.EMPTY);
				propertyChanged(PropertyConstants.TEXT);
			};
			peer.FontChanged += (s, e) => propertyChanged(PropertyConstants.FONT);
			peer.BackColorChanged += (s, e) => propertyChanged(PropertyConstants.BACK_COLOR);
			peer.ForeColorChanged += (s, e) => propertyChanged(PropertyConstants.FORE_COLOR);
			peer.DoubleClick += (s, e) => { if (mousePressed) clickAfterMouseUp = () => onDoubleClick(global::com.ms.wfc.core.Event.EMPTY); else onDoubleClick(global::com.ms.wfc.core.Event.EMPTY); };
			peer.KeyDown += (s, e) =>
			{
				KeyEvent k = new KeyEvent((int)e.KeyData);
				onKeyDown(k);
				e.Handled = k.handled;
			};
			peer.KeyPress += (s, e) =>
			{
				KeyPressEvent k = new KeyPressEvent(e.KeyChar);
				onKeyPress(k);
				e.Handled = k.handled;
			};
			peer.Resize += (s, e) => onResize(global::com.ms.wfc.core.Event.EMPTY);
			peer.Layout += (s, e) => onLayout(new LayoutEvent());
			peer.GotFocus += (s, e) => onGotFocus(global::com.ms.wfc.core.Event.EMPTY);
			peer.LostFocus += (s, e) => onLostFocus(global::com.ms.wfc.core.Event.EMPTY);
			peer.KeyUp += (s, e) =>
			{
				KeyEvent k = new KeyEvent((int)e.KeyData);
				onKeyUp(k);
				e.Handled = k.handled;
			};
			peer.Enter += (s, e) => onEnter(global::com.ms.wfc.core.Event.EMPTY);
			peer.Leave += (s, e) => onLeave(global::com.ms.wfc.core.Event.EMPTY);
			// As in Win32, no move is reported before the window's creation has been (Mono moves it while creating it).
			peer.Move += (s, e) => { if (handleReported) onMove(global::com.ms.wfc.core.Event.EMPTY); };
			peer.VisibleChanged += (s, e) =>
			{
				// A form whose window was made before its showing is created now (createsControlWithHandle).
				if (peer.Visible && peer.IsHandleCreated)
				{
					createControlOnce();
				}
				onVisibleChanged(global::com.ms.wfc.core.Event.EMPTY);
			};
			peer.EnabledChanged += (s, e) => onEnabledChanged(global::com.ms.wfc.core.Event.EMPTY);
			peer.HandleCreated += (s, e) =>
			{
				onCreateHandle(global::com.ms.wfc.core.Event.EMPTY);
				handleReported = true;
				// A window made by Windows Forms (not through createHandle) still runs the class's createHandle, after onCreateHandle as in WFC.
				if (!creatingHandle)
				{
					createHandle();
				}
				if (createsControlWithHandle())
				{
					createControlOnce();
				}
			};
			peer.HandleDestroyed += (s, e) => { handleReported = false; onDestroyHandle(global::com.ms.wfc.core.Event.EMPTY); };
			peer.Disposed += (s, e) => onDispose(global::com.ms.wfc.core.Event.EMPTY);
			peer.DragDrop += (s, e) => fireDrag(e, 0);
			peer.DragEnter += (s, e) => fireDrag(e, 1);
			peer.DragOver += (s, e) => fireDrag(e, 2);
			peer.DragLeave += (s, e) => onDragLeave(global::com.ms.wfc.core.Event.EMPTY);
		}

		private bool controlCreated;

		/// <summary>Whether the window's creation is the control's (WFC's createControl); a form's is its first showing.</summary>
		internal virtual bool createsControlWithHandle()
		{
			return true;
		}

		internal void createControlOnce()
		{
			if (!controlCreated)
			{
				controlCreated = true;
				// As WFC's createControl: the child windows are made before onCreateControl.
				WF.Control[] children = new WF.Control[peer.Controls.Count];
				peer.Controls.CopyTo(children, 0);
				foreach (WF.Control child in children)
				{
					System.IntPtr childHandle = child.Handle;
				}
				onCreateControl();
			}
		}

		private void fireDrag(WF.DragEventArgs e, int kind)
		{
			DragEvent d = new DragEvent(e.Data == null ? null : new global::com.ms.wfc.app.DataObject(e.Data), e.KeyState, e.X, e.Y, (int)e.AllowedEffect, (int)e.Effect);
			if (kind == 0) onDragDrop(d);
			else if (kind == 1) onDragEnter(d);
			else onDragOver(d);
			e.Effect = (WF.DragDropEffects)d.effect;
		}

		// ---- static state of the keyboard and mouse

		/// <summary>The pressed modifier keys (Shift 0x10000, Control 0x20000, Alt 0x40000).</summary>
		public static int getModifierKeys()
		{
			return (int)WF.Control.ModifierKeys;
		}

		/// <summary>The pressed mouse buttons (left 0x100000, right 0x200000, middle 0x400000).</summary>
		public static int getMouseButtons()
		{
			return (int)WF.Control.MouseButtons;
		}

		public static Point getMousePosition()
		{
			System.Drawing.Point p = WF.Control.MousePosition;
			return new Point(p.X, p.Y);
		}

		// ---- children and parent

		// WFC puts the first child of its array on top of its siblings (a label over a group box drawn after it)
		// and docks the children in the array's order; Windows Forms puts its first child on top too, but docks
		// from the last child to the first. So the children that are not docked stand in the array's order, above
		// the docked ones, which stand in reverse, a FILL child first: it fills what the others leave, wherever it
		// stands in the array (a tab control's pages keep their order).
		private bool reversed()
		{
			return !(peer is WF.TabControl);
		}

		// Puts the peers of the children, given in WFC's order, in that order among the peer's children.
		private void arrange(Control[] controls)
		{
			int n = controls.Length;
			int[] keys = new int[n], places = new int[n];
			for (int i = 0; i < n; i++)
			{
				WF.DockStyle dock = controls[i].peer.Dock;
				keys[i] = !reversed() || dock == WF.DockStyle.None ? i : (dock == WF.DockStyle.Fill ? 2 * n : 4 * n) - i;
				places[i] = i;
			}
			System.Array.Sort(keys, places);
			for (int i = 0; i < n; i++)
			{
				WF.Control c = controls[places[i]].peer;
				if (c.Parent != peer)
				{
					peer.Controls.Add(c);
				}
				peer.Controls.SetChildIndex(c, i);
			}
		}

		public virtual void add(Control c)
		{
			System.Collections.Generic.List<Control> controls = new System.Collections.Generic.List<Control>(getControls());
			controls.Remove(c);
			controls.Add(c);
			arrange(controls.ToArray());
		}

		public virtual bool contains(Control c)
		{
			return c != null && peer.Contains(c.peer);
		}

		/// <summary>Makes <paramref name="controls"/> the children of this control, as setNewControls.</summary>
		public virtual void setControls(Control[] controls)
		{
			setNewControls(controls);
		}

		/// <summary>The control whose handle (from getHandle) is <paramref name="handle"/>, or null.</summary>
		public static Control fromHandle(int handle)
		{
			return global::com.ms.wfc.win32.Windows.fromHandle(handle) as Control;
		}

		/// <summary>The form that holds this control (the control itself for a form), or null.</summary>
		public virtual Form getForm()
		{
			return fromPeer(peer.FindForm()) as Form;
		}

		/// <summary>The control whose window the handle names; a child window's handle gives that child.</summary>
		public static Control fromChildHandle(int handle)
		{
			return fromHandle(handle);
		}

		/// <summary>Lets the control handle a key message before it is dispatched (dialog keys, mnemonics); true when it did.</summary>
		public virtual bool preProcessMessage(global::com.ms.win32.MSG msg)
		{
			WF.Message m = WF.Message.Create(peer.Handle, msg.message, new System.IntPtr(msg.wParam), new System.IntPtr(msg.lParam));
			return peer.PreProcessMessage(ref m);
		}

		/// <summary>Whether the control is a top-level window.</summary>
		public virtual bool getTopLevel()
		{
			return peer.Parent == null && peer is WF.Form;
		}

		/// <summary>Makes a form a window of its own (true) or one that can be put into another window (false).</summary>
		public virtual void setTopLevel(bool value)
		{
			WF.Form form = peer as WF.Form;
			if (form != null)
			{
				form.TopLevel = value;
			}
		}

		public virtual void suspendLayout()
		{
			peer.SuspendLayout();
		}

		public virtual void resumeLayout(bool performLayout)
		{
			peer.ResumeLayout(performLayout);
		}

		public virtual void resumeLayout()
		{
			peer.ResumeLayout();
		}

		public virtual void setNewControls(Control[] controls)
		{
			peer.Controls.Clear();
			arrange(controls);
		}

		public virtual int getControlCount()
		{
			return getControls().Length;
		}

		public virtual Control getControl(int index)
		{
			return getControls()[index];
		}

		/// <summary>The children in WFC's order: those not docked in their order, then the docked ones in reverse. A peer's own
		/// inner control (a rebar band's holder, an up-down box's edit) stands for the WFC controls under it, if any.</summary>
		public virtual Control[] getControls()
		{
			System.Collections.Generic.List<Control> result = new System.Collections.Generic.List<Control>();
			for (int i = 0; i < peer.Controls.Count; i++)
			{
				if (!reversed() || peer.Controls[i].Dock == WF.DockStyle.None)
				{
					addOwned(result, peer.Controls[i]);
				}
			}
			for (int i = peer.Controls.Count - 1; i >= 0; i--)
			{
				if (reversed() && peer.Controls[i].Dock != WF.DockStyle.None)
				{
					addOwned(result, peer.Controls[i]);
				}
			}
			return result.ToArray();
		}

		private static void addOwned(System.Collections.Generic.List<Control> result, WF.Control c)
		{
			Control owned = fromPeer(c);
			if (owned != null)
			{
				result.Add(owned);
				return;
			}
			foreach (WF.Control inner in c.Controls)
			{
				addOwned(result, inner);
			}
		}

		public virtual Control getParent()
		{
			return fromPeer(peer.Parent);
		}

		public virtual void setParent(Control parent)
		{
			peer.Parent = parent == null ? null : parent.peer;
		}

		public virtual bool getAcceptsChildren()
		{
			return true;
		}

		public virtual bool selectNextControl(Control ctl, bool forward, bool tabStopOnly, bool nested, bool wrap)
		{
			return peer.SelectNextControl(ctl == null ? null : ctl.peer, forward, tabStopOnly, nested, wrap);
		}

		// ---- bounds

		public virtual void setBounds(int x, int y, int width, int height)
		{
			peer.SetBounds(x, y, width, height);
		}

		public virtual void setBounds(Rectangle r)
		{
			peer.SetBounds(r.x, r.y, r.width, r.height);
		}

		public virtual Rectangle getBounds()
		{
			return new Rectangle(peer.Left, peer.Top, peer.Width, peer.Height);
		}

		public virtual void setLocation(int x, int y)
		{
			peer.Location = new System.Drawing.Point(x, y);
		}

		public virtual void setSize(int width, int height)
		{
			peer.Size = new System.Drawing.Size(width, height);
		}

		public virtual Point getSize()
		{
			return new Point(peer.Width, peer.Height);
		}

		public virtual int getLeft()
		{
			return peer.Left;
		}

		public virtual int getTop()
		{
			return peer.Top;
		}

		public virtual int getWidth()
		{
			return peer.Width;
		}

		public virtual void setWidth(int value)
		{
			peer.Width = value;
		}

		public virtual int getHeight()
		{
			return peer.Height;
		}

		public virtual void setHeight(int value)
		{
			peer.Height = value;
		}

		public virtual Point getClientSize()
		{
			return new Point(peer.ClientSize.Width, peer.ClientSize.Height);
		}

		public virtual void setClientSize(int width, int height)
		{
			peer.ClientSize = new System.Drawing.Size(width, height);
		}

		public virtual Rectangle getClientRect()
		{
			return new Rectangle(0, 0, peer.ClientSize.Width, peer.ClientSize.Height);
		}

		/// <summary>WFC DockStyle values equal System.Windows.Forms.DockStyle's.</summary>
		public virtual void setDock(int value)
		{
			Control parent = getParent();
			Control[] siblings = parent?.getControls();
			peer.Dock = (WF.DockStyle)value;
			parent?.arrange(siblings);
		}

		public virtual int getDock()
		{
			return (int)peer.Dock;
		}

		public virtual Point pointToClient(Point p)
		{
			System.Drawing.Point r = peer.PointToClient(new System.Drawing.Point(p.x, p.y));
			return new Point(r.X, r.Y);
		}

		/// <summary>The rectangle, given in this control's client coordinates, in screen coordinates.</summary>
		public virtual Rectangle rectToScreen(Rectangle r)
		{
			System.Drawing.Rectangle s = peer.RectangleToScreen(r.toSystem());
			return new Rectangle(s.X, s.Y, s.Width, s.Height);
		}

		/// <summary>The control's top-level window (the form at the top of its parents), or null.</summary>
		public virtual Control getTopLevelControl()
		{
			return fromPeer(peer.TopLevelControl);
		}

		public virtual Point pointToScreen(Point p)
		{
			System.Drawing.Point r = peer.PointToScreen(new System.Drawing.Point(p.x, p.y));
			return new Point(r.X, r.Y);
		}

		// ---- look and state

		public virtual string getText()
		{
			return peer.Text;
		}

		public virtual void setText(string value)
		{
			peer.Text = value;
		}

		public virtual Color getBackColor()
		{
			return new Color(peer.BackColor);
		}

		/// <summary>A null colour goes back to the inherited one.</summary>
		public virtual void resetBackColor()
		{
			peer.ResetBackColor();
		}

		public virtual void setBackColor(Color value)
		{
			if (value == null)
			{
				peer.ResetBackColor();
			}
			else
			{
				peer.BackColor = value.toSystem();
			}
		}

		public virtual Color getForeColor()
		{
			return new Color(peer.ForeColor);
		}

		public virtual void setForeColor(Color value)
		{
			if (value == null)
			{
				peer.ResetForeColor();
			}
			else
			{
				peer.ForeColor = value.toSystem();
			}
		}

		public virtual Font getFont()
		{
			if (font == null || !object.ReferenceEquals(font.toSystem(), peer.Font))
			{
				font = new Font(peer.Font);
			}
			return font;
		}

		public virtual void setFont(Font value)
		{
			font = value;
			if (value == null)
			{
				peer.ResetFont();
			}
			else
			{
				peer.Font = value.toSystem();
			}
		}

		public virtual Cursor getCursor()
		{
			return cursor ?? Cursor.DEFAULT;
		}

		private ContextMenu contextMenu;

		public virtual ContextMenu getContextMenu()
		{
			return contextMenu;
		}

		public virtual void setContextMenu(ContextMenu value)
		{
			contextMenu = value;
			peer.ContextMenu = value == null ? null : value.toSystem();
		}

		public virtual void setCursor(Cursor value)
		{
			cursor = value;
			peer.Cursor = value == null ? WF.Cursors.Default : value.toSystem();
		}

		public virtual bool getVisible()
		{
			return peer.Visible;
		}

		public virtual void setVisible(bool value)
		{
			peer.Visible = value;
		}

		public virtual void show()
		{
			peer.Show();
		}

		public virtual void hide()
		{
			peer.Hide();
		}

		public virtual bool getEnabled()
		{
			return peer.Enabled;
		}

		public virtual void setEnabled(bool value)
		{
			peer.Enabled = value;
		}

		public virtual bool getTabStop()
		{
			return peer.TabStop;
		}

		public virtual void setTabStop(bool value)
		{
			peer.TabStop = value;
		}

		public virtual int getTabIndex()
		{
			return peer.TabIndex;
		}

		public virtual void setTabIndex(int value)
		{
			peer.TabIndex = value;
		}

		/// <summary>The control's place among its parent's controls (designer code); nothing before it has a parent.</summary>
		public virtual void setControlIndex(int index)
		{
			if (peer.Parent != null)
			{
				peer.Parent.Controls.SetChildIndex(peer, index);
			}
		}


		/// <summary>As Win32's GetFocus: a window that is taking the focus has it already while the one losing it
		/// handles its WM_KILLFOCUS (Mono sets the new window's focus only after that message).</summary>
		public virtual bool getFocused()
		{
			return peer.Focused || (focusTaker != System.IntPtr.Zero && peer.IsHandleCreated && peer.Handle == focusTaker);
		}

		/// <summary>The window that takes the focus (WM_KILLFOCUS's wParam) while a peer handles that message.</summary>
		[System.ThreadStatic]
		private static System.IntPtr focusTaker;

		public virtual bool focus()
		{
			return peer.Focus();
		}

		/// <summary>Activates the control (a form: brings it to the front).</summary>
		public virtual void select()
		{
			peer.Select();
		}

		/// <summary>WFC ControlStyle values equal System.Windows.Forms.ControlStyles'.</summary>
		/// <summary>Applies the styles of getCreateParams again to the control's window.</summary>
		public virtual void updateStyles()
		{
			Peer p = peer as Peer;
			if (p != null)
			{
				p.updateStyles();
			}
		}

		/// <summary>Whether the ControlStyle bit is set (false for a control the stand-in does not draw itself).</summary>
		public virtual bool getStyle(int flag)
		{
			Peer p = peer as Peer;
			return p != null && p.getStyle(flag);
		}

		public virtual void setStyle(int flag, bool value)
		{
			Peer p = peer as Peer;
			if (p != null)
			{
				p.setStyle(flag, value);
			}
		}

		// ---- painting

		public virtual void invalidate()
		{
			peer.Invalidate();
		}

		public virtual void invalidate(Rectangle r)
		{
			if (r != null)
			{
				peer.Invalidate(r.toSystem());
			}
		}

		public virtual void invalidate(Region r)
		{
			if (r != null)
			{
				peer.Invalidate(r.toSystem());
			}
		}

		public virtual void update()
		{
			peer.Update();
		}

		public virtual void refresh()
		{
			peer.Refresh();
		}

		public virtual void performLayout()
		{
			peer.PerformLayout();
		}

		public virtual Graphics createGraphics()
		{
			return new Graphics(peer.CreateGraphics());
		}

		// ---- window

		/// <summary>A handle of this control in the stand-in's handle table (com.ms.wfc.win32.Windows); the window is created first.</summary>
		public virtual int getHandle()
		{
			System.IntPtr h = peer.Handle;
			if (handle == 0)
			{
				handle = global::com.ms.wfc.win32.Windows.register(this);
			}
			return handle;
		}

		public virtual void recreateHandle()
		{
			Peer p = peer as Peer;
			if (p != null)
			{
				p.recreate();
			}
		}

		/// <summary>
		/// Delivers a window message whose lParam is a structure (a class in its native layout): it is
		/// passed as a pointer to a copy, and what the window procedure writes there is read back. A null
		/// structure is passed as a zero lParam.
		/// </summary>
		public virtual int sendMessage(int msg, int wParam, object lParam)
		{
			if (lParam == null)
			{
				return sendMessage(msg, wParam, 0);
			}
			System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(lParam));
			try
			{
				System.Runtime.InteropServices.Marshal.StructureToPtr(lParam, block, false);
				WF.Message m = WF.Message.Create(peer.Handle, msg, new System.IntPtr(wParam), block);
				object[] args = new object[] { m };
				typeof(WF.Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(peer, args);
				System.Runtime.InteropServices.Marshal.PtrToStructure(block, lParam);
				return ((WF.Message)args[0]).Result.ToInt32();
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(block);
			}
		}

		/// <summary>Delivers a window message whose lParam is a string (passed as a pointer to its characters).</summary>
		public virtual int sendMessage(int msg, int wParam, string lParam)
		{
			System.IntPtr text = System.Runtime.InteropServices.Marshal.StringToHGlobalAuto(lParam);
			try
			{
				WF.Message m = WF.Message.Create(peer.Handle, msg, new System.IntPtr(wParam), text);
				object[] args = new object[] { m };
				typeof(WF.Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(peer, args);
				return ((WF.Message)args[0]).Result.ToInt32();
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(text);
			}
		}

		/// <summary>Delivers a window message to the control's window procedure.</summary>
		public virtual int sendMessage(int msg, int wParam, int lParam)
		{
			// WM_ERASEBKGND with a stand-in device context: the background is painted into that graphics.
			Graphics g = global::com.ms.wfc.win32.Windows.fromHandle(wParam) as Graphics;
			if (msg == 0x14 && g != null)
			{
				Color old = g.getBackColor();
				g.setBackColor(getBackColor());
				g.clearRect(getClientRect());
				g.setBackColor(old);
				return 1;
			}
			WF.Message m = WF.Message.Create(peer.Handle, msg, new System.IntPtr(wParam), new System.IntPtr(lParam));
			object[] args = new object[] { m };
			typeof(WF.Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(peer, args);
			return ((WF.Message)args[0]).Result.ToInt32();
		}

		public virtual CreateParams getCreateParams()
		{
			Peer p = peer as Peer;
			return p != null ? new CreateParams(p.baseCreateParams()) : new CreateParams(new WF.CreateParams());
		}

		public virtual void wndProc(global::com.ms.wfc.app.Message m)
		{
			Peer p = peer as Peer;
			if (p != null)
			{
				p.defWndProc(m);
			}
		}

		public virtual bool processDialogKey(int keyData)
		{
			Peer p = peer as Peer;
			return p != null && p.defProcessDialogKey(keyData);
		}

		/// <summary>A command key (a shortcut) typed in this control; true when handled. By default none is.</summary>
		public virtual bool processCmdKey(global::com.ms.win32.MSG msg, int keyData)
		{
			return false;
		}

		/// <summary>The window message of a key, as processCmdKey gets it.</summary>
		internal static global::com.ms.win32.MSG toMSG(WF.Message m)
		{
			global::com.ms.win32.MSG msg = new global::com.ms.win32.MSG();
			msg.hwnd = (int)m.HWnd.ToInt64();
			msg.message = m.Msg;
			msg.wParam = (int)m.WParam.ToInt64();
			msg.lParam = (int)m.LParam.ToInt64();
			return msg;
		}

		/// <summary>A mnemonic character (Alt+letter) offered to this control; true when it took it.</summary>
		public virtual bool processMnemonic(char c)
		{
			return false;
		}

		/// <summary>Whether <paramref name="c"/> is the mnemonic (the letter after "&amp;") of <paramref name="text"/>.</summary>
		public static bool isMnemonic(char c, string text)
		{
			return WF.Control.IsMnemonic(c, text);
		}

		public virtual bool canSelect()
		{
			return peer.CanSelect;
		}

		/// <summary>Called after a property of the control changed (a PropertyConstants value).</summary>
		public virtual void propertyChanged(int property)
		{
		}

		/// <summary>Destroys the control's window; it is made again when next needed.</summary>
		public virtual void destroyHandle()
		{
			Peer p = peer as Peer;
			if (p != null)
			{
				p.defDestroyHandle();
			}
		}

		public virtual bool isInputChar(char c)
		{
			Peer p = peer as Peer;
			return p != null && p.defIsInputChar(c);
		}

		private bool disposing;

		/// <summary>Disposes the child controls, then the control's window; a control being disposed, or disposed, is not disposed again.</summary>
		public override void dispose()
		{
			if (disposing)
			{
				return;
			}
			disposing = true;
			foreach (Control child in getControls())
			{
				child.dispose();
			}
			peer.Dispose();
			if (handle != 0)
			{
				global::com.ms.wfc.win32.Windows.unregister(handle);
				handle = 0;
			}
		}

		// ---- events

		public virtual void addOnClick(global::com.ms.wfc.core.EventHandler value)
		{
			clickHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(clickHandler, value);
		}

		public virtual void removeOnClick(global::com.ms.wfc.core.EventHandler value)
		{
			clickHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(clickHandler, value);
		}

		public virtual void addOnDoubleClick(global::com.ms.wfc.core.EventHandler value)
		{
			doubleClickHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(doubleClickHandler, value);
		}

		public virtual void removeOnDoubleClick(global::com.ms.wfc.core.EventHandler value)
		{
			doubleClickHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(doubleClickHandler, value);
		}

		public virtual void addOnKeyDown(KeyEventHandler value)
		{
			keyDownHandler = (KeyEventHandler)global::com.ms.lang.Delegate.combine(keyDownHandler, value);
		}

		public virtual void removeOnKeyDown(KeyEventHandler value)
		{
			keyDownHandler = (KeyEventHandler)global::com.ms.lang.Delegate.remove(keyDownHandler, value);
		}

		public virtual void addOnResize(global::com.ms.wfc.core.EventHandler value)
		{
			resizeHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(resizeHandler, value);
		}

		public virtual void removeOnResize(global::com.ms.wfc.core.EventHandler value)
		{
			resizeHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(resizeHandler, value);
		}

		public virtual void onClick(global::com.ms.wfc.core.Event e)
		{
			if (clickHandler != null)
			{
				clickHandler.invoke(this, e);
			}
		}

		public virtual void onDoubleClick(global::com.ms.wfc.core.Event e)
		{
			if (doubleClickHandler != null)
			{
				doubleClickHandler.invoke(this, e);
			}
		}

		public virtual void onKeyDown(KeyEvent e)
		{
			if (keyDownHandler != null)
			{
				keyDownHandler.invoke(this, e);
			}
		}

		public virtual void onKeyPress(KeyPressEvent e)
		{
			keyPressHandler?.invoke(this, e);
		}

		public virtual void onMouseDown(MouseEvent e)
		{
			mouseDownHandler?.invoke(this, e);
		}

		public virtual void onMouseMove(MouseEvent e)
		{
			mouseMoveHandler?.invoke(this, e);
		}

		public virtual void onMouseUp(MouseEvent e)
		{
			mouseUpHandler?.invoke(this, e);
		}

		public virtual void onMouseWheel(MouseEvent e)
		{
			mouseWheelHandler?.invoke(this, e);
		}

		public virtual void onPaint(PaintEvent e)
		{
			paintHandler?.invoke(this, e);
		}

		public virtual void onResize(global::com.ms.wfc.core.Event e)
		{
			if (resizeHandler != null)
			{
				resizeHandler.invoke(this, e);
			}
		}

		public virtual void onLayout(LayoutEvent e)
		{
			layoutHandler?.invoke(this, e);
		}

		public virtual void addOnLayout(LayoutEventHandler value)
		{
			layoutHandler = (LayoutEventHandler)global::com.ms.lang.Delegate.combine(layoutHandler, value);
		}

		public virtual void onGotFocus(global::com.ms.wfc.core.Event e)
		{
			gotFocusHandler?.invoke(this, e);
		}

		public virtual void onLostFocus(global::com.ms.wfc.core.Event e)
		{
			lostFocusHandler?.invoke(this, e);
		}

		// ---- added for the executive's splash pages

		public virtual Point getLocation()
		{
			return new Point(peer.Left, peer.Top);
		}

		public virtual void setLocation(Point p)
		{
			setLocation(p.x, p.y);
		}

		public virtual void setSize(Point size)
		{
			setSize(size.x, size.y);
		}

		public virtual void setClientSize(Point size)
		{
			setClientSize(size.x, size.y);
		}

		public virtual void remove(Control c)
		{
			if (c != null)
			{
				peer.Controls.Remove(c.peer);
			}
		}

		public virtual void addOnMouseEnter(global::com.ms.wfc.core.EventHandler value)
		{
			mouseEnterHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(mouseEnterHandler, value);
		}

		public virtual void addOnMouseLeave(global::com.ms.wfc.core.EventHandler value)
		{
			mouseLeaveHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(mouseLeaveHandler, value);
		}

		public virtual void removeOnMouseEnter(global::com.ms.wfc.core.EventHandler value)
		{
			mouseEnterHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(mouseEnterHandler, value);
		}

		public virtual void removeOnMouseLeave(global::com.ms.wfc.core.EventHandler value)
		{
			mouseLeaveHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(mouseLeaveHandler, value);
		}

		public virtual void addOnTextChanged(global::com.ms.wfc.core.EventHandler value)
		{
			textChangedHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(textChangedHandler, value);
		}

		public virtual void removeOnTextChanged(global::com.ms.wfc.core.EventHandler value)
		{
			textChangedHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(textChangedHandler, value);
		}

		public virtual void onMouseEnter(global::com.ms.wfc.core.Event e)
		{
			if (mouseEnterHandler != null)
			{
				mouseEnterHandler.invoke(this, e);
			}
		}

		public virtual void onMouseLeave(global::com.ms.wfc.core.Event e)
		{
			if (mouseLeaveHandler != null)
			{
				mouseLeaveHandler.invoke(this, e);
			}
		}

		public virtual void onTextChanged(global::com.ms.wfc.core.Event e)
		{
			if (textChangedHandler != null)
			{
				textChangedHandler.invoke(this, e);
			}
		}

		private KeyPressEventHandler keyPressHandler;

		public virtual void addOnKeyPress(KeyPressEventHandler value)
		{
			keyPressHandler = (KeyPressEventHandler)global::com.ms.lang.Delegate.combine(keyPressHandler, value);
		}

		public virtual void removeOnKeyPress(KeyPressEventHandler value)
		{
			keyPressHandler = (KeyPressEventHandler)global::com.ms.lang.Delegate.remove(keyPressHandler, value);
		}

		private KeyEventHandler keyUpHandler;

		public virtual void addOnKeyUp(KeyEventHandler value)
		{
			keyUpHandler = (KeyEventHandler)global::com.ms.lang.Delegate.combine(keyUpHandler, value);
		}

		public virtual void removeOnKeyUp(KeyEventHandler value)
		{
			keyUpHandler = (KeyEventHandler)global::com.ms.lang.Delegate.remove(keyUpHandler, value);
		}

		private MouseEventHandler mouseDownHandler;

		public virtual void addOnMouseDown(MouseEventHandler value)
		{
			mouseDownHandler = (MouseEventHandler)global::com.ms.lang.Delegate.combine(mouseDownHandler, value);
		}

		public virtual void removeOnMouseDown(MouseEventHandler value)
		{
			mouseDownHandler = (MouseEventHandler)global::com.ms.lang.Delegate.remove(mouseDownHandler, value);
		}

		private MouseEventHandler mouseMoveHandler;

		public virtual void addOnMouseMove(MouseEventHandler value)
		{
			mouseMoveHandler = (MouseEventHandler)global::com.ms.lang.Delegate.combine(mouseMoveHandler, value);
		}

		public virtual void removeOnMouseMove(MouseEventHandler value)
		{
			mouseMoveHandler = (MouseEventHandler)global::com.ms.lang.Delegate.remove(mouseMoveHandler, value);
		}

		private MouseEventHandler mouseUpHandler;

		public virtual void addOnMouseUp(MouseEventHandler value)
		{
			mouseUpHandler = (MouseEventHandler)global::com.ms.lang.Delegate.combine(mouseUpHandler, value);
		}

		public virtual void removeOnMouseUp(MouseEventHandler value)
		{
			mouseUpHandler = (MouseEventHandler)global::com.ms.lang.Delegate.remove(mouseUpHandler, value);
		}

		private MouseEventHandler mouseWheelHandler;

		public virtual void addOnMouseWheel(MouseEventHandler value)
		{
			mouseWheelHandler = (MouseEventHandler)global::com.ms.lang.Delegate.combine(mouseWheelHandler, value);
		}

		public virtual void removeOnMouseWheel(MouseEventHandler value)
		{
			mouseWheelHandler = (MouseEventHandler)global::com.ms.lang.Delegate.remove(mouseWheelHandler, value);
		}

		private PaintEventHandler paintHandler;

		public virtual void addOnPaint(PaintEventHandler value)
		{
			paintHandler = (PaintEventHandler)global::com.ms.lang.Delegate.combine(paintHandler, value);
		}

		public virtual void removeOnPaint(PaintEventHandler value)
		{
			paintHandler = (PaintEventHandler)global::com.ms.lang.Delegate.remove(paintHandler, value);
		}

		private global::com.ms.wfc.core.EventHandler gotFocusHandler;

		public virtual void addOnGotFocus(global::com.ms.wfc.core.EventHandler value)
		{
			gotFocusHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(gotFocusHandler, value);
		}

		public virtual void removeOnGotFocus(global::com.ms.wfc.core.EventHandler value)
		{
			gotFocusHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(gotFocusHandler, value);
		}

		private global::com.ms.wfc.core.EventHandler lostFocusHandler;

		public virtual void addOnLostFocus(global::com.ms.wfc.core.EventHandler value)
		{
			lostFocusHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(lostFocusHandler, value);
		}

		public virtual void removeOnLostFocus(global::com.ms.wfc.core.EventHandler value)
		{
			lostFocusHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(lostFocusHandler, value);
		}

		private global::com.ms.wfc.core.EventHandler enterHandler;

		public virtual void addOnEnter(global::com.ms.wfc.core.EventHandler value)
		{
			enterHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(enterHandler, value);
		}

		private global::com.ms.wfc.core.EventHandler leaveHandler;

		public virtual void addOnLeave(global::com.ms.wfc.core.EventHandler value)
		{
			leaveHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(leaveHandler, value);
		}

		private global::com.ms.wfc.core.EventHandler moveHandler;

		public virtual void addOnMove(global::com.ms.wfc.core.EventHandler value)
		{
			moveHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(moveHandler, value);
		}

		public virtual void removeOnMove(global::com.ms.wfc.core.EventHandler value)
		{
			moveHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(moveHandler, value);
		}

		private global::com.ms.wfc.core.EventHandler visibleChangedHandler;

		private global::com.ms.wfc.core.EventHandler enabledChangedHandler;

		private global::com.ms.wfc.core.EventHandler createHandleHandler;

		public virtual void addOnCreateHandle(global::com.ms.wfc.core.EventHandler value)
		{
			createHandleHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(createHandleHandler, value);
		}

		private global::com.ms.wfc.core.EventHandler destroyHandleHandler;

		public virtual void addOnDestroyHandle(global::com.ms.wfc.core.EventHandler value)
		{
			destroyHandleHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(destroyHandleHandler, value);
		}

		public virtual void removeOnDestroyHandle(global::com.ms.wfc.core.EventHandler value)
		{
			destroyHandleHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(destroyHandleHandler, value);
		}

		private global::com.ms.wfc.core.EventHandler disposeHandler;

		public virtual void addOnDispose(global::com.ms.wfc.core.EventHandler value)
		{
			disposeHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(disposeHandler, value);
		}

		public virtual void removeOnDispose(global::com.ms.wfc.core.EventHandler value)
		{
			disposeHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(disposeHandler, value);
		}

		private DragEventHandler dragDropHandler;

		public virtual void addOnDragDrop(DragEventHandler value)
		{
			dragDropHandler = (DragEventHandler)global::com.ms.lang.Delegate.combine(dragDropHandler, value);
		}

		public virtual void removeOnDragDrop(DragEventHandler value)
		{
			dragDropHandler = (DragEventHandler)global::com.ms.lang.Delegate.remove(dragDropHandler, value);
		}

		private DragEventHandler dragEnterHandler;

		public virtual void addOnDragEnter(DragEventHandler value)
		{
			dragEnterHandler = (DragEventHandler)global::com.ms.lang.Delegate.combine(dragEnterHandler, value);
		}

		public virtual void removeOnDragEnter(DragEventHandler value)
		{
			dragEnterHandler = (DragEventHandler)global::com.ms.lang.Delegate.remove(dragEnterHandler, value);
		}

		private DragEventHandler dragOverHandler;

		public virtual void addOnDragOver(DragEventHandler value)
		{
			dragOverHandler = (DragEventHandler)global::com.ms.lang.Delegate.combine(dragOverHandler, value);
		}

		public virtual void removeOnDragOver(DragEventHandler value)
		{
			dragOverHandler = (DragEventHandler)global::com.ms.lang.Delegate.remove(dragOverHandler, value);
		}

		private global::com.ms.wfc.core.EventHandler dragLeaveHandler;

		public virtual void addOnDragLeave(global::com.ms.wfc.core.EventHandler value)
		{
			dragLeaveHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(dragLeaveHandler, value);
		}

		public virtual void removeOnDragLeave(global::com.ms.wfc.core.EventHandler value)
		{
			dragLeaveHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(dragLeaveHandler, value);
		}

		public virtual void onKeyUp(KeyEvent e)
		{
			keyUpHandler?.invoke(this, e);
		}

		public virtual void onEnter(global::com.ms.wfc.core.Event e)
		{
			enterHandler?.invoke(this, e);
		}

		public virtual void onLeave(global::com.ms.wfc.core.Event e)
		{
			leaveHandler?.invoke(this, e);
		}

		public virtual void onMove(global::com.ms.wfc.core.Event e)
		{
			moveHandler?.invoke(this, e);
		}

		public virtual void onVisibleChanged(global::com.ms.wfc.core.Event e)
		{
			visibleChangedHandler?.invoke(this, e);
		}

		public virtual void onEnabledChanged(global::com.ms.wfc.core.Event e)
		{
			enabledChangedHandler?.invoke(this, e);
		}

		public virtual void onCreateHandle(global::com.ms.wfc.core.Event e)
		{
			createHandleHandler?.invoke(this, e);
		}

		public virtual void onDestroyHandle(global::com.ms.wfc.core.Event e)
		{
			destroyHandleHandler?.invoke(this, e);
		}

		public virtual void onDispose(global::com.ms.wfc.core.Event e)
		{
			disposeHandler?.invoke(this, e);
		}

		public virtual void onDragDrop(DragEvent e)
		{
			dragDropHandler?.invoke(this, e);
		}

		public virtual void onDragEnter(DragEvent e)
		{
			dragEnterHandler?.invoke(this, e);
		}

		public virtual void onDragOver(DragEvent e)
		{
			dragOverHandler?.invoke(this, e);
		}

		public virtual void onDragLeave(global::com.ms.wfc.core.Event e)
		{
			dragLeaveHandler?.invoke(this, e);
		}

		/// <summary>Paints the background (WM_ERASEBKGND): by default the control's back colour.</summary>
		public virtual void onEraseBackground(PaintEvent e)
		{
			Peer p = peer as Peer;
			if (p != null)
			{
				p.paintBackground(e.graphics.toSystem(), e.clipRect);
			}
		}

		/// <summary>Hands a window message to the window's default procedure.</summary>
		public virtual void defWndProc(global::com.ms.wfc.app.Message m)
		{
			WF.Message raw = m.toSystem();
			object[] args = new object[] { raw };
			typeof(WF.Control).GetMethod("DefWndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(peer, args);
			m.result = ((WF.Message)args[0]).Result.ToInt32();
		}

		/// <summary>Called once, when the control's window is first made.</summary>
		public virtual void onCreateControl()
		{
		}

		/// <summary>Whether the key (with modifiers) goes to the control rather than to dialog navigation.</summary>
		public virtual bool isInputKey(int keyData)
		{
			Peer p = peer as Peer;
			return p != null && p.defIsInputKey(keyData);
		}

		/// <summary>Makes the window now (WFC's createControl/createHandle).</summary>
		public virtual void createControl()
		{
			peer.CreateControl();
		}

		private bool creatingHandle;

		public virtual void createHandle()
		{
			if (!peer.IsHandleCreated)
			{
				creatingHandle = true;
				try
				{
					peer.CreateControl();
					System.IntPtr h = peer.Handle;
				}
				finally
				{
					creatingHandle = false;
				}
			}
		}

		public virtual void bringToFront()
		{
			peer.BringToFront();
		}

		public virtual void sendToBack()
		{
			peer.SendToBack();
		}

		public virtual void setAllowDrop(bool value)
		{
			peer.AllowDrop = value;
		}

		public virtual bool getCapture()
		{
			return peer.Capture;
		}

		public virtual void setCapture(bool value)
		{
			// Win32 ends a window's menu mode once the mouse capture changes hands or is released; here a form's open menu
			// holds the capture through its tracker, and would stay open, taking neither clicks nor keys, once that was lost.
			for (int i = 0; value != peer.Capture && i < WF.Application.OpenForms.Count; i++)
			{
				object tracker = typeof(WF.Control).GetProperty("ActiveTracker", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(WF.Application.OpenForms[i]);
				tracker?.GetType().GetMethod("Deactivate", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tracker, null);
			}
			peer.Capture = value;
		}

		public virtual void setLeft(int value)
		{
			peer.Left = value;
		}

		public virtual void setTop(int value)
		{
			peer.Top = value;
		}

		public virtual int getRight()
		{
			return peer.Right;
		}

		public virtual int getBottom()
		{
			return peer.Bottom;
		}

		/// <summary>The edges of the parent this control keeps its distance to (ControlAnchor bits).</summary>
		public virtual int getAnchor()
		{
			return (int)peer.Anchor;
		}

		public virtual void setAnchor(int value)
		{
			peer.Anchor = (WF.AnchorStyles)value;
		}

		private string controlID;

		/// <summary>The ID the designer gave the control, its field name (kept, not used by the window).</summary>
		public virtual string getControlID()
		{
			return controlID;
		}

		public virtual void setControlID(string value)
		{
			controlID = value;
		}

		public virtual string getName()
		{
			return peer.Name;
		}

		public virtual void setName(string value)
		{
			peer.Name = value;
		}

		// The designer code of the program sets controls through property syntax: each property hands
		// on to the WFC accessors, so that subclasses overriding those still see the calls.

		public string Text { get => getText(); set => setText(value); }

		public Point Size { get => getSize(); set => setSize(value); }

		public Point Location { get => getLocation(); set => setLocation(value); }

		public int TabIndex { get => getTabIndex(); set => setTabIndex(value); }

		public bool TabStop { get => getTabStop(); set => setTabStop(value); }

		public string Name { get => getName(); set => setName(value); }

		public bool Enabled { get => getEnabled(); set => setEnabled(value); }

		public bool Visible { get => getVisible(); set => setVisible(value); }

		public Font Font { get => getFont(); set => setFont(value); }

		public Color BackColor { get => getBackColor(); set => setBackColor(value); }

		public Color ForeColor { get => getForeColor(); set => setForeColor(value); }

		public int Dock { get => getDock(); set => setDock(value); }

		public string ControlID { get => getControlID(); set => setControlID(value); }

		public virtual bool getInvokeRequired()
		{
			return peer.InvokeRequired;
		}

		/// <summary>Runs the J# delegate on the control's thread and waits for it.</summary>
		public virtual object invoke(global::com.ms.lang.Delegate method)
		{
			return invoke(method, null);
		}

		public virtual object invoke(global::com.ms.lang.Delegate method, object[] args)
		{
			System.Func<object> call = () => method.dynamicInvoke(args ?? new object[0]);
			return peer.IsHandleCreated && peer.InvokeRequired ? peer.Invoke(call) : call();
		}

		/// <summary>Queues the J# delegate to run on the control's thread and returns at once.</summary>
		public virtual void invokeAsync(global::com.ms.lang.Delegate method)
		{
			invokeAsync(method, null);
		}

		public virtual void invokeAsync(global::com.ms.lang.Delegate method, object[] args)
		{
			System.Action call = () => method.dynamicInvoke(args ?? new object[0]);
			if (!peer.IsHandleCreated)
			{
				createHandle();
			}
			peer.BeginInvoke(call);
		}

		public virtual void doDragDrop(object data, int allowedEffects)
		{
			peer.DoDragDrop(data, (WF.DragDropEffects)allowedEffects);
		}


		/// <summary>J#'s Object.clone(), which controls override.</summary>
		public new virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		private global::com.ms.wfc.core.EventHandler mouseEnterHandler;

		private global::com.ms.wfc.core.EventHandler mouseLeaveHandler;

		private global::com.ms.wfc.core.EventHandler textChangedHandler;

		/// <summary>The peer of a plain WFC control: a user-painted System.Windows.Forms control whose
		/// window procedure, dialog keys, input characters and create parameters go through the WFC control.</summary>
		public class Peer : WF.Control
		{
			private readonly Control owner;

			public Peer(Control owner)
			{
				this.owner = owner;
			}

			internal void setStyle(int flag, bool value)
			{
				SetStyle((WF.ControlStyles)flag, value);
			}

			internal bool getStyle(int flag)
			{
				return GetStyle((WF.ControlStyles)flag);
			}

			internal void updateStyles()
			{
				UpdateStyles();
			}

			internal void recreate()
			{
				RecreateHandle();
			}

			internal WF.CreateParams baseCreateParams()
			{
				return base.CreateParams;
			}

			protected override WF.CreateParams CreateParams
			{
				get
				{
					// Read while the peer is still being made: the WFC control is not ready yet.
					if (owner == null || owner.peer == null)
					{
						return base.CreateParams;
					}
					return owner.getCreateParams().toSystem();
				}
			}

			internal void defWndProc(global::com.ms.wfc.app.Message m)
			{
				WF.Message raw = m.toSystem();
				base.WndProc(ref raw);
				m.setHandled(raw);
			}

			protected override void WndProc(ref WF.Message m)
			{
				if (owner == null || owner.peer == null)
				{
					base.WndProc(ref m);
					return;
				}
				global::com.ms.wfc.app.Message wm = new global::com.ms.wfc.app.Message(m);
				System.IntPtr taker = focusTaker;
				if (m.Msg == 0x0008)
				{
					focusTaker = m.WParam;
				}
				try
				{
					owner.wndProc(wm);
				}
				finally
				{
					focusTaker = taker;
				}
				m = wm.toSystem();
			}

			internal bool defProcessDialogKey(int keyData)
			{
				return base.ProcessDialogKey((WF.Keys)keyData);
			}

			protected override bool ProcessDialogKey(WF.Keys keyData)
			{
				return owner.processDialogKey((int)keyData);
			}

			internal bool defIsInputChar(char c)
			{
				return base.IsInputChar(c);
			}

			protected override bool IsInputChar(char c)
			{
				return owner.isInputChar(c);
			}

			internal void paintBackground(System.Drawing.Graphics g, Rectangle clip)
			{
				base.OnPaintBackground(new WF.PaintEventArgs(g, new System.Drawing.Rectangle(clip.x, clip.y, clip.width, clip.height)));
			}

			protected override void OnPaintBackground(WF.PaintEventArgs e)
			{
				if (owner == null || owner.peer == null)
				{
					base.OnPaintBackground(e);
					return;
				}
				Graphics g = new Graphics(e.Graphics);
				try
				{
					owner.onEraseBackground(new PaintEvent(g, new Rectangle(e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.Width, e.ClipRectangle.Height)));
				}
				finally
				{
					g.release();
				}
			}

			protected override bool ProcessCmdKey(ref WF.Message m, WF.Keys keyData)
			{
				return owner.processCmdKey(toMSG(m), (int)keyData) || base.ProcessCmdKey(ref m, keyData);
			}

			protected override bool ProcessMnemonic(char c)
			{
				return owner.processMnemonic(c);
			}

			internal void defDestroyHandle()
			{
				DestroyHandle();
			}

			internal bool defIsInputKey(int keyData)
			{
				return base.IsInputKey((WF.Keys)keyData);
			}

			protected override bool IsInputKey(WF.Keys keyData)
			{
				return owner == null || owner.peer == null ? base.IsInputKey(keyData) : owner.isInputKey((int)keyData);
			}
		}

		/// <summary>The designer's description of a control.</summary>
		public class ClassInfo : global::com.ms.wfc.core.ClassInfo
		{
			/// <summary>The designer's text property and text-changed event of every control.</summary>
			public static readonly global::com.ms.wfc.core.PropertyInfo text = new global::com.ms.wfc.core.PropertyInfo(java.lang.Class.FromType(typeof(Control)), "text", java.lang.Class.FromType(typeof(string)));
			public static readonly global::com.ms.wfc.core.EventInfo textChanged = new global::com.ms.wfc.core.EventInfo(java.lang.Class.FromType(typeof(Control)), "textChanged", java.lang.Class.FromType(typeof(global::com.ms.wfc.core.EventHandler)));
		}


		public virtual bool getHandleCreated()
		{
			return peer.IsHandleCreated;
		}

		/// <summary>Whether the control has been created (its window made and onCreateControl run) and not since destroyed.</summary>
		public virtual bool getCreated()
		{
			return controlCreated && peer.IsHandleCreated;
		}
	}
}
