namespace GEAP.StaticMethods.Extensions
{
    /// <summary>
    /// Delegate que avalia um item e retorna um valor inteiro.
    /// </summary>
    /// <typeparam name="T">Tipo do item avaliado.</typeparam>
    /// <param name="item">Item avaliado.</param>
    public delegate int Metodo<T>(T item);
}
