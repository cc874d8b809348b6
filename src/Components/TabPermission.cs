using System.Windows.Forms;

namespace NORNEREN.Components
{
    /// <summary>A tab of a screen gated by its own permission: the tab, the permission's name and
    /// description as registered, and the value it takes by default.</summary>
    public sealed class TabPermission
    {
        public TabPage Tab { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string DefaultValue { get; set; }
    }
}
