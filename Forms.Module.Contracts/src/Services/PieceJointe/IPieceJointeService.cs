using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.PieceJointe
{
    /// <summary>
    /// Declares the attachment contract for adding, deleting, updating and listing attachments. The
    /// Guid returned by Ajouter identifies the attachment for later calls to Supprimer.
    /// </summary>
    public interface IPieceJointeService : IService
    {
        Guid Ajouter(PieceJointe pj, Int32 patientId, String codeCentreResponsabilite, Int32 intervenantId);

        Boolean Supprimer(Guid id, Int32 intervenantId);

        Boolean Modifier(PieceJointe pj, Int32 intervenantId);

        /// <summary>
        /// loadOptions selects None or Content for the returned attachments.
        /// </summary>
        List<PieceJointe> Recuperer(Int32 patientId, Int32 intervenantId, String centreRespCode, PieceJointeLoadOptions loadOptions);
    }
}
