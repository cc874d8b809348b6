using System.Web.Services;
using System.Web.Services.Protocols;

namespace NORNEREN.LM_Web_Service
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void authenticateComputerCompletedEventHandler(object sender, authenticateComputerCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void getLatestUpdateNoCompletedEventHandler(object sender, getLatestUpdateNoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void getUpdateHTMLCompletedEventHandler(object sender, getUpdateHTMLCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void logComputerActivityCompletedEventHandler(object sender, logComputerActivityCompletedEventArgs e);
}
