/*
 * Holds process-wide login and database state in static fields. Init builds the connection string
 * from Config.xml in the program folder, and the login dialog fills in the user and unit. Every
 * reader sees whatever the last writer stored.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace FDSMS.DTS
{
    /// <summary>
    /// 登录用户及数据库连接信息
    /// </summary>
    public static class Profile
    {
        public static string UserID;
        public static string UnitID;
        public static string UnitName;
        public static string LoginTime;
        public static string DBConnection;

        /// <summary>
        /// 从Config.xml读取数据库连接参数
        /// </summary>
        public static void Init()
        {
            string ConfigPath = Application.StartupPath + @"\Config.xml";
            XmlDocument xd = new XmlDocument();
            xd.Load(ConfigPath);
            // If any of the four nodes is absent, SelectSingleNode returns null and Init throws,
            // as it does when the file is missing. Example: Server dbhost and DataBase db1 give
            // "Data Source=dbhost;Initial Catalog=db1;User ID=...;Password=...".
            DBConnection = "Data Source=" + xd.SelectSingleNode("//Config/DBConnection/Server").InnerText
                + ";Initial Catalog=" + xd.SelectSingleNode("//Config/DBConnection/DataBase").InnerText
                + ";User ID=" + xd.SelectSingleNode("//Config/DBConnection/UserID").InnerText
                + ";Password=" + xd.SelectSingleNode("//Config/DBConnection/Password").InnerText;
        }
    }
}
