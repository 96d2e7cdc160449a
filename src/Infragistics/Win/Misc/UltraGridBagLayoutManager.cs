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
    /// A component that arranges its child controls as a gridbag layout.
    /// </summary>
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [Infragistics.Shared.UltraLicense("UltraGridBagLayoutManager")]
    [LocalizedDescription("LD_UltraGridBagLayoutManager")]
    [ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraGridBagLayoutManager.png")]
    [ProvideProperty("GridBagConstraint", typeof(System.Windows.Forms.Control))]
    [ComVisible(true)]
    public class UltraGridBagLayoutManager : ControlLayoutManagerBase, IUltraLicensedComponent
    {
        /// <summary>
        /// This stays null when license validation throws FileNotFoundException or does not return
        /// an UltraLicense.
        /// </summary>
        private Infragistics.Shared.UltraLicense license;

        /// <summary>
        /// Initializes a new instance of <see cref="UltraGridBagLayoutManager"/>.
        /// </summary>
        public UltraGridBagLayoutManager()
            : this( null )
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="UltraGridBagLayoutManager"/> and adds it to a container.
        /// </summary>
        /// <param name="container">The <see cref="IContainer"/> to which to add the component.</param>
        public UltraGridBagLayoutManager(IContainer container)
            : base(container)
        {
            // Verify we're standalone or have SDK license
            //
            try 
            {
                // A FileNotFoundException leaves the component built without a license. Other
                // validation exceptions reach the caller.
                license = LicenseManager.Validate( typeof(UltraGridBagLayoutManager), this ) as Infragistics.Shared.UltraLicense;
            }
            catch ( FileNotFoundException )
            {
                return;
            }
        }

        /// <summary>
        /// This is non-null only while LayoutManager is the GridBagLayoutManager that
        /// CreateLayoutManager returns. The ExpandToFit properties dereference it without checks.
        /// </summary>
        internal Infragistics.Win.Layout.GridBagLayoutManager GridBagLayoutManager { get { return this.LayoutManager as Infragistics.Win.Layout.GridBagLayoutManager; } }



        /// <summary>
        /// Determines whether to resize the columns to fit the available width
        /// </summary>
        [LocalizedDescription("LD_UltraGridBagLayoutManager_P_ExpandToFitWidth")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(false)]
        public bool ExpandToFitWidth 
        {
            get { return this.GridBagLayoutManager.ExpandToFitWidth; }
            set
            {
                // The same engine flag decides whether columns are stretched to share the extra
                // width. Layout is redone right away.
                this.GridBagLayoutManager.ExpandToFitWidth = value;
                this.PerformLayout(true);
                this.NotifyPropChange(ControlLayoutManagerPropertyIds.ExpandToFitWidth);
            }
        }

        /// <summary>
        /// Determines whether to resize the rows to fit the available height
        /// </summary>
        [LocalizedDescription("LD_UltraGridBagLayoutManager_P_ExpandToFitHeight")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(false)]
        public bool ExpandToFitHeight
        {
            get { return this.GridBagLayoutManager.ExpandToFitHeight; }
            set
            {
                this.GridBagLayoutManager.ExpandToFitHeight = value;
                this.PerformLayout(true);
                this.NotifyPropChange(ControlLayoutManagerPropertyIds.ExpandToFitHeight);
            }
        }

        /// <summary>
        /// This unhooks the prop-change handler from the old constraint. Without it, a replaced or
        /// removed constraint would keep firing relayouts on this manager.
        /// </summary>
        private void RemoveCachedConstraint(ControlLayoutItem layoutItem)
        {
            if (layoutItem != null && layoutItem.Constraint != null)
            {
                GridBagConstraint gbc = layoutItem.Constraint as GridBagConstraint;

                if (gbc != null)
                    gbc.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            }
        }

        private void CacheConstraint(ControlLayoutItem cli, GridBagConstraint constraint)
        {
            // The old handler is removed before assigning, so setting the same constraint twice
            // does not subscribe twice.
            this.RemoveCachedConstraint(cli);

            cli.Constraint = constraint;

            if (constraint != null)
                constraint.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }

        /// <summary>
        /// Retrieves the <see cref="GridBagConstraint"/> associated with the <paramref name="control"/>
        /// </summary>
        /// <param name="control">The control</param>
        /// <returns>The <see cref="GridBagConstraint"/> associated with the control; <b>null</b> if the control is not a child of this layout manager</returns>
        /// <seealso cref="SetGridBagConstraint"/>
        /// <seealso cref="GridBagConstraint"/>
        [LocalizedDescription("LD_UltraGridBagLayoutManager_P_GridBagConstraint")]
        [LocalizedCategory("LC_Layout")]
        public GridBagConstraint GetGridBagConstraint(System.Windows.Forms.Control control)
        {
            // The false argument means no layout item is created. A control that is not managed by
            // this component returns null.
            ControlLayoutItem cli = this.GetControlLayoutItem(control, false);

            if (cli == null)
                return null;

            return cli.Constraint as GridBagConstraint;
        }

        /// <summary>
        /// Specifies the <see cref="GridBagConstraint"/> for the specified <paramref name="control"/>
        /// </summary>
        /// <param name="control">The control</param>
        /// <param name="constraint">The constraint to associate with the control</param>
        /// <seealso cref="UltraGridBagLayoutManager.SetGridBagConstraint"/>
        /// <seealso cref="GridBagConstraint"/>
        /// <seealso cref="GetGridBagConstraint"/>
        [LocalizedCategory("LC_Layout")]
        public void SetGridBagConstraint(System.Windows.Forms.Control control, GridBagConstraint constraint)
        {
            // The true argument creates the layout item if needed, so cli is expected to be
            // non-null here. That is why control is used below without a check.
            ControlLayoutItem cli = this.GetControlLayoutItem(control, true);

            this.CacheConstraint(cli, constraint);

            // The engine is updated only for items it already holds. Other items keep the cached
            // constraint until they are added.
            if (this.LayoutManager.LayoutItems.Contains(cli))
            {
                if ( !this.IsInitializing 
                    && cli != null && constraint != null 
                    && constraint.Fill != RowColumnFill.None 
                    && !cli.ShouldSerializePreferredSize() )
                {
                    // if we are filling, we still need to specify a preferred size so that the
                    // wrappers size correctly
                    // 
                    cli.PreferredSize = control.Size;
                }

                // Reset the constraint
                this.LayoutManager.LayoutItems.SetConstraint(cli, cli.Constraint);
            }
        }

        /// <summary>
        /// Determines whether the grid bag constraint for a control has been modified from its default settings.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public bool ShouldSerializeGridBagConstraint(System.Windows.Forms.Control control)
        {
            // retrieve the grid bag constraint for the control
            //
            GridBagConstraint constraint = this.GetGridBagConstraint(control);
            
            // if the item has a constraint, let the constraint decide
            //
            if (constraint != null)
                return constraint.ShouldSerialize();
            
            // otherwise always return false so serialization code doesn't write out properties
            return false;
        }

        /// <summary>
        /// Resets the GridBagConstraint for the associated control to its default (empty) state.
        /// </summary>
        /// <param name="control"></param>
        public void ResetGridBagConstraint(System.Windows.Forms.Control control)
        {
            GridBagConstraint constraint = this.GetGridBagConstraint(control);

            if (constraint != null)
            {
                // This resets the existing object in place rather than swapping it, so the handler
                // subscription stays intact. A control without a constraint is ignored.
                constraint.Reset();
            }
        }

        #region CreateLayoutManager

        protected override Infragistics.Win.Layout.LayoutManagerBase CreateLayoutManager()
        {
            return new Infragistics.Win.Layout.GridBagLayoutManager();
        }
        #endregion // CreateLayoutManager

        #region InitializeConstraint

        protected override void InitializeConstraint(ControlLayoutItem cli)
        {
            // if the constraint has already been set, then ignore
            //
            if (cli.Constraint is GridBagConstraint)
                return;

            this.CacheConstraint(cli, new GridBagConstraint());
        }
        #endregion

        #region OnSubObjectPropChanged

        protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo)
        {
            if (propChangeInfo.Source is GridBagConstraint)
            {
                // Changes made during initialization are skipped, because layout runs once at the
                // end. Prop IDs that are not LayoutPropertyIds are ignored without passing them to
                // the base.
                if (this.IsInitializing || !(propChangeInfo.PropId is LayoutPropertyIds))
                    return;

                LayoutPropertyIds propId = (LayoutPropertyIds)propChangeInfo.PropId;

                GridBagConstraint gbc = propChangeInfo.Source as GridBagConstraint;

                if (propId == LayoutPropertyIds.Fill && gbc != null)
                {
                    // when we change the Fill we need to resize the control
                    // so that it will be sized correctly in the layout
                    // 
                    foreach (ILayoutItem item in this.LayoutManager.LayoutItems)
                    {
                        ControlLayoutItem i = item as ControlLayoutItem;

                        // Every item sharing this constraint instance is covered. Items with an
                        // explicit preferred size keep it.
                        if (i != null && i.Constraint == gbc && !i.ShouldSerializePreferredSize())
                            i.PreferredSize = i.Control.Size;
                    }
                }

                // whenever the grid bag constraint is modified we should relayout
                //
                this.PerformLayout(true, true);
                // Constraint changes are handled completely here, so the base handler never sees
                // them.
                return;
            }

            base.OnSubObjectPropChanged(propChangeInfo);
        }
        #endregion // OnSubObjectPropChanged

        #region OnControlLayoutItemRemoved

        /// <summary>
        /// Called when a <see cref="ControlLayoutItem"/> is removed from the layout manager
        /// </summary>
        /// <param name="layoutItem">The item removed</param>
        protected override void OnControlLayoutItemRemoved(ControlLayoutItem layoutItem)
        {
            // The item is unhooked before the base removes it, while its Constraint is still
            // reachable.
            this.RemoveCachedConstraint(layoutItem);

            base.OnControlLayoutItemRemoved(layoutItem);
        }

        #endregion // OnControlLayoutItemRemoved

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
            // This is a design-only hook that opens the about dialog. It never holds a value.
            get { return null; }
        }

        #endregion

        #region IUltraLicensedComponent Members

        Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
        {
            get
            {
                return this.license;
            }
        }
        #endregion

    }
}
