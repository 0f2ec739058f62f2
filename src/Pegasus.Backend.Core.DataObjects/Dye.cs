using System;

namespace Pegasus.Backend.Core.DataObjects
{
    /// <summary>
    /// Every member is virtual so NHibernate can proxy the entity.
    /// </summary>
    public class Dye : IEntity
    {
        /// <summary>
        /// Indentity identifier
        /// </summary>
        public virtual Guid Id 
        {
            get;
            set;
        }
        /// <summary>
        /// Dye Name
        /// </summary>
        public virtual string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Coefficient for the Dye
        /// </summary>
        public virtual double Coefficient
        {
            get;
            set;
        }
        /// <summary>
        /// WaveLength of the Dye
        /// </summary>
        public virtual int WaveLength
        {
            // Integer, so only whole wavelengths can be stored.
            get;
            set;
        }
        /// <summary>
        /// The Unit of the Dye
        /// </summary>
        public virtual string Unit
        {
            get;
            set;
        }
        /// <summary>
        /// The Correction260 for the Dye
        /// </summary>
        public virtual double Correction260
        {
            get;
            set;
        }
        /// <summary>
        /// The Correction280 for the Dye
        /// </summary>
        public virtual double Correction280
        {
            get;
            set;
        }
        /// <summary>
        /// Dye is locked or not
        /// </summary>
        public virtual bool IsLocked
        {
            // IsLocked, IsActive and IsDefault are independent values. This class links none of
            // them to the others.
            get;
            set;
        }
        /// <summary>
        /// Dye is enable or not
        /// </summary>
        public virtual bool IsActive
        {
            get;
            set;
        }
        /// <summary>
        /// Dye is default or not
        /// </summary>
        public virtual bool IsDefault
        {
            get;
            set;
        }
        /// <summary>
        /// Dye's insert sequence
        /// </summary>
        public virtual int Sequence
        {
            // Plain stored value. Nothing in this class assigns or increments it.
            get;
            set;
        }
    }
}
