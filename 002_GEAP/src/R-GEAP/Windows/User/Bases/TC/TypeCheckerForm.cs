/*
 * Wraps the type checker main form with two documentation controls built in the designer partial,
 * exposing them through IDocProvider: docControlMain as the primary one, and both in order through
 * GetDocumentations.
 */
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Specific.Extensions;
using GEAP.Classes.Base.Specific.Helpers;
using GEAP.Enums;
using GEAP.Properties;
using GEAP.StaticMethods;
using GEAP.StaticMethods.Locals.FileChecking;
using GeapCommon.Extensions;
using System.Collections.Generic;

namespace GEAP.Classes.Base.TypeChecker
{
    public partial class TypeCheckerForm : TypeCheckerCore.TypeCheckerMainForm, IDocProvider
    {
        public TypeCheckerForm()
        {
            // Creates docControlMain and docControlTreatment, so both fields stay null until this
            // call returns.
            InitializeComponent();
        }

        public DocControl PrimaryDocumentation => docControlMain;

        /// <summary>
        /// Runs lazily as an iterator, so each enumeration reads the fields at that moment,
        /// yielding the main checker page before the treatment page.
        /// </summary>
        public IEnumerable<DocControl> GetDocumentations()
        {
            yield return docControlMain;
            yield return docControlTreatment;
        }
    }
}
