// Plain stand-ins for the Identity and FeatureManagement EF Core packages (not served) and the Site and
// Module modules (not in this repository): their tables are not known here, so these map nothing.
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Volo.Abp.Identity.EntityFrameworkCore
{
    public static class IdentityDbContextModelBuilderExtensions
    {
        public static void ConfigureIdentity(this ModelBuilder builder)
        {
        }
    }
}

namespace Volo.Abp.FeatureManagement.EntityFrameworkCore
{
    public static class FeatureManagementDbContextModelBuilderExtensions
    {
        public static void ConfigureFeatureManagement(this ModelBuilder builder)
        {
        }
    }
}

namespace QuaviNia.XTime.Site.EntityFrameworkCore
{
    public class SiteEntityFrameworkCoreModule : AbpModule
    {
    }

    public static class SiteDbContextModelCreatingExtensions
    {
        public static void ConfigureSite(this ModelBuilder builder)
        {
        }
    }
}

namespace QuaviNia.XTime.Module.EntityFrameworkCore
{
    public static class ModuleDbContextModelCreatingExtensions
    {
        public static void ConfigureModule(this ModelBuilder builder)
        {
        }
    }
}
