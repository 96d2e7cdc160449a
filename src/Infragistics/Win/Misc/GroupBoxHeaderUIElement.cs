#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

#endregion // Using directives

namespace Infragistics.Win.Misc
{
    #region GroupBoxHeaderUIElement

    /// <summary>
    /// Header portion of the UltraGroupBoxUIElement object.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class GroupBoxHeaderUIElement : UIElement
    {
        #region Private Variables

        private ImageAndTextUIElementEx imageAndTextUIElementEx;
        private GroupBoxExpansionIndicatorUIElement expansionIndicatorUIElement;

        private bool receivedMouseDown;

        private bool isDesignMode;
        private bool hasCheckedForDesignMode;

        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// Creates the header portion of the UltraGroupBox UIElement object.
        /// </summary>
        public GroupBoxHeaderUIElement( UIElement parent )
            : base( parent )
        {
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region BorderStyle

        /// <summary>
        /// Gets or sets the kind of border to draw.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                if ( this.GroupBox == null )
                    return UIElementBorderStyle.None;

                return this.GroupBox.HeaderBorderStyleResolved;
            }
            // The setter has no effect; the value always comes from the host's
            // HeaderBorderStyleResolved.
            set
            {
            }
        }

        #endregion // BorderStyle

        #region GroupBox

        /// <summary>
        /// Gets the host object that caused the UIElement object to be created.
        /// </summary>
        public UltraGroupBox GroupBox
        {
            get
            {
                // Assumes the parent is an UltraGroupBoxUIElement; any other parent, or none,
                // throws a NullReferenceException here instead of returning null.
                return (this.Parent as UltraGroupBoxUIElement).GroupBox;
            }
        }

        #endregion GroupBox

        #region Region

        /// <summary>
        /// Gets the area to the UIElement object
        /// </summary>
        /// <value>
        /// <p class="body">Returns the Region object representing the specific area of the screen that the UIElement occupies. This is the area that standard rendering would draw itself and have accessed to, not accounting for things like partial clipping due to rows scrolling off the screen, etc.</p>
        /// </value>
        /// <remarks>
        /// <p class="note"><b>Note:</b> Contents of the returned Region may not be actually visible on the screen as they can be clipped by its parent or have parts that are positioned outside the physical boundaries of the control, to be scrolled into view at runtime, as in <b>UltraGridDataRowUIElement</b> contained within the <b>UltraGridRowsUIElement</b>.</p>
        /// </remarks>
        public override Region Region
        {
            get
            {
                UltraGroupBox groupBox = this.GroupBox;

                // If expansion is happening, do not draw the effect of the border lines extending
                // over the header as it will give the effect when the two elements inter-lock like
                // a zipper.
                if ( groupBox == null || !groupBox.HeaderSpansEntireContentArea ||
                    !groupBox.HeaderIsInsideBorder || groupBox.BorderStyleResolved != GroupBoxBorderStyle.Rounded )
                    return base.Region;

                bool includeUpperLeft = false;
                bool includeUpperRight = false;
                bool includeLowerLeft = false;
                bool includeLowerRight = false;

                // Only the two corners on the header's side are cut out. The final else stands for
                // a header on the left.
                if ( groupBox.HeaderIsOnTop )
                {
                    includeUpperLeft = true;
                    includeUpperRight = true;
                }
                else if ( groupBox.HeaderIsOnRight )
                {
                    includeUpperRight = true;
                    includeLowerRight = true;
                }
                else if ( groupBox.HeaderIsOnBottom )
                {
                    includeLowerLeft = true;
                    includeLowerRight = true;
                }
                else
                {
                    includeUpperLeft = true;
                    includeLowerLeft = true;
                }

                using ( GraphicsPath path = new GraphicsPath() )
                {
                    if ( includeUpperLeft )
                    {
                        // Each triangle is about three pixels per side. For a Rect at (10,20) the
                        // upper left triangle is (9,19), (12,20), (10,22); excluding it leaves the
                        // rounded border corner visible over the header.
                        path.AddPolygon( new Point[] 
                        { 
                            new Point( this.Rect.X - 1, this.Rect.Y - 1 ), 
                            new Point( this.Rect.X + 2, this.Rect.Y ),
                            new Point( this.Rect.X, this.Rect.Y + 2 )
                        } );
                    }

                    if ( includeUpperRight )
                    {
                        path.AddPolygon( new Point[] 
                        { 
                            new Point( this.Rect.Right, this.Rect.Y + 2 ), 
                            new Point( this.Rect.Right - 3, this.Rect.Y ), 
                            new Point( this.Rect.Right - 1, this.Rect.Y - 1 ) 
                        } );
                    }

                    if ( includeLowerLeft )
                    {
                        path.AddPolygon( new Point[] 
                        { 
                            new Point( this.Rect.X - 1, this.Rect.Bottom - 4 ), 
                            new Point( this.Rect.X + 2, this.Rect.Bottom - 1 ), 
                            new Point( this.Rect.X + 3, this.Rect.Bottom - 1 ) 
                        } );
                    }

                    if ( includeLowerRight )
                    {
                        path.AddPolygon( new Point[] 
                        { 
                            new Point( this.Rect.Right - 3, this.Rect.Bottom - 1 ), 
                            new Point( this.Rect.Right, this.Rect.Bottom - 4 ), 
                            new Point( this.Rect.Right - 1, this.Rect.Bottom - 2 ) 
                        } );
                    }

                    // Create the new region that will clip out the entire header's bondaries.
                    // Exclude the portion from the region that the lines should overlap.
                    // The region then consists of the entire header area, the portion of 
                    // the borders overlapping the header, and the lines that close the gap 
                    // (seem to from a V around the ends of these lines).
                    Region r = base.Region;
                    r.Exclude( path );
                    return r;
                }
            }
        }

