/*
 * A kinetics method and its mapping add nothing to the generic base types; they only fix the
 * parameter type to KineticsMethodParametersInfo.
 */
using Pegasus.DataStorage.SharedObjects;

namespace Pegasus.Backend.Core.DataObjects
{
    [System.Serializable]
    public class KineticsMethod : BaseMethod<KineticsMethodParametersInfo>
    {
        public KineticsMethod() : base()
        {
        }
    }

    public class KineticsMethodMapping : BaseMethodMapping<KineticsMethod, KineticsMethodParametersInfo>
    {
        public KineticsMethodMapping() : base()
        {
        }
    }
}
