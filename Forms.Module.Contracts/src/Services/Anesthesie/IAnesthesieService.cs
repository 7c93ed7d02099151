/*
 * Single-method service that takes a ConsultationAnesthesie for ExportToDiane and returns nothing.
 */
namespace Forms.Module.Contracts.Services.Anesthesie
{
    public interface IAnesthesieService : IService
    {
        void ExportToDiane(ConsultationAnesthesie consultation);
    }
}
