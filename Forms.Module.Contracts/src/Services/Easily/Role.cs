/*
 * Serializable role that can sit in a tree through RoleParent and SousRoles, and converts to and
 * from an ObjectNode. GetData walks the graph depth-first with one shared visited set, so each
 * Role instance is written at most once. SetData builds a fresh tree from a node, creating new
 * Role objects for the parent and for every sub-role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public class Role
    {
        public int Code { get; set; }
        public bool DateFinObligatoireSurHabilitation { get; set; }
        public bool EstSupprime { get; set; }
        public string Libelle { get; set; }
        public string Message { get; set; }
        public string NomImage { get; set; }
        public Role RoleParent { get; set; }
        public string SiteCode { get; set; }
        public List<Role> SousRoles { get; set; }
        public bool UtiliseHabilitation { get; set; }
        public bool UtiliseHeritage { get; set; }

        /// <summary>
        /// Starts the walk with an empty set, which compares by reference because Role overrides
        /// neither Equals nor GetHashCode.
        /// </summary>
        public ObjectNode GetData()
        {
            return GetData(new HashSet<Role>());
        }

        private ObjectNode GetData(HashSet<Role> visited)
        {
            // The set is never cleared, so a role reached through two branches appears only under
            // the first. Example: A whose parent P has SousRoles A and B writes A, then RoleParent
            // P, whose SousRoles lists only B.
            visited.Add(this);
            var node = new ObjectNode();
            node.Add("Code", Code);
            node.Add("DateFinObligatoireSurHabilitation", DateFinObligatoireSurHabilitation);
            node.Add("EstSupprime", EstSupprime);
            node.Add("Libelle", Libelle);
            node.Add("Message", Message);
            node.Add("NomImage", NomImage);
            if (RoleParent != null && !visited.Contains(RoleParent))
            {
                // Recurses into the parent. Roles already written are skipped, so a parent that
                // lists this role among its SousRoles does not loop.
                node.Add("RoleParent", RoleParent.GetData(visited));
            }

            node.Add("SiteCode", SiteCode);
            // A null or empty list writes no key, but an empty array is still written when every
            // sub-role was already visited.
            if (SousRoles != null && SousRoles.Count > 0)
            {
                var list = new ArrayNode();
                foreach (var sousRole in SousRoles)
                {
                    if (!visited.Contains(sousRole))
                    {
                        list.Add(sousRole.GetData(visited));
                    }
                }

                node.Add("SousRoles", list);
            }

            node.Add("UtiliseHabilitation", UtiliseHabilitation);
            node.Add("UtiliseHeritage", UtiliseHeritage);
            return node;
        }

        public void SetData(ObjectNode node)
        {
            // Missing numeric and boolean keys fall back to 0 and false.
            Code = (int)(node.GetNumber("Code") ?? 0);
            DateFinObligatoireSurHabilitation = node.GetBool("DateFinObligatoireSurHabilitation") ?? false;
            EstSupprime = node.GetBool("EstSupprime") ?? false;
            Libelle = node.GetString("Libelle");
            Message = node.GetString("Message");
            NomImage = node.GetString("NomImage");

            var roleParentNode = node.GetObject("RoleParent");
            // With no RoleParent key, RoleParent keeps its previous value; otherwise it becomes a
            // new Role that is not linked back to this one.
            if (roleParentNode != null)
            {
                RoleParent = new Role();
                RoleParent.SetData(roleParentNode);
            }

            SiteCode = node.GetString("SiteCode");
            var sousRolesNodes = node.GetArray("SousRoles");
            if (sousRolesNodes != null)
            {
                SousRoles = new List<Role>();
                // OfType skips entries that are not ObjectNode; a missing array leaves SousRoles
                // unchanged.
                foreach (var sousRole in sousRolesNodes.OfType<ObjectNode>())
                {
                    var role = new Role();
                    role.SetData(sousRole);
                    SousRoles.Add(role);
                }
            }

            UtiliseHabilitation = node.GetBool("UtiliseHabilitation") ?? false;
            UtiliseHeritage = node.GetBool("UtiliseHeritage") ?? false;
        }
    }
}
