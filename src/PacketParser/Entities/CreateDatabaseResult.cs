/*
 * Result of creating a database: a status, the connection string to use, and an error holder that
 * is already set at construction.
 */
namespace PacketParser.Entities
{
    public enum EnCreateDataBase
    {
        Created,
        Exists,
        EngineNotSet,
        Failed
    }

    public class CreateDatabaseResult
    {
        public EnCreateDataBase Status { get; set; }

        public string ConnectionString { get; set; }

        public ReturnedSaveFuncInfo ReturnedSaveFuncInfo { get; set; } = new ReturnedSaveFuncInfo();
    }
}
