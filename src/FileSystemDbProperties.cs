/*
 * A settable table prefix and schema, empty and null by default, plus a fixed connection-string
 * name.
 */
namespace QuaviNia.XTime.FileSystem;

public static class FileSystemDbProperties
{
    public static string DbTablePrefix { get; set; } = "";

    public static string DbSchema { get; set; } = null;

    public const string ConnectionStringName = "FileSystem";
}
