/*
 * Draws label text over a soft drop shadow. OnPaint first renders the text in a translucent shadow
 * colour into a bitmap half the client size. It then stretches that bitmap back over the control
 * with bicubic interpolation, which blurs the shadow, and draws the real text in ForeColor on top.
 * Both passes use the same centred typographic StringFormat built in the constructor, and setting
 * RenderingMode repaints the control immediately.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using GeapUI.Drawing;
 
namespace GEAP.Controls.Improved
{
    public partial class LabelWithShadows : Label
    {
        /// <summary>
        /// This bit is OR-ed into the window class style in CreateParams; CS_DROPSHADOW makes the
        /// system draw a shadow around the window.
        /// </summary>
        private const int CS_DROPSHADOW = 131072;
        
        public Color ShadowColor { get => shadowColor; set => shadowColor = value; }

        public TextRenderingHint RenderingMode
        {
            get => renderingMode;
            set
            {
                renderingMode = value;
                this.Invalidate();
            }
        }
        private Color shadowColor;
        private TextRenderingHint renderingMode;
 
        public LabelWithShadows()
        {
            this.SetStyle((ControlStyles)CS_DROPSHADOW, true);
            this.UpdateStyles();
            shadowColor = Color.Black;
            renderingMode = TextRenderingHint.AntiAliasGridFit;
            _strFmt = new StringFormat(StringFormat.GenericTypographic)
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
            };
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
        }
        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);
            if (!disposing) return;
            // The string format is disposed only on explicit disposal, after the base class has
            // released the control.
            _strFmt.Dispose();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Buffered painting
            Rectangle clientRectangle = ClientRectangle;
            if (!DrawingForms.IsDrawable(clientRectangle))
                return;

            Graphics graphics = e.Graphics;

            // Shadow parameters
            const float SHADOW_SIZE = 2f; 
            const int SHADOW_ANGLE = 315; 
            const int SHADOW_ALPHA = 50; 
            const int SHADOW_DISTANCE = 4; 

            // Create bitmap and off-screen graphics
            using (Bitmap pOffScreenBitmap = new Bitmap(Math.Max((int)((float)clientRectangle.Width / SHADOW_SIZE), 1), 
                Math.Max((int)((float)clientRectangle.Height / SHADOW_SIZE), 1)))
            {
                using (Graphics pOffScreenGraphics = Graphics.FromImage(pOffScreenBitmap))
                {
                    // Set rendering modes
                    pOffScreenGraphics.TextRenderingHint = renderingMode;

                    // Draw shadow
                    var matrix = new Matrix();
                    // The transform maps client coordinates into the half-size bitmap. Translate
                    // is prepended, so text is first shifted 4 units at 315 degrees, about (2.83,
                    // 2.83) right and down, and then scaled by 0.5; a 200x50 client area draws
                    // into a 100x25 bitmap.
                    matrix.Scale((1.0f / SHADOW_SIZE), (1.0f / SHADOW_SIZE));
                    matrix.Translate((float)(SHADOW_DISTANCE * Math.Cos(SHADOW_ANGLE * Math.PI / 180.0)), (float)(-SHADOW_DISTANCE * Math.Sin(SHADOW_ANGLE * Math.PI / 180.0)));
                    
                    pOffScreenGraphics.Transform = matrix;

                    // The shadow colour uses an alpha of 50 out of 255.
                    pOffScreenGraphics.DrawString(Text, Font, new SolidBrush(Color.FromArgb(SHADOW_ALPHA, shadowColor)),
                        clientRectangle, _strFmt);
                }
 
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(pOffScreenBitmap, ClientRectangle, 0, 0, pOffScreenBitmap.Width, pOffScreenBitmap.Height,
                                   GraphicsUnit.Pixel);

                // A value of 0 is SystemDefault; in that case the foreground text uses AntiAlias,
                // and any other mode is applied as set.
                graphics.TextRenderingHint = ((int)renderingMode == 0) ? TextRenderingHint.AntiAlias : renderingMode;

                graphics.DrawString(Text, Font, new SolidBrush(ForeColor),
                    clientRectangle, _strFmt);
            }
        }
    }
}
