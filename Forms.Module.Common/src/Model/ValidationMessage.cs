namespace Forms.Module.Common.Model
{
    /// <summary>
    /// Représente un message et son identificateur.
    /// </summary>
    public sealed class ValidationMessage
    {

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ValidationMessage"/>.
        /// </summary>
        /// <param name="id">Identificateur du message.</param>
        /// <param name="message">Message.</param>
        public ValidationMessage(string id, string message)
        {
            // Both values are stored as given, and null is accepted.
            Id = id;
            Message = message;
        }

        /// <summary>
        /// Obtient l'identificateur du message.
        /// </summary>
        public string Id { get; private set; }


        /// <summary>
        /// Obtient le message.
        /// </summary>
        public string Message { get; private set; }


    }
}
