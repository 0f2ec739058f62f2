/*
 * Registers ProteinMethod with NHibernate, taking its whole mapping unchanged from the generic
 * BaseMethodMapping.
 */
using System.Diagnostics.CodeAnalysis;
using NH = NHibernate.Mapping.ByCode;

namespace Pegasus.Backend.Core.DataObjects
{
    [ExcludeFromCodeCoverage]
    public class ProteinMethodMapping : BaseMethodMapping<ProteinMethod, ProteinMethodParametersInfo>
    {
    }
}
