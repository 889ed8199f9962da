/*
 * Code-behind with an empty load handler, so the page adds no server-side steps of its own.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using cbClass;

public partial class manager_note_adviser : manager
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
    }
    
}
