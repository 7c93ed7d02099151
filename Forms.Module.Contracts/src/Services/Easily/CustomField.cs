#region Usings

using System;

#endregion

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Le regitre de type clef valeur
    /// </summary>
    [Serializable]    
    public sealed class CustomField
    {
        #region Services

        /// <summary>
        /// Permet d'obtenir les données de la class
        /// </summary>        
        /// <returns>Les données sous forme d'object</returns>
        public ObjectNode GetData()
        {
            // The keys "Name" and "Value" must match the ones SetData reads, or a round trip loses
            // the values.
            var objectNode = new ObjectNode();
            objectNode.Add("Name", Name);
            objectNode.Add("Value", Value);
            return objectNode;
        }


        /// <summary>
        /// Permet de renseigner les informations depuis un object
        /// </summary>
        /// <param name="node">Object contenant les données</param>        
        public void SetData(ObjectNode node)
        {
            // Reads back exactly the two keys written by GetData.
            Name = node.GetString("Name");
            Value = node.GetString("Value");
        }
        #endregion

        #region Properties

        /// <summary>
        /// Nom de l'enregistrement
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Value de l'enregistrement
        /// </summary>
        public string Value { get; set; }
        #endregion
    }
}
