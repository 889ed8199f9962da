/*
 * A user control that pairs a file input with a text box holding the file's current web path;
 * uploadFile checks the posted file's size and extension, saves it under up_file with a generated
 * name and returns its path. When no file is posted, it returns the text box path instead. When a
 * check fails, it shows a message box and returns null. After a successful save it tries to delete
 * the file the text box pointed to, but only if that file lies inside the upload directory.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass;
using System.IO;

public partial class control_upFile : System.Web.UI.UserControl
{
    protected System.Web.UI.HtmlControls.HtmlInputFile upfile;

    protected System.Web.UI.WebControls.TextBox upfileName;

    /// <summary>
    /// Allowed extensions: lowercase, each preceded by a slash.
    /// </summary>
    private string fileStyle = "/gif/jpg/jpeg";

    /// <summary>
    /// Size limit in kilobytes; 200 allows 204800 bytes.
    /// </summary>
    private long fileSize = 200;

    private string fileName = "";

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    public string FileStyle
    {
        set
        {
            this.fileStyle = value; ;
        }
        get
        {
            return this.fileStyle;
        }
    }

    public long FileSize
    {
        set
        {
            this.fileSize = value; ;
        }
        get
        {
            return this.fileSize;
        }
    }

    /// <summary>
    /// The setter also fills upfileName, so a later uploadFile call with no new file returns this
    /// value.
    /// </summary>
    public string FileName
    {
        get
        {
            return this.fileName;
        }
        set
        {
            this.fileName = value;
            this.upfileName.Text = value;
        }
    }

    public string uploadFile()
    {
        if (this.upfile.Value.Trim() != "")
        {
            string saveDirectory = System.AppDomain.CurrentDomain.BaseDirectory + "\\up_file\\";
            // 14 digits of the current time, then a random number from 100 to 998 (the upper bound
            // of Next is exclusive).
            string saveFileName = System.DateTime.Now.ToString("yyyyMMddHHmmss") + new Random().Next(100, 999).ToString();
            if (!System.IO.Directory.Exists(saveDirectory))
            {
                System.IO.Directory.CreateDirectory(saveDirectory);
            }
            string enName = this.upfile.PostedFile.FileName;

            // A name with no dot, or whose only dot is its first character, gets an empty
            // extension, which the type check below always rejects.
            if (enName.LastIndexOf(".") > 0)
            {

                enName = enName.Substring(enName.LastIndexOf(".") + 1).ToLower();
            }
            else enName = "";
            if (this.upfile.PostedFile.ContentLength > 1024 * this.FileSize)
            {
                cbClass.staticClass.messBox(this.Page, "文件不能超过" + this.FileSize + "K!");
                return null;
            }
            // Example: FileStyle "/gif/jpg/jpeg" becomes "/gif/jpg/jpeg/", and "photo.JPG" gives
            // "/jpg/", which is found; the added slashes stop "jp" from matching inside "jpg".
            if ((this.FileStyle + "/").IndexOf("/" + enName + "/") == -1)
            {
                cbClass.staticClass.messBox(this.Page, "请上传 " + this.FileStyle + " 格式文件");

                return null;
            }

            saveFileName = saveFileName + "." + enName;
            this.upfile.PostedFile.SaveAs(saveDirectory + saveFileName);
            this.fileName = "/up_file/" + saveFileName;
            try
            {
                // upfileName still holds the previous path here. GetFullPath resolves ".."
                // segments before the prefix test, and any failure, such as an empty or malformed
                // path, is swallowed so the new upload still succeeds.
                string oldFile = System.IO.Path.GetFullPath(Server.MapPath("~" + this.upfileName.Text));
                string uploadRoot = System.IO.Path.GetFullPath(saveDirectory);
                if (oldFile.StartsWith(uploadRoot, StringComparison.OrdinalIgnoreCase))
                {
                    System.IO.File.Delete(oldFile);
                }
            }
            catch { }
        }
        else
        {
            this.fileName = this.upfileName.Text;
        }
        return this.fileName;
    }
}
