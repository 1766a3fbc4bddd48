/*
 * A lettered legend marker drawn over a documentation control and exported to SVG as a link.
 * Unless a custom Label is set, its letter comes from its position among the parent's DocLegend
 * elements, plus the legends on ancestor controls and the parent's LegendsLabelOffset. Appearance
 * setters check the new value, then call OnNotifyChanging before storing it and OnNotifyParent
 * after. The Reset and ShouldSerialize methods set the designer defaults. Rendering draws the base
 * area first and then the label text on top of it.
 */
using GEAP.Classes.Base.Documentation.Designers;
using GeapCommon.Extensions;
using GeapUI.Drawing;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

namespace GEAP.Classes.Base.Documentation
{
    [DisplayName("Legend")]

    public partial class DocLegend : DocHrefArea, IDisposable
    {
        /// <summary>
        /// Placeholder label used when no letter can be derived.
        /// </summary>
        private const string NOLABEL = "?";
        /// <summary>
        /// Generated labels cycle through these letters and wrap back to A after Z.
        /// </summary>
        private const string LABELCHARS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        private string _customLabel = "";
        private ContentAlignment _labelAlign = ContentAlignment.MiddleCenter;
        private Color _labelBorderColor = Color.White;
        private int _labelBorderWidth = 1;
        private Color _labelColor = Color.Black;
        /// <summary>
        /// The default matches the DefaultValue declared on Padding, so the designer treats 2 on
        /// all sides as unchanged.
        /// </summary>
        private Padding _padding = new Padding(2);
        private float? _fontSize;


        #region Properties
        [Category("Appearance")]
        public Color LabelBorderColor
        {
            get => _labelBorderColor;
            set
            {
                if (_labelBorderColor == value)
                    return;
                OnNotifyChanging(nameof(LabelBorderColor));
                _labelBorderColor = value;
                OnNotifyParent(nameof(LabelBorderColor));
            }
        }
        [DefaultValue(1), Category("Appearance")]
        public int LabelBorderWidth
        {
            get => _labelBorderWidth;
            set
            {
                // Negative widths are stored as 0. Clamping happens before the equality check, so
                // setting -3 when the width is already 0 raises no notifications.
                value = value.ClampMin(0);
                if (_labelBorderWidth == value)
                    return;
                OnNotifyChanging(nameof(LabelBorderWidth));
                _labelBorderWidth = value.ClampMin(0);
                OnNotifyParent(nameof(LabelBorderWidth));
            }
        }
        [DefaultValue(typeof(Color), "0x000000"),
            Category("Appearance")]
        public Color LabelColor
        {
            get => _labelColor;
            set
            {
                if (_labelColor == value)
                    return;
                OnNotifyChanging(nameof(LabelColor));
                _labelColor = value;
                OnNotifyParent(nameof(LabelColor));
            }
        }
        [Category("Appearance")]
        [TypeConverter(typeof(FontConverter))]
        public Font LabelFont
        {
            // Without its own font, the legend uses the parent control's DefaultFont.
            get => _labelFont ?? ParentControl.DefaultFont;
            set
            {
                if (Equals(_labelFont, value))
                    return;
                OnNotifyChanging(nameof(LabelFont));
                _labelFont = value;
                OnNotifyParent(nameof(LabelFont));
            }
        }
        [TypeConverter(typeof(SingleConverter)),
            Category("Appearance")]

        public float LabelFontSize
        {
            // Falls back first to the parent's DefaultFontSize and then to the system default font
            // size when there is no parent.
            get => _fontSize ?? ParentControl?.DefaultFontSize ?? SystemFonts.DefaultFont.Size;
            set
            {
                // Sizes below 2 are raised to 2 before the comparison, so the stored size is never
                // smaller than 2.
                value = value.ClampMin(2);
                if (_fontSize == value)
                    return;
                OnNotifyChanging(nameof(LabelFontSize));
                _fontSize = value.ClampMin(2);
                OnNotifyParent(nameof(LabelFontSize));
            }
        }

