/*
 * Shows an image in a picture box inside a panel and lets the user drag it with the mouse, zoom it
 * with the wheel, reset its size and save it to a file. The drag handlers share `_mouseDown` and
 * `_oldPos`, which are set on mouse down and read on each move. Both dragging and zooming clamp
 * the box's position so that it always spans the panel's center point. `_currentPropotion` counts
 * zoom steps until Restore resets it. The options of the last confirmed save are static, so every
 * instance of the dialog starts from them.
 */
using GEAP.Classes.Base.Data.DB.Serializables;
using GEAP.Controls.Improved;
using GEAP.Properties;
using GeapUI.Drawing;
using GeapUI.Imaging;
using System;
using System.Drawing;
using System.Windows.Forms;
using GeapCommon.Extensions;
using System.Linq;

namespace GEAP.Forms.Dialog
{
    public sealed partial class ImageViewDialog : DialogFormBase
    {

        #region Fields
        private Cursor _grabOpen;
        private Cursor _grabClosed;

        private bool _mouseDown;
        /// <summary>
        /// Net number of zoom steps taken: each wheel-up step scales by 1.25 and each wheel-down
        /// step by 0.8, and the count stays within -5 to 15.
        /// </summary>
        private int _currentPropotion;
        /// <summary>
        /// Grab point in metaPicBox client coordinates, recorded on mouse down and used as the drag
        /// anchor.
        /// </summary>
        private Point _oldPos = Point.Empty;

        /// <summary>
        /// Null until the first save confirmed with OK.
        /// </summary>
        private static SaveImageOptions _lastSaveImgOptions = null;
        #endregion




        public ImageViewDialog()
        {
            InitializeComponent();
            DoubleBuffered = true; //prevents flickering

            _grabOpen = CursorResources.CustomCursors.GrabOpen;
            _grabClosed = CursorResources.CustomCursors.GrabClosed;

            metaPicBox.Cursor = _grabOpen;

            // Only the picture box gets the wheel handler; wheel events over the bare panel do not
            // zoom.
            metaPicBox.MouseWheel += zoomScroll;
        }


        /// <summary>
        /// The title always reaches the picture box, where it later becomes the save file name; the
        /// window caption changes only for a non-blank title.
        /// </summary>
        public void SetTitle(string title)
        {
            metaPicBox.Title = title;
            if (!string.IsNullOrWhiteSpace(title))
                this.Text = title;
        }

        #region Move method

        private void imgMouseDown(object sender, MouseEventArgs e) //set move variable to true when moving and set the position of mouse
        {
            _mouseDown = true;

            // The panel and the box share these handlers, so the cursor is converted rather than
            // taking e.Location, which keeps the anchor in box coordinates whichever control
            // raised the event.
            _oldPos = metaPicBox.PointToClient(Cursor.Position);

            this.Cursor = _grabClosed;
            metaPicBox.Cursor = _grabClosed;
        }

        private void imgMouseUp(object sender, MouseEventArgs e) //set move variable to false when paused
        {
            _mouseDown = false;

            this.Cursor = Cursors.Default;
            metaPicBox.Cursor = _grabOpen;
        }

