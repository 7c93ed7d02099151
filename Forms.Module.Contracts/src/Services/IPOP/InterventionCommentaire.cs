/*
 * Serializable comment text paired with its CommentaireType.
 */
using System;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public class InterventionCommentaire
    {
        public CommentaireType Type { get; set; }

        public string Commentaire { get; set; }
    }
}
