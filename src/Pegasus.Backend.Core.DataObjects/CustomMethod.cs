/*
 * Stores custom method parameters through the shared byte-and-object method storage, adding only a
 * parameterless constructor and serializability.
 */
using System;
using DataStorage.SharedObjects;

namespace Pegasus.Backend.Core.DataObjects
{
    [Serializable]
    public class CustomMethod : BaseMethod<CustomMethodParametersInfo>
    {
        #region Constructors
        /// <summary>
        /// Default CustomMethod Constructor
        /// </summary>
        public CustomMethod() { }
        #endregion        
    }    
}
