using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Layout;
namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A component that arranges its child controls as a flow layout.
    /// </summary>
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [Infragistics.Shared.UltraLicense("UltraFlowLayoutManager")]
    [LocalizedDescription("LD_UltraFlowLayoutManager")]
    [ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraFlowLayoutManager.png")]
    [ComVisible(true)]
    public class UltraFlowLayoutManager : ControlLayoutManagerBase, IUltraLicensedComponent
    {
        #region Infragistics Source Cleanup (Region)

        #region Member Variables

        /// <summary>
        /// These defaults must stay equal to what the FlowLayoutManager created in
        /// CreateLayoutManager starts with. DefaultValue compares against them, so if they differ,
        /// the designer writes values that were never set, or leaves out values that were.
        /// </summary>
        private const int HorizontalGapDefault = 5;
        private const int VerticalGapDefault = 5;
        private const FlowLayoutAlignment AlignmentDefault = FlowLayoutAlignment.Center;
        private const bool WrapItemsDefault = true;

        /// <summary>
        /// This stays null when validation throws FileNotFoundException or returns something other
        /// than an UltraLicense. The explicit License property then returns null.
        /// </summary>
        private Infragistics.Shared.UltraLicense license;

        #endregion Member Variables

        #endregion // Infragistics Source Cleanup (Region)

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="UltraFlowLayoutManager"/>
        /// </summary>
        public UltraFlowLayoutManager()
            : this( null )
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="UltraFlowLayoutManager"/> and adds it to a container.
        /// </summary>
        /// <param name="container">The <see cref="IContainer"/> to which to add the component.</param>
        public UltraFlowLayoutManager(IContainer container)
            : base(container)
        {
            // Verify we're standalone or have SDK license
            //
            try
            {
                // A FileNotFoundException thrown during validation is swallowed, and the component
                // is still built, with no license. Any other exception from validation leaves the
                // constructor and reaches the caller.
                license = LicenseManager.Validate( typeof(UltraFlowLayoutManager), this ) as Infragistics.Shared.UltraLicense;
            }
            catch ( FileNotFoundException )
            {
                // Returning here skips nothing, because no statements follow the try block. It
                // only makes the no-license outcome explicit.
                return;
            }
        }
        #endregion Constructors

        #region Infragistics Source Cleanup (Region)

        #region Properties

        #region Private Properties

        /// <summary>
        /// This is non-null only while the base LayoutManager is the FlowLayoutManager that
        /// CreateLayoutManager returns. Every property below dereferences it without a null check.
        /// </summary>
        private FlowLayoutManager FlowLayoutManager { get { return this.LayoutManager as FlowLayoutManager; } }

        #endregion Private Properties

        #region Public Properties

        #region Orientation

        /// <summary>
        /// Retrieves/sets the orientation of the flow layout manager.
        /// </summary>
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_Orientation")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(Orientation.Horizontal)]
        public Orientation Orientation
        {
            get
            {
                // Vertical is stored as a bool, so only two orientations are possible. The getter
                // maps it back to the enum.
                if (this.FlowLayoutManager.Vertical)
                    return Orientation.Vertical;
                else
                    return Orientation.Horizontal;
            }
            set
            {
                // Any value other than Vertical, including an undefined enum value, is treated as
                // Horizontal.
                if (value == Orientation.Vertical)
                    this.FlowLayoutManager.Vertical = true;
                else
                    this.FlowLayoutManager.Vertical = false;

                // Layout runs before the change notification, so listeners that react to the
                // change see controls that are already repositioned.
                this.PerformLayout(true);
                this.NotifyPropChange(ControlLayoutManagerPropertyIds.Orientation);
            }
        }

        #endregion // Orientation

        #region HorizontalGap

        /// <summary>
        /// Retrieves/sets the horizontal gap (in pixels) between child controls. Default value is  '5'.
        /// </summary>
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_HorizontalGap")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(HorizontalGapDefault)]
        public int HorizontalGap
        {
            get
            {
                return this.FlowLayoutManager.HorizontalGap;
            }
            set
            {
                // The value goes straight to FlowLayoutManager with no range check here. Negative
                // or zero gaps are whatever that class makes of them.
                this.FlowLayoutManager.HorizontalGap = value;
                this.PerformLayout(true);
                this.NotifyPropChange(ControlLayoutManagerPropertyIds.HorizontalGap);
            }
        }

        #endregion HorizontalGap

        #region VerticalGap

        /// <summary>
        /// Retrieves/sets the vertical gap (in pixels) between child controls. Default value is  '5'.
        /// </summary>
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_VerticalGap")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(VerticalGapDefault)]
        public int VerticalGap
        {
            get
            {
                return this.FlowLayoutManager.VerticalGap;
            }
            set
            {
                // Like HorizontalGap, this value is not validated here. Layout and notification
                // follow in the same order.
                this.FlowLayoutManager.VerticalGap = value;
                this.PerformLayout(true);
                this.NotifyPropChange(ControlLayoutManagerPropertyIds.VerticalGap);
            }
        }

        #endregion VerticalGap

        #region Alignment

		/// <summary>
		/// This property has been deprecated. Use the 'VerticalAlignment' and 'HorizontalAlignment' properties.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_Alignment")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(AlignmentDefault)]
        [Obsolete("This property has been deprecated. Use the 'VerticalAlignment' and 'HorizontalAlignment' properties.")]
        public FlowLayoutAlignment Alignment
        {
            // This stays hidden from the designer and from serialization. Forms therefore persist
            // the two alignment properties below and not this one.
            get { return this.FlowLayoutManager.Alignment; }
            set 
            {
                // This writes the older single alignment value. How it combines with
                // HorizontalAlignment and VerticalAlignment is decided inside FlowLayoutManager.
                this.FlowLayoutManager.Alignment = value;
                this.PerformLayout(true);
                this.NotifyPropChange(ControlLayoutManagerPropertyIds.Alignment);
            }
        }

        #endregion Alignment

        #region WrapItems

        /// <summary>
        /// Returns/Sets whether control are wrapped when space runs out. Default value is  '<b>true</b>'
        /// </summary>
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_WrapItems")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(WrapItemsDefault)]
        public bool WrapItems
        {
            get
            {
                return this.FlowLayoutManager.WrapItems;
            }
            set
            {
                // Turning wrapping off changes how controls overflow, so the whole layout is
                // redone at once.
                this.FlowLayoutManager.WrapItems = value;
                this.PerformLayout(true);
                this.NotifyPropChange(ControlLayoutManagerPropertyIds.WrapItems);
            }
        }

        #endregion WrapItems

        #region HorizontalAlignment

        /// <summary>
        /// Specifies horizontal alignment of the contrained control. The <b>Default</b> is the default value.
        /// </summary>
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_HorizontalAlignment")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(DefaultableFlowLayoutAlignment.Default)]
        public DefaultableFlowLayoutAlignment HorizontalAlignment
        {
            // This returns the stored value, which may be Default. Use HorizontalAlignmentResolved
            // for the value that layout actually uses.
            get { return this.FlowLayoutManager.HorizontalAlignment; }
            set
            {
                this.FlowLayoutManager.HorizontalAlignment = value;
                this.PerformLayout(true);
                this.NotifyPropChange(ControlLayoutManagerPropertyIds.HorizontalAlignment);
            }
        }

        /// <summary>
        /// Gets value of <see cref="HorizontalAlignment"/> indicating the resolved alignment value
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DefaultableFlowLayoutAlignment HorizontalAlignmentResolved { get { return this.FlowLayoutManager.HorizontalAlignmentResolved; } }

        #endregion HorizontalAlignment

        #region VerticalAlignment

        /// <summary>
        /// Specifies vertical alignment of the contrained control. The <b>Default</b> is the default value.
        /// </summary>
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_VerticalAlignment")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(DefaultableFlowLayoutAlignment.Default)]
        public DefaultableFlowLayoutAlignment VerticalAlignment
        {
            // This returns the stored value, which may be Default. Use VerticalAlignmentResolved
            // for the value that layout actually uses.
            get { return this.FlowLayoutManager.VerticalAlignment; }
            set
            {
                this.FlowLayoutManager.VerticalAlignment = value;
                this.PerformLayout(true);
                this.NotifyPropChange(ControlLayoutManagerPropertyIds.VerticalAlignment);
            }
        }

        /// <summary>
        /// Gets value of <see cref="VerticalAlignment"/> indicating the resolved alignment value
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DefaultableFlowLayoutAlignment VerticalAlignmentResolved { get { return this.FlowLayoutManager.VerticalAlignmentResolved; } }

        #endregion VerticalAlignment

        #endregion Public Properties

        #endregion Properties

        #region Methods

        #region Infragistics Source Cleanup (Region)

        /// <summary>
        /// Returns the natural size of the container given a maximum extent.
        /// </summary>
        /// <param name="maximumExtent">The maximum extent for the width or height of the container..</param>
        /// <returns></returns>
        public Size CalculatePreferredSize(int maximumExtent)
        {
            // The cast goes through object, so it throws InvalidCastException rather than
            // returning null if LayoutManager is some other type. The component passes itself as
            // the ILayoutContainer.
            return ((Infragistics.Win.Layout.FlowLayoutManager)(object)this.LayoutManager).CalculatePreferredSize((Infragistics.Win.Layout.ILayoutContainer)this, ContainerControl, maximumExtent);
        }
        /// <summary>
        /// The base class calls this to create the engine. The FlowLayoutManager property and the
        /// default constants above depend on it being a FlowLayoutManager.
        /// </summary>
        protected override Infragistics.Win.Layout.LayoutManagerBase CreateLayoutManager()
        {
            return new Infragistics.Win.Layout.FlowLayoutManager();
        }

        /// <summary>
        /// This is left empty on purpose. Flow placement depends only on child order, so children
        /// are given no constraint object.
        /// </summary>
        protected override void InitializeConstraint(ControlLayoutItem cli)
        {
            // we don't allow the user to specify a constraint for a flow 
            // layout manager
            //
        }

        #endregion // Infragistics Source Cleanup (Region)

        #endregion Methods

        #endregion // Infragistics Source Cleanup (Region)

        #region Infragistics Source Cleanup (Region)

        #region AboutLicense

        /// <summary>
        /// About box
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
        [LocalizedCategory("LC_Design")]
        [LocalizedDescription("LD_UltraPopupControlContainer_P_About")]
        [MergableProperty(false)]
        [DesignOnly(true)]
        [ParenthesizePropertyName(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object About
        {
            // This property exists only so the designer can open the about dialog through
            // AboutDialogEditor. It never holds a value.
            get { return null; }
        }

        #endregion

        #region IUltraLicensedComponent Members

        /// <summary>
        /// This is implemented explicitly, so the license can only be reached through the
        /// IUltraLicensedComponent interface.
        /// </summary>
        Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
        {
            get
            {
                return this.license;
            }
        }

        #endregion IUltraLicensedComponent Members

        #endregion // Infragistics Source Cleanup (Region)
    }
}
namespace Infragistics.Win.Misc.Design
{
    [ComVisible(true)]
    public class LayoutControlContainerTypeConverter : ReferenceConverter
    {
        /// <summary>
        /// This lists Control references, but the drop-down is turned off and each candidate is
        /// filtered through IsValueAllowed.
        /// </summary>
        public LayoutControlContainerTypeConverter()
            : base(typeof(System.Windows.Forms.Control))
        {
        }

        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            // we don't want to support a standard list that gets
            // displayed in a drop down
            // 
            return false;
        }

        /// <summary>
        /// This accepts null so that the container can be cleared. It rejects non-controls, and
        /// rejects everything when the edited instance is not a ControlLayoutManagerBase.
        /// </summary>
        protected override bool IsValueAllowed(System.ComponentModel.ITypeDescriptorContext context, object value)
        {
            Infragistics.Win.Misc.ControlLayoutManagerBase layoutManager = context.Instance as Infragistics.Win.Misc.ControlLayoutManagerBase;

            if (layoutManager == null)
                return false;

            // nulls are always valid
            //
            if (value == null)
                return true;

            Control control = value as Control;

            if (control == null)
                return false;

            // The base layout manager decides whether the control can act as a container. The
            // false argument is passed through unchanged.
            return layoutManager.IsValidControlContainer(control, false);
        }
    }
}
