using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts
{
    /// <summary>
    /// Gère les blocks de type tableau.
    /// Paramètre également le contenu de chaque case du tableau
    /// </summary>
    [Serializable]
    [DataContract]
    public class TableCellBlock
    {
        /// <summary>
        /// Représente le contenu entier de la case du tableau vide.
        /// Ne PAS préinitialiser makeTable cf. cellStructure.
        /// </summary>
        [DataMember]
        public TableElement element;
        
        /// <summary>
        /// Représente la largeur de la cellule
        /// </summary>
        [DataMember]
        public int? width;

        /// <summary>
        /// Carried in the data contract like width; the shown code gives it no meaning and only
        /// ever passes it through.
        /// </summary>
        [DataMember]
        public string tag;
        
        /// <summary>
        /// Représente le nombre de colonnes que doit prendre une cellule, incIusen impossible
        /// de fusionner verticalement. 
        /// <remarks>Propriété réservée au implémentation API</remarks>
        /// </summary>
        [DataMember]
        public int? colspan;
        
        /// <summary>
        /// Leaves every member unset, so width and colspan start as null and element stays null
        /// until a caller assigns it.
        /// </summary>
        public TableCellBlock()
        {
 
        }
    }
    
    /// <summary>
    /// Gère le contenu des cellules d'un tableau
    /// </summary>
    [Serializable]
    [DataContract]
    public class TableElement 
    {
        /// <summary>
        /// Attribut AU CAS OU
        /// </summary>
        [DataMember]
        public bool isVisible = true;
        
        /// <summary>
        /// Représente la structure d'une cellule. Exemple :
        /// 
        /// 0001
        /// 0001
        /// 0002
        /// 0001
        /// 
        /// (une case en colspan=2 et les autres en colspan=1)
        /// </summary>
        [DataMember]
        public CellStructure cellStructure;
        
        /// <summary>
        /// Représente le contenu du label de la cellule
        /// </summary>
        [DataMember]
        public TableElementLabel label;
        
        /// <summary>
        /// Représente le contenu du contrôle de la cellule
        /// </summary>
        [DataMember]
        public TableElementControl control;
    }

    /// <summary>
    /// Représente le contenu du label d'une cellule
    /// </summary>
    [Serializable]
    [DataContract]
    public class TableElementLabel
    {
        /// <summary>
        /// Représente le texte de la cellule
        /// </summary>
        [DataMember]
        public TableText text;
        
        /// <summary>
        /// Représente l'image de la cellule
        /// </summary>
        [DataMember]
        public TableImage img;
                
        /// <summary>
        /// Représente le lien se créé sur le texte/image de la cellule
        /// </summary>
        [DataMember]
        public TableLink link;
    }

    /// <summary>
    /// Représente le contenu du control d'une cellule
    /// </summary>
    [Serializable]
    [DataContract]
    public class TableElementControl
    {
        /// <summary>
        /// Représente la largeur du contrôle de saisie d'une cellule
        /// </summary>
        [DataMember]
        public int? width;

        /// <summary>
        /// Représente le contenu d'une cellule
        /// </summary>
        [DataMember]
        public string valeur;

        /// <summary>
        /// Index du suggestionItem
        /// </summary>
        [DataMember]
        public Guid index;

        /// <summary>
        /// Contient l'option de la combo
        /// </summary>
        [DataMember]
        public Dictionary<string, string> comboOptions;

        /// <summary>
        /// Représentele type de contrôle de l'objet actuel
        /// </summary>
        [DataMember]
        public TypeControl typeControl;

        /// <summary>
        /// Représente l'alignement de l'objet
        /// </summary>
        [DataMember]
        public Alignement alignementContenu;

        /// <summary>
        /// Représente le lien sur le contenu du contrôle de la cellule
        /// </summary>
        [DataMember]
        public TableLink link;

        /// <summary>
        /// Représente la hauteur du contrôle de saisie d'une cellule
        /// </summary>
        [DataMember]
        public int? height;
        
        /// <summary>
        /// Représente l'alignement de l'objet
        /// </summary>
        [DataMember]
        public Alignement alignement;
        /// <summary>
        /// Every new control gets its own identifier here, so two controls built separately never
        /// share an index.
        /// </summary>
        public TableElementControl()
        {
            // Runs for instances created in code only. DataContractSerializer does not call
            // constructors, so a deserialized control keeps the index read from the payload, or
            // Guid.Empty when the member is absent.
            index = Guid.NewGuid();
        }
    }

    /// <summary>
    /// Représente les propriétés de la cellule du tableau dont le texte
    /// </summary>
    [Serializable]
    [DataContract]
    public class TableText
    {
        /// <summary>
        /// Représente le texte de la cellule
        /// </summary>
        [DataMember]
        public string contenu;
        
        /// <summary>
        /// Représente le couleur du texte de la cellule
        /// </summary>
        [DataMember]
        public string textColor;

        /// <summary>
        /// Représente la taille du texte de la cellule
        /// </summary>
        [DataMember]
        public int size;

        /// <summary>
        /// Représente le gras du texte de la cellule
        /// </summary>
        [DataMember]
        public bool bold;

        /// <summary>
        /// Représente la position du texte de la cellule
        /// </summary>
        [DataMember]
        public ElementPosition position;

        /// <summary>
        /// Représente l'alignement du texte de la cellule
        /// </summary>
        [DataMember]
        public Alignement alignementText;

        /// <summary>
        /// Représente la largeur du texte de la cellule
        /// </summary>
        [DataMember]
        public string width;
    }

    /// <summary>
    /// Représente les propriétés de la cellule du tableau dont l'image
    /// </summary>
    [Serializable]
    [DataContract]
    public class TableImage
    {
        /// <summary>
        /// Représente la classe css de l'image de la cellule
        /// </summary>
        [DataMember]
        public string awesomeClass;

        /// <summary>
        /// Représente la taille de l'image de la cellule
        /// </summary>
        [DataMember]
        public int fontSize;

        /// <summary>
        /// Représente la couleur de l'image de la cellule
        /// </summary>
        [DataMember]
        public string color;

        /// <summary>
        /// Représente le tooltip de l'image de la cellule
        /// </summary>
        [DataMember]
        public string tooltip;

        /// <summary>
        /// Représente la position de l'image de la cellule
        /// <remarks>Propriété réservée au implémentation API</remarks>
        /// </summary>
        [DataMember]
        public ElementPosition position;
    }

    /// <summary>
    /// Représente les propriétés de la cellule du tableau dont le lien
    /// </summary>
    [Serializable]
    [DataContract]
    public class TableLink
    {
        /// <summary>
        /// Représente le type du lien de la cellule
        /// </summary>
        [DataMember]
        public LinkType linkType;

        /// <summary>
        /// Représente les informations essentielles du lien
        /// </summary>
        [DataMember]
        public string linkData;
    }
}
