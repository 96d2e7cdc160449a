/*
 * Holds the look and layout options for the tiles of a tile panel: a border style, header size and
 * position, a maximum size, three tri-state flags and eight appearance slots. Plain options live
 * in fields, and each setter raises a property-change notice only when the value really changes.
 * The appearance slots are kept by an AppearancesManager that is created on first use, and its
 * change notices are forwarded to the owner through OnSubObjectPropChanged. The owner given to the
 * constructor or to Initialize decides which panel's shared appearance collection the manager
 * uses. Serialization writes only values that differ from the default constants, and the
 * deserializing constructor reads them back by the same names.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Appearance and layout settings for the tiles of a tile panel.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    public sealed class UltraTileSettings : SubObjectBase, ISerializable
    {
        #region Constants

        /// <summary>
        /// Default value for each plain option. The setters, Reset, ShouldSerialize and
        /// GetObjectData all compare against these, so changing one changes what counts as
        /// "unchanged" and therefore what gets written out.
        /// </summary>
        private const UIElementBorderStyle DefaultBorderStyle = UIElementBorderStyle.Default;
        private const int DefaultHeaderExtent = 0;
        private const TileHeaderPosition DefaultHeaderPosition = TileHeaderPosition.Default;
        private const DefaultableBoolean DefaultShowCloseButton = DefaultableBoolean.Default;
        private const DefaultableBoolean DefaultShowStateChangeButton = DefaultableBoolean.Default;
        private const DefaultableBoolean DefaultShowTileShadow = DefaultableBoolean.Default;
        /// <summary>
        /// Size.Empty is 0 by 0, which matches the "0,0" DefaultValue attribute on MaximumSize. A
        /// struct such as Size cannot be a const, so this is static readonly instead.
        /// </summary>
        private static readonly Size DefaultMaximumSize = Size.Empty;

        #endregion

        #region Fields

        /// <summary>
        /// Stays null until an appearance slot is first used through the AppearancesManager
        /// property, or until deserialization restores it. That is why every direct use of this
        /// field checks for null first.
        /// </summary>
        private AppearancesManager appearancesManager;
        private UIElementBorderStyle borderStyle;
        private int headerExtent;
        private TileHeaderPosition headerPosition;
        private DefaultableBoolean showCloseButton;
        private DefaultableBoolean showStateChangeButton;
        private DefaultableBoolean showTileShadow;
        /// <summary>
        /// Expected to be either an UltraTilePanel or an UltraTile, as TilePanel resolves it. Null
        /// or any other object leaves these settings without a panel, so the manager is not linked
        /// to a shared appearance collection.
        /// </summary>
        private object owner;
        /// <summary>
        /// The deserializing constructor sets this again before it reads any entries, so a stream
        /// with no MaximumSize entry still yields the empty default.
        /// </summary>
        private Size maximumSize = DefaultMaximumSize;

        #endregion

        #region Constructors

        /// <summary>
        /// Only the owner is stored here; the appearance manager is still created on demand.
        /// </summary>
        internal UltraTileSettings(object owner)
        {
            Initialize(owner);
        }

        /// <summary>
        /// The runtime's formatter calls this through ISerializable. The owner is not part of the
        /// stream, so Initialize must be called afterwards before TilePanel can resolve a panel and
        /// appearances can link to its collection.
        /// </summary>
        private UltraTileSettings(SerializationInfo info, StreamingContext context)
        {
            maximumSize = DefaultMaximumSize;
            // Entries are matched by name, so these names must stay identical to the ones
            // GetObjectData writes. The order of entries in the stream does not matter.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "AppearancesManager":
                        appearancesManager = (AppearancesManager)Utils.DeserializeProperty(entry, typeof(AppearancesManager), appearancesManager);
                        // A restored manager has to be hooked to SubObjectPropChangeHandler, as
                        // CreateAppearancesManager does. Without the hook, its appearance changes
                        // would never reach OnSubObjectPropChanged and the owner.
                        if (appearancesManager != null)
                        {
                            appearancesManager.SubObjectPropChanged += SubObjectPropChangeHandler;
                        }
                        break;
                    case "BorderStyle":
                        borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), borderStyle);
                        break;
                    case "HeaderExtent":
                        headerExtent = (int)Utils.DeserializeProperty(entry, typeof(int), headerExtent);
                        break;
                    case "HeaderPosition":
                        headerPosition = (TileHeaderPosition)Utils.DeserializeProperty(entry, typeof(TileHeaderPosition), headerPosition);
                        break;
                    case "MaximumSize":
                        maximumSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), maximumSize);
                        break;
                    case "ShowCloseButton":
                        showCloseButton = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), showCloseButton);
                        break;
                    case "ShowStateChangeButton":
                        showStateChangeButton = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), showStateChangeButton);
                        break;
                    case "ShowTileShadow":
                        showTileShadow = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), showTileShadow);
                        break;
                    default:
                        // Names not listed above are skipped silently. The one exception is the
                        // base class's tag entry, which goes to DeserializeTag.
                        if (entry.Name != null && entry.Name == TagSerializationName)
                        {
                            DeserializeTag(entry);
                        }
                        break;
                }
            }
        }

        #endregion

        #region Base Overrides

        /// <summary>
        /// The manager is disposed only if it was created or restored, and only after the base
        /// class has been disposed.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (appearancesManager != null)
            {
                appearancesManager.Dispose();
            }
        }

        /// <summary>
        /// Receives change notices from sub-objects hooked to SubObjectPropChangeHandler. Once the
        /// object is disposed, nothing is forwarded.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            if (Disposed)
            {
                return;
            }
            // Only notices from the manager are passed on. Their PropId is cast back to
            // TilePanelPropertyIds, the ids the manager was built with, and the notice's Trigger
            // becomes the nested cause. The owner therefore sees, for example, HeaderAppearance
            // changed, together with the inner appearance edit that caused it.
            if (propChange.Source == (object)appearancesManager)
            {
                TilePanelPropertyIds propertyId = (TilePanelPropertyIds)propChange.PropId;
                propChange = propChange.Trigger;
                NotifyPropChange(propertyId, propChange);
            }
        }

        #endregion

        #region ISerializable

        /// <summary>
        /// Writes each option only when it differs from its default constant. Example: with
        /// HeaderExtent at 20 and everything else at default, only "HeaderExtent" is written, and
        /// the deserializing constructor restores 20 while leaving the other fields alone. The
        /// LinkDemand restricts direct callers to code that holds the serialization-formatter
        /// permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The manager is written only when it exists and reports content worth saving, the
            // same first test that ShouldSerialize makes.
            if (appearancesManager != null && appearancesManager.ShouldSerialize())
            {
                Utils.SerializeProperty(info, "AppearancesManager", appearancesManager);
            }
            if (borderStyle != DefaultBorderStyle)
            {
                Utils.SerializeProperty(info, "BorderStyle", borderStyle);
            }
            if (headerExtent != DefaultHeaderExtent)
            {
                Utils.SerializeProperty(info, "HeaderExtent", headerExtent);
            }
            if (headerPosition != DefaultHeaderPosition)
            {
                Utils.SerializeProperty(info, "HeaderPosition", headerPosition);
            }
            // This compares both width and height with the empty default, so a size that differs
            // in only one dimension, such as 0 by 300, is still written.
            if (maximumSize != DefaultMaximumSize)
            {
                Utils.SerializeProperty(info, "MaximumSize", maximumSize);
            }
            if (showCloseButton != DefaultShowCloseButton)
            {
                Utils.SerializeProperty(info, "ShowCloseButton", showCloseButton);
            }
            if (showStateChangeButton != DefaultShowStateChangeButton)
            {
                Utils.SerializeProperty(info, "ShowStateChangeButton", showStateChangeButton);
            }
            if (showTileShadow != DefaultShowTileShadow)
            {
                Utils.SerializeProperty(info, "ShowTileShadow", showTileShadow);
            }
            if (ShouldSerializeTag())
            {
                SerializeTag(info);
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Builds the manager from the eight property ids in AppearancesManagerPropIds and
        /// subscribes to its changes. It is called only from the AppearancesManager property, and
        /// only while the field is still null.
        /// </summary>
        private void CreateAppearancesManager()
        {
            Enum[] propIds = AppearancesManagerPropIds;
            appearancesManager = new AppearancesManager(propIds);
            appearancesManager.SubObjectPropChanged += SubObjectPropChangeHandler;
        }

        /// <summary>
        /// Sets the owner that TilePanel resolves and touches nothing else. Calling it again points
        /// these settings at a new owner, and the new panel's collection is picked up on the next
        /// appearance access.
        /// </summary>
        internal void Initialize(object owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Returns every plain option and every appearance slot to its default. Unlike the setters,
        /// it raises no NotifyPropChange for the fields. The owner and the tag are left as they
        /// are, and a manager that was never created stays null.
        /// </summary>
        internal void Reset()
        {
            if (appearancesManager != null)
            {
                appearancesManager.Reset();
            }
            borderStyle = DefaultBorderStyle;
            headerExtent = DefaultHeaderExtent;
            headerPosition = DefaultHeaderPosition;
            maximumSize = DefaultMaximumSize;
            showCloseButton = DefaultShowCloseButton;
            showStateChangeButton = DefaultShowStateChangeButton;
            showTileShadow = DefaultShowTileShadow;
        }

        /// <summary>
        /// Returns true as soon as any appearance or any plain option differs from its default;
        /// only when all of them are at default does the tag decide. Example: all defaults and no
        /// tag give false, while a MaximumSize of 0 by 300 alone gives true.
        /// </summary>
        internal bool ShouldSerialize()
        {
            if (appearancesManager != null && appearancesManager.ShouldSerialize())
            {
                return true;
            }
            if (borderStyle == DefaultBorderStyle
                && headerExtent == DefaultHeaderExtent
                && headerPosition == DefaultHeaderPosition
                && maximumSize == DefaultMaximumSize
                && showCloseButton == DefaultShowCloseButton
                && showStateChangeButton == DefaultShowStateChangeButton
                && showTileShadow == DefaultShowTileShadow)
            {
                return ShouldSerializeTag();
            }
            return true;
        }

        #endregion

        #region Appearance

        /// <summary>
        /// Every appearance property reads and writes through the AppearancesManager property, so
        /// even a plain get creates the manager on first use. The int passed is the slot from
        /// AppearanceIds, here slot 0.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraTileSettings_P_Appearance")]
        public AppearanceBase Appearance
        {
            get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.Appearance); }
            set { this.AppearancesManager.SetAppearance((int)AppearanceIds.Appearance, value); }
        }

        /// <summary>
        /// Hidden from the property grid and from designer-generated code. It tells whether the
        /// slot holds an appearance without going through the Appearance getter.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
        {
            get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.Appearance); }
        }

        /// <summary>
        /// The private ShouldSerializeAppearance and the public ResetAppearance follow the Windows
        /// Forms designer naming pattern. The designer finds them by name to decide whether to
        /// persist the property and whether to offer a reset.
        /// </summary>
        private bool ShouldSerializeAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.Appearance);
        }

        public void ResetAppearance()
        {
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.Appearance);
        }

        #endregion

        #region BorderStyle

        /// <summary>
        /// The DefaultValue attribute equals DefaultBorderStyle, so the designer treats that value
        /// as unchanged, which matches the serialization checks.
        /// </summary>
        [LocalizedDescription("LD_UltraTileSettings_P_BorderStyle")]
        [DefaultValue(DefaultBorderStyle)]
        [LocalizedCategory("LC_Appearance")]
        public UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                // The equality check comes before validation, so assigning the current value does
                // nothing: it neither throws nor notifies. Only a real change reaches
                // NotifyPropChange.
                if (borderStyle == value)
                {
                    return;
                }
                // Enum.IsDefined rejects an integer cast to the enum that has no named member,
                // such as (UIElementBorderStyle)999, and an InvalidEnumArgumentException is thrown
                // instead of storing it.
                if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));
                }
                borderStyle = value;
                NotifyPropChange(TilePanelPropertyIds.BorderStyle);
            }
        }

        #endregion

        #region CloseButtonAppearance

        /// <summary>
        /// Same pattern as Appearance, using slot 1 of the manager.
        /// </summary>
        [LocalizedDescription("LD_UltraTileSettings_P_CloseButtonAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase CloseButtonAppearance
        {
            get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.CloseButtonAppearance); }
            set { this.AppearancesManager.SetAppearance((int)AppearanceIds.CloseButtonAppearance, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasCloseButtonAppearance
        {
            get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.CloseButtonAppearance); }
        }

        private bool ShouldSerializeCloseButtonAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.CloseButtonAppearance);
        }

        public void ResetCloseButtonAppearance()
        {
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.CloseButtonAppearance);
        }

        #endregion

        #region CloseButtonHotTrackAppearance

        /// <summary>
        /// Slot 2 of the manager, handled exactly like the other appearance slots.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraTileSettings_P_CloseButtonHotTrackAppearance")]
        public AppearanceBase CloseButtonHotTrackAppearance
        {
            get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance); }
            set { this.AppearancesManager.SetAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasCloseButtonHotTrackAppearance
        {
            get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance); }
        }

        private bool ShouldSerializeCloseButtonHotTrackAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance);
        }

        public void ResetCloseButtonHotTrackAppearance()
        {
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance);
        }

        #endregion

        #region HeaderAppearance

        /// <summary>
        /// Slot 3 of the manager. As with the other slots, reading the getter creates the manager
        /// if it does not exist yet.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraTileSettings_P_HeaderAppearance")]
        public AppearanceBase HeaderAppearance
        {
            get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.HeaderAppearance); }
            set { this.AppearancesManager.SetAppearance((int)AppearanceIds.HeaderAppearance, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasHeaderAppearance
        {
            get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.HeaderAppearance); }
        }

        private bool ShouldSerializeHeaderAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.HeaderAppearance);
        }

        public void ResetHeaderAppearance()
        {
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.HeaderAppearance);
        }

        #endregion

        #region HeaderExtent

        [LocalizedDescription("LD_UltraTileSettings_P_HeaderExtent")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(DefaultHeaderExtent)]
        public int HeaderExtent
        {
            get { return headerExtent; }
            set
            {
                // Example: with headerExtent at 10, setting 10 returns here, setting -1 throws
                // below, and setting 0 restores the default and notifies.
                if (headerExtent == value)
                {
                    return;
                }
                // Zero is allowed and equals DefaultHeaderExtent; only negative values are
                // refused.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value", value, SR.GetString("UltraTileSettings_ArgumentOutOfRangeException_HeaderExtentOutOfRange"));
                }
                headerExtent = value;
                NotifyPropChange(TilePanelPropertyIds.HeaderExtent);
            }
        }

        #endregion

        #region HeaderPosition

        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraTileSettings_P_HeaderPosition")]
        [DefaultValue(DefaultHeaderPosition)]
        public TileHeaderPosition HeaderPosition
        {
            get { return headerPosition; }
            set
            {
                if (headerPosition == value)
                {
                    return;
                }
                // Same guard order as BorderStyle: an unchanged value returns, an undefined value
                // throws, and otherwise the value is stored and the change is notified.
                if (!Enum.IsDefined(typeof(TileHeaderPosition), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(TileHeaderPosition));
                }
                headerPosition = value;
                NotifyPropChange(TilePanelPropertyIds.HeaderPosition);
            }
        }

        #endregion

        #region MaximumSize

        /// <summary>
        /// "0,0" is the string form of DefaultMaximumSize, which lets the designer recognize the
        /// empty size as the default.
        /// </summary>
        [DefaultValue(typeof(Size), "0,0")]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraTileSettings_P_MaximumSize")]
        public Size MaximumSize
        {
            get { return maximumSize; }
            set
            {
                if (maximumSize == value)
                {
                    return;
                }
                // Each dimension is checked on its own, so 0 by 300 is accepted while -1 by 0
                // throws. This setter throws ArgumentException rather than the
                // ArgumentOutOfRangeException that HeaderExtent uses.
                if (value.Width < 0 || value.Height < 0)
                {
                    throw new ArgumentException(SR.GetString("UltraTileSettings_ArgumentOutOfRangeException_MaximumSizeOutOfRange"), "value");
                }
                maximumSize = value;
                NotifyPropChange(TilePanelPropertyIds.MaximumSize);
            }
        }

        #endregion

        #region ShowCloseButton

        /// <summary>
        /// The three DefaultableBoolean setters share one guard order: an unchanged value returns,
        /// an undefined value throws InvalidEnumArgumentException, and otherwise the value is
        /// stored and the change is notified.
        /// </summary>
        [DefaultValue(DefaultShowCloseButton)]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraTileSettings_P_ShowCloseButton")]
        public DefaultableBoolean ShowCloseButton
        {
            get { return showCloseButton; }
            set
            {
                if (showCloseButton == value)
                {
                    return;
                }
                if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));
                }
                showCloseButton = value;
                NotifyPropChange(TilePanelPropertyIds.ShowCloseButton);
            }
        }

        #endregion

        #region ShowStateChangeButton

        [LocalizedDescription("LD_UltraTileSettings_P_ShowStateChangeButton")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(DefaultShowStateChangeButton)]
        public DefaultableBoolean ShowStateChangeButton
        {
            get { return showStateChangeButton; }
            set
            {
                if (showStateChangeButton == value)
                {
                    return;
                }
                if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));
                }
                showStateChangeButton = value;
                NotifyPropChange(TilePanelPropertyIds.ShowStateChangeButton);
            }
        }

        #endregion

        #region ShowTileShadow

        /// <summary>
        /// Listed under the appearance category, unlike the two button flags, but it runs the same
        /// checks.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(DefaultShowTileShadow)]
        [LocalizedDescription("LD_UltraTileSettings_P_ShowTileShadow")]
        public DefaultableBoolean ShowTileShadow
        {
            get { return showTileShadow; }
            set
            {
                if (showTileShadow == value)
                {
                    return;
                }
                if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));
                }
                showTileShadow = value;
                NotifyPropChange(TilePanelPropertyIds.ShowTileShadow);
            }
        }

        #endregion

        #region StateChangeButtonLargeAppearance

        /// <summary>
        /// Slots 4 to 7 cover the large and normal state-change buttons, each with a plain
        /// appearance and a hot-track appearance.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonLargeAppearance")]
        public AppearanceBase StateChangeButtonLargeAppearance
        {
            get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance); }
            set { this.AppearancesManager.SetAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasStateChangeButtonLargeAppearance
        {
            get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance); }
        }

        private bool ShouldSerializeStateChangeButtonLargeAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance);
        }

        public void ResetStateChangeButtonLargeAppearance()
        {
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance);
        }

        #endregion

        #region StateChangeButtonLargeHotTrackAppearance

        /// <summary>
        /// Slot 5 of the manager, with the same get, set, Has, ShouldSerialize and Reset members as
        /// the other slots.
        /// </summary>
        [LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonLargeHotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase StateChangeButtonLargeHotTrackAppearance
        {
            get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance); }
            set { this.AppearancesManager.SetAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasStateChangeButtonLargeHotTrackAppearance
        {
            get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance); }
        }

        private bool ShouldSerializeStateChangeButtonLargeHotTrackAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance);
        }

        public void ResetStateChangeButtonLargeHotTrackAppearance()
        {
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance);
        }

        #endregion

        #region StateChangeButtonNormalAppearance

        /// <summary>
        /// Slot 6 of the manager, handled like the other appearance slots.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonNormalAppearance")]
        public AppearanceBase StateChangeButtonNormalAppearance
        {
            get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance); }
            set { this.AppearancesManager.SetAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasStateChangeButtonNormalAppearance
        {
            get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance); }
        }

        private bool ShouldSerializeStateChangeButtonNormalAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance);
        }

        public void ResetStateChangeButtonNormalAppearance()
        {
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance);
        }

        #endregion

        #region StateChangeButtonNormalHotTrackAppearance

        /// <summary>
        /// Slot 7 of the manager, the last entry in AppearanceIds and in AppearancesManagerPropIds.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonNormalHotTrackAppearance")]
        public AppearanceBase StateChangeButtonNormalHotTrackAppearance
        {
            get { return this.AppearancesManager.GetAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance); }
            set { this.AppearancesManager.SetAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasStateChangeButtonNormalHotTrackAppearance
        {
            get { return this.AppearancesManager.HasAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance); }
        }

        private bool ShouldSerializeStateChangeButtonNormalHotTrackAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance);
        }

        public void ResetStateChangeButtonNormalHotTrackAppearance()
        {
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance);
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Creates the manager lazily. On every access it then points the manager's Appearances at
        /// the owning panel's collection when a panel can be found, so an owner change made through
        /// Initialize takes effect on next use. With no panel, the collection assigned earlier
        /// stays in place.
        /// </summary>
        private AppearancesManager AppearancesManager
        {
            get
            {
                if (appearancesManager == null)
                {
                    CreateAppearancesManager();
                }
                UltraTilePanel tilePanel = this.TilePanel;
                if (tilePanel != null)
                {
                    appearancesManager.Appearances = tilePanel.Appearances;
                }
                return appearancesManager;
            }
        }

        /// <summary>
        /// A new array is built on each read. Its order matters because the AppearanceIds values 0
        /// to 7 equal the positions of the matching entries here.
        /// </summary>
        private static Enum[] AppearancesManagerPropIds
        {
            get
            {
                return new Enum[]
                {
                    TilePanelPropertyIds.Appearance,
                    TilePanelPropertyIds.CloseButtonAppearance,
                    TilePanelPropertyIds.CloseButtonHotTrackAppearance,
                    TilePanelPropertyIds.HeaderAppearance,
                    TilePanelPropertyIds.StateChangeButtonLargeAppearance,
                    TilePanelPropertyIds.StateChangeButtonLargeHotTrackAppearance,
                    TilePanelPropertyIds.StateChangeButtonNormalAppearance,
                    TilePanelPropertyIds.StateChangeButtonNormalHotTrackAppearance
                };
            }
        }

        /// <summary>
        /// Resolves the panel whether the owner is the panel itself or a tile, in which case the
        /// tile's Owner is returned. A null owner or any other object gives null.
        /// </summary>
        private UltraTilePanel TilePanel
        {
            get
            {
                UltraTilePanel tilePanel = owner as UltraTilePanel;
                if (tilePanel != null)
                {
                    return tilePanel;
                }
                UltraTile tile = owner as UltraTile;
                if (tile != null)
                {
                    return tile.Owner;
                }
                return null;
            }
        }

        #endregion

        #region AppearanceIds

        /// <summary>
        /// Each value is the slot index passed to the manager and matches the position of the
        /// same-named entry in AppearancesManagerPropIds. When adding a slot, keep both lists in
        /// the same order.
        /// </summary>
        private enum AppearanceIds : int
        {
            Appearance = 0,
            CloseButtonAppearance = 1,
            CloseButtonHotTrackAppearance = 2,
            HeaderAppearance = 3,
            StateChangeButtonLargeAppearance = 4,
            StateChangeButtonLargeHotTrackAppearance = 5,
            StateChangeButtonNormalAppearance = 6,
            StateChangeButtonNormalHotTrackAppearance = 7,
        }

        #endregion
    }
}
