/*
 * Nomenclature definition: its original items, model, view, type and an int MaxDepth.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts
{
    public interface INomenclature
    {
        Guid Id { get; }
        string Label { get; }
        IEnumerable<NomenclatureItem> OriginalItems { get; }
        IModel Model { get; }
        IView View { get; }
        int MaxDepth { get; }
        NomenclatureType Type { get; }
        /// <summary>
        /// IsVisible returns a three-valued NomenclatureAccessMode, not a bool.
        /// </summary>
        NomenclatureAccessMode IsVisible { get; }
    }
}
