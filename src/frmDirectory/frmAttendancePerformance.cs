namespace NORNEREN.frmDirectory
{
    // SHELL to be completed by the directory helper (or removed with frmAttendanceDetail if it stays out).
    public partial class frmAttendancePerformance
    {
        public class Tally
        {
        }
    }
}
