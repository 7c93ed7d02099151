/*
 * Service that returns touch-device HTML for a view, and the view width as an int.
 */
using Forms.Module.Contracts.Services;

namespace Forms.Module.Contracts
{
    public interface IHtmlForTouchDeviceProvider : IService
    {
        string GetViewAsHtmlForTouchDevice();
        int GetViewWidth();
    }
}
