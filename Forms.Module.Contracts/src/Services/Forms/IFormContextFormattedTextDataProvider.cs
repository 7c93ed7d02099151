/*
 * Form service that also supplies the form context as formatted text.
 */
namespace Forms.Module.Contracts.Services.Forms
{
    public interface IFormContextFormattedTextDataProvider : IFormService
    {
        string GetFormContextFormattedTextData();
    }
}
