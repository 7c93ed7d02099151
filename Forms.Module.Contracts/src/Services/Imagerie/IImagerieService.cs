using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Imagerie
{
    /// <summary>
    /// Declares the Imagerie contract: sending a fiche and looking up exam gestures by keywords or
    /// ids, plus the UFs tied to a gesture.
    /// </summary>
    public interface IImagerieService : IService
    {
        Boolean TransmettreFicheDominho(Int32 ficheId, Guid formulaireGuid, Int32 typeDemande, Int32 patientId);

        /// <summary>
        /// Takes the same arguments as TransmettreFicheDominho plus contenuFiche as an explicit
        /// String.
        /// </summary>
        Boolean TransmettreFicheDominhoAvecContenu(Int32 ficheId, Guid formulaireGuid, Int32 typeDemande, Int32 patientId, String contenuFiche);

        List<Examen> RecupererGestesParMotsCles(String motsCles);

        Examen RecupererGesteParId(Int32 idGeste);

        List<Examen> RecupererListeGestesParId(List<Int32> idGestes);

        List<String> RecupererUfsParGeste(Int32 idGeste);

    }
}
