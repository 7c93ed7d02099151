/*
 * Carries a minimal clinician record and converts it to and from an ObjectNode tree. GetData
 * writes every property under a fixed key. It stores the Qualite, Sexe and Titre enums as
 * integers, and the Role as its own nested node or as a NullNode. SetData reads the same keys back
 * and casts the numbers to their target types. Both methods must therefore keep identical key
 * spellings and the same enum encoding.
 */
using System;

// ReSharper disable once CheckNamespace

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Classe de base pour les entités de type intervenants
    /// Contient les informations minimales
    /// </summary>
    [Serializable]
    public sealed class Intervenant
    {
        public int Id { get; set; }
        public int? AncienIdIntervenant { get; set; }
        public string EmailPrincipal { get; set; }
        public string EmailSecondaire { get; set; }
        public string Login { get; set; }
        public string Matricule { get; set; }
        public string Nom { get; set; }
        public string NomComplet { get; set; }
        public string Prenom { get; set; }
        public int? ProfessionId { get; set; }
        public Qualite Qualite { get; set; }
        public string Rpps { get; set; }
        public Sexe Sexe { get; set; }
        public string SiteCode { get; set; }
        public bool? Supprime { get; set; }
        public Titre Titre { get; set; }
        public Role Role { get; set; }
        public string Telephone { get; set; }
        public string SpecialiteB2 { get; set; }

        public ObjectNode GetData()
        {
            var root = new ObjectNode();

            root.Add("Id", this.Id);
            root.Add("AncienIdIntervenant", this.AncienIdIntervenant);
            root.Add("EmailPrincipal", this.EmailPrincipal);
            root.Add("EmailSecondaire", this.EmailSecondaire);
            root.Add("Login", this.Login);
            root.Add("Matricule", this.Matricule);
            root.Add("Nom", this.Nom);
            root.Add("NomComplet", this.NomComplet);
            root.Add("Prenom", this.Prenom);
            // The key contains a trailing space, and SetData reads the exact same string. Any
            // change to this key must be mirrored there, or ProfessionId is lost on a round trip.
            root.Add("ProfessionId ", this.ProfessionId);
            root.Add("Qualite", (int)this.Qualite);
            root.Add("Rpps", this.Rpps);
            root.Add("Sexe", (int)this.Sexe);
            root.Add("SiteCode", this.SiteCode);
            root.Add("Supprime", this.Supprime);
            root.Add("Titre", (int)this.Titre);
            if (this.Role != null)
            {
                root.Add("Role", this.Role.GetData());
            }
            else
            {
                root.Add("Role", new NullNode());
            }

            root.Add("Telephone", this.Telephone);
            root.Add("SpecialiteB2", this.SpecialiteB2);
            return root;
        }

        public void SetData(ObjectNode node)
        {
            // A missing Id falls back to 0. The enum fields below cast the number with no
            // fallback, so the node is expected to contain Qualite, Sexe and Titre.
            this.Id = (int)(node.GetNumber("Id") ?? 0);
            this.AncienIdIntervenant = (int?)node.GetNumber("AncienIdIntervenant");
            this.EmailPrincipal = node.GetString("EmailPrincipal");
            this.EmailSecondaire = node.GetString("EmailSecondaire");
            this.Login = node.GetString("Login");
            this.Matricule = node.GetString("Matricule");
            this.Nom = node.GetString("Nom");
            this.NomComplet = node.GetString("NomComplet");
            this.Prenom = node.GetString("Prenom");
            this.ProfessionId = (int?)node.GetNumber("ProfessionId ");
            // The stored integer is cast straight to the enum, so a number with no matching member
            // is still accepted as a numeric enum value.
            this.Qualite = (Qualite)(int)node.GetNumber("Qualite");
            this.Rpps = node.GetString("Rpps");
            this.Sexe = (Sexe)(int)node.GetNumber("Sexe");
            this.SiteCode = node.GetString("SiteCode");
            this.Supprime = node.GetBool("Supprime");
            this.Titre = (Titre)(int)node.GetNumber("Titre");
            var tmpRoleNode = node.GetObject("Role");
            // When the node has no Role object, the current Role is left as it was rather than
            // reset to null, so a reused instance keeps its old Role.
            if (tmpRoleNode != null)
            {
                this.Role = new Role();
                this.Role.SetData(tmpRoleNode);
            }

            this.Telephone = node.GetString("Telephone");
            this.SpecialiteB2 = node.GetString("SpecialiteB2");
        }
    }
}
