/*
 * File formats Csv, Zip and Xml, as taken by IExecutionContext.Upload and its FileType property.
 */
namespace Forms.Module.Contracts
{
    public enum FileType
    {
        Csv,
        Zip,
        Xml
    }
}
