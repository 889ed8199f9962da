/*
 * Sets the title and id for a product result page from keyid. A non-empty keyid means edit. An
 * empty keyid means add, and the id becomes the highest merchant_01 in tbmerchant. With no keyid
 * the title stays empty.
 */
namespace ASP {
    using cbClass;
    using System;
    using System.Web.UI;
    
    public partial class manager_CRM_merchant_ok : manager {
        protected string keyid;
        protected string title = "";
        protected string avi = "";

        protected void Page_Load(object sender, EventArgs e) {
            keyid = Request["keyid"];

            if (keyid != null)
            {
                if (keyid.Length > 0)
                {
                    title = "编辑产品";
                }
                else {
                    title = "添加产品";
                    // Picks the largest merchant_01; when the table is empty, obj is null and
                    // keyid stays empty.
                    object obj = DataClass.ExecuteScalar("select top 1 merchant_01 from tbmerchant order by merchant_01 desc");
                    if (obj != null) { 
                        keyid=obj.ToString();          
                    
                    }
                
                }
            
            }
            Title = title;

            // avi keeps the first two characters of the title; an empty title leaves it empty.
            if (title.Length > 2) { 
               avi= title.Substring(0,2);
            }
        }
    }
}
