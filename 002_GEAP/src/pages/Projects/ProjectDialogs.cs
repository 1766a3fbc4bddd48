/*
 * Flag set of dialog modes where None is zero and the other modes combine bitwise.
 */
using System;

namespace GEAP.Pages.Projects
{
    [Flags]
    public enum ProjectDialogMode
    {
        None,
        NewProject = 0x1,
        NewSession = 0x2,
        NewAnalysis = 0x4,
    }
}
