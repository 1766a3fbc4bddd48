using System;

namespace GEAP
{
    public class PageChangeEventArgs : EventArgs
    {
        public Page TargetPage => _targetPage;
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

        Page _targetPage;
        bool _cancel; 

        public PageChangeEventArgs(Page targetPage, bool cancel)
        {
            _targetPage = targetPage;
            _cancel = cancel;
        }
    }
}
