/*
 * Picture box that paints a SerialImage scaled into its client area and can cache the painted
 * result in a bitmap. When clicked, it can also open the image in a viewer dialog. The image is
 * set through AssignMetaFile. Any change of image or client size discards the cached bitmap, so
 * the next paint rebuilds it. Saving and supported formats are delegated to the current
 * SerialImage; with none assigned, they do nothing or return null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using GEAP.CursorResources;
using GEAP.Forms.Dialog;
using GEAP.Classes.Base.Data.DB.Serializables;
using System;
using System.IO;
using System.Collections.Generic;
using GeapUI.Imaging;
using GeapUI.Drawing;

namespace GEAP.Controls.Improved
{
    public partial class MetaPictureBox : PictureBox, ISaveImageDevice
    {
        private bool _enableViewer;
        private SerialImage _paintingMetaFile;

        [Browsable(true)]
        [Category("Display")]
        public bool EnableViewer
        {
            get => _enableViewer;
            set
            {
                if (_enableViewer != value)
                {
                    _enableViewer = value;
                    // In the designer only the flag is stored; the cursor and click handler are
                    // left unchanged.
                    if (DesignMode)
                    {
                        return;
                    }

                    if (value)
                    {
                        Cursor = CustomCursors.ZoomIn;
                        // Removing before adding ensures the handler is never attached twice.
                        Click -= visualizeImage;
                        Click += visualizeImage;
                        return;
                    }

                    Cursor = DefaultCursor;
                    Click -= visualizeImage;
                }
            }
        }

        [DefaultValue(typeof(Size), "100, 100")]
        public Size OriginalProportion { get; set; }

        [DefaultValue(true)]
        public bool BufferedCaption { get; set; } = true;

        public Padding PaintOffset { get; set; } = new Padding(0);

        [DefaultValue("")]
        [Category("Display")]
        [Browsable(true)]
        public string Title { get; set; } = "";

        [Browsable(false)]
        internal SerialImage PaintingMetaFile
        {
            get => _paintingMetaFile;
            private set
            {
                // Assigning the same image keeps the cached bitmap; any other value, including
                // null, disposes it.
                if (_paintingMetaFile == value)
                    return;
                _paintingMetaFile = value;
                clearCaptionBuffer();
            }
        }

        public void AssignMetaFile(SerialImage img, string title)
        {
            AssignMetaFile(img);
            Title = title;
        }

        public void AssignMetaFile(SerialImage img)
        {
            PaintingMetaFile = img;
        }

        public IEnumerable<SaveImageFormat> GetSupportedFormats() => PaintingMetaFile?.GetSupportedFormats();

        public void Save(string fileName, SaveImageOptions options = null)
        {
            PaintingMetaFile?.Save(fileName, options);
        }

        public void Save(Stream stream, SaveImageOptions options = null)
        {
            PaintingMetaFile?.Save(stream, options);
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            clearCaptionBuffer();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            if (PaintingMetaFile?.Image is null || PaintingMetaFile.IsDisposed || 
                !DrawingForms.IsDrawable(pe.ClipRectangle))
            {
                return;
            }

            // With buffering, the figure is drawn once into a bitmap the size of the paint
            // rectangle, and later paints copy it unscaled to that rectangle's location. Without
            // buffering, the figure is redrawn on every paint.
            if (BufferedCaption)
            {
                var paintRectangle = getPaintRectangle();
                if (_captionBuffer is null)
                {
                    _captionBuffer = new Bitmap(paintRectangle.Width, paintRectangle.Height);
                    using var g = Graphics.FromImage(_captionBuffer);
                    paintFigure(g);
                }

                pe.Graphics.DrawImageUnscaled(_captionBuffer, paintRectangle.Location);
                return;
            }

            paintFigure(pe.Graphics);
        }

        private void clearCaptionBuffer()
        {
            _captionBuffer?.Dispose();
            _captionBuffer = null;
        }

        private Rectangle getPaintRectangle()
        {
            // Grows the client rectangle by PaintOffset on each side: for a 100x100 client with
            // Left 10 and Right 5, it becomes X -10 and width 115. The image size is then fitted
            // inside that by DrawingForms.FitInsideRectangle.
            var offsettedClientRectangle = new Rectangle(ClientRectangle.X - PaintOffset.Left, 
                ClientRectangle.Y - PaintOffset.Top,
                ClientRectangle.Width + PaintOffset.Left + PaintOffset.Right,
                ClientRectangle.Height + PaintOffset.Top + PaintOffset.Bottom);

            return DrawingForms.FitInsideRectangle(new Rectangle(Point.Empty, PaintingMetaFile.Image.Size),
                offsettedClientRectangle);
        }

        private void paintFigure(Graphics g)
        {
            var paintingRectangle = getPaintRectangle();
            g.InterpolationMode = InterpolationMode.High;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            // The figure is drawn at the origin of g with only the fitted size; in the buffered
            // path, that origin is the buffer's own.
            PaintingMetaFile.Draw(g, DrawingForms.ToRectangle(paintingRectangle.Size));
        }
        
        private void visualizeImage(object sender, EventArgs e)
        {
            if (PaintingMetaFile?.Image is null && Image is null)
                return;
            // Without an assigned SerialImage, one is built from the inherited Image and stored,
            // which also discards the cached bitmap.
            using var view = new ImageViewDialog(){ImageInput = PaintingMetaFile ?? (PaintingMetaFile = SerialImage.FromImage(Image))};
            view.SetTitle(Title);
            view.ShowDialog();
        }
    }
}
