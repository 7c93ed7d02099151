/*
 * A plain tree node: a Guid Id and child nodes in Items, null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Common.Entities
{
    public sealed class NomenclatureHierarchie
    {
        public Guid Id { get; set; }
        public List<NomenclatureHierarchie> Items { get; set; }
    }
}
