/*
 * Plain serializable record pairing a speciality Guid with its short and long names.
 */
namespace Forms.Module.Contracts
{
    using System;

    [Serializable]
    public sealed class Speciality
    {
        public Guid Id { get; set; }

        public string ShortName { get; set; }

        public string LongName { get; set; }
    }
}
