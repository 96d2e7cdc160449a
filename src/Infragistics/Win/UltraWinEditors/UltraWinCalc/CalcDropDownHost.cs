/*
 * Hosts a calculator control in a drop-down panel with optional OK and Cancel buttons below it.
 * The constructor creates the calculator, subscribes to its ten events and forwards each one to
 * the owning UltraCalculatorDropDown. Each size change lays the calculator out, keeping room for
 * the button row when ShowOKCancel is true. The host UI element wires the button clicks to
 * OKButtonPressed and CancelButtonPressed. These set the commit flag that ShouldCommitControlValue
 * reports and then close the editor given to AttachToCalcDropDownEditor, so that editor must be
 * attached before either button is clicked. Button appearances live in holders that are created on
 * demand, and edits to them repaint the buttons.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Drawing.Design;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// CalcDropDownHost class. Represents the drop down portion of the combination drop down calculator editor control
	/// </summary>
	[ToolboxItem( false )]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CalcDropDownHost : UltraControlBase
	{
		#region InternalVariables
		/// <summary>
		/// Editor closed by OKButtonPressed and CancelButtonPressed; it stays null until
		/// AttachToCalcDropDownEditor assigns it.
		/// </summary>
		private CalcDropDownEditor	   calcDropDownEditor;		
		/// <summary>
		/// True by default, after OK and after ResetControl; false only after Cancel.
		/// </summary>
		private bool				   shouldCommitValue = true;		
		/// <summary>
		/// Pixels taken from the calculator's height in Control_SizeChanged to leave room for the
		/// button row.
		/// </summary>
		private readonly int		   defaultButtonSpace = 30;
		private readonly int		   defaultButtonHPad = 5;
		private readonly int		   defaultButtonVPad = 5;
		/// <summary>
		/// Size of each OK and Cancel button; the host UI element right-aligns Cancel under the
		/// calculator and puts OK one width plus the horizontal pad to its left.
		/// </summary>
		private readonly Size		   defaultButtonSize = new Size( 80, 25 );
		/// <summary>
		/// Passed to border-style resolution as the explicit setting ahead of the theme-dependent
		/// default.
		/// </summary>
		private UIElementBorderStyle	 dropDownBorderStyle;
		/// <summary>
		/// The setter only stores the value: the calculator's bounds follow it at the next size
		/// change, and the buttons follow it at the next child-element positioning.
		/// </summary>
		private bool					showOKCancel = true;
		private UltraCalculatorDropDown ultraCalculatorDropDown;
		private SubObjectPropChangeEventHandler			sobjectPropChangeHandler;
		private AppearanceHolder				 oKButtonAppearanceHolder;
		private AppearanceHolder				 cancelButtonAppearanceHolder;
		private System.ComponentModel.Container	components;
		#endregion // InternalVariables
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="CalcDropDownHost"/> class.
		/// </summary>
		/// <param name="ultraCalculatorDropDown"></param>
		public CalcDropDownHost( UltraCalculatorDropDown ultraCalculatorDropDown)
		{
			this.ultraCalculatorDropDown = ultraCalculatorDropDown;
			this.InitializeComponent(ultraCalculatorDropDown);
			// Reads the drop-down field assigned two lines above, so that assignment must come
			// first; a null drop-down throws here.
			base.UseOsThemes = this.ultraCalculatorDropDown.UseOsThemes;
		}
		#endregion // Constructor

		#region Properties
		/// <summary>
		/// Creates the component role.
		/// </summary>
		/// <returns>Returns a new WinEditorsControlRole for the drop down host.</returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraCalculatorDropDownHost );
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				// The explicit dropDownBorderStyle is resolved through the host border role, with
				// Solid as the fallback when OS themes are in use and Raised otherwise.
				return StyleUtils.GetResolvedBorderStyle( this,StyleUtils.Role.UltraCalculatorDropDownHostBorder,
					this.dropDownBorderStyle,
					this.UseOsThemesResolved ? UIElementBorderStyle.Solid :
					UIElementBorderStyle.Raised );
			}
		}
		internal UltraCalculator UltraCalculator
		{
			get {return this.ultraCalculator;}
		}
		/// <summary>
		/// Created in InitializeComponent and set back to null in Dispose once its handlers are
		/// removed.
		/// </summary>
		private UltraCalculator ultraCalculator;
		internal Size DefaultButtonSize
		{
			get { return this.defaultButtonSize; }
		}
		internal int DefaultButtonSpace
		{
			get { return this.defaultButtonSpace; }
		}
		internal int DefaultButtonHPad
		{
			get { return this.defaultButtonHPad; }
		}
		internal int DefaultButtonVPad
		{
			get { return this.defaultButtonVPad; }
		}
		/// <summary>Contains the SubObjectPropChangeEventHandler</summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// Created once and cached, so both appearance holders share one delegate instance.
				if ( this.sobjectPropChangeHandler == null )
					this.sobjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.sobjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Gets/sets the <see cref="AppearanceBase"/> object for the OK buttons. 
		/// Settng this object's <see cref="UltraWinEditors.UltraCalc.CalcDropDownHost.HasOkButtonAppearance"/> property  to "True". 
		/// </summary>
		/// <seealso cref="UltraWinEditors.UltraCalc.CalcDropDownHost.CancelButtonAppearance"/>

		[ LocalizedCategory("LC_OK Button Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), LocalizedDescription("LD_CalcDropDownHost_P_OKButtonAppearance") ]		
		public AppearanceBase OKButtonAppearance
		{
			get
			{
				// Reading the property creates the holder and hooks it, so later edits to the
				// returned appearance reach OnSubObjectPropChanged.
				if ( this.oKButtonAppearanceHolder == null)
				{
					this.oKButtonAppearanceHolder = new AppearanceHolder();
					this.oKButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.oKButtonAppearanceHolder.Appearance;
			}
			set
			{
				// When no appearance is set yet the holder may still be null, and the
				// short-circuit skips the comparison that would dereference it; setting the same
				// appearance again raises no change.
				if ( !this.HasOkButtonAppearance  || value != this.oKButtonAppearanceHolder.Appearance)
				{
					if(this.oKButtonAppearanceHolder == null )
					{
						this.oKButtonAppearanceHolder = new Infragistics.Win.AppearanceHolder();
						this.oKButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.oKButtonAppearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyID.Appearance);
				}
			}
		}
		/// <summary>
		/// Gets/sets the <see cref="AppearanceBase"/> object for the Cancel buttons. 
		/// Settng this object's <see cref="UltraWinEditors.UltraCalc.CalcDropDownHost.HasCancelButtonAppearance"/> property  to "True". 
		/// </summary>
		/// <seealso cref="UltraWinEditors.UltraCalc.CalcDropDownHost.OKButtonAppearance"/>
		[ LocalizedCategory("LC_OK Button Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), LocalizedDescription("LD_CalcDropDownHost_P_CancelButtonAppearance") ]		
		public AppearanceBase CancelButtonAppearance
		{
			get
			{
				if ( this.cancelButtonAppearanceHolder == null)
				{
					this.cancelButtonAppearanceHolder = new AppearanceHolder();
					this.cancelButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.cancelButtonAppearanceHolder.Appearance;
			}
			set
			{
				// Same guard as the OK setter, applied to the Cancel holder.
				if ( !this.HasCancelButtonAppearance  || ( value != this.cancelButtonAppearanceHolder.Appearance) )
				{
					if(this.cancelButtonAppearanceHolder == null )
					{
						this.cancelButtonAppearanceHolder = new Infragistics.Win.AppearanceHolder();
						this.cancelButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.cancelButtonAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyID.Appearance );
				}
			}
		}

		#region OnSubObjectPropChanged

		/// <summary>Invoked when a contained sub object is modified</summary>
		/// <param name="propChangeInfo">Describes the modification</param>
		protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// make sure we're initialized first
			if ( this.Created )
			{
				// Both button appearances are reported to listeners under the single Appearance
				// id.
				PropertyID prop = PropertyID.Appearance;

				// SubObjects - Ok and Cancel Appearance
				//
				if ( this.HasCancelButtonAppearance && propChangeInfo.Source == this.cancelButtonAppearanceHolder.RootAppearance )
				{
					this.CalcDropDownHostUIElement.DirtyChildElements( true );
				}
				else if ( this.HasOkButtonAppearance && ( this.oKButtonAppearanceHolder.RootAppearance == propChangeInfo.Source ) )
				{
					this.CalcDropDownHostUIElement.DirtyChildElements( true );
				}
				else
				{
					// this is not one of our sub objects so just bail
					return;
				}
				// notify listeners of the change
				this.NotifyPropChange( prop, propChangeInfo );
			}
		}
		#endregion // OnSubObjectPropChanged

		#endregion // Properties

		#region Methods
		/// <summary>
		/// Dispose of resources
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				//To clean up the event handlers		
				if (ultraCalculator != null)
				{
					// Removes each of the ten handlers added in InitializeComponent so the
					// calculator no longer holds references to this host.
					this.ultraCalculator.BeforeCalculateImmediate -= new BeforeCalculateImmediateEventHandler(this.Calculator_BeforeCalculateImmediate);
					this.ultraCalculator.BeforeCalculatePending -= new BeforeCalculatePendingEventHandler(this.Calculator_BeforeCalculatePending);
					this.ultraCalculator.DefaultCalculationFail -= new BeforeDefaultCalculationFailEventHandler(this.Calculator_DefaultCalculationFail);
					this.ultraCalculator.AfterCalculateImmediate -= new System.EventHandler(this.Calculator_AfterCalculateImmediate);
					this.ultraCalculator.BeforeActionButtonPressed -= new BeforeCalculateImmediateEventHandler(this.Calculator_BeforeActionButtonPressed);
					this.ultraCalculator.AfterCalculatePending -= new System.EventHandler(this.Calculator_AfterCalculatePending);
					this.ultraCalculator.AfterActionButtonPressed -= new System.EventHandler(this.Calculator_AfterActionButtonPressed);
					this.ultraCalculator.AfterCalculationComplete -= new System.EventHandler(this.Calculator_AfterCalculationComplete);
					this.ultraCalculator.BeforeButtonClicked -= new BeforeButtonClickedEventHandler(this.Calculator_BeforeButtonClicked);
					this.ultraCalculator.AfterButtonClicked -= new CalculatorButtonEventHandler(this.Calculator_AfterButtonClicked);

					// Clearing the field makes a second Dispose skip this block.
					this.ultraCalculator = null;
				}
			}

			base.Dispose( disposing );
		}
		/// <summary>
		/// The calculator is added as a child control but has no bounds until the first
		/// SizeChanged, which is hooked last and sets them.
		/// </summary>
		private void InitializeComponent(UltraCalculatorDropDown ultraCalculatorDropDown)
		{
			this.ultraCalculator = new UltraCalculator(ultraCalculatorDropDown);
			this.ultraCalculator.BeforeCalculateImmediate+=new BeforeCalculateImmediateEventHandler(this.Calculator_BeforeCalculateImmediate);
			this.ultraCalculator.BeforeCalculatePending+= new BeforeCalculatePendingEventHandler(this.Calculator_BeforeCalculatePending);
			this.ultraCalculator.DefaultCalculationFail+=new BeforeDefaultCalculationFailEventHandler(this.Calculator_DefaultCalculationFail);
			this.ultraCalculator.AfterCalculateImmediate+= new System.EventHandler(this.Calculator_AfterCalculateImmediate);
			this.ultraCalculator.BeforeActionButtonPressed+=new BeforeCalculateImmediateEventHandler(this.Calculator_BeforeActionButtonPressed);
			this.ultraCalculator.AfterCalculatePending+=new System.EventHandler(this.Calculator_AfterCalculatePending);
			this.ultraCalculator.AfterActionButtonPressed+=new System.EventHandler(this.Calculator_AfterActionButtonPressed);
			this.ultraCalculator.AfterCalculationComplete+=new System.EventHandler(this.Calculator_AfterCalculationComplete);
			this.ultraCalculator.BeforeButtonClicked+=new BeforeButtonClickedEventHandler(this.Calculator_BeforeButtonClicked);
			this.ultraCalculator.AfterButtonClicked+=new CalculatorButtonEventHandler(this.Calculator_AfterButtonClicked);
			this.Controls.AddRange(new System.Windows.Forms.Control[]{ultraCalculator});
			this.SizeChanged+=new System.EventHandler(this.Control_SizeChanged);
		}

		/// <summary>
		/// The ControlUIElement used by the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// Created on first access and reused afterwards; CalcDropDownHostUIElement depends
				// on this getter.
				if( this.mainElement == null )
				{
					this.mainElement = new CalcDropDownHostUIElement( this );
				}
				return mainElement;
			}
		}
		private CalcDropDownHostUIElement CalcDropDownHostUIElement
		{
			get { return this.ControlUIElement as CalcDropDownHostUIElement; }
		}
		private CalcDropDownHostUIElement	mainElement;

		/// <summary>
		/// Each calculator event is re-raised on the owning drop-down, with this host rather than
		/// the calculator as the sender.
		/// </summary>
		private void Calculator_AfterCalculationComplete(object sender, System.EventArgs e)
		{
			this.UltraCalculatorDropDown.OnAfterCalculationComplete(this, e);
		}

		private void Calculator_BeforeButtonClicked(object sender, OnBeforeButtonClickedEventArgs e)
		{
			this.UltraCalculatorDropDown.OnBeforeButtonClicked(this, e);
		}

		private void Calculator_AfterActionButtonPressed(object sender, System.EventArgs e)
		{
			this.UltraCalculatorDropDown.OnAfterActionButtonPressed( this, e );
		}

		private void Calculator_AfterCalculateImmediate(object sender, System.EventArgs e)
		{
			this.UltraCalculatorDropDown.OnAfterCalculateImmediate(this, e);
		}

		private void Calculator_AfterCalculatePending(object sender, System.EventArgs e)
		{
			this.UltraCalculatorDropDown.OnAfterCalculatePending(this, e);
		}

		/// <summary>
		/// Unlike most forwarders, this one passes only the event arguments and no sender;
		/// Calculator_AfterButtonClicked does the same.
		/// </summary>
		private void Calculator_DefaultCalculationFail(object sender, OnDefaultCalculationFailEventArgs e)
		{
			this.UltraCalculatorDropDown.OnDefaultCalculationFail( e );
		}

		private void Calculator_BeforeActionButtonPressed(object sender, OnCalculateImmediateEventArgs e)
		{
			this.UltraCalculatorDropDown.OnBeforeActionButtonPressed(this, e);
		}

		private void Calculator_BeforeCalculateImmediate(object sender, OnCalculateImmediateEventArgs e)
		{
			this.UltraCalculatorDropDown.OnBeforeCalculateImmediate(this, e);
		}

		private void Calculator_BeforeCalculatePending(object sender, OnCalculatePendingEventArgs e)
		{
			this.UltraCalculatorDropDown.OnBeforeCalculatePending(this, e);
		}

		private void Calculator_AfterButtonClicked(object sender, CalculatorButtonEventArgs e)
		{
			this.UltraCalculatorDropDown.OnAfterButtonClicked( e );
		}	
	
		internal UltraCalculatorDropDown UltraCalculatorDropDown
		{
			get{return this.ultraCalculatorDropDown;}
		}


		/// <summary>
		/// Indicates whether an appearance has been set for the OK button.
		/// </summary>
		/// <seealso cref="OKButtonAppearance"/>
		[Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden) ]
		public bool HasOkButtonAppearance
		{
			// False when the holder was never created, so callers can skip appearance merging
			// without forcing the holder into existence.
			get{return this.oKButtonAppearanceHolder != null ? this.oKButtonAppearanceHolder.HasAppearance : false ;}
		}
		/// <summary>
		/// Indicates whether an appearance has been set for the Cancel button.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden) ]
		public bool HasCancelButtonAppearance
		{
			get{return  this.cancelButtonAppearanceHolder != null ? this.cancelButtonAppearanceHolder.HasAppearance : false;}
		}
		/// <summary>
		/// If Set, indicates whether the OK/Cancel buttons will show on host.
		/// </summary>
		public bool ShowOKCancel
		{
			get{return this.showOKCancel;}
			set{this.showOKCancel = value;}
		}

		private void Control_SizeChanged(object sender, System.EventArgs e)
		{
			// Example for a 200×250 host: the rectangle starts at (0,0,200,250), Inflate(-2,-2)
			// gives (2,2,196,246) and Offset(1,0) gives (3,2,196,246).
			Rectangle calcRect = new Rectangle( new Point( 0, 0 ), this.Size );
			calcRect.Inflate( -2, -2 );
			calcRect.Offset( 1, 0 );
			if ( this.showOKCancel )
			{
				this.ultraCalculator.Location = calcRect.Location;
				Size calcSize = calcRect.Size;
				// Continuing the example: 246 − 30 = 216, so the calculator is 196×216 at (3,2).
				// Cancel then lands at (119,223), OK at (34,223), and the 25-pixel-high buttons
				// end at 248 inside the 250-pixel host.
				calcSize.Height -= this.defaultButtonSpace;
				this.ultraCalculator.Size = calcSize;
			}
			else
			{
				this.ultraCalculator.Location = calcRect.Location;
				this.ultraCalculator.Size = calcRect.Size;
			}
		}
		/// <summary>
		/// Resolves the cancel button appearance
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		public void ResolveCancelButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// For performance, we can exit early if requestedProps becomes 0
			//
			if ( this.HasCancelButtonAppearance )
			{
				// The explicitly set appearance is merged first; if no requested properties
				// remain, the defaults below are skipped.
				this.cancelButtonAppearanceHolder.Appearance.MergeData( ref appData, ref requestedProps  );
				if ( 0 == requestedProps )
					return;
			}
			// Resolve the remaining properties by checking this elements set of
			// default appearance values
			this.ResolveOkCancelAppearanceDefaults( ref appData, ref requestedProps );
		}
		/// <summary>
		/// Resolves the Ok button appearance
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		public void ResolveOkButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// For performance, we can exit early if requestedProps becomes 0
			//
			if ( this.HasOkButtonAppearance )
			{
				this.oKButtonAppearanceHolder.Appearance.MergeData( ref appData, ref requestedProps  );
				if ( 0 == requestedProps )
					return;
			}
			// Resolve the remaining properties by checking this elements set of
			// default appearance values
			this.ResolveOkCancelAppearanceDefaults( ref appData, ref requestedProps );
		}
		/// <summary>
		/// Centers text horizontally and vertically only for alignments that are requested and not
		/// already set, then clears those flags so later resolution does not override them.
		/// </summary>
		internal void ResolveOkCancelAppearanceDefaults( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// The Button ui element gets its default alignment from the control
			// (e.g. Appearance.ImageHAlign). This element does not have that
			// property so we resolve the default appearance properties independent
			// of the button element. We first want to override (e.g. TextVAlign) 
			// which at this point is Middle by default.
			//
			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) && 
				!appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appData.TextHAlign = Infragistics.Win.HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) && 
				!appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appData.TextVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}
		}
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			ResolutionOrderInfo order;
			// Resolves the host's styling role in the Normal state when the resolution order
			// allows it; nothing is applied when no role is found.
			UIRole drpHostRole = StyleUtils.GetRole( this, StyleUtils.Role.UltraCalculatorDropDownHost, out order );
			if ( order.UseStyleBefore && drpHostRole != null )
				drpHostRole.ResolveAppearance( ref appData, ref flags, RoleState.Normal );
			if ( order.UseStyleAfter && drpHostRole != null )
				drpHostRole.ResolveAppearance( ref appData, ref flags, RoleState.Normal );
		}
		internal void AttachToCalcDropDownEditor( CalcDropDownEditor editor )
		{
			this.calcDropDownEditor = editor;
		}
		internal void OKButtonPressed( object sender, UIElementEventArgs e )
		{
			// The flag is set before CloseUp, so any ShouldCommitControlValue call made while
			// closing reads true for OK and false for Cancel.
			this.shouldCommitValue = true;
			this.calcDropDownEditor.CloseUp();
		}
		internal void CancelButtonPressed( object sender, UIElementEventArgs e )
		{
			this.shouldCommitValue = false;
			this.calcDropDownEditor.CloseUp();
		}
		internal void ResetControl()
		{
			// Restores the commit default so a Cancel does not carry over to the next drop-down
			// session.
			this.shouldCommitValue = true;
		}
		internal bool ShouldCommitControlValue()
		{
			return this.shouldCommitValue;
		}

		#endregion // Methods
	}
}
