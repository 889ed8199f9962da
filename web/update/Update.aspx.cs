/*
 * Self-update page that asks a service which update package matches the local edition, downloads
 * it into a temp folder and unpacks it over the application directory. Progress reaches the
 * browser as it happens: each step writes an inline script call and flushes the response at once.
 * goUpdate drives the whole sequence. validate sets fileName, DownOneFile fills the temp file, and
 * delDll renames the App_Web assemblies in bin before UnZipDir overwrites files. Afterwards delDll
 * either restores those assemblies or deletes them. The err field collects HTML-formatted messages
 * from every step and is shown at the end.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;
using System.Data;
using ICSharpCode.SharpZipLib.Zip;

public partial class Update : System.Web.UI.Page
{
    //下载更新日期网址
    protected string downFileUrl = "http://down.updates.example/downfile/CRM/";

    //当前应用程序工作路径
    protected string fileFolder = "";
    //下载文件名
    protected string fileName = "";
    
    protected long fileSize;//大小
    protected long loadSize;//已下载大小
    protected string err = "";//错误
    protected DateTime startTime;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The temp folder must exist before DownOneFile creates the package file in it;
        // CreateDirectory does nothing if the folder is already there.
        fileFolder=AppDomain.CurrentDomain.BaseDirectory + "\\temp\\";
        Directory.CreateDirectory(fileFolder);
        goUpdate();

    }

    //相关业务逻辑
    protected void goUpdate()
    {


        startTime = DateTime.Now;
        // The progress template is read as gb2312 and written first, so everything after it is a
        // series of script calls appended to that page.
        string progressBarFile=System.IO.Path.Combine(Server.MapPath("."), "ProgressBar.htm");
        StreamReader sr = new StreamReader(progressBarFile, System.Text.Encoding.GetEncoding("gb2312"));

        string progressBarTable = sr.ReadToEnd();
        sr.Close();
        Response.Write(progressBarTable);
        Response.Flush();

        msgInfo("开始处理...");
        validate();
        // validate leaves fileName empty when the version check fails, the install is current, or
        // no update is found; then nothing is downloaded and no result block is written.
        if (fileName != "")
        {
            int result = DownOneFile(fileName);
            if (result > 0)
            {
                //重命名
                delDll(0);
                // Extracts into the application base directory with no password and overwriting
                // enabled, so files in the package replace existing ones.
                UnZipDir(fileFolder + fileName, AppDomain.CurrentDomain.BaseDirectory, "", true);
                msgInfo("更新完成，可以使用软件了");
                Response.Write("<script>completeUp();</script>");
                var ufile = AppDomain.CurrentDomain.BaseDirectory + "\\update\\edition.dalverex";
                if (File.Exists(ufile))
                {
                    try
                    {
                        DataSet ds = new DataSet();
                        ds.ReadXml(ufile);
                        cbClass.serviceClass s = new cbClass.serviceClass();
                        // Records the edition reported by the service in the first cell of the
                        // edition table, so the next validate sends the new version.
                        ds.Tables["edition"].Rows[0][0] = s.getEdition();
                        ds.WriteXml(ufile);
                    }
                    catch (Exception ex) { err = err + ex.Message + "<br>"; }
                }
            }
            else
            {
                msgInfo("更新失败");
            }
            //更新完成
            DateTime endTime = DateTime.Now;
            // DownOneFile ends its messages with "\n", while the other steps use "<br>". Line
            // breaks are removed so the text stays on one line inside the script call.
            err = err.Replace("\r", "").Replace("\n", "");
            string timeInfo = "<script>SetTimeInfo('" + System.Web.HttpUtility.JavaScriptStringEncode("用时" + GetTimeSpan(startTime, endTime) + "<br>" + err) + "');</script>";
            Response.Write(timeInfo);
            Response.Flush();
            // Pauses briefly after the last flush before the backups are removed.
            Thread.Sleep(1000);

            // Mode 2 deletes whatever .cbdll backups remain, after both success and failure. After
            // a failed extraction, mode 1 has already renamed them back, so none are left.
            delDll(2);
        }
        
    }

    /// <summary>
    /// mode 0 renames bin/App_Web* to *.cbdll, deleting any older backup of the same name first.
    /// Mode 1 strips ".cbdll" to move backups back. Mode 2 deletes the backups. Any other value
    /// does nothing.
    /// </summary>
    private void delDll(int mode)
    {
        string path = AppDomain.CurrentDomain.BaseDirectory + "\\bin";
        DirectoryInfo di = new DirectoryInfo(path);
        foreach (FileInfo f in di.GetFiles())
        {
            if (mode == 0)
            {
                if (f.Name.StartsWith("App_Web"))
                {
                    if (!f.Name.EndsWith(".cbdll"))
                    {
                        string ostr = f.FullName;
                        File.Delete(ostr + ".cbdll");
                        File.Move(ostr, ostr + ".cbdll");
                    }
                }
            }
            else if (mode == 1)
            {
                if (f.Name.EndsWith(".cbdll"))
                {
                    string ostr = f.FullName;
                    File.Delete(ostr.Replace(".cbdll", ""));
                    File.Move(ostr, ostr.Replace(".cbdll", ""));
                }
            }
            else if (mode == 2)
            {
                if (f.Name.EndsWith(".cbdll"))
                {
                    f.Delete();
                }
            }
        }
    }


    /// <summary>
    /// Returns 1 once the package is saved as fileFolder + fileName, and -1 on any exception, with
    /// the message added to err.
    /// </summary>
    private int DownOneFile(string TempDown)
    {
        TempDown = downFileUrl + TempDown;
        msgInfo("正在连接服务器");
        try
        {
            WebRequest r = WebRequest.Create(TempDown);
            // The first request only reads ContentLength into fileSize. A second request streams
            // the body into a buffer of exactly that size. An unknown length (-1) makes the
            // allocation throw, and the catch returns -1.
            WebResponse resp = r.GetResponse();
            fileSize = resp.ContentLength;
            resp.Close();
            msgInfo("搜索下载文件");
            WebClient oWC = new WebClient();
            if (fileName != "")
            {
                Stream sIn = oWC.OpenRead(TempDown);
                StreamReader srIn = new StreamReader(sIn);
                byte[] btContent = new byte[fileSize];
                int intSize = btContent.Length;
                loadSize = 0;
                int intRead;
                // Reads until the stream returns 0, advancing loadSize as the write offset and
                // sending a progress update after each chunk.
                while (fileSize > 0)
                {
                    intRead = sIn.Read(btContent, Convert.ToInt32(loadSize), intSize);
                    if (intRead == 0)
                    {
                        break;
                    }
                    loadSize += intRead;
                    intSize -= intRead;
                    msgBar("正在下载：" + fileName);
                }
                FileStream fsOut = new FileStream(fileFolder + fileName, FileMode.Create);
                // Always writes the full buffer length, which is fileSize.
                fsOut.Write(btContent, 0, btContent.Length);
                fsOut.Flush();
                sIn.Close();
                srIn.Close();
                fsOut.Close();
                msgInfo("下载完成");
                return 1;
            }
        }
        catch (Exception e)
        {
            err = err + e.Message + "\n";
            return -1;
        }
        return -1;
    }


    /// <summary>
    /// Reads the local edition from the first cell of the edition table. A missing or unreadable
    /// file leaves it empty, and the empty value is still sent to getUpdateName.
    /// </summary>
    private void validate()
    {
        msgInfo("开始验证版本...");
        //获取本地版本
        string edition = "";
        var ufile = AppDomain.CurrentDomain.BaseDirectory + "\\update\\edition.dalverex";
        if (File.Exists(ufile))
        {
            try
            {
                DataSet ds = new DataSet();
                ds.ReadXml(ufile);
                edition = ds.Tables["edition"].Rows[0][0].ToString();
            }
            catch { }
        }

        cbClass.serviceClass s = new cbClass.serviceClass();
        var name = s.getUpdateName(edition);
        // The reply is read as a code: "0" means verification failed, "1" means already current,
        // any other non-empty text is the package file name, and empty means no update.
        if (name == "0")
        {
            msgInfo("版本验证失败...");
            return;
        }
        else if (name == "1")
        {
            msgInfo("已经是最新版本...");
            return;
        }
        else if (name != "")
        {
            fileName = name;
            return;
        }
        else { msgInfo("未能找到升级版本..."); }
    }

    /// <summary>
    /// Extracts every entry under extractLocation, which must end with a separator because paths
    /// are built by concatenation. loadSize is reset and reused as a count of extracted bytes. A
    /// ZipException inside one entry skips only that file. Any other exception ends extraction and
    /// restores the renamed assemblies.
    /// </summary>
    public void UnZipDir(string zipFileName, string extractLocation, string password, bool overWrite)
    {
        ZipInputStream s = new ZipInputStream(File.OpenRead(zipFileName));
        s.Password = password;
        loadSize = 0;
        try
        {
            ZipEntry theEntry;
            while ((theEntry = s.GetNextEntry()) != null)
            {
                string directoryName = "";
                string pathToZip = "";
                pathToZip = theEntry.Name;
                if (pathToZip != "")
                    directoryName = Path.GetDirectoryName(pathToZip) + "\\";
                string fileName = Path.GetFileName(pathToZip);
                // Entries whose resolved path falls outside extractLocation are recorded in err
                // and skipped.
                if (!IsInsideFolder(extractLocation, extractLocation + directoryName + fileName))
                {
                    err = err + "出错文件：" + fileName + " <br>";
                    continue;
                }
                Directory.CreateDirectory(extractLocation + directoryName);
                // Directory entries have an empty file name, so for them only the folder is
                // created.
                if (fileName != "")
                {
                    FileStream streamWriter = null;
                    try
                    {
                        // Files that already exist are written only when overWrite is true; new
                        // files are always written.
                        if ((File.Exists(extractLocation + directoryName + fileName) && overWrite != false) || (!File.Exists(extractLocation + directoryName + fileName)))
                        {
                            streamWriter = File.Create(extractLocation + directoryName + fileName);
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                loadSize += size;
                                if (size > 0)
                                    streamWriter.Write(data, 0, size);
                                else
                                    break;
                            }
                            // Waits 10 ms after each extracted file so the message has time to
                            // display.
                            msgInfo("正在更新：" + fileName, 10);
                                
                            streamWriter.Close();
                            err = err + "更新文件：" + fileName + "<br>";
                        }
                    }
                    catch (ZipException)
                    {
                        if (streamWriter != null) streamWriter.Close();
                        err = err + "出错文件：" + fileName + " <br>";
                    }
                }
            }
            err = err + "更新完成" + "<br>";
        }
        catch
        {
            err = err + "更新失败，文件类型不正确!" + "<br>";
            delDll(1);
        }
        s.Close();
        s.Dispose();
    }

    /// <summary>
    /// Compares absolute paths case-insensitively. For example, base "C:\app" becomes "C:\app\";
    /// the path "C:\app\..\x.dll" resolves to "C:\x.dll" and fails. The added separator also stops
    /// "C:\app2\x.dll" from matching.
    /// </summary>
    private static bool IsInsideFolder(string baseFolder, string path)
    {
        string root = Path.GetFullPath(baseFolder);
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            root += Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }
    //计算用时
    protected string GetTimeSpan(DateTime startTime, DateTime endTime)
    {
        // Only non-zero parts are added. For 65 seconds, Minutes=1 and Seconds=5 give "1分钟5秒". A
        // run under one second gives an empty string.
        string result = string.Empty;
        TimeSpan timeSpan = endTime - startTime;
        if (timeSpan.Days > 0)
        {
            result += timeSpan.Days.ToString() + "天";
        }
        if (timeSpan.Hours > 0)
        {
            result += timeSpan.Hours.ToString() + "小时";
        }
        if (timeSpan.Minutes > 0)
        {
            result += timeSpan.Minutes.ToString() + "分钟";
        }
        if (timeSpan.Seconds > 0)
        {
            result += timeSpan.Seconds.ToString() + "秒";
        }

        return result;
    }
    //下载进度
    protected void msgBar(string info)
    {
        // Sends a label showing loaded/total bytes, with loadSize and fileSize also passed as
        // separate arguments.
        string scriptStart = "<script>SetPorgressBar('" + System.Web.HttpUtility.JavaScriptStringEncode(info) + " <font color=red>" + loadSize + "</font>/" + fileSize + "','" + loadSize + "','" + fileSize + "');</script>";
        Response.Write(scriptStart);
        Response.Flush();
    }

    protected void msgInfo(string info, int tick)
    {
        string scriptStart = "<script>BeginTrans('" + System.Web.HttpUtility.JavaScriptStringEncode(info) + "');</script>";
        Response.Write(scriptStart);
        Response.Flush();
        // Blocks the request for tick milliseconds after each message; the one-argument overload
        // uses 500.
        Thread.Sleep(tick);
    }

    protected void msgInfo(string info)
    {
        msgInfo(info, 500);
    }
}
