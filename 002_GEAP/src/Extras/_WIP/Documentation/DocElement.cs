using GeapUI.Drawing;
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace GEAP.Classes.Base.Documentation
{
    /// <summary>
    /// Represents a drawable element inside a Documentation Control.
    /// </summary>
    public abstract class DocElement : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Events / Delegates
        /// <summary>
        /// Occurs when a property value has changed.
        /// </summary>
        [Category("Behavior")]
        public event PropertyChangedEventHandler PropertyChanged;

        #region INotifyPropertyChanging Members

        /// <summary>
        /// Occurs when a property value is changing.
        /// </summary>
        [Category("Behavior")]
        public event PropertyChangingEventHandler PropertyChanging;

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the name of this <see cref="DocElement"/>.
        /// </summary>
        [Category("General")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the identifier string for this <see cref="DocElement"/> when used as a
        /// link target.
        /// </summary>
        /// <returns>
        /// The anchor identifier string for this <see cref="DocElement"/>. The default is an
        /// empty string ("").
        /// </returns>
        [Category("Document"), DefaultValue("")]
        public string CustomID { get; set; } = "";

        /// <summary>
        /// Gets the parent <see cref="DocControl"/> that contains this
        /// <see cref="DocElement"/>.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DocControl ParentControl { get; internal set; }
        /// <summary>
        /// Gets whether this <see cref="DocElement"/> can be rendered.
        /// </summary>
        protected virtual bool CanRenderElement => HasParentControl;
        /// <summary>
        /// Gets whether this <see cref="DocElement"/> has a valid parent control.
        /// </summary>
        protected bool HasParentControl => ParentControl != null;
        /// <summary>
        /// Gets the collection of elements that this <see cref="DocElement"/> is a member of.
        /// </summary>
        protected DocControl.DocElementCollection ParentCollection => ParentControl?.Elements;

        #endregion

        #region Public Methods

        /// <summary>
        /// Renders this <see cref="DocElement"/> to the document context.
        /// </summary>
        public void RenderElement(DocRenderElementArgs args)
        {
            // When CanRenderElement is false the call does nothing and raises no error. By default
            // this happens when the element has no parent control.
            if (CanRenderElement)
            {
                // Draws with args.Handler; any other handler is not involved.
                OnRenderingElement(args.Handler, args);
            }
        }
        /// <summary>
        /// Renders this <see cref="DocElement"/> to the document context.
        /// </summary>
        public void RenderElement(IDrawingHandler handler)
        {
            if (CanRenderElement)
            {
                // DocRenderElementArgs throws on a null control. An override of CanRenderElement
                // that returns true without a parent would therefore fail here.
                OnRenderingElement(handler, new DocRenderElementArgs(handler, ParentControl));
            }
        }
        /// <summary>
        /// Provides a more descriptive, human-readable form of this
        /// <see cref="DocElement"/>.
        /// </summary>
        public override string ToString()
        {
            string indexString;
            Type elemType = GetType();
            if (HasParentControl)
            {
                // Position among the parent's elements of the same runtime type. A result of -1 is
                // shown as "?", giving for example "DocLegend (?)" next to "DocLegend (2)".
                int index = ParentCollection.IndexByType(this, elemType);
                indexString = (index == -1 ? "?" : index.ToString());
            }
            else
            {
                indexString = "?";
            }
            return (elemType.Name + " (" + indexString + ")");
        }

        #endregion

        #region Event Triggering
        /// <summary>
        /// Raises the <see cref="PropertyChanging"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnNotifyChanging([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills propertyName with the calling member's name when it is
            // omitted. Setters that pass nameof explicitly bypass this.
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }
        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        protected virtual void OnNotifyParent([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Despite its name, this raises this element's own PropertyChanged event.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Renders this element, starting from reset drawing properties.
        /// </summary>
        /// <param name="handler">The drawing handler used for rendering.</param>
        /// <param name="e">
        /// A <see cref="DocRenderElementArgs"/> that contains the rendering data.
        /// </param>
        protected virtual void OnRenderingElement(IDrawingHandler handler, DocRenderElementArgs e)
        {
            // Subclasses should call this first. The pen and string format are shared through
            // DocRenderElementArgs, so without the reset one element's settings would leak into
            // the next.
            e.ResetDrawingProperties();
        }

        #endregion
    }
}
