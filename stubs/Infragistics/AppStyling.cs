// Stand-in for the missing core of the control library: application styling (style libraries, roles, resolution order).
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling
{
	/// <summary>Loads the application's style library. The stand-in reads the library but styles nothing with it.</summary>
	public class StyleManager
	{
		/// <summary>Counts the changes of the loaded styles, so caches can tell when to refresh.</summary>
		public int Version { get { return 0; } }

		/// <summary>Loads the style library file. A file that is not there loads nothing: the controls keep their own look.</summary>
		public static void Load( string fileName )
		{
			if ( !File.Exists( fileName ) )
				return;
			new XmlDocument().Load( fileName );
		}
	}

	[Flags]
	public enum RoleState
	{
		Normal = 0x1, Active = 0x2, Selected = 0x4, HotTracked = 0x8, Pressed = 0x10, Disabled = 0x20, Focused = 0x40, Expanded = 0x80,
		Collapsed = 0x100, EditMode = 0x200, Current = 0x400, Compact = 0x800, FlatModeHot = 0x1000
	}

	public enum ResolutionOrder { Default, ControlOnly, ApplicationOnly, ControlThenApplication, ApplicationThenControl }

	public enum ViewStyle { Default, Standard, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007, Scenic, Office2010 }

	[Flags]
	public enum SupportedComponentProperties
	{
		None = 0, ButtonStyle = 0x1, UseOsThemes = 0x2, UseFlatMode = 0x4, ResolutionOrder = 0x8, ViewStyle = 0x10, CheckBoxGlyphInfo = 0x20,
		RadioButtonGlyphInfo = 0x40
	}

	[Flags]
	public enum SupportedRoleProperties { None = 0, BorderStyle = 0x1, ButtonStyle = 0x2, Cursor = 0x4 }

	/// <summary>Which of the control's own settings and the style library's settings apply, and in which order.</summary>
	public class ResolutionOrderInfo
	{
		private readonly bool useControlInfo, useStyleBefore, useStyleAfter;

		public ResolutionOrderInfo( ResolutionOrder order )
		{
			this.useControlInfo = order != ResolutionOrder.ApplicationOnly;
			this.useStyleBefore = order == ResolutionOrder.ApplicationOnly || order == ResolutionOrder.ApplicationThenControl;
			this.useStyleAfter = order == ResolutionOrder.Default || order == ResolutionOrder.ControlThenApplication;
		}

		public bool UseControlInfo { get { return this.useControlInfo; } }
		public bool UseStyleBefore { get { return this.useStyleBefore; } }
		public bool UseStyleAfter { get { return this.useStyleAfter; } }
	}

	/// <summary>A styling role of a component's part (its header, its buttons) in the loaded style library.</summary>
	public class UIRole
	{
		public UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Default; } }

		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state )
		{
		}

		public bool HasAppearance( RoleState state )
		{
			return false;
		}

		public UIElementButtonStyle GetButtonStyle( ComponentRole componentRole )
		{
			return UIElementButtonStyle.Default;
		}
	}

	/// <summary>A component's link to the style library: its roles and its resolved property values, cached by index.</summary>
	public abstract class ComponentRole
	{
		private readonly Component component;
		private readonly string componentName;
		private object[] cache = new object[ 0 ];
		private bool[] cached = new bool[ 0 ];

		protected ComponentRole( Component component, string componentName )
		{
			this.component = component;
			this.componentName = componentName;
		}

		public Component Component { get { return this.component; } }
		public string ComponentName { get { return this.componentName; } }
		public ResolutionOrder ResolutionOrder { get { return ResolutionOrder.Default; } }
		public UIElementButtonStyle ButtonStyle { get { return UIElementButtonStyle.Default; } }
		public DefaultableBoolean UseFlatMode { get { return DefaultableBoolean.Default; } }
		public DefaultableBoolean UseOsThemes { get { return DefaultableBoolean.Default; } }
		public ViewStyle ViewStyle { get { return ViewStyle.Default; } }

		/// <summary>Number of property values the role caches.</summary>
		public int PropertiesCacheCount
		{
			get { return this.cache.Length; }
			set
			{
				this.cache = new object[ value ];
				this.cached = new bool[ value ];
			}
		}

		/// <summary>The style manager whose library styles the component; none is loaded, so none.</summary>
		public StyleManager StyleManager { get { return null; } }

		/// <summary>The role of the given name in the style library; none is loaded, so none.</summary>
		public UIRole GetRole( string roleName )
		{
			return null;
		}

		/// <summary>The role of the given index in the style library; none is loaded, so none.</summary>
		public UIRole GetRole( int roleIndex )
		{
			return null;
		}

		public bool HasProperty( string name )
		{
			return false;
		}

		public object GetProperty( string name )
		{
			return null;
		}

		public bool GetCachedProperty( int index, out object value )
		{
			bool has = index < this.cached.Length && this.cached[ index ];
			value = has ? this.cache[ index ] : null;
			return has;
		}

		/// <summary>Resolves a value from the style's and the control's values in the resolution order, and caches it.</summary>
		public object CachePropertyValue( object styleValue, object controlValue, object defaultValue, object resolveValue, int index )
		{
			object value = StyleUtilities.CalculateResolvedValue( this.ResolutionOrder, styleValue, controlValue, defaultValue, resolveValue );
			if ( index < this.cache.Length )
			{
				this.cache[ index ] = value;
				this.cached[ index ] = true;
			}
			return value;
		}

		public void ClearCachedPropertyValues()
		{
			Array.Clear( this.cache, 0, this.cache.Length );
			Array.Clear( this.cached, 0, this.cached.Length );
		}

		public ResolutionOrderInfo GetResolutionOrderInfo()
		{
			return new ResolutionOrderInfo( this.ResolutionOrder );
		}

		public static ResolutionOrderInfo GetResolutionOrderInfo( ComponentRole role )
		{
			return role == null ? new ResolutionOrderInfo( ResolutionOrder.Default ) : role.GetResolutionOrderInfo();
		}

		protected virtual string[] GetRoleNames()
		{
			return new string[ 0 ];
		}

		protected virtual void OnStyleChanged()
		{
			this.ClearCachedPropertyValues();
		}

		protected virtual ISynchronizeInvoke SynchronizingObject { get { return this.component as ISynchronizeInvoke; } }
	}

	/// <summary>The component role of a control.</summary>
	public class UltraControlRole : ComponentRole
	{
		public UltraControlRole( UltraControlBase control, string componentName )
			: base( control, componentName )
		{
		}
	}

	/// <summary>A component whose look application styling sets.</summary>
	public interface ISupportAppStyling
	{
		ComponentRole ComponentRole { get; }
	}

	public static class StyleUtilities
	{
		/// <summary>The first value that is not the default: the control's before the style's, unless the order puts the style first; else the resolve value.</summary>
		public static object CalculateResolvedValue( ResolutionOrder order, object styleValue, object controlValue, object defaultValue, object resolveValue )
		{
			bool styleSet = styleValue != null && !object.Equals( styleValue, defaultValue );
			bool controlSet = controlValue != null && !object.Equals( controlValue, defaultValue );
			if ( order == ResolutionOrder.ApplicationOnly )
				controlSet = false;
			if ( order == ResolutionOrder.ControlOnly )
				styleSet = false;
			if ( styleSet && ( !controlSet || order == ResolutionOrder.ApplicationThenControl ) )
				return styleValue;
			return controlSet ? controlValue : resolveValue;
		}
	}
}

