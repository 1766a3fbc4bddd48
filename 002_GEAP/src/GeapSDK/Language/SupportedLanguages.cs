namespace GeapSDK.Language
{
    /// <summary>
    /// Languages the program shows its texts in. <see cref="BrPortuguese"/> is the same language as
    /// <see cref="Portuguese"/>.
    /// </summary>
    public enum SupportedLanguages
    {
        English = 1,
        Portuguese = 2,
        BrPortuguese = Portuguese
    }
}
