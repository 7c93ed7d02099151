/*
 * Kinds of execution; every member except None shares its name with an IExecutionContext method.
 */
namespace Forms.Module.Contracts
{
    public enum ExecutionType
    {
        None,
        OpenCapMedecin,
        Upload,
        PrintLetterTemplates,
        PrintFiches,
        CreatePrintLetterTemplates
    }
}
