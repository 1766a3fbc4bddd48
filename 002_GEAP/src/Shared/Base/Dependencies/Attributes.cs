using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GEAP.Transcriptome
{
    /// <summary>
    /// Atributo 'DisplayName' do Designer, que irá gerar uma palavra de acordo com o idioma atual.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    class SessionDisplayAttribute : DisplayNameAttribute
    {
        private LanguageText _displayName;

        /// <summary>
        /// The base stores the English text. What the designer shows comes from the DisplayName
        /// override instead.
        /// </summary>
        public SessionDisplayAttribute(string namePtBR, string nameEng) : 
            base(nameEng)
        {
            _displayName = new LanguageText(namePtBR, nameEng);
        }

        /// <summary>
        /// Texto exibido ao usuário.
        /// </summary>
        public override string DisplayName => _displayName.GetDefault;
    }

    /// <summary>
    /// Atributo 'Category' do Designer, que irá gerar uma palavra de acordo com o idioma atual.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    class SessionCategoryAttribute : CategoryAttribute
    {
        private LanguageText _catName;

        /// <summary>
        /// The English text is stored as the base value. GetLocalizedString below ignores it and
        /// returns the LanguageText value.
        /// </summary>
        public SessionCategoryAttribute(string catPtBR, string catEng) : base(catEng)
        {
            _catName = new LanguageText(catPtBR, catEng);
        }

        /// <summary>
        /// Texto exibido ao usuário.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            // CategoryAttribute calls this the first time Category is read and keeps a non-null
            // result. Later reads on the same instance do not call it again.
            return _catName.GetDefault;
        }
    }

    /// <summary>
    /// Atributo 'Description' do Designer, que irá gerar uma palavra de acordo com o idioma atual.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    class SessionDescriptionAttribute : DescriptionAttribute
    {
        private LanguageText _displayDescription;

        /// <summary>
        /// The base keeps the English text. Description is overridden to return the LanguageText
        /// value.
        /// </summary>
        public SessionDescriptionAttribute(string ptBR, string eng) : base(eng)
        {
            _displayDescription = new LanguageText(ptBR, eng);
        }

        /// <summary>
        /// Texto exibido ao usuário.
        /// </summary>
        public override string Description => _displayDescription.GetDefault;
    }

}
