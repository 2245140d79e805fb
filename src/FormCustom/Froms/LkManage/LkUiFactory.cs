/*
 * A BaseForm whose constructor only passes its context guid on.
 */
namespace FormCustom.Froms.LkManage
{
    public class LkUiFactory : BaseForm
    {
        public LkUiFactory(string contextGuid) : base(contextGuid)
        {
        }
    }
}
