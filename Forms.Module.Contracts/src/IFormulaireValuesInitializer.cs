/*
 * Single hook that receives form data, as an ObjectNode, to initialise.
 */
namespace Forms.Module.Contracts
{
    public interface IFormulaireValuesInitializer
    {
        void InitializeFormulaireValues(ObjectNode data);
    }
}
