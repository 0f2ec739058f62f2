/*
 * Carries the parameters for a microarray method. The coefficients and molecular weight are
 * nullable, so an unset value stays null rather than zero.
 */
namespace Pegasus.Backend.Core.DataObjects
{
    public class MicroArrayParametersInfo
    {
        public string Name { get; set; }

        public string ProteinSubType { get; set; }

        public double? ExtCoeff { get; set; }

        public double? MolWeight { get; set; }

        public double? ExtCoeff1000 { get; set; }

        public string Description { get; set; }
    }
}
