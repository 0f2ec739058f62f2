/*
 * Specializes the generic method type for protein parameters and makes two instances equal when
 * their parameter sets match field by field.
 */
namespace Pegasus.Backend.Core.DataObjects
{

    public class ProteinMethod : BaseMethod<ProteinMethodParametersInfo> 
    {
      
        public override bool Equals(object obj)
        {
            var arg = obj as ProteinMethod;
            // Equality is by value over six parameter fields, not by reference. Strings compare by
            // content, and nullable doubles match only when both are null or both hold the same
            // value.
            return arg != null 
                && arg.Method.Name == Method.Name 
                && arg.Method.ProteinSubType == Method.ProteinSubType 
                && arg.Method.ExtCoeff == Method.ExtCoeff 
                && arg.Method.ExtCoeff1000 == Method.ExtCoeff1000
                && arg.Method.Description == Method.Description 
                && arg.Method.MolWeight == Method.MolWeight;
        }                     
    }
}