namespace Infragistics.Win.AppStyling.Definitions
{
	using System;
	using Infragistics.Win.AppStyling;

	public class AppStylePropertyConverter
	{
	}

	public class ValueConstraint
	{
	}

	/// <summary>A custom property a component offers to style libraries.</summary>
	public class AppStyleProperty
	{
		private readonly string name;
		private readonly Type type;
		private readonly AppStylePropertyConverter converter;

		public AppStyleProperty( string name, Type type, AppStylePropertyConverter converter )
		{
			this.name = name;
			this.type = type;
			this.converter = converter;
		}

		public string Name { get { return this.name; } }
		public Type PropertyType { get { return this.type; } }
		public object DefaultValue { get; set; }
		public ValueConstraint Constraint { get; set; }
		public string Description { get; set; }
	}

	/// <summary>A role a style library can style.</summary>
	public class UIRoleDefinition
	{
		public UIRoleDefinition( string name, string baseRoleName, RoleState states, SupportedRoleProperties supportedProperties )
		{
			this.Name = name;
			this.BaseRoleName = baseRoleName;
			this.States = states;
			this.SupportedProperties = supportedProperties;
		}

		public string Name { get; private set; }
		public string BaseRoleName { get; private set; }
		public RoleState States { get; private set; }
		public SupportedRoleProperties SupportedProperties { get; private set; }
	}

	/// <summary>A component a style library can style, with its roles and custom properties.</summary>
	public class ComponentRoleDefinition
	{
		public ComponentRoleDefinition( string name, Type componentType )
		{
			this.Name = name;
			this.ComponentType = componentType;
		}

		public string Name { get; private set; }
		public Type ComponentType { get; private set; }
		public Type EditorType { get; set; }
		public string[] RelatedRoles { get; set; }
		public AppStyleProperty[] CustomProperties { get; set; }
		public string[] SharedObjects { get; set; }
		public bool UsesScrollbars { get; set; }
		public bool UsesToolTips { get; set; }
		public SupportedComponentProperties SupportedProperties { get; set; }
	}

	/// <summary>Lists the roles and components of an assembly for style libraries.</summary>
	public abstract class AssemblyStyleInfo
	{
		public abstract UIRoleDefinition[] GetRoles();

		public abstract ComponentRoleDefinition[] GetComponents();
	}
}

namespace Infragistics.Win.AppStyling.Runtime { }
