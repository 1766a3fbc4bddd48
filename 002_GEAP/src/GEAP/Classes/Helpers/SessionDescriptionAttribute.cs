/*
 * Gives a property or field a description in two languages; the base holds the English text, while
 * Description returns the LanguageText default.
 */
using System;
using System.ComponentModel;
using GeapSDK.Language;

namespace GEAP.Classes.Helpers
{
  [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field )]
  internal class SessionDescriptionAttribute : DescriptionAttribute, ILanguageDisplayAttribute
  {
    public SessionDescriptionAttribute(string ptBR, string eng) : base( eng )
    {
      DisplayLanguageText = new LanguageText( ptBR, eng );
    }

    public override string Description => DisplayLanguageText.GetDefault;

    public LanguageText DisplayLanguageText { get; }
  }
}
