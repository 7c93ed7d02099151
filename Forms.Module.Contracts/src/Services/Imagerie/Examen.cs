/*
 * Serializable imaging exam record whose lowercase properties carry flags, codes and labels, plus
 * a linked Technique object.
 */
using System;

namespace Forms.Module.Contracts.Services.Imagerie
{
    /// <summary>
    /// DTO des Examens
    /// </summary>
    [Serializable]
    public class Examen
    {
        public int gesid { get; set; }
        /// <summary>
        /// Most flags are nullable, so null stays distinct from false.
        /// </summary>
        public bool? gesurgenceByUf { get; set; }
        public bool? gesaulitdupatient { get; set; }
        public bool? gesposition { get; set; }
        public bool? gesincidencecompl { get; set; }
        public bool? gesincidence { get; set; }
        public bool? geslateralite { get; set; }
        /// <summary>
        /// This is set apart from the technique property below, and this class does not keep the
        /// two values in step.
        /// </summary>
        public int? tecid { get; set; }
        public string site_code { get; set; }
        public int? gesurgence { get; set; }
        public bool? gessuppr { get; set; }
        public short? gesrecommandation { get; set; }
        public string gesprecaution { get; set; }
        public string geslibelle { get; set; }
        public string code_geste { get; set; }
        public bool? gesmotivation { get; set; }
        public Technique technique { get; set; }

    }
}
