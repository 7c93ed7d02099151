/*
 * Named resource with a content type, holding its content as raw bytes and as gzip-compressed
 * bytes.
 */
namespace Forms.Module.Contracts
{
    public interface IResource
    {
        string Name { get; }
        string ContentType { get; }
        byte[] Content { get; }
        byte[] GZippedContent { get; }
    }
}
