/*
 * Five collector actions, running from Create at 0 to Ignore at 4.
 */
namespace Forms.Module.Contracts.Services.Acte
{
    public enum CollecteurActionEnum
    {
        Create,
        Update,
        Delete,
        Read,
        Ignore
    }
}
