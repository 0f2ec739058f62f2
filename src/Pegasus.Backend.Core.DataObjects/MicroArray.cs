/*
 * Holds one persisted microarray record: name, coefficient, wavelength, unit, two correction
 * factors and lock and active flags. Members are virtual so NHibernate can proxy the class.
 */
using System;

namespace Pegasus.Backend.Core.DataObjects
{
    public class MicroArray : IEntity
    { 
        public virtual Guid Id { get; set; }

        public virtual string Name { get; set; }

        public virtual double Coefficient { get; set; }

        public virtual int WaveLength { get; set; }

        public virtual string Unit { get; set; }

        public virtual double Correction260 { get; set; }

        public virtual double Correction280 { get; set; }

        public virtual bool IsLocked { get; set; }

        public virtual bool IsActive { get; set; }          
    }
}
