/*
 * Serializable message attached to a Mouvement; DateTraitement is nullable and stays null until
 * set.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public class MouvementMessage
    {
        public int ID { get; set; }
        public DateTime? DateTraitement { get; set; }
        public string Message { get; set; }
    }
}
