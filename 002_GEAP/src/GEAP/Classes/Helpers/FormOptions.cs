using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using GeapCommon.Extensions;
using GEAP.Properties;

namespace GEAP.Classes.Helpers
{
  /// <summary>
  /// Public read/write properties marked with SettingsReferenceAttribute are mirrored to and from
  /// Settings.Default by property key.
  /// </summary>
  [DataContract(Name = "formopts", Namespace = "http://geap/serial/v03")]
  internal class FormOptions
  {
    private List<PropertyAccessor> PropertyAccessors { get; } = new List<PropertyAccessor>();

    private bool _initialized;

    /// <summary>
    /// Copies each mapped property into its setting. Values are not saved to disk here.
    /// </summary>
    public void CommitSettings()
    {
      applyToSettings((spropval, p) =>
      {
        object valueToCommit = p.GetValue( this );
        Type commitType = spropval.Property.PropertyType;
        
        // if the types are different, we need to perform some conversions to apply the value
        if ( !commitType.IsAssignableFrom( p.PropertyType ) )
        {
          // A non-null value that is not IConvertible on both sides commits nothing.
          // Convert.ChangeType throws when the value cannot be converted, e.g. text that is not a
          // number.
          if ( valueToCommit != null )
          {
            // if both types are implementing the iconvertible interface,
            // we can convert the value to the required setting type as required
            if ( valueToCommit is IConvertible cvt &&
                 p.PropertyType.Implements<IConvertible>() &&
                 commitType.Implements<IConvertible>() )
            {
              spropval.PropertyValue = Convert.ChangeType( cvt, commitType );
            }
          }
          // if no value was specified but the result type isn't a value
          // type, simply commit null - otherwise nothing happens
          else if (!commitType.IsValueType)
          {
            spropval.PropertyValue = null;
          }
          return;
        }

        // otherwise just commit the value to the apppropriate setting
        // using property values
        spropval.PropertyValue = valueToCommit;
      });
    }

    /// <summary>
    /// Copies each setting into its mapped property, converting through IConvertible when the types
    /// are not assignable.
    /// </summary>
    public void LoadSettings()
    {
      applyToSettings((spropval, p) =>
      {
        object obj = spropval.PropertyValue;
        Type setSettingType = spropval.Property.PropertyType;

        // if the types have the same assignment chain, no need to cast
        if ( !p.PropertyType.IsAssignableFrom( setSettingType ) )
        {
          // if the variable is null and the property is not of value type,
          // no change is made and no casting is performed
          if ( obj != null )
          {
            if ( obj is IConvertible cvt &&
                 p.PropertyType.Implements<IConvertible>() &&
                 setSettingType.Implements<IConvertible>() )
            {
              obj = Convert.ChangeType( cvt, p.PropertyType );
            }
          }
          else if ( !p.PropertyType.IsValueType )
            return;
        }

        // A null setting for a value-type property still reaches this call with null.
        p.SetValue( this, obj );
      });
    }

    private void applyToSettings( Action<SettingsPropertyValue, System.Reflection.PropertyInfo> handler )
    {
      // The property-to-setting map is built only once per instance, so later reads reuse the
      // first scan.
      if ( !_initialized )
      {
        PropertyAccessors.Clear();

        var settState = Settings.Default;

        var publicProps = GetType().GetProperties( System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance );

        foreach ( var p in publicProps.Where( p => p.CanRead && p.CanWrite ) )
        {
          var propAssoc = p.GetCustomAttribute<SettingsReferenceAttribute>();

          if ( propAssoc != null )
          {
            var spropval = settState.PropertyValues[ propAssoc.PropertyKey ];

            // Properties whose key has no entry in the settings are skipped, not reported.
            if ( spropval != null )
            {
              PropertyAccessors.Add( new PropertyAccessor( spropval, p ) );
            }
          }
        }

        _initialized = true;
      }

      foreach ( var propAccessor in PropertyAccessors )
      {
        handler( propAccessor.SettingsPropertyValue, propAccessor.PropertyInfo );
      }
    }

    private class PropertyAccessor
    {
      public PropertyAccessor( SettingsPropertyValue settingsPropertyValue, System.Reflection.PropertyInfo propertyInfo )
      {
        SettingsPropertyValue = settingsPropertyValue;
        PropertyInfo = propertyInfo;
      }

      public System.Reflection.PropertyInfo PropertyInfo { get; }
      public SettingsPropertyValue SettingsPropertyValue { get; }
    }
  }
}