        private void imgMove(object sender, MouseEventArgs e)
        {
            if (_mouseDown)
            {
                var metaPicBoxBounds = metaPicBox.Bounds;
                var mousePos = metaPicBox.PointToClient(Cursor.Position);
                var cornerMoveXY = DrawingForms.Center(this.panel.ClientRectangle);


                // New Left is the old Left plus the cursor's shift from the anchor, so the grabbed
                // point stays under the cursor: with _oldPos.X 50, Left 10 and the cursor now at
                // box X 70, Left becomes 30.
                int currentPosX = mousePos.X + metaPicBox.Left - _oldPos.X;
                int currentPosY = mousePos.Y + metaPicBox.Top - _oldPos.Y;


                // Keeps Left within [center - width, center], so the box covers the panel center:
                // with center X 200 and width 300, Left is limited to -100..200.
                if (currentPosX < cornerMoveXY.X - metaPicBoxBounds.Width)
                    currentPosX = cornerMoveXY.X - metaPicBoxBounds.Width;
                else if (currentPosX > cornerMoveXY.X)
                    currentPosX = cornerMoveXY.X;

                if (currentPosY < cornerMoveXY.Y - metaPicBoxBounds.Height)
                    currentPosY = cornerMoveXY.Y - metaPicBoxBounds.Height;
                else if (currentPosY > cornerMoveXY.Y)
                    currentPosY = cornerMoveXY.Y;

                metaPicBox.Top = currentPosY;
                metaPicBox.Left = currentPosX;
            } //Sposta picturebox durante il mouse down
        }
        #endregion
        #region Zoom method
        private void zoomScroll(object sender, MouseEventArgs e)
        {
            int direction = e.Delta > 0 ? 1 :
                            e.Delta < 0 ? -1 :
                            0;

            Point mousePosition = new Point(e.X.Clamp(0, metaPicBox.Width), e.Y.Clamp(0, metaPicBox.Height));

            bool skipScroll = false;
            double proportion = 1;
            // At the limits (15 in, -5 out), or when Delta is 0, nothing is resized. 1.25 and 0.8
            // are reciprocals, so one step in followed by one step out gives back the same factor.
            if (direction > 0 && _currentPropotion < 15)
            {
                proportion = 1.25;
                _currentPropotion++;
                skipScroll = true;
            }
            else if (direction < 0 && _currentPropotion > -5)
            {
                proportion = (0.8);
                _currentPropotion--;
                skipScroll = true;
            }
            if (skipScroll)
            {
                // Redraw is suspended while the bounds change; ResumeDrawing turns it back on and
                // refreshes both the box and the panel.
                SuspendDrawing(metaPicBox);
                Rectangle newSizeBox = DrawingForms.GrowRectangleFromPoint(metaPicBox.Bounds, mousePosition, panel.PointToClient(Cursor.Position), proportion);

                var cornerMoveXY = DrawingForms.Center(this.panel.ClientRectangle);
                var pos = new Point(newSizeBox.X, newSizeBox.Y);

                // Same center-spanning clamp as in dragging, applied to the new size.
                if (pos.X < cornerMoveXY.X - newSizeBox.Width)
                    pos.X = cornerMoveXY.X - newSizeBox.Width;
                else if (pos.X > cornerMoveXY.X)
                    pos.X = cornerMoveXY.X;

                if (pos.Y < cornerMoveXY.Y - newSizeBox.Height)
                    pos.Y = cornerMoveXY.Y - newSizeBox.Height;
                else if (pos.Y > cornerMoveXY.Y)
                    pos.Y = cornerMoveXY.Y;
                newSizeBox.Location = pos;

                metaPicBox.Bounds = newSizeBox;

                metaPicBox.Invalidate();

                ResumeDrawing(metaPicBox);
                ResumeDrawing(panel);
            }
        }
        #endregion

        private void bRestore_Click(object sender, EventArgs e)
        {
            // Restore makes a square whose side is the panel's shorter side, placed at the
            // top-left corner, and it clears the zoom count.
            int size = Math.Min(panel.Width, panel.Height);

            metaPicBox.SetBounds(0, 0, size, size);

            _currentPropotion = 0;
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            if (metaPicBox?.PaintingMetaFile?.Image == null)
                return;

            // Starts from a copy of the previous options; only on the first save is the format
            // set, to the first format the box supports.
            var imgParams = new SaveImageOptions(_lastSaveImgOptions);
            if (_lastSaveImgOptions == null)
            {
                imgParams.ImageFormat = metaPicBox.GetSupportedFormats().FirstOrDefault();
            }
            imgParams.BackgroundColor = metaPicBox.BackColor;
            // The saved image takes the current on-screen size, so zooming changes the output
            // resolution.
            imgParams.OutputSize = (metaPicBox.Bounds).Size;
            // Only the letters and digits of the title, or of "figure" through OrIfEmpty, are kept
            // for the file name.
            imgParams.FileName = new string(metaPicBox.Title.OrIfEmpty("figure").Where(char.IsLetterOrDigit).ToArray());

            if (metaPicBox.SaveImageByDialog<WaitWindow>(imgParams) == DialogResult.OK)
            {
                // Kept only on OK, so a cancelled dialog leaves the previous options in place.
                _lastSaveImgOptions = imgParams;
            }
        }
    }
}