        #endregion Region

        #region UIRole
		
		/// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> for the element. 
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraGroupBox groupBox = this.GroupBox;
                return StyleUtils.GetRole(groupBox, StyleUtils.GetSpecificRole(groupBox, StyleUtils.Role.UltraGroupBoxHeader));
            }
        }

		#endregion UIRole

		#region DrawBackColor

		/// <summary>
		/// Draws the background color of an element and its child elements.
		/// </summary>
		/// <param name="drawParams">Parameters that are required to correctly draw an element.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            if (this.GroupBox != null && this.GroupBox.ViewStyleResolved == GroupBoxViewStyle.VisualStudio2005)
            {
                // Blend factors stay at 0 for the first half of the rectangle and reach full
                // strength only at 95%, so the VS2005 gradient shows mostly toward the far edge.
                Blend blend = new Blend();
                blend.Factors = new float[] { 0, 0.1f, 0.35f, 1, 1 };
                blend.Positions = new float[] { 0, .5f, .6f, .95f, 1 };

                drawParams.DrawBackColor(ref drawParams.AppearanceData, this.RectInsideBorders,
                                         drawParams.InvalidRect, this.Enabled, blend);
            }
            else
            {
                base.DrawBackColor(ref drawParams);
            }
        }

        #endregion // DrawBackColor

        #region DrawBorders since base object doesn't support light/dark

        /// <summary>
        /// Draws the borders of an element and its child elements.
        /// </summary>
        /// <param name="drawParams">Parameters that are required to correctly draw an element.</param>
        protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
            UltraGroupBox groupBox = this.GroupBox;
            // With no host the view style falls back to the enum's zero value, which makes the
            // Office2003/VS2005 check false, so the base borders are drawn.
            GroupBoxViewStyle vs = (GroupBoxViewStyle)(groupBox == null ? 0 : ( int )groupBox.ViewStyleResolved );

            bool isOffice2003VS2005 = vs == GroupBoxViewStyle.Office2003 ||
                                      vs == GroupBoxViewStyle.VisualStudio2005;

            if ( isOffice2003VS2005 )
                DrawSolidBorders( ref drawParams );
            else
                base.DrawBorders( ref drawParams );
        }

        #endregion // DrawBorders since base object doesn't support light/dark

        #region InitAppearance

        /// <summary>
        /// Called to initialize the appearance object used during drawing.
        /// </summary>
        /// <param name="appearance">Unset properties will be tagged.</param>
        /// <param name="requestedProps">Properties needed by UIElement</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Unlike the other members, this one does not check GroupBox for null before using it.
            this.GroupBox.ResolveHeaderAppearance(ref appearance, ref requestedProps);
        }

        #endregion // InitAppearance

        #region OnMouseDown

        /// <summary>
        /// Handles the MouseDown event.
        /// </summary>
        /// <param name="e">Event args</param>
        /// <param name="adjustableArea">True if the mouse point lies over an adjustable area of the element</param>
        /// <param name="captureMouseForElement">Return the element to capture the mouse if it should do so</param>
        /// <returns>True if the event was handled, false otherwise</returns>
        protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            if ( e.Button == MouseButtons.Left)
            {
                // Capturing the mouse here sends the matching mouse up to this element even when
                // the cursor has left the header, so ReceivedMouseDown is always cleared.
                captureMouseForElement = this;
                this.ReceivedMouseDown = true;

                UltraGroupBox groupBox = this.GroupBox;

                // In the Windows Vista OS it allows the mouse down to set focus.
                if ( groupBox != null )
                    groupBox.Focus();
            }

            return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
        }

        #endregion OnMouseDown

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse cursor moves in the control.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            UltraExpandableGroupBox groupBox = this.GroupBox as UltraExpandableGroupBox;

            // If hot tracking is on, then dirty the elements.
            if ( groupBox != null && groupBox.UseHotTrackingResolved )
                this.DirtyChildElements( true );
        }

        #endregion OnMouseEnter

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse cursor leaves the control.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            UltraExpandableGroupBox groupBox = this.GroupBox as UltraExpandableGroupBox;

            // If hot tracking is on, then dirty the elements.
            if ( groupBox != null && groupBox.UseHotTrackingResolved )
                this.DirtyChildElements( true );
        }

        #endregion OnMouseLeave

        #region OnMouseUp

        /// <summary>
        /// Handles the MouseUp event.
        /// </summary>
        /// <param name="e">Event args</param>
        /// <returns>True if the event was handled, false otherwise</returns>
        protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            UltraExpandableGroupBox groupBox = this.GroupBox as UltraExpandableGroupBox;

            // Determine if the mouse down/up process is acceptable to cause the 
            // header click action to occur when setup to click on the header.
            if ( groupBox != null )
            {
                Point pt = new Point( e.X, e.Y );

                // The toggle needs a left press that this element saw, and a left release inside
                // Rect. Dragging off the header before releasing, or releasing a button pressed
                // somewhere else, does not toggle.
                bool shouldDoHeaderClickAction = 
                        groupBox.HeaderClickActionResolved == GroupBoxHeaderClickAction.ToggleExpansion &&
                        ReceivedMouseDown &&
                        this.Rect.Contains( pt ) &&
                        e.Button == MouseButtons.Left;

                // The flag is cleared on every mouse up, whether or not the toggle ran, so an old
                // press can never be paired with a later release.
                this.ReceivedMouseDown = false;

                if ( shouldDoHeaderClickAction )
                    this.DoHeaderClickAction();           
            }

            return base.OnMouseUp( e );
        }

        #endregion OnMouseUp

        #region PositionChildElements

        /// <summary>
        /// Positions the childelements based on the this uielement's position/dimensions.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The children are rebuilt on every layout pass. The caption and indicator objects are
            // cached in fields and added again, so any that are no longer configured drop out of
            // the list.
            this.ChildElements.Clear();

            // This will already have the correct value resolved.
            UltraGroupBox groupBox = this.GroupBox;

            if ( groupBox == null )
                return;

            // Set up initial positioning.
            Rectangle workRect = this.RectInsideBorders;

            // Padding is taken only along the axis the caption runs on: top and bottom for a
            // vertical header, left and right for a horizontal one.
            if ( groupBox.HeaderIsVertical )
                workRect.Inflate( 0, -groupBox.InsideHeaderCaptionPadding );
            else
                workRect.Inflate( -groupBox.InsideHeaderCaptionPadding, 0 );

            // In order to properly position elements, we need to create the expansion 
            // indicator in specific situations.
            if ( groupBox.HasExpansionIndicator )
            {
                ConfigureExpansionIndicator( groupBox, ref workRect );
            }

            ConfigureCaptionElement( groupBox, ref workRect );

            // At this point, either the expansion indicator or caption element
            // may have not been set up to be manually positioned, thus we will 
            // want to position them.

            if ( groupBox.HasExpansionIndicator )
            {
                // Across the header's thickness both children are centered in the full
                // RectInsideBorders, not in workRect; only the placement along the header uses
                // workRect.
                Rectangle rect = this.ExpansionElem.Rect;

                if ( groupBox.HeaderIsHorizontal )
                    DrawUtility.AdjustVAlign( VAlign.Middle, ref rect, this.RectInsideBorders );
                else
                    DrawUtility.AdjustHAlign( HAlign.Center, ref rect, this.RectInsideBorders );

                this.ExpansionElem.Rect = rect;
            }

            // Now position the caption element.
            Rectangle captionRect = this.CaptionElem.Rect;

            if ( groupBox.HeaderIsHorizontal)
                DrawUtility.AdjustVAlign( VAlign.Middle, ref captionRect, this.RectInsideBorders );
            else
                DrawUtility.AdjustHAlign( HAlign.Center, ref captionRect, this.RectInsideBorders );

            this.CaptionElem.Rect = captionRect;
        }

        #endregion PositionChildElements

        #region ClipSelf

        /// <summary>
        /// Overridden -- will clip the elements where this UIElement is drawn.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                // Drawing is clipped to this element, so the Region corner exclusions take effect.
                return true;
            }
        }

        #endregion // ClipSelf

        #endregion Base Class Overrides

        #region Public Methods

        #region DoHeaderClickAction

        /// <summary>
        /// Has no effect unless the host is an UltraExpandableGroupBox.
        /// </summary>
        internal void DoHeaderClickAction()
        {
            UltraExpandableGroupBox expandableGroupBx = this.GroupBox as UltraExpandableGroupBox;

            if( expandableGroupBx != null )
            {
                // Expansion toggles only when GiveFocus reports success, so a box that cannot take
                // focus stays as it is at run time; in design mode the toggle happens anyway, so
                // the designer can open and close the box without focus.
                if( expandableGroupBx.GiveFocus() || this.IsDesignMode )
                {
                    expandableGroupBx.Expanded = !expandableGroupBx.Expanded;
                }
            }
        }

        #endregion // DoHeaderClickAction

        #endregion Public Methods

        #region Private Properties

        #region CaptionElem

        internal ImageAndTextUIElementEx CaptionElem
        {
            get
            {                            
                // Put the sub element back in since the expansion indicator may be turned off.
                if ( null == this.imageAndTextUIElementEx )
                    this.imageAndTextUIElementEx = new ImageAndTextUIElementEx( this );

                return this.imageAndTextUIElementEx;
            }
        }

        #endregion CaptionElem

        #region ExpansionElem

        internal GroupBoxExpansionIndicatorUIElement ExpansionElem
        {
            get
            {
                // Returns null when the host has no expansion indicator, so callers must check for
                // null or first test HasExpansionIndicator.
                if ( null == this.GroupBox || !this.GroupBox.HasExpansionIndicator )
                    return null;

                // Put the sub element back in since the expansion indicator may be turned off.
                if ( null == this.expansionIndicatorUIElement )
                    this.expansionIndicatorUIElement = new GroupBoxExpansionIndicatorUIElement( this );

                return this.expansionIndicatorUIElement;
            }
        }

        #endregion ExpansionElem

        #region ReceivedMouseDown

        internal bool ReceivedMouseDown
        {
            get { return this.receivedMouseDown; }
            set { this.receivedMouseDown = value; }
        }

        #endregion ReceivedMouseDown

        #endregion // Private Properties

        #region Private Methods

        #region CalculateSizeOfImageAndTextElement

        private Size CalculateSizeOfImageAndTextElement(Image image, UltraGroupBox groupBox, Rectangle workRect)
        {
            Size imageSize = Size.Empty;

            if (image != null)
                imageSize = image.Size;

            bool vertical = groupBox.HeaderIsVertical;

            // The caption size cached on the parent UltraGroupBoxUIElement is used, not a fresh
            // measurement of the text, and no padding, border or spacing is added.
            Size imageTextSize = ImageAndTextUIElement.CalculateImageAndTextSize(
                imageSize, ((UltraGroupBoxUIElement)this.Parent).CaptionSize, new Size(0, 0), new Size(0, 0),
                new Size(0, 0), vertical, UIElementBorderStyle.None, Border3DSide.All,
                ContentAlignment.MiddleLeft);

            // Modify the size if needed.
            if ( !groupBox.WrapText )
            {
                if ( vertical )
                {
                    // Don't expand the caption to not fit to the width available for it.
                    imageTextSize.Height = Math.Min( workRect.Height, imageTextSize.Height );
                }
                else
                {
                    // Don't expand the caption to not fit to the width available for it.
                    imageTextSize.Width = Math.Min( workRect.Width, imageTextSize.Width );
                }
            }

            return imageTextSize;
        }

        #endregion CalculateSizeOfImageAndTextElement

        #region ConfigureCaptionElement

        private void ConfigureCaptionElement( UltraGroupBox groupBox, ref Rectangle workRect )
        {
            ImageAndTextUIElementEx el = this.CaptionElem;

            // Obtain needed appearance information
            AppearanceData appData = new AppearanceData();
            // All render properties are resolved so that the image, text and image alignments read
            // below are filled in.
            AppearancePropFlags flags = AppearancePropFlags.AllRender;
            this.InitAppearance(ref appData, ref flags);

            Image image = appData.Image as Image;

            // Calculate the size.
            Size size = CalculateSizeOfImageAndTextElement(image, groupBox, workRect);

            // Setup the element.
            el.Text = groupBox.Text;
            el.Image = image;

            el.Rect = new Rectangle(workRect.Location, size);
            el.Vertical = groupBox.HeaderIsVertical;
            el.MultiLine = groupBox.WrapText;
            el.WrapText = groupBox.WrapText;
            el.HotkeyPrefix = groupBox.UseMnemonic ? HotkeyPrefix.Show : HotkeyPrefix.None;

            // The appearance's TextHAlign is applied only when the host allows it; if not, the
            // element keeps whatever it already had.
            if( groupBox.ShouldHonorHeaderTextHAlign( ref appData ) )
                el.TextHAlign = appData.TextHAlign;

            el.TextVAlign = appData.TextVAlign;
            el.ImageHAlign = appData.ImageHAlign;
            el.ImageVAlign = appData.ImageVAlign;

            this.ConfigureTextPlacement( groupBox, ref appData );

            // Now position the element based upon other aspects of the GroupBox
            // like its text orientation, if it is aligned horizontally or vertically
            // and so forth.

            if (groupBox.HeaderIsHorizontal)
            {
                this.PositionHorizontalCaptionElement(groupBox, workRect);
                el.RotateText = false;
            }
            else
            {
                this.PositionVerticalCaptionElement(groupBox, workRect);
                // In a horizontal header RotateText is always false. In a vertical one it depends
                // on the orientation setting and on which side the header is on.
                this.EnforceVerticalTextOrientation(groupBox);
            }

            this.ChildElements.Add(el);
        }

        #endregion ConfigureCaptionElement

        #region ConfigureExpansionIndicator

        private void ConfigureExpansionIndicator(UltraGroupBox groupBox, ref Rectangle workRect)
        {
            UltraExpandableGroupBox expandableGroupBox = groupBox as UltraExpandableGroupBox;
            GroupBoxExpansionIndicatorUIElement expansionElem = this.ExpansionElem;

            int offsetFromBorder = groupBox.ExpansionIndicatorOffsetFromBorder;
            int offsetFromCaption = groupBox.ExpansionIndicatorOffsetFromCaption;

            // When the host is not expandable nothing is positioned or added, and workRect stays
            // unchanged.
            if (expandableGroupBox != null && expansionElem != null)
            {
                if(expandableGroupBox.HeaderIsHorizontal)
                {
                    if( expandableGroupBox.ExpansionIndicatorResolved == GroupBoxExpansionIndicator.Near )
                    {
                        Point pt = workRect.Location;
                        pt.Offset(offsetFromBorder, 0);
                        expansionElem.Rect = new Rectangle(pt, groupBox.ExpansionIndicatorSize);
                        // Near on a horizontal header moves the caption's start past the
                        // indicator. Example: workRect.X 4, border offset 2, size 12 gives
                        // indicator X 6, Right 18, and caption X = 17 + offsetFromCaption. The
                        // vertical case uses Bottom without the -1.
                        workRect.X = expansionElem.Rect.Right - 1 + offsetFromCaption;
                    }
                    else
                        expansionElem.Rect = new Rectangle(
                            new Point(workRect.Right - 1 - groupBox.ExpansionIndicatorSize.Width - offsetFromBorder, workRect.Y),
                            groupBox.ExpansionIndicatorSize);
                    
                    // The width is reduced for both Near and Far; in the Far case the caption's
                    // start stays put and only its available length gets shorter.
                    workRect.Width -= (groupBox.ExpansionIndicatorSize.Width + offsetFromBorder + offsetFromCaption);
                }
                else
                {
                    if(expandableGroupBox.ExpansionIndicatorResolved == GroupBoxExpansionIndicator.Near )
                    {
                        Point pt = workRect.Location;
                        pt.Offset(0, offsetFromBorder);
                        expansionElem.Rect = new Rectangle(pt, groupBox.ExpansionIndicatorSize);
                        workRect.Y = expansionElem.Rect.Bottom + offsetFromCaption;
                    }
                    else
                        expansionElem.Rect = new Rectangle(
                            new Point(workRect.Left, workRect.Bottom - 1 - groupBox.ExpansionIndicatorSize.Height - offsetFromBorder),
                            groupBox.ExpansionIndicatorSize);
                    
                    workRect.Height -= (groupBox.ExpansionIndicatorSize.Height + offsetFromBorder + offsetFromCaption);
                }
				
				expansionElem.HotTracking = expandableGroupBox.UseHotTrackingResolved;
                
				expansionElem.ImageElem.Image = expandableGroupBox.ExpansionIndicatorImage;

                // A custom image is scaled and keeps its colours. The built-in image is centered,
                // with white turned transparent and black recoloured.
                if ( expandableGroupBox.ExpansionIndicatorImageIsCustom )
                {
                    expansionElem.ImageElem.Scaled = true;
                }
                else
                {
                    expansionElem.ImageElem.Scaled = false;

                    expansionElem.ImageElem.CenterImage = true;

                    // Set the color to recolor out the black parts of the image
                    // with. We can use the fore color which will either be the 
                    // ControlText color or something the caption header is configured with.
                    //
                    ColorMap colormapWhite = new ColorMap();
                    colormapWhite.OldColor = Color.White;
                    colormapWhite.NewColor = Color.Transparent;

                    ColorMap colormapBlack = new ColorMap();
                    colormapBlack.OldColor = Color.Black;

                    if ( expandableGroupBox.ExpansionIndicatorUsesEmbeddedChevronBitmap )
                    {
                        AppearanceData appData = new AppearanceData( );
                        // Only the single fore colour that fits the enabled state is requested, so
                        // the embedded chevron follows the header's configured text colour,
                        // disabled colour included.
                        AppearancePropFlags flags = expandableGroupBox.Enabled
                            ? AppearancePropFlags.ForeColor
                            : AppearancePropFlags.ForeColorDisabled;
                        expandableGroupBox.ResolveHeaderAppearance( ref appData, ref flags );
                        colormapBlack.NewColor = expandableGroupBox.Enabled
                            ? appData.ForeColor : appData.ForeColorDisabled;
                    }
                    else
                    {
                        colormapBlack.NewColor = SystemColors.ControlText;
                    }
                    
                    expansionElem.ImageElem.ColorMaps = 
                        new ColorMap[] { colormapWhite, colormapBlack };
                }

                this.ChildElements.Add( expansionElem );
            }
        }

        #endregion // ConfigureExpansionIndicator

        #region ConfigureTextPlacement

        private void ConfigureTextPlacement( UltraGroupBox groupBox, ref AppearanceData appData )
        {
            // Text placement follows the image alignment: the text goes on the opposite side only
            // when the image sits at the far end (Bottom or Right); every other alignment puts the
            // text after the image.
            if ( groupBox.HeaderIsVertical )
            {
                // In vertical caption, the top of the text maps to the left of the image
                // according to the HAlign setting. So if the ImageVAlign is Bottom, then the
                // text will be placed below the image rather next to the image and hence
                // the TextPlacement will be reset to BelowImage. All this storing the TextPlacement to 
                // BelowImage so when the image element calls GetTextOrigin to calc the text rect, it'll
                // take the according the TextPlacement into account.
                if ( appData.ImageVAlign != VAlign.Bottom )
                    this.CaptionElem.TextPlacement = TextPlacement.BelowImage;
                else
                    this.CaptionElem.TextPlacement = TextPlacement.AboveImage;
            }
            else
            {
                // In horz caption, the left of the text maps to the right of the image
                // according to the VAlign setting. So if the ImageHAlign is Right, then the
                // text will be placed to the left of the image rather right and hence
                // the TextPlacement will be reset to LeftOfImage. All this storing the TextPlacement to 
                // LeftOfImage so when the image element calls GetTextOrigin to calc the text rect, it'll
                // take the according theTextPlacement into account.
                if ( appData.ImageHAlign != HAlign.Right )
                    this.CaptionElem.TextPlacement = TextPlacement.RightOfImage;
                else
                    this.CaptionElem.TextPlacement = TextPlacement.LeftOfImage;
            }
        }

        #endregion ConfigureTextPlacement

        #region DrawSolidBorders

        /// <summary>
        /// Draws the borders using various light and dark pens to give the effect for
        /// both the Office2003 and VS2005 view style.
        /// </summary>
        /// <param name="drawParams">DrawParams used.</param>
        private void DrawSolidBorders( ref UIElementDrawParams drawParams )
        {
            UltraGroupBox groupBox = this.GroupBox;

            if ( null == groupBox )
                return;

            GroupBoxViewStyle vs = groupBox.ViewStyleResolved;
            bool isOffice2003 = vs == GroupBoxViewStyle.Office2003;
            bool isVS2005 = vs == GroupBoxViewStyle.VisualStudio2005;
            // When the header is inside the border and the box is expanded, only the one edge
            // facing the content is drawn, in the dark pen. Otherwise all four edges are drawn,
            // with the light pen on top and left and the dark pen on right and bottom.
            bool isDarkSide = groupBox.HeaderIsInsideBorder && groupBox.IsExpanded;

            if ( isDarkSide )
            {
                // Border is found on the side opposite of the header.
                Border3DSide side = GetBorderSideToDraw( groupBox );

                Pen pen;

                // Any style other than Office2003 or VS2005 draws no border at all here;
                // SystemPens.WindowFrame is used only if the style's dark pen comes back null.
                if ( isOffice2003 )
                    pen = GroupBoxUtil.GetOffice2003DarkPen(ref drawParams);
                else if ( isVS2005 )
                    pen = GroupBoxUtil.GetVisualStudio2005DarkPen(ref drawParams);
                else
                    return;

                if ( null == pen )
                    pen = SystemPens.WindowFrame;

                this.DrawSolidLine( ref drawParams, pen, side );
            }
            else
            {
                // Set up the scenario for the light side.
                Pen pen = this.GetPenToDrawBorderSideWith( ref drawParams, isOffice2003, isVS2005, Border3DSide.Top );
                DrawSolidLine( ref drawParams, pen, Border3DSide.Top );
                DrawSolidLine( ref drawParams, pen, Border3DSide.Left );

                // Set up the scenario for the dark side.
                pen = this.GetPenToDrawBorderSideWith( ref drawParams, isOffice2003, isVS2005, Border3DSide.Right );
                DrawSolidLine( ref drawParams, pen, Border3DSide.Right );
                DrawSolidLine( ref drawParams, pen, Border3DSide.Bottom );
            }
        }

        #endregion DrawSolidBorders

        #region DrawSolidLine

        /// <summary>
        /// Draws a single line using the passed in border side.
        /// </summary>
        /// <param name="drawParams">DrawParams used.</param>
        /// <param name="pen">Pen used to draw with.'</param>
        /// <param name="borderSide">Border side used for the points.</param>
        private void DrawSolidLine( ref UIElementDrawParams drawParams, Pen pen, Border3DSide borderSide )
        {
            Point ptStart, ptEnd;
            this.GetStartAndEndPointsFromBorder3DSide( out ptStart, out ptEnd, borderSide );
            drawParams.Graphics.DrawLine( pen, ptStart, ptEnd );
        }

        #endregion DrawSolidLine

        #region EnforceVerticalTextOrientation

        private void EnforceVerticalTextOrientation(UltraGroupBox groupBox)
        {
            // Ensure the appropriate text rotation occurs to match the text orientation setting.
            GroupBoxVerticalTextOrientation textOrientation = groupBox.VerticalTextOrientationUnresolved;

            // A left header rotates for RightToLeft or BottomToTop. A right header rotates only
            // for BottomToTop, so RightToLeft on the right side is drawn unrotated.
            if (groupBox.HeaderIsOnLeft)
            {
                if (textOrientation == GroupBoxVerticalTextOrientation.RightToLeft ||
                    textOrientation == GroupBoxVerticalTextOrientation.BottomToTop)
                    this.CaptionElem.RotateText = true;
                else
                    this.CaptionElem.RotateText = false;
            }
            else
            {
                if (textOrientation == GroupBoxVerticalTextOrientation.BottomToTop)
                    this.CaptionElem.RotateText = true;
                else
                    this.CaptionElem.RotateText = false;
            }
        }

        #endregion EnforceVerticalTextOrientation

        #region GetBorderSideToDraw

        /// <summary>
        /// Gets the side relative to the passed in GroupBox to draw since the header
        /// is in the border of the box.
        /// </summary>
        /// <param name="groupBox">GroupBox used to instrospect the header -> this object.</param>
        /// <returns>Border for the open side.</returns>
        private Border3DSide GetBorderSideToDraw( UltraGroupBox groupBox )
        {
            Border3DSide borderSide;

            if ( groupBox.HeaderIsOnTop )
                borderSide = Border3DSide.Bottom;
            else if ( groupBox.HeaderIsOnRight )
                borderSide = Border3DSide.Left;
            else if ( groupBox.HeaderIsOnBottom )
                borderSide = Border3DSide.Top;
            else
                borderSide = Border3DSide.Right;

            return borderSide;
        }

        #endregion GetBorderSideToDraw

        #region GetPenToDrawBorderSideWith

        /// <summary>
        /// Gets the pen used to draw the passed in border side.
        /// </summary>
        /// <param name="drawParams">DrawParameters that specify the current state of the element.</param>
        /// <param name="isOffice2003">True if the Office2003 style was the requested style.</param>
        /// <param name="isVS2005">True if the VS2005 style was the requested style.</param>
        /// <param name="borderSide">Side to determine which pen to retrieve.</param>
        /// <returns>Pen used to draw with.</returns>
        private Pen GetPenToDrawBorderSideWith( ref UIElementDrawParams drawParams, bool isOffice2003, bool isVS2005, Border3DSide borderSide )
        {
            bool lightSide = borderSide == Border3DSide.Top || borderSide == Border3DSide.Left;

            Pen pen;

            if ( isOffice2003 )
            {
                if ( lightSide )
                    pen = GroupBoxUtil.GetOffice2003LightPen(ref drawParams);
                else
                    pen = GroupBoxUtil.GetOffice2003DarkPen(ref drawParams);
            }
            else if ( isVS2005 )
            {
                if ( lightSide )
                    pen = GroupBoxUtil.GetVisualStudio2005LightPen(ref drawParams);
                else
                    pen = GroupBoxUtil.GetVisualStudio2005DarkPen(ref drawParams);
            }
            else
            {
                pen = SystemPens.WindowFrame;
            }

            return pen;
        }

        #endregion // GetPenToDrawBorderSideWith

        #region GetStartAndEndPointsFromBorder3DSide

        /// <summary>
        /// Determines the x y that the border for the control starts.
        /// </summary>
        /// <param name="ptStart">Out parameter for which the starting line.</param>
        /// <param name="ptEnd">Ending point for the line to draw.</param>
        private void GetStartAndEndPointsFromBorder3DSide( out Point ptStart, out Point ptEnd, Border3DSide borderSide )
        {
            Rectangle drawRect = this.Rect;

            switch( borderSide )
            {
                // Points lie on the inner pixel row or column: Right - 1 and Bottom - 1, because
                // Rectangle's Right and Bottom lie one past the last pixel. The Left side runs
                // from bottom to top.
                case Border3DSide.Left:
                    ptStart = new Point( drawRect.Left, drawRect.Bottom - 1 );
                    ptEnd = new Point( drawRect.Left, drawRect.Top );
                    break;
                case Border3DSide.Top:
                    ptStart = new Point( drawRect.Left, drawRect.Top );
                    ptEnd = new Point( drawRect.Right - 1, drawRect.Top );
                    break;
                case Border3DSide.Right:
                    ptStart = new Point( drawRect.Right - 1, drawRect.Top );
                    ptEnd = new Point( drawRect.Right - 1, drawRect.Bottom - 1 );
                    break;
                case Border3DSide.Bottom:
                    ptStart = new Point( drawRect.Left, drawRect.Bottom - 1 );
                    ptEnd = new Point( drawRect.Right - 1, drawRect.Bottom - 1 );
                    break;
                // An unknown side returns two empty points, which draws a single point at the
                // origin instead of throwing.
                default:
                    ptStart = Point.Empty;
                    ptEnd = Point.Empty;
                    break;
            }
        }

        #endregion GetStartAndEndPointsFromBorder3DSide

        #region PositionHorizontalCaptionElement

        // Position the element within the header when it is horizontal.
        private void PositionHorizontalCaptionElement(UltraGroupBox groupBox,
            Rectangle workRect)
        {
            GroupBoxCaptionAlignment groupBoxAlignment = groupBox.CaptionAlignmentResolved;

            // Any alignment other than Center or Far, Default included, aligns to the left.
            HAlign alignment = HAlign.Default;

            if (groupBoxAlignment == GroupBoxCaptionAlignment.Center)
                alignment = HAlign.Center;
            else if (groupBoxAlignment == GroupBoxCaptionAlignment.Far)
                alignment = HAlign.Right;
            else
                alignment = HAlign.Left;

            // Position the rect caption element
            Rectangle captionRect = this.CaptionElem.Rect;

            DrawUtility.AdjustHAlign(alignment, ref captionRect, workRect);

            this.CaptionElem.Rect = captionRect;
        }

        #endregion PositionHorizontalCaptionElement

        #region PositionVerticalCaptionElement; PositionVerticalCaptionElementOnBottom; PositionVerticalCaptionElementOnCenter; PositionVerticalCaptionElementOnTop; PositionVerticalCaptionElementWhenNearMeansOnBottom; PositionVerticalCaptionElementWhenNearMeansOnTop; PositionVerticalLeftCaptionElement; PositionVerticalRightCaptionElement

        /// <summary>
        /// Position vertically the caption element.
        /// </summary>
        private void PositionVerticalCaptionElement(UltraGroupBox groupBox,
            Rectangle workRect)
        {
            if (groupBox.HeaderIsOnLeft)
                PositionVerticalLeftCaptionElement(groupBox, workRect);
            else
                PositionVerticalRightCaptionElement(groupBox, workRect);
        }

        /// <summary>
        /// Position the caption element on the bottom of the bounding rect.
        /// </summary>
        private void PositionVerticalCaptionElementOnBottom(UltraGroupBox groupBox,
            Rectangle workRect)
        {
            Rectangle captionRect = this.CaptionElem.Rect;

            Rectangle rect = workRect;

            DrawUtility.AdjustVAlign(VAlign.Bottom, ref captionRect, rect);

            this.CaptionElem.Rect = captionRect;
        }

        /// <summary>
        /// Position the caption element on the center of the bounding rect.
        /// </summary>
        private void PositionVerticalCaptionElementOnCenter(UltraGroupBox groupBox,
            Rectangle workRect)
        {
            Rectangle captionRect = this.CaptionElem.Rect;

            DrawUtility.AdjustVAlign(VAlign.Middle, ref captionRect, workRect);

            this.CaptionElem.Rect = captionRect;
        }

        /// <summary>
        /// Position the caption element on the top of the bounding rect.
        /// </summary>
        private void PositionVerticalCaptionElementOnTop(UltraGroupBox groupBox,
            Rectangle workRect)
        {
            Rectangle captionRect = this.CaptionElem.Rect;

            Rectangle rect = workRect;

            DrawUtility.AdjustVAlign(VAlign.Top, ref captionRect, rect);

            this.CaptionElem.Rect = captionRect;
        }

        /// <summary>
        /// Position the caption element below the bounding rect near means
        /// positioning the caption element on the bottom
        /// </summary>
        private void PositionVerticalCaptionElementWhenNearMeansOnBottom(UltraGroupBox groupBox,
            Rectangle workRect)
        {
            GroupBoxCaptionAlignment align = groupBox.CaptionAlignmentResolved;

            // With Near at the bottom, Far goes to the top, and any other value is centered.
            if (align == GroupBoxCaptionAlignment.Near)
                PositionVerticalCaptionElementOnBottom(groupBox, workRect);
            else if (align == GroupBoxCaptionAlignment.Far)
                PositionVerticalCaptionElementOnTop(groupBox, workRect);
            else
                PositionVerticalCaptionElementOnCenter(groupBox, workRect);
        }

        /// <summary>
        /// Position the caption element below the bounding rect near means
        /// positioning the caption element on the top
        /// </summary>
        private void PositionVerticalCaptionElementWhenNearMeansOnTop(UltraGroupBox groupBox,
            Rectangle workRect)
        {
            GroupBoxCaptionAlignment align = groupBox.CaptionAlignmentResolved;

            // With Near at the top, Far goes to the bottom, and any other value is centered.
            if (align == GroupBoxCaptionAlignment.Near)
                PositionVerticalCaptionElementOnTop(groupBox, workRect);
            else if (align == GroupBoxCaptionAlignment.Far)
                PositionVerticalCaptionElementOnBottom(groupBox, workRect);
            else
                PositionVerticalCaptionElementOnCenter(groupBox, workRect);
        }

        /// <summary>
        /// Position the element in the header when it is vertical.
        /// </summary>
        private void PositionVerticalLeftCaptionElement(UltraGroupBox groupBox,
            Rectangle workRect)
        {
            // On a left header, every orientation except TopToBottom puts Near at the bottom. On a
            // right header only BottomToTop does, so Near follows where the rotated text starts.
            bool drawLeftToRight =
                groupBox.VerticalTextOrientationUnresolved != GroupBoxVerticalTextOrientation.TopToBottom;

            if (drawLeftToRight)
                PositionVerticalCaptionElementWhenNearMeansOnBottom(groupBox, workRect);
            else
                PositionVerticalCaptionElementWhenNearMeansOnTop(groupBox, workRect);
        }

        /// <summary>
        /// Position the element on the right side in the header when it is vertical.
        /// </summary>
        private void PositionVerticalRightCaptionElement(UltraGroupBox groupBox,
            Rectangle workRect)
        {
            bool drawLeftToRight =
                groupBox.VerticalTextOrientationUnresolved == GroupBoxVerticalTextOrientation.BottomToTop;

            if (drawLeftToRight)
                PositionVerticalCaptionElementWhenNearMeansOnBottom(groupBox, workRect);
            else
                PositionVerticalCaptionElementWhenNearMeansOnTop(groupBox, workRect);
        }

        #endregion PositionVerticalCaptionElement; PositionVerticalCaptionElementOnBottom; PositionVerticalCaptionElementOnCenter; PositionVerticalCaptionElementOnTop; PositionVerticalCaptionElementWhenNearMeansOnBottom; PositionVerticalCaptionElementWhenNearMeansOnTop; PositionVerticalLeftCaptionElement; PositionVerticalRightCaptionElement

        #endregion // Private Methods

        #region Private Properties

        #region IsDesignMode

        private bool IsDesignMode
        {
            get
            {
                UltraGroupBox groupBox = this.GroupBox;

                // We don't want to ask the groupbox every time if it's in design
                // mode since nothing at runtime will flag the box for design mode,
                // so ask once and only once for each instance and then cache it.
                //
                if ( this.hasCheckedForDesignMode || groupBox == null )
                    return this.isDesignMode;

                this.isDesignMode = groupBox.IsDesignMode;
                this.hasCheckedForDesignMode = true;

                return this.isDesignMode;
            }
        }

        #endregion // IsDesignMode

        #endregion // Private Properties


    }

    #endregion GroupBoxHeaderUIElement
}
