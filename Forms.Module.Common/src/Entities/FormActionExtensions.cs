/*
 * Maps each FormAction value to a fixed Guid identifier. Values without a case are rejected with
 * NotSupportedException instead of getting a made-up id.
 */
using System;

namespace Forms.Module.Common.Entities
{
    public static class FormActionExtensions
    {
        /// <summary>
        /// Extension method, so it can be called as action.GetGuid(). Each call builds a new Guid
        /// from a constant string.
        /// </summary>
        public static Guid GetGuid(this FormAction action)
        {
            // Each case returns its own Guid literal. Editing a literal changes the identifier
            // that code matching on that Guid relies on.
            switch (action)
            {
                case FormAction.Venue:
                    return new Guid(@"3FC7FDDE-A173-4794-ABF0-4ADDB3F65C08");
                case FormAction.Imprimer:
                    return new Guid(@"C705C6F2-7E38-4277-9F91-036E643F8604");
                case FormAction.EnvoyerALaFrappe:
                    return new Guid(@"4C11C55B-4E94-4733-964D-0D50DD71120F");
                case FormAction.NePlusEnvoyerALaFrappe:
                    return new Guid(@"2F98EEBE-FFF5-41EB-A286-71BD1B7BB49B");
                case FormAction.PieceJointe:
                    return new Guid(@"6723F5DC-0BEB-4044-BF44-0D788D1CFC3D");
                case FormAction.Enregistrer:
                    return new Guid(@"ED540A62-5534-40A3-830A-2A61CF9C381C");
                case FormAction.ImprimerAvecWord:
                    return new Guid(@"ED4458D1-362D-4503-A006-3B0BFDFA22F0");
                case FormAction.Menu:
                    return new Guid(@"6B10B52E-6267-48DB-91E1-5030B99C0B03");
                case FormAction.Proprietes:
                    return new Guid(@"DBB428EF-338C-4289-AEDC-5458ABFF7949");
                case FormAction.ValiderEtADiffuser:
                    return new Guid(@"2ADA01EC-26C4-41FC-883B-8426148F41F4");
                case FormAction.Valider:
                    return new Guid(@"C25A1644-7853-4820-B145-5E08E4FA452B");
                case FormAction.EnregistrerEtNouveau:
                    return new Guid(@"D5420FA6-D025-4E7D-A086-66E7999D9E16");
                case FormAction.ImprimerImmediatementAvecWord:
                    return new Guid(@"00D3EE55-A249-472D-9385-6F287F43AE8F");
                case FormAction.Supprimer:
                    return new Guid(@"1DCAB809-6E84-455E-BDFE-9357FE5E0A35");
                case FormAction.CompteRendu:
                    return new Guid(@"C4EBE387-863A-4A45-AE90-96E0C4E5519A");
                case FormAction.EnregistrerEtFermer:
                    return new Guid(@"8E2D3250-A938-49B2-8538-A90DD99B11EA");
                case FormAction.ACorriger:
                    return new Guid(@"3D380412-6085-4CA8-9375-B3CA58002CCF");
                case FormAction.Fermer:
                    return new Guid(@"E4701F44-9FC7-4A6A-B217-C3655106BE1A");
                case FormAction.NouvelleVersion:
                    return new Guid(@"589BE448-7DFF-42EB-A10D-D6145E59B5BB");
                case FormAction.AValider:
                    return new Guid(@"475DC7E5-E0BE-41E6-A38F-EDAC3032AF0D");
                case FormAction.Historique:
                    return new Guid(@"9792A114-AF20-40FF-8FDB-FAACEAFFA876");
                case FormAction.Nouveau:
                    return new Guid(@"8214B606-E7CC-44CB-AEA7-FEA585FC4A4A");
                case FormAction.Dupliquer:
                    return new Guid(@"80B9C794-60E6-412B-9D69-2A2D62335CD6");
                case FormAction.Initial:
                    // This literal is lower case. Guid parsing ignores case, so it still gives the
                    // same value as its upper-case form.
                    return new Guid(@"8621d372-d60d-43f5-aa11-d48beefd4b68");
                case FormAction.Cloturer:
                    return new Guid(@"5A5054B5-2320-4582-87DF-391DFE2BCA81");
                case FormAction.Restaurer:
                    return new Guid(@"F9DA1853-FC10-4FD8-A1DF-840ABE76DB3B");
                case FormAction.OuvrirNouvelleFicheSpecifique:
                    return new Guid(@"BD293E63-1E5C-409C-B18C-877506FF0764");
                case FormAction.OuvrirConfidentialite:
                    return new Guid(@"E84AC90D-BFE6-4D00-83F1-5FE0B4D0BF2D");
                // Reached by any enum value with no case above, including undefined numeric values
                // cast to FormAction. New FormAction members need a case here.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
