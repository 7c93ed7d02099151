/*
 * Declares an empty serializable class that carries no fields or data.
 */
using System;

namespace Forms.Module.Contracts.Services.Easily
{
   [Serializable]
    public class DMP
    {
    }
}
