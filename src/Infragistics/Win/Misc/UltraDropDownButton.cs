#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.ComponentModel.Design;
using System.Security.Permissions;

#endregion //Using Directives

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Defines a standard Windows DropDownButton control which supports skinning using the Infragisitics Appearance Framework.
    /// </summary>
	/// <Item>
	/// <IsObsolete>false</IsObsolete>
	/// </Item>
    [ToolboxBitmap(typeof(Infragistics.Win.ControlBase), "ToolboxBitmaps.CLR2.UltraDropDownButton.png")]
    [UltraLicense("UltraDropDownButton")]
    [LicenseProvider( typeof(UltraLicenseProvider) )]
    [LocalizedDescriptionAttribute("LD_UltraDropDownButton")]
    [DefaultProperty("PopupItem")]
    [DefaultEvent("Click")]
	[ComVisible(true)]
    [Designer("Infragistics.Win.Misc.Design.UltraDropDownButtonDesigner, Infragistics4.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    public class UltraDropDownButton : UltraButtonBase, IUltraLicensedComponent
    {
        #region Private Vars

        private IPopupItemProvider popupProvider;
        private string popupItemKey;
        private IPopupItem popupItem;
		private IPopupItem currentPopupItem;
        private UltraLicense license;

		private PopupInfo popupInfo; // cache to avoid creating a new one each time
		private DropDownButtonControlUIElement controlElement;
		private SplitButtonDisplayStyle style = StyleDefault;

        private DefaultableBoolean rightAlignPopup = DefaultableBoolean.Default;

		private const SplitButtonDisplayStyle StyleDefault = SplitButtonDisplayStyle.SplitButton;
		internal const int SplitButtonWidthDefault		   = 13;

        #endregion //Private Vars

        #region Constructor

        /// <summary>
        /// Creates a new UltraDropDownButton instance.
        /// </summary>
        public UltraDropDownButton()
        {
            // The license is validated when the control is constructed, so license checking
            // happens before the control is used.
            this.license = Utilities.ValidateLicense( typeof( UltraDropDownButton ), this );
        }

        #endregion //Constructor

        #region Base Class Overrides

		internal override void OnMnemonicPressed()
		{
			// In DropDownButtonOnly mode the mnemonic opens the popup. In the other modes it
			// clicks the button.
			if (this.Style==SplitButtonDisplayStyle.DropDownButtonOnly)
				this.DropDown();
			else
				this.PerformClick();
		}

		#region ControlUIElement

		/// <summary>
		/// Accesses the main ui element in this control's heierarchy.
		/// Returns a <see cref="DropDownButtonControlUIElement"/> instance.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// A disposed element is replaced on demand, so callers never receive a disposed
				// element.
				if (this.controlElement == null || this.controlElement.Disposed)
					this.controlElement = new DropDownButtonControlUIElement( this );

				return this.controlElement;
			}
		}
		#endregion //ControlUIElement            

        #endregion //Base Class Overrides

		#region Public Properties

        #region Style

		/// <summary>
		/// Configures the type of split button display.
		/// </summary>
		[DefaultValue( StyleDefault )]
		[LocalizedDescription("LD_UltraDropDownButton_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		public SplitButtonDisplayStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
                // Assigning the same value returns early, so no redraw, property notification or
                // accessibility event is raised.
                if (this.style == value)
                    return;

                // Undefined enum values are rejected before any state changes.
                if (!Enum.IsDefined(typeof(SplitButtonDisplayStyle), value))
		            throw new InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(SplitButtonDisplayStyle));

				this.style = value;

				// The child elements are rebuilt because Style decides whether a separate arrow
				// element exists.
				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( DropDownButtonPropertyIds.Style );

				// Notify the accessibility clients that we have changed the accessible name.
				this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
			}
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}
        #endregion //Style

        #region PopupItemProvider

        /// <summary>
        /// Gets/sets an object that provides fast indexed access to an object that implements
        /// the IPopupItem interface
        /// </summary>
        /// <remarks>
		/// <para class="body">If the <see cref="PopupItem"/> property is non-null, it is used to display
		/// the popup, otherwise this popup item provider is used.</para>
        /// <seealso cref="PopupItemKey"/>
        /// <seealso cref="PopupItem"/>
        /// </remarks>
        [DefaultValue(null)]
        [Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
        public IPopupItemProvider PopupItemProvider
        {
            get { return this.popupProvider; }
            set
            {
                // No change notification is raised, unlike PopupItem.
                this.popupProvider = value;

                // Don't dirty and redraw, since this property is not part of the visual appearance or size.
            }
        }
        #endregion //PopupItemProvider

        #region PopupItemKey

        /// <summary>
        /// Gets or sets key identifying an object that implements the IPopupItem interface
        /// </summary>
        /// <seealso cref="PopupItemProvider"/>
        /// <seealso cref="PopupItem"/>
        [DefaultValue(null)]
        [Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
        public string PopupItemKey
        {
            get { return this.popupItemKey; }
            set
            {
                this.popupItemKey = value;

                // Don't dirty and redraw, since this property is not part of the visual appearance or size.
            }
        }
        #endregion //PopupItemKey

        #region PopupItem

        /// <summary>
        /// Gets/sets the <see cref="IPopupItem"/> instance which should be shown by the 
        /// control when its dropdown button is clicked.
        /// </summary>
        [LocalizedDescription("LD_UltraDropDownButton_P_PopupItem")]
        [LocalizedCategory("LC_Behavior")]
        public IPopupItem PopupItem
        {
            get { return this.popupItem; }
            set
            {
                if (this.popupItem == value)
                    return;

                this.popupItem = value;

                // Don't dirty and redraw, since this property is not part of the visual appearance or size.
                this.NotifyPropChange(DropDownButtonPropertyIds.PopupItem);
            }
        }
        #endregion //PopupItem

        #region IsDroppedDown
        /// <summary>
        /// Gets a value indicating whether the popup it currently visible.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDroppedDown
        {
            get
            {
                return (null != this.currentPopupItem);
            }
        }
        #endregion //IsDroppedDown


		#region PopupInfo

		private PopupInfo PopupInfo
		{
			get
			{
				// The PopupInfo is created once and reused, so each drop-down overwrites its
				// alignment, location, exclusion and source fields.
				if (this.popupInfo == null)
					this.popupInfo = new PopupInfo(this);

				return this.popupInfo;
			}
		}
		#endregion //PopupInfo        

		#region HasSplitDropDownButton

		internal bool HasSplitDropDownButton
		{
			get { return this.style == SplitButtonDisplayStyle.SplitButton; }
		}

		#endregion //HasSplitDropDownButton        

		#region DefaultSize

		protected override Size DefaultSize
		{
			get { return new Size(144, 28); }
		}
		#endregion //DefaultSize

        #region RightAlignPopup

        /// <summary>
        /// Gets or sets a value indicating whether popups are aligned with the right edge of the control
        /// </summary>
        /// <remarks>
        /// <para class="body">Setting this property to True will cause the popup to be aligned with
        /// the right edge of the control, instead of aligning it with the left edge of the control.
        /// Setting the property to Default will defer to the current value of the system setting
        /// SystemInformation.RightAlignedMenus.</para>
        /// </remarks>
        [LocalizedDescription("LD_UltraDropDownButton_P_RightAlignPopup")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(DefaultableBoolean.Default)]
        public DefaultableBoolean RightAlignPopup
        {
            get { return this.rightAlignPopup; }
            set
            {
                if (this.rightAlignPopup == value)
                    return;

                // Undefined values are rejected. This is checked after the equality test, so an
                // undefined value that equals the current one is ignored without an exception.
                if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
		            throw new InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(DefaultableBoolean));

                this.rightAlignPopup = value;
                this.NotifyPropChange(DropDownButtonPropertyIds.RightAlignPopup);
            }
        }
        #endregion //RightAlignPopup

        #region RightAlignPopupResolved

        /// <summary>
        /// Gets a value indiocating whther popups are aligned with the right edge of the control.
        /// <seealso cref="RightAlignPopup"/>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RightAlignPopupResolved
        {
            get
            {
                switch (this.rightAlignPopup)
                {
                    // An out-of-range value that was stored anyway falls back to the system
                    // setting.
                    default:
                    case DefaultableBoolean.Default:
                        return SystemInformation.RightAlignedMenus;

                    case DefaultableBoolean.False:
                        return false;

                    case DefaultableBoolean.True:
                        return true;
                }
            }
        }
        #endregion //RightAlignPopupResolved

		#endregion //Public Properties

		#region Base Class Overrides

		// Takes into account the width of the dropdown button.
		//
		protected override System.Drawing.Size CalculatePreferredSize( System.Drawing.Size proposedSize )
		{
			// The split-arrow width is removed before the base measurement and added back
			// afterwards, so content is measured without the arrow and the result still covers it.
			// With a proposed width of 200 the base sees 187, and a base result of 90 becomes 103.
			proposedSize.Width -= UltraDropDownButton.SplitButtonWidthDefault;
			System.Drawing.Size sz = base.CalculatePreferredSize( proposedSize );
			sz.Width += UltraDropDownButton.SplitButtonWidthDefault;

			return sz;
		}

		/// <summary>
		/// Calculates the width that is available to the button.
		/// <seealso cref="UltraButton.CalculateWidthAvailable"/> 
		/// </summary>
		/// <param name="width"></param>
		/// <returns></returns>
		protected override int CalculateWidthAvailable( int width )
		{
			width = base.CalculateWidthAvailable( width );
			// The arrow width is always reserved, whatever Style is set to.
			width -= UltraDropDownButton.SplitButtonWidthDefault;
			return width;
		}

        /// <summary>
        /// Called when a key is pressed down and KeyDown life cycle event was not handled by the user.
        /// </summary>
        /// <param name="e">The KeyEventArgs</param>
        protected override void ButtonKeyDown(KeyEventArgs e)
        {
            if (!e.Handled)
            {
                // Down opens the popup only when it is not already open, and only when the key was
                // not handled by user code.
                if (e.KeyData == Keys.Down && !this.IsDroppedDown)
                {
                    this.DropDown();
                }
                else if (e.KeyData == Keys.Space && this.HasSplitDropDownButton)
                {

					// Space in split mode shows the arrow part as pressed while the key is held.
					// ButtonKeyUp resets it.
					SplitButtonUIElement splitButtonElement = (SplitButtonUIElement)this.ControlUIElement.GetDescendant(typeof(SplitButtonUIElement));

					// The visual state is left alone while the mouse has captured the split
					// element, so an ongoing mouse press is not overridden.
					if (splitButtonElement != null
						&& this.ControlUIElement.ElementWithMouseCapture != splitButtonElement)
					{
						if (!splitButtonElement.IsMouseDown)
							splitButtonElement.DirtyChildElements( true );

						splitButtonElement.ButtonState = UIElementButtonState.MouseDownAndOver;
					}
                }
				else if ( e.KeyData == Keys.Escape && this.IsDroppedDown )
				{
                	this.CloseUp( );                    
				}
			}
            base.ButtonKeyDown(e);
        }

		/// <summary>
		/// Called when a key is released and KeyUp life cycle event was not handled by the user.
		/// </summary>
		/// <param name="e">The KeyEventArgs</param>
		protected override void ButtonKeyUp( KeyEventArgs e )
		{
			// The key-up path runs even when e.Handled is true, so a pressed state set on key-down
			// is always reset. Only the click is skipped.
			if ( e.KeyData == Keys.Space )
			{
				SplitButtonUIElement splitButtonElement = (SplitButtonUIElement)this.ControlUIElement.GetDescendant(typeof(SplitButtonUIElement));

				if (splitButtonElement != null
					&& this.ControlUIElement.ElementWithMouseCapture != splitButtonElement)
				{
					if (!splitButtonElement.IsMouseDown)
						splitButtonElement.DirtyChildElements( true );

					splitButtonElement.Reset();
				}

                if (!e.Handled)
                {
                    // In DropDownButtonOnly mode the Space key-up does not click here.
                    if (this.HasSplitDropDownButton)
                        this.PerformClick();
                }

                // Dirty elements if Space is pressed
                this.ControlUIElement.DirtyChildElements(true);
			}

			base.ButtonKeyUp(e);
		}

		#endregion

        #region Other

		private void OnPopupProviderClosed(object sender, EventArgs e)
		{
			// The handler is detached here so that a later drop-down of the same popup item does
			// not call this method twice.
			if (null != this.currentPopupItem)
				this.currentPopupItem.Closed -= new EventHandler(this.OnPopupProviderClosed);

			this.currentPopupItem = null;
			this.ControlUIElement.DirtyChildElements(true);

			// ClosedUp is raised only after currentPopupItem is cleared, so handlers already see
			// IsDroppedDown as false.
			this.OnClosedUp(EventArgs.Empty);
		}

        /// <summary>
        /// Causes the dropdown portion of the control to display.
        /// </summary>
        public virtual void DropDown()
        {
            // Repeat calls while the popup is open return here, so the Closed handler is never
            // attached twice.
            if (this.IsDroppedDown)
                return;

            if (this.IsDisposed || this.Disposing)
                return;

            // Handlers of DroppingDown can set Cancel to stop the drop-down before any popup item
            // is resolved.
            CancelEventArgs cancelEventArgs = new CancelEventArgs();
            this.OnDroppingDown(cancelEventArgs);

            if (cancelEventArgs.Cancel)
                return;

            // An explicitly assigned PopupItem takes precedence, and the provider is asked only
            // when PopupItem is null. The provider is called even when PopupItemKey is null.
            IPopupItem popupItem = this.PopupItem;
            if (null == popupItem && null != this.PopupItemProvider)
                popupItem = this.PopupItemProvider.GetPopupItem(this.PopupItemKey);

            // With no popup to show, nothing changes and ClosedUp is not raised, but DroppingDown
            // has already been raised above.
            if (null == popupItem)
                return;

            // The popup is recorded before Show is called, so IsDroppedDown is already true while
            // the popup opens and a repeat DropDown call returns early.
            this.currentPopupItem = popupItem;
            // This handler is the only path that clears currentPopupItem once the popup is shown,
            // so it must be attached before Show in case Show closes the popup at once.
            this.currentPopupItem.Closed += new EventHandler(this.OnPopupProviderClosed);

            // With right alignment the preferred location is the control's bottom-right corner in
            // screen coordinates, otherwise the bottom-left. For a 144x28 control at screen
            // (100,200) these are (244,228) and (100,228).
            this.PopupInfo.AlignRight = this.RightAlignPopupResolved;
            if (this.PopupInfo.AlignRight)
                this.PopupInfo.PreferredLocation = this.PointToScreen(new Point(this.Width, this.Height));
            else
                this.PopupInfo.PreferredLocation = this.PointToScreen(new Point(0, this.Height));

            // The control's own screen rectangle is passed as the exclusion area, so the popup is
            // placed without covering the button.
            this.PopupInfo.ExclusionRect = this.RectangleToScreen(this.DisplayRectangle);
            this.PopupInfo.SourceControl = this;

            popupItem.Show(this.PopupInfo);

            // Show may close the popup synchronously, which raises Closed and clears
            // currentPopupItem through OnPopupProviderClosed, so currentPopupItem is re-checked
            // for null here before it is used.
            if (null != this.currentPopupItem && !this.currentPopupItem.IsDisplayed)
            {
                this.currentPopupItem.Closed -= new EventHandler(this.OnPopupProviderClosed);
                this.currentPopupItem = null;
            }

            this.ControlUIElement.DirtyChildElements(true);
        }

        /// <summary>
        /// Hides the dropdown menu if it is currently displayed.
        /// </summary>
        public virtual void CloseUp()
        {
            if (!this.IsDroppedDown)
                return;

			// CloseUp only asks the popup to close. The dropped-down state is cleared when the
			// popup raises Closed.
			if ( this.currentPopupItem != null )
				this.currentPopupItem.Close();
        }

        internal void InvokeClick()
        {
            this.OnClick(EventArgs.Empty);
        }

        /// <summary>
        /// [Overridden from Control]. Processes a dialog key.
        /// </summary>
        /// <param name="keyData">One of the Enumeration values that determines if a mnemonic key was processed.</param>
        /// <returns></returns>
        protected override bool IsInputKey(Keys keyData)
        {
			// This is a bit test, so any key combination that includes Down's bits is treated as
			// an input key and reaches ButtonKeyDown instead of being used for dialog navigation.
			if ( ( keyData & Keys.Down ) == Keys.Down )
				return true;

            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Fires the LostFocusEvent and fires Leave event.
		/// <para class="body"><b>Note:</b> When the popup of this control is visible, leaving the control
		/// closes the popup.</para>
        /// </summary>
        /// <param name="e">EventArgs that contains information about the event</param>
        protected override void OnLeave(EventArgs e)
        {
			// Leaving the control closes an open popup before the base Leave processing.
			if ( this.IsDroppedDown )
				this.CloseUp();

            base.OnLeave(e);
        }

        #endregion //Other

		#region CreateComponentRole
		
		/// <summary>
		/// For internal use only - called by ComponentRole.Create to provide the control's role.
		/// </summary>
		/// <returns>A <see cref="ComponentRole"/> instance.</returns>
		protected override ComponentRole CreateComponentRole() 
		{
			return new MiscControlRole( this, StyleUtils.ComponentType.UltraDropDownButton );
		}
		#endregion CreateComponentRole
        
        #region Events
            
        private static readonly object EventDroppingDown = new object();
        /// <summary>
        /// Called before the <see cref="PopupItem"/> or <see cref="PopupItemKey"/>&lt;see cref="PopupItemProvider"/&gt; popup object is displayed when this control's dropdown portion is activated.
        /// </summary>
        [LocalizedDescription("LD_UltraDropDownButton_E_DroppingDown")]
        [LocalizedCategory("LC_Action")]
        public event System.ComponentModel.CancelEventHandler DroppingDown
        {
            add { this.Events.AddHandler(EventDroppingDown, value); }
            remove { this.Events.RemoveHandler(EventDroppingDown, value); }
        }

        private static readonly object EventClosedUp = new object();
        /// <summary>
        /// Called after the user has closed the <see cref="PopupItem"/> or <see cref="PopupItemKey"/>&lt;see cref="PopupItemProvider"/&gt;.
        /// </summary>
        [LocalizedDescription("LD_UltraDropDownButton_E_ClosedUp")]
        [LocalizedCategory("LC_Action")]
        public event System.EventHandler ClosedUp
		{
            add { this.Events.AddHandler(EventClosedUp, value); }
            remove { this.Events.RemoveHandler(EventClosedUp, value); }
        }
            
        /// <summary>
        /// Raises the DroppingDown event.
        /// </summary>
        /// <param name="e">Event data</param>
        protected virtual void OnDroppingDown(CancelEventArgs e)
        {
            CancelEventHandler cancelEventHandler = (CancelEventHandler)this.Events[UltraDropDownButton.EventDroppingDown];
            if (cancelEventHandler != null)
                cancelEventHandler(this, e);
        }

        /// <summary>
        /// Raises the ClosedUp event.
        /// </summary>
        /// <param name="e">Event data</param>
        protected virtual void OnClosedUp(EventArgs e)
        {
            EventHandler eventHandler = (EventHandler)this.Events[UltraDropDownButton.EventClosedUp];
            if (eventHandler != null)
                eventHandler(this, e);
        }
        #endregion //Events

        #region Design-Time
            
        /// <summary>
        /// Returns an instance of an AboutDialog class. Used by the about editor to show about box on each design-time control.
        /// </summary>
        [LocalizedDescription("LD_UltraDropDownButton_P_About")]
        [LocalizedCategory("LC_Design")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [MergableProperty(false)]
        [ParenthesizePropertyName(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DesignOnly(true)]
        public object About
        {
            get { return null; }
        }
        #endregion // Design-Time

        #region IUltraLicensedComponent
        /// <summary>
        /// This exposes the license captured by the constructor for the licensing framework.
        /// </summary>
        UltraLicense IUltraLicensedComponent.License { get { return this.license; } }
        #endregion IUltraLicensedComponent

		#region Windows Forms Accessibility

		#region AccessibleObject 

		#region UltraDropDownButtonAccessibleObject 

		/// <summary>
		/// Accessible object representing an UltraDropDownButton.
		/// </summary>
		protected class UltraDropDownButtonAccessibleObject : UltraControlBase.UltraControlAccessibleObject
		{
			private UltraDropDownButton dropDownButton;

			/// <summary>
			/// Constructor of the control header accessible object.
			/// </summary>
			/// <param name="dropDownButton">UltraDropDownButton instance for this accessible object.</param>
			public UltraDropDownButtonAccessibleObject( UltraDropDownButton dropDownButton )
				: base( dropDownButton )
			{
				this.dropDownButton = dropDownButton;
			}

			#region GetChild

			/// <summary>
			/// Returns the child object at the given index.
			/// </summary>
			/// <param name="index">The child index.</param>
			public override AccessibleObject GetChild( int index )
			{
				// Index 0 is the split button element and index 1 is the drop-down element. Any
				// other index returns null. Either child is null when that element is not
				// currently in the element tree.
				if ( 0 == index )
				{
					SplitButtonUIElement splitButtonElement = (SplitButtonUIElement)this.dropDownButton.ControlUIElement.GetDescendant( typeof( SplitButtonUIElement ) );

					if ( splitButtonElement != null )
						return splitButtonElement.AccessibilityInstance;
					else
						return null;
				}
				
				index -= 1;
				if ( 0 == index )
				{
					SplitButtonDropDownUIElement dropDownUIElement = (SplitButtonDropDownUIElement)this.dropDownButton.ControlUIElement.GetDescendant( typeof( SplitButtonDropDownUIElement ) );

					if ( dropDownUIElement != null )
						return dropDownUIElement.AccessibilityInstance;
					else
						return null;
				}

				return null;
			}
			#endregion // GetChild

			#region GetChildCount

			/// <summary>
			/// Returns the child count for this header.
			/// </summary>
			public override int GetChildCount()
			{
				switch( this.dropDownButton.Style )
				{
					// In DropDownButtonOnly mode only one child is reported, so LastChild
					// navigates to the same child as FirstChild.
					case SplitButtonDisplayStyle.DropDownButtonOnly:
						return 1;
					default:
						return 2;
				}
			}

			#endregion // GetChildCount

			#region HitTest

			/// <summary>
			/// Returns the accessible object at the given points.
			/// </summary>
			/// <param name="x">The x co-ordinate.</param>
			/// <param name="y">The y co-ordinate.</param>
			public override AccessibleObject HitTest( int x, int y )
			{
				// Child controls hosted on this control are hit-tested first. Only a hit on this
				// object itself falls through to the UI element tree.
				AccessibleObject childHitObject = this.GetChildControlAccessibleObject( x, y );

				if ( null != childHitObject )
					return childHitObject;

				AccessibleObject thisHit = base.HitTest( x, y );

				// If hit object is not 'this' then return it.
				//
				if ( thisHit != this )
					return thisHit;

				UIElement root = this.dropDownButton.ControlUIElement;

				if ( null == root )
					return null;
				else
					return root.HitTest( x, y );
			}

			#endregion // HitTest

			#region Navigate

			/// <summary>
			/// Fragment navigation method. Navigates the tree accessible objects.
			/// </summary>
			/// <param name="navdir">The navigation direction.</param>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				switch( navdir )
				{
					case AccessibleNavigation.FirstChild:
						return this.GetChild( 0 );
					case AccessibleNavigation.LastChild:
						if ( this.dropDownButton.Style == SplitButtonDisplayStyle.DropDownButtonOnly )
							return this.GetChild( 0 );
						else
							return this.GetChild( 1 );
					default:
						return base.Navigate( navdir );
				}
			}
			#endregion // Navigate

			#region Role

			/// <summary>
			/// Determines the accessible role property of this control.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{  
					// An AccessibleRole set explicitly on the control wins. Otherwise the control
					// reports itself as a push button.
					if ( this.dropDownButton.AccessibleRole != AccessibleRole.Default )
						return base.Role;

					return AccessibleRole.PushButton;
				}
			}
			#endregion // Role

			#region State

			/// <summary>
			/// Determines the accessible state property of this control.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					// ReadOnly is always set. A control with empty bounds is reported as
					// offscreen.
					AccessibleStates state = AccessibleStates.ReadOnly;

					if ( !this.dropDownButton.Visible )
						state |= AccessibleStates.Invisible;

					Rectangle rect = this.dropDownButton.Bounds;

					if ( rect.IsEmpty )
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}
			#endregion // State
		}

		#endregion // UltraDropDownButtonAccessibleObject

		#endregion //AccessibleObject

		#region AccessibilityInstance related
	    
		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			// Notifications are skipped without a window handle or during disposal, since there is
			// no window to raise them for.
			if ( this.IsDisposed || this.Disposing || !this.IsHandleCreated )
				return;

			// Focus events are suppressed unless the control actually has focus.
			if (accEvent == AccessibleEvents.Focus && !this.Focused)
				return;

			this.AccessibilityNotifyClients( accEvent, childID );
		}

		#region Infragistics Accessibility

		/// <summary>
		/// Creates a new instance of the accessibility object for the control.
		/// </summary>
		/// <returns>An accessible object</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraDropDownButtonAccessibleObject( this );
		}

		/// <summary>
		/// Creates a new instance of the accessibility object for the control.
		/// </summary>
		/// <returns>An accessible object</returns>
		protected internal virtual AccessibleObject CreateAccessibilityInstance( object relatedObject )
		{
			AccessibleObject accObject = null;

			// Related objects of any other type get no accessible object, and null is returned.
			if ( relatedObject is SplitButtonDropDownUIElement )
				accObject = new SplitButtonDropDownUIElement.SplitButtonDropDownUIElementAccessibleObject( relatedObject as SplitButtonDropDownUIElement ).AccessibleObject;
			else if ( relatedObject is SplitButtonUIElement )
				accObject = new SplitButtonUIElement.SplitButtonUIElementAccessibleObject( relatedObject as SplitButtonUIElement ).AccessibleObject;

			return accObject;
		}

		#endregion // Infragistics Accessibility

		#endregion // AccessibilityInstance related
		#endregion Windows Forms Accessibility

	}

	#region ScrollProperties

	/// <summary>
	/// Scrolling properties.
	/// </summary>
	[ ComVisible( true ) ]
	public class ScrollProperties : SubObjectBase
	{
		#region Member Variables

		private System.Windows.Forms.ScrollProperties backingProps;
		private UltraPanel	     owner;

		#endregion // Member Variables

		#region Constructors
	    
		internal ScrollProperties( UltraPanel owner, System.Windows.Forms.ScrollProperties backingProps )
		{
			// The wrapper holds no values of its own. Every read and write goes straight to the
			// backing scrollbar properties.
			this.owner = owner;
			this.backingProps = backingProps;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Specifies a value indicating whether the scroll bars is enabled.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The Enabled property is set when the System.Windows.Forms.ScrollProperties.Enabled property is set. 
		/// When the Enabled property is true, the System.Windows.Forms.ScrollBar is displayed and the value property
		/// reflects the System.Windows.Forms.ScrollBar.Value property.
		/// </p>
		/// </remarks>
		public bool Enabled
		{
			get 
			{ 
				return this.backingProps.Enabled; 
			}
			set
			{
				if ( this.backingProps.Enabled == value )
					return;

				this.backingProps.Enabled = value;

				// Every setter in this class returns early on an unchanged value, so a
				// notification fires only when the backing scrollbar value actually changes.
				NotifyPropChange( PanelPropertyIds.Enabled );
			}
		}
	    
		/// <summary>
		/// Gets or sets a value to be added to or subtracted from the System.Windows.Forms.IScrollableControl.AutoScrollPosition 
		/// property when the System.Windows.Forms.ScrollBar.Scroll event occurs as a result of a mouse click on the scroll bar.
		/// </summary>
		public int LargeChange
		{
			get 
			{ 
				return this.backingProps.LargeChange; 
			}
			set
			{
				if ( this.backingProps.LargeChange == value )
					return;

				this.backingProps.LargeChange = value;

				NotifyPropChange( PanelPropertyIds.LargeChange );
			}
		}
	    
		/// <summary>
		/// Gets or sets the upper limit of values of the scrollable range of the System.Windows.Forms.ScrollProperties 
		/// control being provided.
		/// </summary>
		public int Maximum
		{
			get 
			{ 
				return this.backingProps.Maximum; 
			}
			set
			{
				if ( this.backingProps.Maximum == value )
					return;

				this.backingProps.Maximum = value;

				NotifyPropChange( PanelPropertyIds.Maximum );
			}
		}
	    
		/// <summary>
		/// Gets or sets the lower limit of values of the scrollable range of the System.Windows.Forms.ScrollProperties 
		/// control being provided.
		/// </summary>
		public int Minimum
		{
			get 
			{ 
				return this.backingProps.Minimum; 
			}
			set
			{
				if ( this.backingProps.Minimum == value )
					return;

				this.backingProps.Minimum = value;

				NotifyPropChange( PanelPropertyIds.Minimum );
			}
		}
	    
		/// <summary>
		/// Gets or sets a value to be added to or subtracted from the System.Windows.Forms.IScrollableControl.AutoScrollPosition 
		/// property when the scroll box is moved a short distance.
		/// </summary>
		public int SmallChange
		{
			get 
			{ 
				return this.backingProps.SmallChange; 
			}
			set
			{
				if ( this.backingProps.SmallChange == value )
					return;

				this.backingProps.SmallChange = value;

				NotifyPropChange( PanelPropertyIds.SmallChange );
			}
		}
	    
		/// <summary>
		/// Gets or sets a numeric value that represents the current
		/// position of the scrollbar thumb.
		/// </summary>
		public int Value
		{
			get 
			{ 
				return this.backingProps.Value; 
			}
			set
			{
				if ( this.backingProps.Value == value )
					return;

				// The backing scrollbar may adjust the assigned value, so it is checked and
				// assigned once more when the first assignment did not hold.
				this.backingProps.Value = value;

				// The value returned by the scrollbar may not be the one
				// that was set, therefore the value is set again.
				if ( this.backingProps.Value != value )
					this.backingProps.Value = value;

				// The notification is raised even if the backing value still differs from the
				// requested one after the second assignment.
				this.NotifyPropChange( PanelPropertyIds.Value );
			}
		}
	    
		/// <summary>
		/// Gets or sets a value indicating whether the horizontal scrollbar should be visible.
		/// </summary>
		public bool Visible
		{
			get 
			{ 
				return this.backingProps.Visible; 
			}

			set
			{
				if ( this.backingProps.Visible == value )
					return;

				this.backingProps.Visible = value;

				this.NotifyPropChange( PanelPropertyIds.Visible );
			}
		}

		#endregion // Properties
	}
	#endregion //ScrollProperties

}
