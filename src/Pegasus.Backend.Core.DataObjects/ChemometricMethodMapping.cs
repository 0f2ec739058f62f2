/*
 * Reuses the shared method mapping for chemometric methods without adding columns.
 */
using DataStorage.SharedObjects;

namespace Pegasus.Backend.Core.DataObjects
{
    public class ChemometricMethodMapping : BaseMethodMapping<ChemometricMethod, ChemometricMethodParametersInfo>
    {
    }
}
