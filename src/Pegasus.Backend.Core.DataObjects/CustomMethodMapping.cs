/*
 * Reuses the shared method mapping for custom methods without adding columns.
 */
using DataStorage.SharedObjects;

namespace Pegasus.Backend.Core.DataObjects
{
    public class CustomMethodMapping : BaseMethodMapping<CustomMethod, CustomMethodParametersInfo>
    {
    }
}
