/*
 * Holds a named, typed block of bytes and, on request, a gzip-compressed copy made once at
 * construction. The content can come straight from the caller or be read from an assembly's
 * embedded manifest resource through GetContent, which other code also calls directly to load raw
 * resource bytes. The class derives from MarshalByRefObject and returns a null lifetime lease, so
 * it can be reached across AppDomain boundaries without its remoting lease expiring.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using Forms.Module.Contracts;

namespace Forms.Module.Common
{
    public sealed class Resource : MarshalByRefObject, IResource
    {
        private readonly string m_name;
        private readonly string m_contentType;
        private readonly byte[] m_content;
        private readonly byte[] m_gzippedContent;

        public Resource(string name, string contentType, byte[] content, bool compress)
        {
            m_name = name;
            m_contentType = contentType;
            m_content = content;
            // Compression happens once, eagerly. When compress is false, GZippedContent stays
            // null, so callers must check for null before using it.
            if (compress)
            {
                MemoryStream stream = new MemoryStream();
                GZipStream gziped = new GZipStream(stream, CompressionMode.Compress);
                gziped.Write(content, 0, content.Length);
                // Closing the gzip stream writes its final block and trailer into the memory
                // stream. Reading ToArray before this would give a truncated archive.
                gziped.Close();
                m_gzippedContent = stream.ToArray();
            }
            else
                m_gzippedContent = null;
        }

        public Resource(string name, string contentType, Assembly assembly, string resourceName, bool compress)
            : this(name, contentType, GetContent(assembly, resourceName), compress)
        {
        }

        /// <summary>
        /// Loads a manifest resource by its full name. The name is matched as written, including
        /// the assembly's namespace prefix.
        /// </summary>
        public static byte[] GetContent(Assembly assembly, string resourceName)
        {
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                // A missing resource throws, and the message lists every manifest resource name in
                // the assembly to help spot a misspelled name.
                if (stream== null)
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine(string.Format("Unable to find {0} in resources", resourceName));
                    builder.AppendLine(string.Format("Assembly: {0}", assembly.FullName));
                    builder.AppendLine("Resources:");
                    foreach (string resource in assembly.GetManifestResourceNames())
                        builder.AppendLine(resource);
                    throw new Exception(builder.ToString());
                }
                // The buffer is sized from the stream's reported length.
                byte[] content = new byte[stream.Length];
                stream.Read(content, 0, content.Length);
                return content;
            }
        }

        public string Name
        {
            get { return m_name; }
        }

        public string ContentType
        {
            get { return m_contentType; }
        }

        /// <summary>
        /// Returns the stored array itself, so a caller that modifies it changes this resource's
        /// content.
        /// </summary>
        public byte[] Content
        {
            get { return m_content; }
        }

        public byte[] GZippedContent
        {
            get { return m_gzippedContent; }
        }

        /// <summary>
        /// A null lease means the remoting lifetime service never ends this object while a proxy
        /// exists.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
