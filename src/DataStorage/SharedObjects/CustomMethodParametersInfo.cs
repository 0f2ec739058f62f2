/*
 * Parameter holder with no members, set as a CustomMethod's Method.
 */
namespace DataStorage.SharedObjects
{
    public class CustomMethodParametersInfo
    {
    }
}
