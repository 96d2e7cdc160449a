// Stand-in for the missing core of the control library: the desktop alert component, its role and its buttons. The stand-in shows no alert windows.
using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	public enum DesktopAlertStyle { Default, Office2007, WindowsLiveMessenger }

	public enum DesktopAlertButtonType { AlertButton, CloseButton, DropDownButton, PinButton }

	public enum DesktopAlertLinkType { Caption, Text, Footer }

	internal static class DesktopAlertUtilities
	{
		/// <summary>Takes the flags off the request and returns those of them that were on it.</summary>
		internal static AppearancePropFlags RemoveAppearancePropFlags( ref AppearancePropFlags requestedProps, AppearancePropFlags flags )
		{
			AppearancePropFlags removed = requestedProps & flags;
			requestedProps &= ~flags;
			return removed;
		}

		internal static void RestoreAppearancePropFlags( ref AppearancePropFlags requestedProps, AppearancePropFlags flags )
		{
			requestedProps |= flags;
		}
	}

	internal static class UltraDesktopAlertRoleInfo
	{
		internal static int ToInteger( UltraDesktopAlertApplicationStylingRole role )
		{
			return (int)role;
		}
	}

	/// <summary>The desktop alert's link to the style library.</summary>
	public class UltraDesktopAlertRole : ComponentRole
	{
		private static readonly RoleDefinitions roles = new RoleDefinitions();

		public UltraDesktopAlertRole( UltraDesktopAlert desktopAlert )
			: base( desktopAlert, "UltraDesktopAlert" )
		{
		}

		internal static RoleDefinitions Roles { get { return roles; } }

		internal static ComponentRoleDefinition GetComponentRoleDefinition()
		{
			ComponentRoleDefinition definition = new ComponentRoleDefinition( "UltraDesktopAlert", typeof( UltraDesktopAlert ) );
			definition.RelatedRoles = Array.ConvertAll( roles.UIRoleDefinitions, d => d.Name );
			return definition;
		}

		internal static UltraDesktopAlertApplicationStylingRole ToRoleId( DesktopAlertLinkType linkType )
		{
			switch ( linkType )
			{
				case DesktopAlertLinkType.Caption: return UltraDesktopAlertApplicationStylingRole.DesktopAlertCaptionLink;
				case DesktopAlertLinkType.Text: return UltraDesktopAlertApplicationStylingRole.DesktopAlertTextLink;
				default: return UltraDesktopAlertApplicationStylingRole.DesktopAlertFooterTextLink;
			}
		}

		internal static UltraDesktopAlertApplicationStylingRole ToRoleId( DesktopAlertButtonType buttonType )
		{
			switch ( buttonType )
			{
				case DesktopAlertButtonType.CloseButton: return UltraDesktopAlertApplicationStylingRole.DesktopAlertCloseButton;
				case DesktopAlertButtonType.DropDownButton: return UltraDesktopAlertApplicationStylingRole.DesktopAlertDropDownButton;
				case DesktopAlertButtonType.PinButton: return UltraDesktopAlertApplicationStylingRole.DesktopAlertPinButton;
				default: return UltraDesktopAlertApplicationStylingRole.DesktopAlertButton;
			}
		}

		internal static RoleState ToRoleState( ButtonUIState state )
		{
			if ( ( state & ButtonUIState.Pressed ) != 0 )
				return RoleState.Pressed;
			return ( state & ButtonUIState.HotTracked ) != 0 ? RoleState.HotTracked : RoleState.Normal;
		}

		internal static RoleState ToRoleState( FormattedTextUIState state )
		{
			return ( state & FormattedTextUIState.HotTracked ) != 0 ? RoleState.HotTracked : RoleState.Normal;
		}

		/// <summary>One styling role per desktop-alert part.</summary>
		internal class RoleDefinitions
		{
			public UIRoleDefinition[] UIRoleDefinitions
			{
				get
				{
					Array ids = Enum.GetValues( typeof( UltraDesktopAlertApplicationStylingRole ) );
					UIRoleDefinition[] definitions = new UIRoleDefinition[ ids.Length ];
					for ( int i = 0; i < ids.Length; i++ )
						definitions[ i ] = new UIRoleDefinition( ids.GetValue( i ).ToString(), "Base", RoleState.Normal | RoleState.HotTracked | RoleState.Pressed, SupportedRoleProperties.None );
					return definitions;
				}
			}
		}
	}

	/// <summary>A button a desktop alert window shows.</summary>
	public class UltraDesktopAlertButton
	{
		private AppearanceBase appearance;

		public AppearanceBase Appearance { get { return this.appearance ?? ( this.appearance = new Infragistics.Win.Appearance() ); } set { this.appearance = value; } }
		public bool HasAppearance { get { return this.appearance != null; } }
	}

	/// <summary>What one open alert window shows.</summary>
	public class UltraDesktopAlertWindowInfo
	{
	}

	/// <summary>The images a desktop alert draws with; the stand-in has none.</summary>
	internal class DesktopAlertImageManager
	{
		public Bitmap GetBitmap( ImageName imageName )
		{
			return null;
		}
	}

	/// <summary>Shows alert windows at the edge of the desktop. The stand-in holds the appearances the appearance manager resolves.</summary>
	public class UltraDesktopAlert : UltraStylableComponent
	{
		private readonly DesktopAlertImageManager imageManager = new DesktopAlertImageManager();
		private AppearanceBase appearance, buttonAppearance, buttonHotTrackAppearance, buttonPressedAppearance, captionAppearance,
			captionAreaAppearance, captionHotTrackAppearance, footerTextAppearance, footerTextHotTrackAppearance, gripAreaAppearance,
			textAppearance, textHotTrackAppearance;

		public DesktopAlertStyle Style { get; set; }
		public DesktopAlertStyle StyleResolved { get { return this.Style == DesktopAlertStyle.Default ? DesktopAlertStyle.Office2007 : this.Style; } }
		public bool IsOffice2007Style { get { return this.StyleResolved == DesktopAlertStyle.Office2007; } }
		public Size FixedSize { get; set; }
		public Size FixedSizeResolved { get { return this.FixedSize; } }
		internal DesktopAlertImageManager ImageManager { get { return this.imageManager; } }

		public AppearanceBase Appearance { get { return Get( ref this.appearance ); } set { this.appearance = value; } }
		public AppearanceBase ButtonAppearance { get { return Get( ref this.buttonAppearance ); } set { this.buttonAppearance = value; } }
		public AppearanceBase ButtonHotTrackAppearance { get { return Get( ref this.buttonHotTrackAppearance ); } set { this.buttonHotTrackAppearance = value; } }
		public AppearanceBase ButtonPressedAppearance { get { return Get( ref this.buttonPressedAppearance ); } set { this.buttonPressedAppearance = value; } }
		public AppearanceBase CaptionAppearance { get { return Get( ref this.captionAppearance ); } set { this.captionAppearance = value; } }
		public AppearanceBase CaptionAreaAppearance { get { return Get( ref this.captionAreaAppearance ); } set { this.captionAreaAppearance = value; } }
		public AppearanceBase CaptionHotTrackAppearance { get { return Get( ref this.captionHotTrackAppearance ); } set { this.captionHotTrackAppearance = value; } }
		public AppearanceBase FooterTextAppearance { get { return Get( ref this.footerTextAppearance ); } set { this.footerTextAppearance = value; } }
		public AppearanceBase FooterTextHotTrackAppearance { get { return Get( ref this.footerTextHotTrackAppearance ); } set { this.footerTextHotTrackAppearance = value; } }
		public AppearanceBase GripAreaAppearance { get { return Get( ref this.gripAreaAppearance ); } set { this.gripAreaAppearance = value; } }
		public AppearanceBase TextAppearance { get { return Get( ref this.textAppearance ); } set { this.textAppearance = value; } }
		public AppearanceBase TextHotTrackAppearance { get { return Get( ref this.textHotTrackAppearance ); } set { this.textHotTrackAppearance = value; } }
		public bool HasAppearance { get { return this.appearance != null; } }
		public bool HasButtonAppearance { get { return this.buttonAppearance != null; } }
		public bool HasButtonHotTrackAppearance { get { return this.buttonHotTrackAppearance != null; } }
		public bool HasButtonPressedAppearance { get { return this.buttonPressedAppearance != null; } }
		public bool HasCaptionAppearance { get { return this.captionAppearance != null; } }
		public bool HasCaptionAreaAppearance { get { return this.captionAreaAppearance != null; } }
		public bool HasCaptionHotTrackAppearance { get { return this.captionHotTrackAppearance != null; } }
		public bool HasFooterTextAppearance { get { return this.footerTextAppearance != null; } }
		public bool HasFooterTextHotTrackAppearance { get { return this.footerTextHotTrackAppearance != null; } }
		public bool HasGripAreaAppearance { get { return this.gripAreaAppearance != null; } }
		public bool HasTextAppearance { get { return this.textAppearance != null; } }
		public bool HasTextHotTrackAppearance { get { return this.textHotTrackAppearance != null; } }

		protected override ComponentRole CreateComponentRole()
		{
			return new UltraDesktopAlertRole( this );
		}

		private static AppearanceBase Get( ref AppearanceBase field )
		{
			return field ?? ( field = new Infragistics.Win.Appearance() );
		}
	}
}
