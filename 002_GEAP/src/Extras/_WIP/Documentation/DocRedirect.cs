/*
 * Describes where a documentation element redirects to, as a control type that the designer
 * chooses through InheritanceConverter. Contents can only be appended when a target exists.
 */
using GeapCommon.Conversion;
using System.ComponentModel;
using System.Windows.Forms;
namespace GEAP.Classes.Base.Documentation
{
    public class DocRedirect
    {
        private bool _appendContents;
        [DefaultValue(null), TypeConverter(typeof(InheritanceConverter<Control, IDocProvider>)), Browsable(true)]
        public System.Type Target { get; set; }

        public override string ToString()
        {
            if (Target != null)
                return Target.Name;
            return "(No target)";
        }
        [DefaultValue(false)]
        public bool AppendContents
        {
            // Reads false whenever Target is null, even if true was stored.
            get => _appendContents && Target != null;
            set => _appendContents = value;
        }
    }
}
