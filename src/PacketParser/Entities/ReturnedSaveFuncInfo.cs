/*
 * Result holder where HasError is true exactly when ErrorMessage is non-empty; the generic form
 * adds a value.
 */
namespace PacketParser.Entities
{
    public class ReturnedSaveFuncInfo
    {
        public string ErrorMessage { get; set; }

        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);
    }

    public class ReturnedSaveFuncInfo<T> : ReturnedSaveFuncInfo
    {
        public T value { get; set; }
    }
}
