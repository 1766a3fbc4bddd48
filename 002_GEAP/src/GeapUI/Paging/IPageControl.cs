namespace GeapUI.Paging
{
    /// <summary>
    /// A control that shows one <see cref="PageBase"/> at a time and keeps the stack of the pages opened before it.
    /// </summary>
    public interface IPageControl
    {
    }
}
