/*
 * Binds the shared method storage to chemometric method parameter objects.
 */
using DataStorage.SharedObjects;

namespace Pegasus.Backend.Core.DataObjects
{
    public class ChemometricMethod : BaseMethod<ChemometricMethodParametersInfo>
    {        
    }        
}
