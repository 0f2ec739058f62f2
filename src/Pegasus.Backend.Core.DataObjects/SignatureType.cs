/*
 * Lists the kinds of signature, numbered 0 to 3 in declaration order.
 */
namespace Pegasus.Backend.Core.DataObjects
{
    public enum SignatureType
    {
        CustomMethod = 0,
        ProteinMethod,
        Experiment,
        DyeMethod
    }
}
