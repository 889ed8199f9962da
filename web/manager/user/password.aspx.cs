/*
 * Lets the signed-in user change their password. The three boxes are checked first, then the
 * stored user_04 value for cookies.userID is decrypted and compared with the old password, and
 * only on a match is the new password encrypted and written back. Each failure shows a message and
 * returns without changing the database.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using cbClass;
using cbClass.encrypt;
public partial class manager_user_password : manager
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void bt_submtit_Click(object sender, EventArgs e)
    {
        if (txt_oldpass.Text.Trim() == "")
        {
            staticClass.messBox(this, "旧密码不能为空!");
            return;
        }
        if (txt_newpass.Text.Trim() == "")
        {
            staticClass.messBox(this, "新密码不能为空!");
            return;
        }
        // Compared untrimmed: the checks above reject a password of only spaces, but leading or
        // trailing spaces are kept and must match.
        if (txt_newpass.Text != txt_passOK.Text)
        {
            staticClass.messBox(this, "输入的密码不一致!");
            return;
        }
        string sql = "select user_04 from tbuser where user_01=@userid";
        object[][] para ={new object[]{"userid",DbType.String,0,cookies.userID}};
        // A null result, meaning no stored value for this user, falls through to the last failure
        // message.
        object userpass = DataClass.ExecuteScalar(sql, para);
        if (userpass != null)
        {
            // The old password must match the decrypted stored value exactly, with no trimming.
            if (encrypt.Decrypt(userpass.ToString()) != txt_oldpass.Text)
            {
                staticClass.messBox(this, "旧密码有误!");
                return;
            }
            else
            {
                sql = "update tbuser set user_04=@userpass where user_01=@userid";
                object[][] up_para ={
          new object[]{"userpass",DbType.String,0,encrypt.Encrypt(txt_newpass.Text)},
          new object[]{"userid",DbType.String,0,cookies.userID}};
                // Zero affected rows is reported as a failure.
                if (DataClass.ExecuteNonQuery(sql, up_para) > 0)
                {
                    staticClass.messBox(this, "编辑密码成功!");
                }
                else
                {
                    staticClass.messBox(this, "操作失败!");
                }
            }
        }
        else
        {
            staticClass.messBox(this, "操作失败!");
        }
    }
}
