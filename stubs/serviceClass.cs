// Stand-in for the vendor's licence and update web service (cbClass.serviceClass).
// goUserKey always refuses: it stands for a licence server. The update calls answer from the
// update feed: the <version>.zip files in $VENDOR_DIR/downfile/CRM, the folder that the vendor
// stand-in server (stubs/vendor_server.py) serves.
using System;
using System.IO;

namespace cbClass
{
    public class serviceClass
    {
        public bool goUserKey(string key, string user, ref string userBuyId)
        {
            return false;
        }

        private static decimal newest(out string file)
        {
            file = "";
            decimal best = -1, v;
            string dir = Path.Combine(Environment.GetEnvironmentVariable("VENDOR_DIR") ?? "", "downfile/CRM");
            if (Directory.Exists(dir))
                foreach (string f in Directory.GetFiles(dir, "*.zip"))
                    if (decimal.TryParse(Path.GetFileNameWithoutExtension(f), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out v) && v > best)
                    {
                        best = v;
                        file = Path.GetFileName(f);
                    }
            return best;
        }

        /// <summary>The newest zip when it is newer than edition, "1" when edition is the newest, "0" when edition is no version.</summary>
        public string getUpdateName(string edition)
        {
            decimal current;
            if (!decimal.TryParse(edition, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out current))
                return "0";
            string file;
            return newest(out file) > current ? file : "1";
        }

        public string getEdition()
        {
            string file;
            newest(out file);
            return Path.GetFileNameWithoutExtension(file);
        }
    }
}
