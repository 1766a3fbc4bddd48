using System;
using System.ComponentModel;
using GeapSDK.Language;

namespace GEAP.Classes.Helpers
{
  /// <summary>
  ///   This class is an attribute for a property that can be
  ///   multilingual to show in a property grid
  /// </summary>
  [AttributeUsage( AttributeTargets.Property )]
  internal class SessionDisplayAttribute : DisplayNameAttribute, ILanguageDisplayAttribute
  {
    /// <summary>
    /// The English name goes to the base class. DisplayName is worked out again on each read from
    /// the current default language.
    /// </summary>
    public SessionDisplayAttribute(string namePtBR, string nameEng) : base(nameEng)
    {
      DisplayLanguageText = new LanguageText( namePtBR, nameEng );
    }

    public override string DisplayName => DisplayLanguageText.GetDefault;

    public LanguageText DisplayLanguageText { get; }
  }
}
