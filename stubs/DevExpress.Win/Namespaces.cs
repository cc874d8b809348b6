// Stand-in for DevExpress WinForms controls: namespaces that src/ names only in using lines (no type from them is used).
// A namespace exists only with a type in it, so each holds one internal marker.

namespace DevExpress.Data.Linq
{
    /// <summary>
    /// In this stub each namespace holds only an empty internal marker class. In the DevExpress
    /// assemblies these namespaces hold the library's public types, but here code can name them
    /// only in using lines.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Data.Linq.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Data.XtraSerialization
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Printing
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Skins
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Utils.DragDrop
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraBars
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraBars.Alerter
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraBars.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraEditors.ButtonPanel
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraEditors.Container
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Events
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Registrator
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout.Events
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraPrinting.BarCode.Native
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraPrinting.Caching
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraPrintingLinks
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraRichEdit
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraRichEdit.Export.OpenXml
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraRichEdit.Fields
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraRichEdit.Internal
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraRichEdit.Model
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraRichEdit.Model.History
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraScheduler.Localization.Strings
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraScheduler.Native
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraSpellChecker
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraSpellChecker.Native
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraSplashScreen
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraTab
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraTreeList
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    internal static class NamespaceMarker
    {
    }
}
