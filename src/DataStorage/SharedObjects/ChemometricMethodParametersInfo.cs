/*
 * Parameter holder with no members, set as a ChemometricMethod's Method.
 */
namespace DataStorage.SharedObjects
{
    public class ChemometricMethodParametersInfo
    {
    }
}
