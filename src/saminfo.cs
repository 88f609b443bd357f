using System.Text;

namespace WpfApplication2
{
    /// <summary>
    /// Builds the two fixed help texts shown in the window: the usage notes with the change list,
    /// and the guide to the regular expression that extracts IDs. Each method returns its text and
    /// also stores it in the matching field, so a field stays null until its method has run.
    /// </summary>
    struct saminfo
    {
        public string sumAbout;
        public string sumRegex;

        public string About()
        {
            // AppendFormat treats braces as format items, so any literal { or } added to these
            // strings must be doubled.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("自动获取ID说明:\r\n");
            sb.AppendFormat("-----------------------------\r\n");
            sb.AppendFormat("1.打开steam徽章页面，复制页面的全部源代码\r\n");
            sb.AppendFormat("2.点击ID页面的获取ID按钮，程序会自动从系统剪贴板里读取ID\r\n");
            sb.AppendFormat("3.如果不能正常获取ID，请检查是否正确复制了全部源代码\r\n");
            sb.AppendFormat("-----------------------------\r\n");
            sb.AppendFormat("更新日志:\r\n");
            sb.AppendFormat("4.0:\r\n");
            sb.AppendFormat("1.重新设计了软件界面\r\n");
            sb.AppendFormat("2.修改了软件说明\r\n");
            sb.AppendFormat("3.修正了部分错误\r\n");
            sb.AppendFormat("4.加入了SteamDB查询功能\r\n");
            sb.AppendFormat("-----------------------------\r\n");
            sumAbout = sb.ToString();
            return sumAbout;
        }
        public string Regex()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("-----------------------------\r\n");
            sb.AppendFormat("获取ID以后，可在列表中选中ID，然后点击添加选中按钮添加ID\r\n");
            sb.AppendFormat("获取ID以后，可直接双击列表中ID，添加ID\r\n");
            sb.AppendFormat("-----------------------------\r\n");
            sb.AppendFormat("1.自动获取ID的原理就是读取剪贴板里的徽章页面源码\r\n");
            sb.AppendFormat("2.通过正则表达式筛选出ID\r\n");
            sb.AppendFormat("3.如果不能正常获取ID，请尝试自己修改正则表达式\r\n");
            sb.AppendFormat("4.有关正则表达式的知识可以去百度\r\n");
            sb.AppendFormat("-----------------------------\r\n");
            // The example is the same pattern as the default in the regex_id box: a lookbehind
            // takes the word characters that directly follow "run/".
            sb.AppendFormat("例:(?<=\\brun/)\\w*\\b\r\n");
            sumRegex = sb.ToString();
            return sumRegex;
        }
    }
}
