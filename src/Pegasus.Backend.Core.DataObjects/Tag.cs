/*
 * A named tag linked many-to-many with experiments through the ExperimentTags table.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Backend.Core.DataObjects
{
    public class Tag: IEntity
    {          
        public virtual Guid Id { get; set; }

        public virtual string Name { get; set; }      

        public virtual IList<Experiment> Experiments { get; set; }
    }
}
