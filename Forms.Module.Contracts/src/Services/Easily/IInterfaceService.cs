/*
 * Sends content with a title and InterfaceParameter values to the target named by dll.
 */
using System;
using Forms.Module.Contracts.Services.Easily;

namespace Forms.Module.Contracts.Services.Easily
{
    public interface IInterfaceService : IService
    {
        void Send(String dll, InterfaceParameter[] parameters, String messageTitle, Object content);
    }
}
