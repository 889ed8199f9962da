/*
 * Shows the cookie's user name on each load and answers client callbacks that log the user out.
 * During a callback, ASP.NET calls RaiseCallbackEvent first and then GetCallbackResult, which
 * returns the Result field set by the first call.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using cbClass;
using System.Web.SessionState;

/// <summary>
/// Summary description for mTop.
/// </summary>
public partial class mTop : manager, IRequiresSessionState, ICallbackEventHandler
{
    /// <summary>
    /// Result stays empty for any argument other than "logout" or "close".
    /// </summary>
    protected String Result = "";

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The name is URL-decoded before display, so %20 shows as a space.
        l_user.Text = Server.UrlDecode(cookies.userName);
        loadEdition();
    }

    public  void RaiseCallbackEvent(string eventArgument)
      {
          switch (eventArgument)
          {
              case "logout":
                  // Logout itself
                  cookies.logout();
                  // Echoing the argument back lets the caller tell which case ran.
                  Result = eventArgument;
                  break;
              case "close":
                  // Logout and close window
                  cookies.logout();
                  Result = eventArgument;
                  break;
          }
      }

    public string GetCallbackResult()
      {
          return Result;
      }

    #region Load Reference Data
    //---------------------------------------------------------------------
    private void loadEdition()
    //---------------------------------------------------------------------
    {
    }
    #endregion
}
