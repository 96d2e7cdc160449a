// Stand-in for the missing core of the control library: the tab control, its tabs and their pages, on a WinForms TabControl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>A tab control: each tab of Tabs shows its page, an UltraTabPageControl.</summary>
	public class UltraTabControl : TabControl, ISupportInitialize
	{
		private readonly UltraTabsCollection tabs;
		private bool useAppStyling = true;

		public UltraTabControl()
		{
			this.tabs = new UltraTabsCollection( this );
		}

		public UltraTabsCollection Tabs { get { return this.tabs; } }

		public bool UseAppStyling { get { return this.useAppStyling; } set { this.useAppStyling = value; } }

		/// <summary>The tab whose page is shown.</summary>
		public new UltraTab SelectedTab
		{
			get
			{
				UltraTabPageControl page = base.SelectedTab as UltraTabPageControl;
				return page == null ? null : page.Tab;
			}
			set { base.SelectedTab = value == null ? null : value.TabPage; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>Shows the tab's page at its place among the visible tabs, or takes it away.</summary>
		internal void ShowPage( UltraTab tab )
		{
			UltraTabPageControl page = tab.TabPage;
			if ( page == null )
				return;
			bool shown = this.TabPages.Contains( page );
			if ( tab.Visible && !shown )
			{
				int index = 0;
				foreach ( UltraTab other in this.tabs )
				{
					if ( other == tab )
						break;
					if ( other.Visible && other.TabPage != null && this.TabPages.Contains( other.TabPage ) )
						index++;
				}
				this.TabPages.Insert( index, page );
			}
			else if ( !tab.Visible && shown )
				this.TabPages.Remove( page );
		}
	}

	/// <summary>One tab: its text, key and page.</summary>
	public class UltraTab
	{
		private UltraTabControl control;
		private UltraTabPageControl tabPage;
		private string key, text;
		private bool visible = true;

		public UltraTab()
		{
		}

		public UltraTab( string key, string text )
		{
			this.key = key;
			this.text = text;
		}

		public string Key { get { return this.key; } set { this.key = value; } }

		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value;
				if ( this.tabPage != null )
					this.tabPage.Text = value;
			}
		}

		public UltraTabPageControl TabPage
		{
			get { return this.tabPage; }
			set
			{
				if ( this.tabPage != null && this.control != null )
					this.control.TabPages.Remove( this.tabPage );
				this.tabPage = value;
				if ( value == null )
					return;
				value.Tab = this;
				if ( this.text != null )
					value.Text = this.text;
				if ( this.control != null )
					this.control.ShowPage( this );
			}
		}

		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				if ( this.control != null )
					this.control.ShowPage( this );
			}
		}

		public int Index { get { return this.control == null ? -1 : this.control.Tabs.IndexOf( this ); } }

		internal void Attach( UltraTabControl owner )
		{
			this.control = owner;
			if ( this.tabPage == null )
				this.TabPage = new UltraTabPageControl();
			else
				owner.ShowPage( this );
		}
	}

	/// <summary>The tabs of a tab control, in order.</summary>
	public class UltraTabsCollection : IEnumerable<UltraTab>
	{
		private readonly UltraTabControl owner;
		private readonly List<UltraTab> tabs = new List<UltraTab>();

		internal UltraTabsCollection( UltraTabControl owner )
		{
			this.owner = owner;
		}

		public UltraTab this[ int index ] { get { return this.tabs[ index ]; } }

		public UltraTab this[ string key ]
		{
			get
			{
				foreach ( UltraTab tab in this.tabs )
					if ( string.Equals( tab.Key, key, StringComparison.OrdinalIgnoreCase ) )
						return tab;
				throw new ArgumentException( "No tab has the key " + key + ".", "key" );
			}
		}

		public int Count { get { return this.tabs.Count; } }

		public UltraTab Add()
		{
			return this.Add( new UltraTab() );
		}

		public UltraTab Add( string key )
		{
			return this.Add( new UltraTab( key, key ) );
		}

		public UltraTab Add( string key, string text )
		{
			return this.Add( new UltraTab( key, text ) );
		}

		public UltraTab Add( UltraTab tab )
		{
			this.tabs.Add( tab );
			tab.Attach( this.owner );
			return tab;
		}

		public void AddRange( UltraTab[] tabs )
		{
			foreach ( UltraTab tab in tabs )
				this.Add( tab );
		}

		public void Remove( UltraTab tab )
		{
			if ( this.tabs.Remove( tab ) && tab.TabPage != null )
				this.owner.TabPages.Remove( tab.TabPage );
		}

		public void Clear()
		{
			foreach ( UltraTab tab in this.tabs.ToArray() )
				this.Remove( tab );
		}

		public int IndexOf( UltraTab tab )
		{
			return this.tabs.IndexOf( tab );
		}

		public IEnumerator<UltraTab> GetEnumerator()
		{
			return this.tabs.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.tabs.GetEnumerator();
		}
	}

	/// <summary>The page of a tab, holding the controls shown while the tab is selected.</summary>
	public class UltraTabPageControl : TabPage
	{
		private UltraTab tab;

		public UltraTab Tab { get { return this.tab; } internal set { this.tab = value; } }
	}
}
