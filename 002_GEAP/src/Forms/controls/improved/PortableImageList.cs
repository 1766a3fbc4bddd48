using System;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GEAP.Controls.Improved
{
    /// <summary>
    /// A component that holds an ImageList and forwards its members to it. Every forwarder
    /// dereferences _baseList, so any member used after Dispose throws.
    /// </summary>
    public class PortableImageList : Component
    {
        private ImageList? _baseList;

        // Summary:
        //     Initializes a new instance of the System.Windows.Forms.ImageList class.
        public PortableImageList()
        {
            _baseList = new ImageList();
        }

        //
        // Summary:
        //     Initializes a new instance of the System.Windows.Forms.ImageList class with a
        //     specified container.
        //
        // Parameters:
        //   container:
        //     The container for the System.Windows.Forms.ImageList.
        public PortableImageList(IContainer container)
        {
            // The inner list, not this wrapper, is what gets added to the container.
            _baseList = new ImageList(container);
        }

        protected override void Dispose(bool disposing)
        {
            // The base runs first, so Disposed handlers still see a live inner list.
            base.Dispose(disposing);
            if (disposing && _baseList is not null)
            {
                _baseList.Dispose();
                // Clearing the field makes later access fail at once, not reach a disposed
                // ImageList.
                _baseList = null;
            }
        }

        // Summary:
        //     Gets or sets the color depth of the image list. This determines how colors are
        //     rendered.
        //
        // Returns:
        //     One of the System.Windows.Forms.ColorDepth values.
        //
        // Exceptions:
        //   T:System.ArgumentException:
        //     The value specified for a set operation is not a member of the System.Windows.Forms.ColorDepth
        //     enumeration.
        //
        //   T:System.ArgumentException:
        //     It is not possible to change the color depth when there are images in the list.
        public ColorDepth ColorDepth { get => _baseList!.ColorDepth; set => _baseList!.ColorDepth = value; }

        // Summary:
        //     Gets or sets the transparent color for the image list.
        //
        // Returns:
        //     A System.Drawing.Color that represents the transparent color for the list.
        public Color TransparentColor { get => _baseList!.TransparentColor; set => _baseList!.TransparentColor = value; }

        //
        // Summary:
        //     Gets or sets the data associated with this System.Windows.Forms.ImageList.
        //
        // Returns:
        //     An System.Object that contains the data the developer associates with this
        //     System.Windows.Forms.ImageList. The default is null.
        [DefaultValue(null)]
        [Bindable(true)]
        [TypeConverter(typeof(StringConverter))]
        [Localizable(false)]
        public object? Tag { get => _baseList!.Tag; set => _baseList!.Tag = value; }

        //
        // Summary:
        //     Gets or sets the System.Windows.Forms.ImageListStreamer associated with this
        //     System.Windows.Forms.ImageList.
        //
        // Returns:
        //     An System.Object that contains a System.Windows.Forms.ImageListStreamer.
        [DefaultValue(null)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public ImageListStreamer? ImageStream { get => _baseList!.ImageStream; set => _baseList!.ImageStream = value; }

        //
        // Summary:
        //     Gets or sets the size of the images in the System.Windows.Forms.ImageList.
        //
        // Returns:
        //     A System.Drawing.Size that represents the pixel size of the images.
        //
        // Exceptions:
        //   T:System.ArgumentException:
        //     The System.Drawing.Size value is not valid (when the System.Drawing.Size.Width
        //     or System.Drawing.Size.Height is greater than 256 or less than 1).
        [Localizable(true)]
        public Size ImageSize { get => _baseList!.ImageSize; set => _baseList!.ImageSize = value; }

        //
        // Summary:
        //     Gets a System.Windows.Forms.ImageList.ImageCollection that contains the images
        //     in the System.Windows.Forms.ImageList.
        //
        // Returns:
        //     A System.Windows.Forms.ImageList.ImageCollection that contains System.Drawing.Image
        //     objects used in the System.Windows.Forms.ImageList.
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [MergableProperty(false)]
        public ImageList.ImageCollection? Images => _baseList!.Images;

        //
        // Summary:
        //     Gets a value indicating whether a handle has been associated with the System.Windows.Forms.ImageList.
        //
        // Returns:
        //     true if a handle has been associated with the System.Windows.Forms.ImageList;
        //     otherwise, false.
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool HandleCreated => _baseList!.HandleCreated;

        //
        // Summary:
        //     Gets the handle of the image list.
        //
        // Returns:
        //     An System.IntPtr representing the list.
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public nint Handle => _baseList!.Handle;

        //
        // Summary:
        //     Occurs when the handle of the image list is re-created. This happens only when
        //     the System.Windows.Forms.ImageList.ColorDepth property is modified.
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public event EventHandler? RecreateHandle
        {
            // Handlers are attached to the inner list, so the sender they receive is the
            // ImageList, not this wrapper.
            add => _baseList!.RecreateHandle += value;
            remove => _baseList!.RecreateHandle -= value;
        }

        //
        // Summary:
        //     Draws the specified image using the specified System.Drawing.Graphics, and the
        //     location, size, and image indicated.
        //
        // Parameters:
        //   g:
        //     The System.Drawing.Graphics object into which to draw the image.
        //
        //   x:
        //     The x coordinate of the location within the System.Drawing.Graphics at which
        //     to draw the image.
        //
        //   y:
        //     The y coordinate of the location within the System.Drawing.Graphics at which
        //     to draw the image.
        //
        //   width:
        //     The width of the System.Drawing.Image object to be drawn.
        //
        //   height:
        //     The height of the System.Drawing.Image object to be drawn.
        //
        //   index:
        //     The index to the image to draw.
        //
        // Exceptions:
        //   T:System.ArgumentOutOfRangeException:
        //     The index is not valid.-or- The image in the System.Windows.Forms.ImageList
        //     is invalid.
        public void Draw(Graphics g, int x, int y, int width, int height, int index) => _baseList!.Draw(g, x, y, width, height, index);

        //
        // Summary:
        //     Draws the specified image using the specified System.Drawing.Graphics, and the
        //     location and image indicated.
        //
        // Parameters:
        //   g:
        //     The System.Drawing.Graphics object into which to draw the image.
        //
        //   x:
        //     The x coordinate of the location within the System.Drawing.Graphics at which
        //     to draw the image.
        //
        //   y:
        //     The y coordinate of the location within the System.Drawing.Graphics at which
        //     to draw the image.
        //
        //   index:
        //     The index of the image to draw.
        //
        // Exceptions:
        //   T:System.ArgumentOutOfRangeException:
        //     index value is not within the range of valid indexes for the image list.
        public void Draw(Graphics g, int x, int y, int index) => _baseList!.Draw(g, x, y, index);

        //
        // Summary:
        //     Draws the specified image using the specified System.Drawing.Graphics, Point,
        //     and image.
        //
        // Parameters:
        //   g:
        //     The System.Drawing.Graphics object into which to draw the image.
        //
        //   pt:
        //     The location, represented by a System.Drawing.Point, within the System.Drawing.Graphics
        //     at which to draw the image.
        //
        //   index:
        //     The index of the image to draw.
        //
        // Exceptions:
        //   T:System.ArgumentOutOfRangeException:
        //     index value is not within the range of valid indexes for the image list.
        public void Draw(Graphics g, Point pt, int index) => _baseList!.Draw(g, pt, index);

        //
        // Summary:
        //     Displays the System.Windows.Forms.ImageList.Images.Count property value and
        //     the System.Windows.Forms.ImageList.ImageStream object as a string.
        //
        // Returns:
        //     The string with the System.Windows.Forms.ImageList.Images collection's System.Windows.Forms.ImageList.Images.Count
        //     property value and System.Windows.Forms.ImageList.ImageStream.
        public override string? ToString() => _baseList!.ToString();
    }
}
