/*
 * An entity holding nothing but its Guid Id, which file categories reference.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.FileSystem.File
{
    public class Files : Entity<Guid>
    {
    }
}
