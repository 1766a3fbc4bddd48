using System;
using GeapSDK.Language;

namespace GEAP.Classes.Helpers
{
  /// <summary>
  ///   This class has attribute of enum/field values of a certain enum
  ///   that need to be translated into different languages for showing them on
  ///   user-interfaces
  /// </summary>
  [AttributeUsage( AttributeTargets.Field )]
  internal class FieldDisplayAttribute : Attribute, ILanguageDisplayAttribute
  {
    /// <summary>
    /// Portuguese text comes first and English second, matching LanguageText's argument order.
    /// </summary>
    public FieldDisplayAttribute(string ptBR, string eng)
    {
      DisplayLanguageText = new LanguageText( ptBR, eng );
    }

    /// <summary>
    /// Uses the same text for both languages, for values that need no translation.
    /// </summary>
    public FieldDisplayAttribute(string text) : this( text, text )
    {
    }

    public LanguageText DisplayLanguageText { get; }
  }
}
