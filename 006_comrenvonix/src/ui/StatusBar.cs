/*
 * Lays out a horizontal strip of StatusBarPanel children and repaints it with the toolbar colour
 * from the style sheet. Panels are held in an ordered list whose positions are mirrored into each
 * panel's public index field whenever the list changes. Adding, inserting, removing or replacing
 * panels updates the list, the child controls and the indices, then lays the strip out again. On
 * each layout pass, the first panel's width is fitted to the space the other panels leave, and
 * then every panel is placed left to right. The constructor subscribes to application setting
 * changes to refresh the colour, and dispose ends that subscription.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.wfc.ui;
using com.renvonix.utils;

namespace com.renvonix.ui
{
  /*
  **	One or more panels of controls, StatusBarItem.
  **  Note: The set size for panes (Greater then zero) specify they will NOT resize
  */
  public class StatusBar : UserControl, INonLocalizable
  {
    public static int STANDARD_HEIGHT = 24;
    public static int BORDER_OFFSET = 2;
    public static int PANEL_OFFSET = 2;
    public static int PANEL_MIN_SIZE = 60;

    /// <summary>
    /// Ordered list of StatusBarPanel objects; the order sets both the left-to-right placement and
    /// each panel's index.
    /// </summary>
    private com.fenvovio.jgl.SList panels;
    private StandardBrowser owner;

    /** Constructor.

        @param owner - this is the containing window that owns the status bar. */
    public StatusBar( StandardBrowser owner )
    {
      // Assigned here, so panels is null only while the constructor has not yet reached this line.
      panels = new com.fenvovio.jgl.SList();
      setStyle( ControlStyle.USERPAINT, true );
      setBackColor( StyleSheet.getSingleton().getToolbarColor() );
      com.ms.wfc.app.Application.addOnSettingChange( new com.ms.wfc.core.EventHandler( this, "refreshStyleSheetSettings" ) );
      this.owner = owner;
    }

    [MethodImpl( MethodImplOptions.Synchronized )]
    virtual public int addPanel( StatusBarPanel panel )
    {
      // Appending is an insert at the current size, which insertPanel accepts as a valid end
      // position.
      return insertPanel( panels.size(), panel );
    }

    override public void dispose()
    {
      if( getParent() != null )
      {
        getParent().remove( this );
      }
      // Pairs with the subscription made in the constructor, so setting changes stop reaching this
      // control once it is disposed.
      com.ms.wfc.app.Application.removeOnSettingChange( new com.ms.wfc.core.EventHandler( this, "refreshStyleSheetSettings" ) );
      base.dispose();
    }

    virtual public StandardBrowser getBrowser()
    {
      return owner;
    }

    [MethodImpl( MethodImplOptions.Synchronized )]
    virtual public int insertPanel( int index,  StatusBarPanel panel )
    {
      StatusBar sb = this;
      // The same condition is handled again below, so execution continues even when this assertion
      // reports a failure.
      ErrorHandling.assert( this != panel.getParent(), "StatusBar.insertPanel: attempt to insert a panel that was already a child of this status bar." );

      if( this == panel.getParent() )
      {
        // Re-inserting a panel that is already a child adds nothing; at most a mismatch between
        // the requested and stored positions is logged.
        if( panels.at( index ) != panel)
          ApplicationContext.logException( new java.lang.Exception( "The status bar panel is already in this status bar at a different index." ) );
      }
      else
      {
        // Problems with the parent or the index are only logged here, and the insert still goes
        // ahead.
        if ( panel.getParent() != null )
          ApplicationContext.logException( new java.lang.Exception( "StatusBarPanel Has Parent" ) );

        if ( index < 0 || index > panels.size() )
          ApplicationContext.logException( new java.lang.Exception( "Invalid Argument for Panel index" ) );

        this.add( panel );

        panel.index = index;
        // Inserting shifts later panels right, so updatePanelIndex renumbers them all; for
        // example, inserting at 1 into [A, B] gives A=0, new=1, B=2.
        panels.insert( index, panel );

        sb.updatePanelIndex();
        layoutControl();
      }
      return index;
    }

    [MethodImpl( MethodImplOptions.Synchronized )]
    virtual public void removeAllPanels()
    {
      for( Int32 i = 0; i < panels.size(); i++ )
      {
        StatusBarPanel panel = (StatusBarPanel)panels.at( i );
        // Items are cleared and the panel is detached before it is disposed, and the list is
        // emptied only after the loop, so indexing stays stable while iterating.
        panel.removeAllItems();
        remove( panel );
        panel.dispose();
      }

      panels.clear();
      invalidate();
    }

    [MethodImpl( MethodImplOptions.Synchronized )]
    virtual public void removePanel( StatusBarPanel panel )
    {
      removePanel( panel, true );
    }

    [MethodImpl( MethodImplOptions.Synchronized )]
    virtual public void removePanel( StatusBarPanel panel, Boolean disposePanel )
    {
      StatusBar sb = this;
      // Panels are matched by identifier rather than by reference, so a panel with a null
      // identifier is never removed, and only the first panel with an equal identifier is removed.
      String identifier = panel.identifier;
      if ( identifier != null )
      {
        for( Int32 i = 0; i < panels.size(); i++ )
        {
            StatusBarPanel currentPanel = (StatusBarPanel)panels.at( i );
            if( currentPanel.identifier != null && String.Equals( currentPanel.identifier, identifier ) )
            {
              StatusBarPanel removedPanel = sb.removePanel( i );
              if ( removedPanel != null && disposePanel == true)
              {
                removedPanel.dispose();
              }
              break;
            }
        }
      }
    }

    [MethodImpl( MethodImplOptions.Synchronized )]
    virtual public void setPanels( StatusBarPanel[] panelArray )
    {
      // Old panels are disposed first; the new array's positions then become the indices directly,
      // so no renumbering pass is needed.
      removeAllPanels();

      for( int i = 0; i < panelArray.Length; i++ )
      {
        panelArray[i].index = i;
        add( panelArray[i] );
      }

      // The list is rebuilt with the array's length and filled with put, replacing the list that
      // removeAllPanels emptied.
      panels = new com.fenvovio.jgl.SList( panelArray.Length );
      for( int i = 0; i < panelArray.Length; i++ )
      {
        panels.put( i, panelArray[i] );
      }

      layoutControl();
    }

    /// <summary>
    /// Later panels keep their widths, and the first panel takes what is left. Example: widths 100,
    /// 80 and 50 on a 400-wide bar give fixed = 130 + 2·2 = 134; since 100 ≥ 60 and 400 &gt; 194,
    /// the first becomes 266. A single panel is sized to its parent's width.
    /// </summary>
    virtual public void applyPanelWidths()
    {
      StatusBarPanel panel;
      if ( panels.size() == 1 )
      {
        panel = (StatusBarPanel)panels.at( 0 );
        panel.setWidth( panel.getParent().getWidth() );
      }
      else if ( panels.size() > 1 )
      {
        panel = (StatusBarPanel)panels.at( 0 );
        int totalPanelSize = 0;
        //Sum the widths of the panels after the first one
        for( int i = 1; i < panels.size(); i++ )
        {
          totalPanelSize += ((StatusBarPanel)panels.at(i)).getWidth();
        }
        int fixedPanelSize = totalPanelSize + ( PANEL_OFFSET * ( panels.size() - 1) );
        // A first panel narrower than the minimum is raised to 60, and the fill rule is not
        // applied on that pass.
        if ( panel.getWidth() < PANEL_MIN_SIZE )
        {
          panel.setWidth( PANEL_MIN_SIZE );
        }
        else if ( getWidth() > ( PANEL_MIN_SIZE + fixedPanelSize ) )
        {
          panel.setWidth( getWidth() - fixedPanelSize );
        }
      }
    }

    virtual public void layoutControl()
    {
      Control[] controls = getControls();
      // Panels start at the border offset, and each next panel starts PANEL_OFFSET past the
      // previous panel's right edge. Example: a panel at x=2 and 266 wide ends at 268, so the next
      // starts at 270.
      Point currentPoint = new Point( BORDER_OFFSET, BORDER_OFFSET );
      int nextPoint = 0;

      for( Int32 i = 0; i < panels.size(); i++ )
      {
        StatusBarPanel panel = (StatusBarPanel)panels.at( i );
        panel.setLocation( currentPoint );
        panel.layoutControl();
        nextPoint = panel.getRight();
        currentPoint = new Point ( nextPoint + PANEL_OFFSET, BORDER_OFFSET );
      }
      invalidate();
    }


    override public void onLayout( LayoutEvent inputEvent )
    {
      // Skips width fitting while panels is still unassigned; otherwise widths are fixed first so
      // that layoutControl positions panels with their final sizes.
      if ( panels != null )
      {
        applyPanelWidths();  
      }

      base.onLayout( inputEvent );
      layoutControl();
    }


    virtual public void refreshStyleSheetSettings( System.Object source, com.ms.wfc.core.Event e )
    {
      setBackColor( StyleSheet.getSingleton().getToolbarColor() );
    }

    private StatusBarPanel removePanel( int index )
    {
      StatusBar sb = this;
      StatusBarPanel panel = null;
      // An out-of-range index changes nothing and returns null, which the public removePanel
      // treats as nothing to dispose.
      if( index >= 0 && index < panels.size() )
      {
        panel = (StatusBarPanel)panels.at( index );

        panels.remove( index );
        remove( panel );
        sb.updatePanelIndex();
        layoutControl();
      }
      return panel;
    }

    private void updatePanelIndex()
    {
      for( Int32 i = 0; i < panels.size(); i++ )
      {
        ((StatusBarPanel)panels.at(i)).index = i;
      }
    }
  }
}
