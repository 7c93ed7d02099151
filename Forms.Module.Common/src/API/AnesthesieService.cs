/*
 * Passes a consultation to IAnesthesieService.ExportToDiane through the inherited GetService. The
 * export and any failure come entirely from that service.
 */
using Forms.Module.Contracts.Services.Anesthesie;

namespace Forms.Module.Common.API
{
    public class AnesthesieService : ModuleAPIService
    {
        public AnesthesieService(ModuleAPI moduleAPI)
            : base(moduleAPI)
        {
        }

        public void ExportToDiane(ConsultationAnesthesie consultation)
        {
            GetService<IAnesthesieService>().ExportToDiane(consultation);
        }
    }
}
