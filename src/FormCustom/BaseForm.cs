using System.Windows.Forms;
using FormCustom.Cache;

namespace FormCustom
{
    /// <summary>
    /// The program's forms: each knows the context it works in.
    /// </summary>
    public class BaseForm : Form
    {
        public BaseForm(string contextGuid) => ContextGuid = contextGuid;

        public string ContextGuid { get; }

        public CacheContext Context { get; set; }
    }
}
