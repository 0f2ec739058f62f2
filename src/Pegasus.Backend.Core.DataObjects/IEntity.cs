/*
 * Gives each persisted entity a settable Guid identifier used as its key.
 */
using System;

namespace Pegasus.Backend.Core.DataObjects
{
    public interface IEntity
    {
        Guid Id { get; set; }
    }
}
