/*
 * Defines a disposable component that exposes documentation controls, and a delegate that creates
 * one for a given Type.
 */
namespace GEAP.Classes.Base.Documentation
{
    using GEAP.Classes.Base.Data.Model.Interfaces;
    using GEAP.Controls.Improved;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Resources;

    public interface IDocProvider: IComponent, IDisposable
    {
        /// <summary>
        /// A single designated control, kept apart from the full set that GetDocumentations
        /// returns.
        /// </summary>
        DocControl PrimaryDocumentation { get; }

        IEnumerable<DocControl> GetDocumentations();
    }

    public delegate IDocProvider InstanceDocProviderHandler(object sender, Type type);
}
