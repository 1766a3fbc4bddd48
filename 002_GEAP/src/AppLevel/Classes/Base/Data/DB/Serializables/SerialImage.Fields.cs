using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using Svg;

namespace GEAP.Classes.Base.Data.DB.Serializables
{
    // The inner images the serial images keep in memory (rebuilt from _imgData on deserialization, never serialized).
    public abstract partial class SerialImage
    {
        [IgnoreDataMember]
        protected Image _image;
        [IgnoreDataMember]
        protected Bitmap _bitmap;
        [IgnoreDataMember]
        protected Metafile _metafile;
        [IgnoreDataMember]
        protected SvgDocument _svgDoc;
        [IgnoreDataMember]
        protected SizeF _originalSize;
    }
}
