/*
 * Holds one selectable form entry as a plain serializable record: several Guid identifiers, short
 * and long names, and three flags, with no behaviour of its own.
 */
namespace Forms.Module.Contracts
{
    using System;

    [Serializable]
    public sealed class FormSelection
    {
        public Guid Id { get; set; }

        public Guid SpecialityId { get; set; }

        public string ShortName { get; set; }

        public string LongName { get; set; }

        public Guid FormId { get; set; }

        public Guid VueDefautId { get; set; }

        public bool IsLetter { get; set; }

        public bool IsUnique { get; set; }

        public bool IsActif { get; set; }
    }
}
