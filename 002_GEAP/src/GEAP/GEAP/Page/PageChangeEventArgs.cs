/*
 * Holds the page a page change is aimed at, plus a Cancel flag that event handlers can read and
 * set.
 */
using System;

namespace GeapUI.Paging
{
    public class PageChangeEventArgs : EventArgs
    {
        public PageBase TargetPage => _targetPage;
        public bool Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
            }
        }

        PageBase _targetPage;
        bool _cancel; 

        /// <summary>
        /// Cancel starts at the caller's value, so the args can arrive already cancelled.
        /// </summary>
        public PageChangeEventArgs(PageBase targetPage, bool cancel)
        {
            _targetPage = targetPage;
            _cancel = cancel;
        }
    }
}