        private bool HasCustomLabel => !string.IsNullOrEmpty(_customLabel);
        [DefaultValue(typeof(Padding), "2, 2, 2, 2"),
            Category("Appearance"),
            Localizable(true),
            TypeConverter(typeof(PaddingConverter))]
        public Padding Padding
        {
            get => _padding;
            set
            {
                if (Equals(_padding, value))
                    return;

                OnNotifyChanging(nameof(Padding));
                _padding = value;
                OnNotifyParent(nameof(Padding));
            }
        }
        #endregion
        #region Custom properties
        /// <summary>
        /// Gets or sets the contents of the legend label.
        /// </summary>
        [Category("Legend"), Browsable(true)]
        public string Label
        {
            get
            {
                // defaultLabel() is evaluated on every read, even when a custom label is set.
                return _customLabel.OrIfEmpty(defaultLabel());
            }
            set
            {
                // Null is normalised to an empty string, so clearing the label with null or ""
                // behaves the same and HasCustomLabel turns false.
                value = value ?? "";
                if (_customLabel == value)
                    return;
                OnNotifyChanging(nameof(Label));
                _customLabel = value;
                OnNotifyParent(nameof(Label));
            }
        }
        [DefaultValue(typeof(GeapSDK.Language.LanguageText), ""),
            Category("Legend"),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
            TypeConverter(typeof(LegendTextPropertyConverter)),
            Editor(typeof(LegendTextEditor), typeof(UITypeEditor)),
            Browsable(true)]
        public GeapSDK.Language.LanguageText Description { get; set; } = GeapSDK.Language.LanguageText.Empty;
        /// <summary>
        /// Gets or sets the positioning of the legend label.
        /// </summary>
        [DefaultValue(ContentAlignment.MiddleCenter),
            Category("Legend"), Browsable(true)]
        public ContentAlignment LabelAlign
        {
            get => _labelAlign;
            set
            {
                if (_labelAlign == value)
                    return;
                OnNotifyChanging(nameof(LabelAlign));
                _labelAlign = value;
                OnNotifyParent(nameof(LabelAlign));
            }
        }
        [DefaultValue(typeof(GeapSDK.Language.LanguageText), ""),
            Category("Legend"),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
            TypeConverter(typeof(LegendTextPropertyConverter)),
            Editor(typeof(LegendTextEditor), typeof(UITypeEditor)),
            Browsable(true)]

        public GeapSDK.Language.LanguageText Title { get; set; } = "";
        #endregion


        /// <summary>
        /// Releases all the resources used by this <see cref="DocLegend"/>.
        /// </summary>
        public void Dispose()
        {
            // The font is disposed only when it is the legend's own and not equal to the parent's
            // DefaultFont. Clearing the field afterwards makes LabelFont fall back to the parent
            // font.
            if (ShouldSerializeLabelFont())
                _labelFont?.Dispose();
            _labelFont = null;
        }
        /// <summary>
        /// Resets label to default (an empty string).
        /// </summary>
        public void ResetLabel()
        {
            // Unlike the Label setter, this raises no change notifications.
            _customLabel = "";
        }
        /// <summary>
        /// Resets LabelFontSize to default.
        /// </summary>
        public void ResetLabelFontSize()
        {
            // Clearing the size restores the fallback chain used by the LabelFontSize getter.
            _fontSize = null;
        }
        /// <summary>
        /// Gets whether Label has a custom value.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeLabel()
        {
            return HasCustomLabel;
        }

        /// <summary>
        /// Gets whether LabelFont has a custom value.
        /// </summary>
        public bool ShouldSerializeLabelFont()
        {
            // A font equal to the parent's default is not serialized, so the designer saves only a
            // real override.
            return _labelFont != null && !Equals(_labelFont, ParentControl.DefaultFont);
        }
        /// <summary>
        /// Gets wether _fontSize is not null.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeLabelFontSize()
        {
            return _fontSize != null;
        }

        #region ToString
        /// <summary>
        /// Without a custom label, the generated letter is used. If none can be derived, the base
        /// text is returned.
        /// </summary>
        public override string ToString()
        {
            if (!HasCustomLabel)
            {
                if (!tryGetDefaultLabel(out string defLabel))
                    return base.ToString();
                return getDisplayName(defLabel);
            }
            return getDisplayName(Label);
        }
        private string getDisplayName(string label)
        {
            // With Label "B" and Title "Pump" this gives "(B) Pump"; with no title it gives
            // "Legend (B)".
            if (!GeapSDK.Language.LanguageManaging.IsNullOrWhiteSpace(Title))
            {
                return string.Format("({0}) {1}", label, Title);
            }
            return "Legend (" + label + ")";
        }
        #endregion

