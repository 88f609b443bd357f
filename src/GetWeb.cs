/*
 * Extracts game IDs from badge-page source that the user has copied to the clipboard, using the
 * regular expression typed into the window's regex_id box. The distinct matches are shown in
 * listView1. getText fills strHTML from the clipboard, and GetIDandName matches the pattern,
 * removes duplicates in first-seen order and shows the result. Failures are reported with message
 * boxes.
 */
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WpfApplication2
{
    class GetWeb
    {
        /// <summary>
        /// This buffer starts empty on each new instance, and getText leaves it unchanged when the
        /// clipboard holds no text.
        /// </summary>
        private string strHTML = "";
        //获取网页源码
        private string getText()
        {
            IDataObject iData = Clipboard.GetDataObject();//获取剪贴板里的文本
            if (iData.GetDataPresent(DataFormats.Text))
            {
                strHTML = (string)iData.GetData(DataFormats.Text);
            }
            else
            {
                MessageBox.Show("请复制徽章页面的源代码!","错误");
            }
            return strHTML;
        }

        //筛选ID,显示到listView1
        public void GetIDandName(MainWindow f1)
        {
            getText();
            MatchCollection ID_word;
            try
            {
                ID_word = Regex.Matches(strHTML, f1.regex_id.Text);//筛选
            }
            catch (System.ArgumentException)
            {
                MessageBox.Show("正则表达式有误!", "错误");
                return;
            }
            List<string> list = new List<string>();
            if(ID_word.Count != 0)
            {
                //通过正则从网页源码中筛选出来的ID\字符串
                for (int i = 0; i < ID_word.Count; i++)
                {
                    list.Add(ID_word[i].Value);
                }
                //删除list里重复ID
                for (int i = 0; i < list.Count; i++)
                {
                    // Later copies of list[i] are removed, and j-- re-examines the item that
                    // shifts into slot j; for example a,b,a,a becomes a,b.
                    for (int j = i + 1; j < list.Count; j++)
                    {
                        if (i != j)
                        {
                            if (list[i] == list[j])
                            {
                                list.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("获取失败,请复制徽章页面的源代码!");
            }
            //将获取的ID显示出来
            if (list.Count != 0)
            {
                f1.listView1.Items.Clear();
                for (int i = 0; i < list.Count; i++)
                {
                    
                    f1.listView1.Items.Add(list[i]);
                }
            }
            else
            {
                MessageBox.Show("获取失败");
            }
        }
        /// <summary>
        /// 使用WebClient实现读取HTML
        /// </summary>
        private string GetWebClient(string url)
        {
            //创建WebClient实例myWebClient 
            WebClient myWebClient = new WebClient();

            // 要求从网站上取回网页，放在Stream对象里 
            Stream myStream = myWebClient.OpenRead(url);
            // 再以System.IO.StreamReader类读取  
            StreamReader sr = new StreamReader(myStream, Encoding.GetEncoding("utf-8"));
            //从流中读取所有HTML内容   
            strHTML = sr.ReadToEnd();
            //关闭流连接   
            myStream.Close();
            // The whole response was decoded as UTF-8 into strHTML, replacing any clipboard text
            // held there.
            return strHTML;
        }
    }
}
