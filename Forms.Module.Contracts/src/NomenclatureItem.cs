namespace Forms.Module.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Authorizes one responsability centre to use a nomenclature item, with the display order
    /// within that centre.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class NomenclatureItemCentreResponsabilite
    {
        /// <summary>
        /// Code du centre de responsabilité autorisé à utiliser cet élément
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// L'ordre d'affichage de cet élément sur le centre de responsabilité
        /// </summary>
        [DataMember]
        public int OrdreAffichage { get; set; }
    }

    /// <summary>
    /// Node of a nomenclature tree: Items holds the children and PereNomenclatureElementId the
    /// parent id.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class NomenclatureItem
    {
        /// <summary>
        /// Id de la nomenclature ou de l'élément de nomenclature
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Id de la nomenclature associée
        /// </summary>
        [DataMember]
        public Guid NomenclatureId { get; set; }

        /// <summary>
        /// Titre de l'élément de nomenclature
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Permet d'indiquer que cet élément de nomenclature peut être utilisé lors de la genération des déclinaisons
        /// </summary>
        [DataMember]
        public bool IsSelectable { get; set; }

        /// <summary>
        /// Définition de l'élément de nomenclature dans le langage de nomenclature (V8 beta 2 11/04/2017)
        /// </summary>
        [DataMember]
        public string ContentAsXml { get; set; }

        /// <summary>
        /// Liste de centres de reponsabilités qui sont autorisés à utiliser cet élément
        /// </summary>
        [DataMember]
        public List<NomenclatureItemCentreResponsabilite> CentreResponsabilites { get; set; }

        /// <summary>
        /// Identifiant du dossier spécialité associé à cet élément de nomenclature
        /// </summary>
        [DataMember]
        public List<Guid> DossiersSpecialite { get; set; }

        /// <summary>
        /// Identifiant du dossier spécialité associé le plus spécifique
        /// </summary>
        [DataMember]
        public Guid DossierSpecialiteId { get; set; }

        /// <summary>
        /// Indique l'elément est actif ou non
        /// </summary>
        /// <remarks>
        /// Si Actif = false alors l'élément ne doit plus être utilisé ni pour générer des déclinaisons ni pour créer des documents
        /// </remarks>
        [DataMember]
        public bool Actif { get; set; }

        /// <summary>
        /// Date de création de l'élément de nomenclature
        /// </summary>
        [DataMember]
        public DateTime DateCreation { get; set; }

        /// <summary>
        /// Identifiant de l'intervenant qui a crée l'élément de nomenclature
        /// </summary>
        [DataMember]
        public int IntervenantId { get; set; }

        /// <summary>
        /// Indique que l'élément de nomenclature est spécifique à son centre de responsabilité :
        /// s'il s'agit d'un élément de nomenclautre créé sur un site,
        /// seul le site où il a étè crée peut l'utiliser.
        /// </summary>
        [DataMember]
        public bool SpecifiqueSite { get; set; }

        /// <summary>
        /// Identifiant du parent de l'élément de nomenclature
        /// </summary>
        [DataMember]
        public Guid? PereNomenclatureElementId { get; set; }

        /// <summary>
        /// Ordre d'affichage de l'élément de nomenclature
        /// </summary>
        [DataMember]
        public short OrdreAffichage { get; set; }

        /// <summary>
        /// Visibility mode, either rights-based or always; it is set apart from IsEnabled.
        /// </summary>
        [DataMember]
        public NomenclatureAccessMode IsVisible { get; set; }

        /// <summary>
        /// Respect des droit ou toujours visible
        /// </summary>
        [DataMember]
        public NomenclatureAccessMode IsEnabled { get; set; }

        /// <summary>
        /// Enfants de l'élem
        /// </summary>
        [DataMember]
        public NomenclatureItem[] Items { get; set; }

        /// <summary>
        /// Parameterless constructor required by serialization.
        /// </summary>
        public NomenclatureItem()
        {
        }

        /// <summary>
        /// Clone un objet NomenclatureItem
        /// </summary>
        /// <param name="item"></param>
        public NomenclatureItem(NomenclatureItem item)
        {
            Id = item.Id;
            NomenclatureId = item.NomenclatureId;
            Title = item.Title;
            IsSelectable = item.IsSelectable;
            ContentAsXml = item.ContentAsXml;
            // The lists and ContentAsXml are shared with the source, not copied; changing a list
            // changes it in both items.
            CentreResponsabilites = item.CentreResponsabilites;
            DossierSpecialiteId = item.DossierSpecialiteId;
            DossiersSpecialite = item.DossiersSpecialite;
            Actif = item.Actif;
            DateCreation = item.DateCreation;
            IntervenantId = item.IntervenantId;
            SpecifiqueSite = item.SpecifiqueSite;
            PereNomenclatureElementId = item.PereNomenclatureElementId;
            OrdreAffichage = item.OrdreAffichage;
            IsVisible = item.IsVisible;
            IsEnabled = item.IsEnabled;

            // Only the child tree is deep-copied, recursively. A null Items stays null, not empty,
            // and a null child element would throw here.
            if (item.Items != null)
            {
                Items = new NomenclatureItem[item.Items.Length];
                for (var i = 0; i < item.Items.Length; i++)
                {
                    Items[i] = new NomenclatureItem(item.Items[i]);
                }
            }
        }
    }
}
