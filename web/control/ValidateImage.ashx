<%@ WebHandler Language="C#" Class="ValidateImage" %>
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using System.Web.SessionState;

// The code image of the sign-in page: a new 4-character code in Session["ValidateCodeCheck"],
// drawn as a PNG.
public class ValidateImage : IHttpHandler, IRequiresSessionState
{
    public bool IsReusable { get { return false; } }

    public void ProcessRequest(HttpContext context)
    {
        const string chars = "ABCDEFGHJKLMNPQRSTUVWXY3456789";
        byte[] b = new byte[16];
        using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(b);
        char[] code = new char[4];
        for (int i = 0; i < 4; i++) code[i] = chars[b[i] % chars.Length];
        context.Session["ValidateCodeCheck"] = new string(code);

        using (Bitmap bmp = new Bitmap(64, 22))
        using (Graphics g = Graphics.FromImage(bmp))
        using (Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
        using (MemoryStream ms = new MemoryStream())
        {
            g.Clear(Color.FromArgb(240, 244, 250));
            for (int i = 4; i < 10; i++)
                g.DrawLine(Pens.LightSteelBlue, b[i] % 64, 0, b[i + 6] % 64, 21);
            for (int i = 0; i < 4; i++)
                g.DrawString(code[i].ToString(), font, Brushes.DarkBlue, 3 + i * 15, 1 + b[i + 4] % 3);
            bmp.Save(ms, ImageFormat.Png);
            context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            context.Response.ContentType = "image/png";
            context.Response.BinaryWrite(ms.ToArray());
        }
    }
}
