/*
 * Two layout directions as an enum: Row is 0, Column is 1.
 */
using System.Windows.Forms;
using Database_Objects;

namespace NORNEREN.Components
{
    public enum FlexDirection
    {
        Row,
        Column
    }
}
