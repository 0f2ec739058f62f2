/*
 * Reuses the shared method mapping, storing colorimetric standard data as serialized bytes.
 */
namespace Pegasus.Backend.Core.DataObjects
{
    public class ColorimetricsStandardDataMethodMapping : BaseMethodMapping<ColorimetricsStandardDataMethod, ColorimetricsStandardData>
    {
    }
}
