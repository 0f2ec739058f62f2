/*
 * Holds an experiment's identity, instrument and software details, timing, tags and measurements
 * as plain properties that compute and check nothing.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Backend.Core.DataObjects
{   
    public class Experiment : IEntity
    {
        public virtual Guid Id
        {
            get;
            set;
        }

        public virtual string ExperimentName
        {
            get;
            set;
        }

        public virtual string SerialNumber
        {
            get;
            set;
        }

        public virtual string ApplicationType
        {
            get;
            set;
        }
        public virtual string ApplicationSubType
        {
            get;
            set;
        }

        /// <summary>
        /// A DateTime that is never set stays DateTime.MinValue rather than null.
        /// </summary>
        public virtual DateTime StartTime
        {
            get;
            set;
        }

        public virtual DateTime EndTime
        {
            get;
            set;
        }

        public virtual string SoftwareVersion
        {
            get;
            set;
        }

        public virtual string FirmwareVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Left null until assigned or loaded, so callers must create the list before adding tags;
        /// Measurements behaves the same way.
        /// </summary>
        public virtual IList<Tag> Tags
        {
            get;
            set;
        }

        /// <summary>
        /// FirstMeasurementTime, LastMeasurementTime and MeasurementCount are stored separately and
        /// are not derived from Measurements, so code that changes measurements must update them
        /// too.
        /// </summary>
        public virtual DateTime FirstMeasurementTime
        {
            get;
            set;
        }


        public virtual DateTime LastMeasurementTime
        {
            get;
            set;
        }

        public virtual int MeasurementCount
        {
            get;
            set;
        }

        public virtual string UserName
        {
            get;
            set;
        }

        public virtual IList<Measurement> Measurements
        {
            get;
            set;
        }
    }
}
