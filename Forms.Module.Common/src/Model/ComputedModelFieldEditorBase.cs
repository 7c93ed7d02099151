using System.Xml;
using Forms.Module.Common.Entities;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Model
{
	/// <summary>
	/// Classe de base des contrôleurs pour les champs calculés en lecture seule.
	/// </summary>
	public abstract class ComputedModelFieldEditorBase : ModelFieldEditorBase
	{
		public ComputedModelFieldEditorBase(ModelEditorBase parent) 
            : base(parent)
        {
        }

		/// <summary>
		/// Ne fait rien, les champs calculés du modèle métier sont en lecture seule.
		/// </summary>
		/// <param name="element"></param>
		public override void FromXml(XmlElement element)
		{
		}

		public override void SetData(ObjectNode data)
		{
			// Ne fait rien, les champs calculés du modèle métier sont en lecture seule.
		}
	}
}
