/*
 * Lets a form track its sub-forms: read or replace their SubFormIdentifier list, and render chosen
 * ones as PDF bytes.
 */
using System.Collections.Generic;

namespace Forms.Module.Contracts
{
    public interface ICanContainChildForm
    {
        void UpdateSubFormIds(List<SubFormIdentifier> subFormIdentifiers);
        List<SubFormIdentifier> GetSubFormIdentifiers();
        byte[] GetViewAsPdf(List<SubFormIdentifier> identifiers);
    }
}
