namespace Tordarix.BulkUSBLibrary
{
   using System;
   using System.Collections.Generic;

   /// <summary>
   /// Class implements a name + integer value pair.
   /// Class is used to store the known values for a bulk USB preference setting.
   /// </summary>
   public class BulkPreferenceSetting
   {
      /// <summary>
      /// Gets the associated preference setting name for this instance.
      /// </summary>
      public string Name { get; private set; }

      /// <summary>
      /// Gets the associated preference value for this instance.
      /// </summary>
      public UInt32 Value { get; private set; }

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="name">Preference setting name string.</param>
      /// <param name="value">Integer value for the preference.</param>
      public BulkPreferenceSetting(string name, UInt32 value)
      {
         this.Name = name;
         this.Value = value;
      }
   }

   /// <summary>
   /// Class implements a user, bulk USB preference setting.
   /// The generic class can apply to both bitmasks and others.
   /// </summary>
   public class BulkPreference
   {
      /// <summary>
      /// Gets the known setting options for this instance.
      /// </summary>
      public List<BulkPreferenceSetting> SupportedSettings { get; private set; }

      /// <summary>
      /// Gets the editable preference type.
      /// </summary>
      public PreferenceType PrefType { get; protected set; }

      /// <summary>
      /// Gets or sets the current setting for this instance preference.
      /// </summary>
      public UInt32 Current { get; set; }

      /// <summary>
      /// Gets the default setting for this instance preference.
      /// </summary>
      public UInt32 Default { get; private set; }

      /// <summary>
      /// Gets or sets the unique name for this instance preference.
      /// </summary>
      public string Name { get; set; }

      /// <summary>
      /// Gets or sets the maximum allowed variable value for the preference.
      /// </summary>
      public byte Maximum { get; set; }

      /// <summary>
      /// Gets or sets the minimum allowed variable value for the preference.
      /// </summary>
      public byte Minimum { get; set; }

      /// <summary>
      /// Gets or sets the step increment between min and max range for the preference.
      /// </summary>
      public byte Step { get; set; }

      /// <summary>
      /// Gets or sets whether this instance bitfield is actually a bitmask and should be treated as an array of booleans.
      /// </summary>
      public bool SettingIsBitmask { get; set; }

      /// <summary>
      /// Constructor with default value setting.
      /// </summary>
      /// <param name="type">The type of preference setting.</param>
      /// <param name="defaultVal">Default setting value for the preference.</param>
      public BulkPreference(PreferenceType type, UInt32 defaultVal)
      {
         // Current is not set here and starts at 0, not at Default; callers must assign it.
         this.PrefType = type;
         // Placeholder until the caller sets a real name.
         this.Name = "Unknown";
         this.SupportedSettings = new List<BulkPreferenceSetting>();
         this.Default = defaultVal;
      }

      /// <summary>
      /// Helper method to add another setting option for this preference.
      /// </summary>
      /// <param name="name">Setting name string.</param>
      /// <param name="value">Preference setting value.</param>
      public void AddSetting(string name, UInt32 value)
      {
         // Settings are kept in the order added, and duplicate names or values are not checked.
         this.SupportedSettings.Add(new BulkPreferenceSetting(name, value));
      }
   }
}
