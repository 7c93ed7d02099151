/*
 * Describes a host-side action that a form requests. Each settable property mirrors a parameter of
 * one of the five action methods. Type holds an ExecutionType whose members other than None share
 * those method names.
 */
using System;

namespace Forms.Module.Contracts
{
    public interface IExecutionContext
    {
        ExecutionType Type { get; set; }
        /// <summary>
        /// PatientId is nullable here, while the action methods take a plain int patientId.
        /// </summary>
        int? PatientId { get; set; }
        string CentreResponsabiliteCode { get; set; }
        byte[] File { get; set; }
        string FileName { get; set; }
        FileType FileType { get; set; }
        Guid[] LetterTemplateIds { get; set; }
        /// <summary>
        /// This matches the LetterFicheTemplate array taken by CreatePrintLetterTemplates;
        /// LetterTemplateIds matches the Guid array taken by PrintLetterTemplates.
        /// </summary>
        LetterFicheTemplate[] LetterFicheTemplates { get; set; }
        Correspondant[] Correspondants { get; set; }
        Guid? DossierSpecialiteId { get; set; }
        int[] FicheIds { get; set; }

        void OpenCapMedecin(int patientId, string crCode);
        void Upload(byte[] file, FileType fileType, string fileName);
        void PrintLetterTemplates(Guid[] letterTemplateIds, Correspondant[] correspondants, int patientId, string centreResponsabiliteCode, Guid? dossierSpecialiteId);
        void PrintFiches(int[] ficheIds);
        void CreatePrintLetterTemplates(LetterFicheTemplate[] letterTemplates, int patientId, string centreResponsabiliteCode, Guid? dossierSpecialiteId);
    }
}
