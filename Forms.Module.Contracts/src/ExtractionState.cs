/*
 * Extraction states are stored in a byte and numbered from 1, so the default value 0 names no
 * state.
 */
namespace Forms.Module.Contracts
{
    public enum ExtractionState : byte
    {
        WaitingForStart = 1,
        InProgress = 2,
        Completed = 3,
        Error = 4,
        Deleted = 5
    }
}
