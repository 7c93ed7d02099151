namespace Forms.Module.Contracts
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// Classe de métadonnée du module
    /// </summary>
    public class ModuleManifest
    {
        /// <summary>
        /// Identifiant du module chargé
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Nom du module
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description du module
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Version du module
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Version des contrats utilisés par le module
        /// </summary>
        public string ContractsVersion { get; set; }

        /// <summary>
        /// Auteur du module
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// Date de création du module
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Classe à charger pour ce module
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// Nom de l'assemblique du module
        /// </summary>
        public string AssemblyName { get; set; }

        /// <summary>
        /// Serializes with XmlSerializer and returns null for a null manifest. The text is read
        /// back from the stream, including any encoding declaration the serializer wrote.
        /// </summary>
        public static string ToXml(ModuleManifest manifest)
        {
            return Serialize(manifest);
        }

        /// <summary>
        /// Uses the runtime type, so a derived manifest is written with its own members.
        /// </summary>
        private static string Serialize<T>(T obj)
        {
            if (obj == null)
            {
                return null;
            }

            var ms = new MemoryStream();
            var xs = new XmlSerializer(obj.GetType());

            xs.Serialize(ms, obj);
            // Rewind before reading, or ReadToEnd returns an empty string.
            ms.Position = 0;

            var sr = new StreamReader(ms);

            return sr.ReadToEnd();
        }

        /// <summary>
        /// Builds a fresh manifest only to supply the type to deserialize. XmlSerializer throws
        /// InvalidOperationException on malformed XML, and a null string fails in the writer.
        /// </summary>
        public static ModuleManifest FromXml(string xmlManifest)
        {
            return Deserialize(new ModuleManifest(), xmlManifest);
        }

        private static T Deserialize<T>(T obj, string data)
        {
            if (obj == null)
            {
                // Unreachable from FromXml, which always passes a new object.
                return default;
            }

            var ms = new MemoryStream();

            using (var sw = new StreamWriter(ms))
            {
                sw.Write(data);
                sw.Flush();
                // Rewind after flushing so the serializer reads from the start of the written
                // text.
                ms.Position = 0;
                var xss = new XmlSerializer(obj.GetType());

                return (T)xss.Deserialize(ms);
            }
        }
    }
}
