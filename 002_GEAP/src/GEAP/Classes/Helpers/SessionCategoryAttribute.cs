/*
 * Gives a property a category name in two languages; the base class receives the English text, but
 * the localized lookup returns the LanguageText default instead.
 */
using System;
using System.ComponentModel;
using GeapSDK.Language;

namespace GEAP.Classes.Helpers
{
  [AttributeUsage( AttributeTargets.Property )]
  internal class SessionCategoryAttribute : CategoryAttribute, ILanguageDisplayAttribute
  {
    public SessionCategoryAttribute(string catPtBR, string catEng) : base( catEng )
    {
      DisplayLanguageText = new LanguageText( catPtBR, catEng );
    }

    protected override string GetLocalizedString( string value )
    {
      return DisplayLanguageText.GetDefault;
    }

    public LanguageText DisplayLanguageText { get; }
  }
}
