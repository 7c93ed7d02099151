/*
 * Adds, deletes, updates and lists attachments by forwarding each call to IPieceJointeService.
 * Callers supply the patient, responsibility centre and practitioner ids themselves, since none
 * are read from the edition context.
 */
using Forms.Module.Contracts.Services.PieceJointe;
using System;
using System.Collections.Generic;

namespace Forms.Module.Common.API
{
	public sealed class PieceJointeService : ModuleAPIService
    {
		public PieceJointeService(ModuleAPI moduleAPI)
			: base(moduleAPI)
		{
		}
        public Guid Ajouter(PieceJointe pj, int patientId, string codeCentreResponsabilite, int intervenantId)
        {
         // The returned Guid comes from the service; pj is passed exactly as the caller built it.
         return this.GetService<IPieceJointeService>().Ajouter(pj, patientId, codeCentreResponsabilite, intervenantId);
        }
        public bool Supprimer(Guid id, int intervenantId)
        {
           return this.GetService<IPieceJointeService>().Supprimer(id, intervenantId);
        }
        public bool Modifier(PieceJointe pj, int intervenantId)
        {
            return this.GetService<IPieceJointeService>().Modifier(pj, intervenantId);
            }
        public List<PieceJointe> Recuperer(int patientId, int intervenantId, string centreRespCode, PieceJointeLoadOptions loadOptions)
        {
       // loadOptions is forwarded untouched alongside the patient, practitioner and centre code.
       return    this.GetService<IPieceJointeService>().Recuperer(patientId, intervenantId, centreRespCode, loadOptions);
        }
    }
}
