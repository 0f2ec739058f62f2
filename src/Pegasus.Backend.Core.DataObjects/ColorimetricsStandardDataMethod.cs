using System;
using System.Collections.Generic;

namespace Pegasus.Backend.Core.DataObjects
{
    /// <summary>
    /// Stores a whole ColorimetricsStandardData graph, with its nested lists, in the single Method
    /// column.
    /// </summary>
    public class ColorimetricsStandardDataMethod : BaseMethod<ColorimetricsStandardData>
    {
    }

    /// <summary>
    /// Serialized payload, not an entity. Its Author and CreationDate are separate from the
    /// BaseMethod columns, and no code here keeps them in step.
    /// </summary>
    public class ColorimetricsStandardData
    {
        /// <summary>
        /// Author of Method Parameters
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// Method Parameters Creation Date 
        /// </summary>
        public System.DateTime CreationDate { get; set; }

        /// <summary>
        /// Method Parameters Guid
        /// </summary>
        public Guid StandardDataId { get; set; }

        /// <summary>
        /// Parameters created with this experiment
        /// </summary>
        public Guid ExperimentId { get; set; }

        /// <summary>
        /// Method parameters Name
        /// </summary>
        public string StandardDataName { get; set; }

        /// <summary>
        /// Location of the Standard Experiment
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Entries are told apart by StandardId, Concentration, CurveType and ExperimentId.
        /// </summary>
        public List<ColorimetricStandardDataInfo> StandardDataInfos { get; set; }

        public ColorimetricsStandardData()
        {
            // Starts with an empty list, so a new instance never has a null list.
            StandardDataInfos = new List<ColorimetricStandardDataInfo>();
        }
    }

    public class ColorimetricStandardDataInfo
    {
        /// <summary>
        /// Standard Id
        /// </summary>
        public string StandardId { get; set; }

        /// <summary>
        /// GUNIQUE((StandardId,Concentration,CurveType,ExperimentId))
        /// </summary>
        public double Concentration { get; set; }

        /// <summary>
        /// Curve type
        /// </summary>
        public string CurveType { get; set; }

        /// <summary>
        /// No code here ties this to ReplicateAbs.Count.
        /// </summary>
        public int ReplicateNumber { get; set; }

        /// <summary>
        /// Stored value. It is not computed from ReplicateAbs here.
        /// </summary>
        public double AvgAbs { get; set; }

        public List<double> ReplicateAbs { get; set; }

        public ColorimetricStandardDataInfo()
        {
            // Starts empty rather than null.
            ReplicateAbs = new List<double>();
        }
    }
}