        #region Drawing
        protected override void OnRenderingElementContents(IDrawingHandler handler,
                                                           DocRenderElementArgs args)
        {
            // The base area is drawn first, so the label text sits on top of it.
            base.OnRenderingElementContents(handler, args);
            var brush = args.Brush;
            var pen = args.Pen;
            var strFmt = args.StringFormat;

            // Splits LabelAlign into the two StringAlignment values used for the horizontal and
            // vertical placement of the text.
            DrawingForms.ToStringAlignment(LabelAlign, out var a, out var b);
            strFmt.Alignment = a;
            strFmt.LineAlignment = b;
            // NoWrap and NoClip keep the label on one line and drawn in full even when it is
            // larger than the area.
            strFmt.FormatFlags |= StringFormatFlags.FitBlackBox
                                  | StringFormatFlags.NoWrap
                                  | StringFormatFlags.NoClip;
            strFmt.Trimming = StringTrimming.None;

            brush.Color = LabelColor;
            // The text rectangle is the element's rectangle adjusted by Padding.
            var rc = DrawingForms.ExpandAllSides(ToRectangle(), Padding, true);

            // The size comes from LabelFontSize, not from LabelFont.Size, so a custom size
            // overrides the font's own size. The outline pen comes from UsePenIfValid with the
            // border color and width.
            handler.DrawString(Label,
                               UsePenIfValid(pen, LabelBorderColor,
                                             LabelBorderWidth),
                               brush, LabelFont.FontFamily, (int)LabelFont.Style,
                               LabelFontSize, rc, strFmt);
        }
        protected override void OnRenderingSvg(SvgDrawHandler handler, DocRenderElementArgs args)
        {
            // Everything the base renders is wrapped in an SVG "a" element, which makes the whole
            // legend clickable.
            using (handler.OpenCustomTag(out var tag, "a"))
            {
                if (Redirect.AppendContents
                    && Hyperlink.IsNullOrEmpty())
                {
                    // The id lets the appended legend content link back to this marker.
                    tag.CustomAttributes.Add("id", "linkto-" + GetLegendID());
                }
                // With no hyperlink, the link targets this legend's own ID. With
                // ParentControl.CustomID "pump", Label "A" and no CustomID, it gives id
                // "linkto-legend-pump-A" and href "#legend-pump-A".
                tag.CustomAttributes.Add("href", Hyperlink.IsNullOrEmpty()
                                                     ? "#" + GetLegendID()
                                                     : Hyperlink);

                base.OnRenderingSvg(handler, args);
            }
        }

        #endregion


        public string GetLegendID()
        {
            // The legend's own CustomID is appended only when set, which keeps IDs distinct when
            // two legends share a label.
            return "legend-" + ParentControl.CustomID + "-" + Label + (CustomID.IsNullOrEmpty() ? "" : "-" + CustomID);
        }
        private string defaultLabel()
        {
            // The success flag is ignored; on failure the out value is NOLABEL.
            tryGetDefaultLabel(out var r);
            return r;
        }
        private bool tryGetDefaultLabel(out string defLabel)
        {
            // Without a parent there is no element list to count in, so the placeholder is
            // returned.
            if (!HasParentControl)
            {
                defLabel = NOLABEL;
                return false;
            }
            // The index is this legend's position among the parent's DocLegend elements. To it is
            // added the number of DocLegend elements on each control that Recurse yields by
            // following ParentDocControl.
            int index = ParentControl.Elements.IndexByType<DocLegend>(this)
                        + ParentControl.Recurse(pdc => pdc.ParentDocControl)
                                       .Sum(pdc => pdc.Elements.OfType<DocLegend>()
                                                      .Count());
            int offset = ParentControl.LegendsLabelOffset;
            // A combined index of -1 yields NOLABEL and false.
            if (index == -1)
            {
                defLabel = NOLABEL;
                return false;
            }

            // With index 1 and offset 0 this gives "B". Index 27 also gives "B", because 27 % 26 =
            // 1.
            defLabel = string.Format("{0}", LABELCHARS[(index + offset) % LABELCHARS.Length]);
            return true;
        }
    }
}
