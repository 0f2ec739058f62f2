/*
 * Parameter holder with no members, set as a KineticsMethod's Method.
 */
namespace Pegasus.DataStorage.SharedObjects
{
    public class KineticsMethodParametersInfo
    {
    }
}
