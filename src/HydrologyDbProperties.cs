/*
 * Holds the connection string name and the table naming used for the module's database mapping.
 */
namespace Zalvotia.Ics.Hydrology
{
    public static class HydrologyDbProperties
    {
        public const string ConnectionStringName = "Hydrology";
        public static string DbTablePrefix { get; set; } = "Ics";
        /// <summary>
        /// Null means no explicit schema is applied.
        /// </summary>
        public static string DbSchema { get; set; } = null;
    }
}
