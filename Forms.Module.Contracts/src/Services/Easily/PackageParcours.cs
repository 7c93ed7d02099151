/*
 * Serializable pair of an IsAuthorizedToStartParcours flag and a list of Parcours, which stays
 * null until assigned.
 */
using System;
using System.Collections.Generic;
namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public class PackageParcours
    {
        public bool IsAuthorizedToStartParcours { get; set; }
        public List<Parcours> ListParcoursToStart { get; set; }
    }
}
