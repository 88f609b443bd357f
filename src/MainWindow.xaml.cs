/*
 * Code-behind for the borderless main window. Its constructor builds the tray icon and the samrun,
 * samFile and saminfo helpers, and its handlers route button and list events to them. The ID tab
 * fills listView1 through GetWeb, and chosen IDs go either into listBox1 for list mode or into the
 * single-ID box. Start hands IDs to samrun and locks list editing until Stop; closing the window
 * stops the helper and writes the log and the ID list to disk. Minimizing hides the window to the
 * tray, and a tray double-click brings it back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Timers;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing;
using MessageBox = System.Windows.MessageBox;

namespace WpfApplication2
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        private NotifyIcon notifyIcon1;
        private samrun sr;
        private samFile sf;
        private saminfo si;

        public MainWindow()
        {
            InitializeComponent();
            title_Lable.Content = "steam集换式卡牌挂机小工具 ver 4.0";
            notifyIcon1 = new NotifyIcon();
            // The icon file must exist under Data relative to the working directory, or
            // constructing the Icon throws.
            notifyIcon1.Icon = new Icon("Data/Icon.ico");
            notifyIcon1.DoubleClick += new EventHandler(notifyIcon1_DoubleClick);
            notifyIcon1.Text = "迷の卡牌程序";
            OnlyOne_id_text.Text = "请输入游戏ID";
            // samrun and samFile keep this window and read its controls directly, so they are
            // created after InitializeComponent.
            sr = new samrun(this);
            sf = new samFile(this);
            si = new saminfo();
            groupBox1.Header = "批量";
            groupBox2.Header = "状态";
            groupBox3.Header = "单次";
            groupBox5.Header = "说明";
            aboutTextbox.Text = si.About();
            regex_label.Text = si.Regex();
        }

        //窗体拖动
        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                // DragMove stands in for the title bar that WindowStyle None removes, and it is
                // only valid while the left button is down.
                this.DragMove();
            }
        }

        //退出按钮
        private void Exit_btn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        //最小化按钮
        private void Mini_btn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;

        }
        //最小化到系统托盘
        private void Window_StateChanged(object sender, EventArgs e)
        {
            // Hiding the taskbar entry while showing the tray icon leaves the tray icon as the way
            // back to the window.
            if (this.WindowState == System.Windows.WindowState.Minimized)
            {
                this.ShowInTaskbar = false;
                notifyIcon1.Visible = true;
            }
        }
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == System.Windows.WindowState.Minimized)
            {
                this.Show();
                this.WindowState = System.Windows.WindowState.Normal;
                notifyIcon1.Visible = false;
                this.ShowInTaskbar = true;
            }
        }

        //关闭时执行操作
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //判断是否伸卡游戏或停止游戏,未结束则停止

            sr.endprogram(listid.IsChecked.Value);

            // If a task was running, endprogram above has already added its end-time line before
            // the log is appended to the file.
            if (listplaying.Items != null)
            {
                //保存log
                sf.savelog();
            }       
            //保存id
            if(listBox1.Items.Count != 0)
            {
                // The list is saved only when it is non-empty, so emptying it leaves
                // Data/IDList.txt unchanged.
                sf.saveList();
            }
        }

        /*游戏开始按钮*/
        private void start_button_Click(object sender, RoutedEventArgs e)
        {
            //进程参数
            if (listid.IsChecked.Value)
            {
                if (listBox1.Items.Count == 0)
                {
                    MessageBox.Show("请添加游戏ID", "错误");
                }
                else
                {
                    String[] IDlist = new String[listBox1.Items.Count];//字符串数组放进程参数
                    listBox1.Items.CopyTo(IDlist, 0);
                    // samrun parses time_text as whole minutes.
                    sr.runlist(IDlist,time_text.Text);
                    // Deleting IDs and switching mode stay blocked while the list runs, and
                    // stop_button_Click re-enables both.
                    this.del_id.IsEnabled = false;
                    this.listid.IsEnabled = false;
                }
            }
            else
            {
                if (this.OnlyOne_id_text.Text.Length == 0)
                {
                    MessageBox.Show("请输入游戏ID", "不能添加");
                }
                else
                {
                    // notint returns true when a non-digit is present, so this branch rejects that
                    // input.
                    if (notint(this.OnlyOne_id_text.Text))
                    {
                        MessageBox.Show("请输入正确的游戏ID", "不能添加");
                    }
                    else
                    {
                        sr.runone(this.OnlyOne_id_text.Text);
                    }
                }
            }
            
        }

        //游戏结束按钮
        private void stop_button_Click(object sender, RoutedEventArgs e)
        {
            this.listid.IsEnabled = true;
            this.del_id.IsEnabled = true;
            // The current mode is passed so endprogram knows whether a list timer must also be
            // stopped.
            sr.endprogram(listid.IsChecked.Value);
        }

        //清空日志
        private void ClearLog_button_Click(object sender, RoutedEventArgs e)
        {
            //清空日志文件,再从空文件读回列表
            sf.dellog();
            sf.readlog();
        }

        //listBox1添加
        private void add_id_Click(object sender, RoutedEventArgs e)
        {
            if (this.list_text.Text.Length == 0)
            {
                MessageBox.Show("请输入游戏ID", "不能添加");
            }
            else
            {
                if (notint(this.list_text.Text))
                {
                    MessageBox.Show("请输入正确的游戏ID", "不能添加");
                }
                else
                {
                    listBox1.Items.Add(this.list_text.Text);
                }
            }
        }

        //listBox1删除
        private void del_id_Click(object sender, RoutedEventArgs e)
        {
            if (listBox1.Items.Count == 0)
            {
                MessageBox.Show("无游戏ID！","错误");
            }
            else
            {
                if (listBox1.SelectedIndex == -1)
                {
                    MessageBox.Show("尚未选择ID!","错误");
                }
                else
                {
                    int index = listBox1.SelectedIndex;
                    listBox1.Items.RemoveAt(index);
                }
            }
        }

        //listbox整合
        private void listid_Checked(object sender, RoutedEventArgs e)
        {
            // readList clears listBox1 first, so IDs added before list mode was checked are
            // replaced by the file contents.
            this.repeat_checkBox.IsEnabled = true;
            //将ID列表文件里的内容读取到列表
            sf.readList();
        }

        private void listid_Unchecked(object sender, RoutedEventArgs e)
        {
            this.repeat_checkBox.IsEnabled = false;
            // Unchecking list mode also clears the repeat option, which is enabled only in list
            // mode.
            this.repeat_checkBox.IsChecked = false;
        }

        //获取徽章页面ID
        private void getapp_button_Click(object sender, RoutedEventArgs e)
        {
            GetWeb GW = new GetWeb();
            GW.GetIDandName(this);
        }

        //添加
        private void addlist_button_Click(object sender, RoutedEventArgs e)
        {
            if (listid.IsChecked.Value)
            {
                // Selected IDs are copied only in list mode, and IDs already in listBox1 are not
                // checked for duplicates.
                for (int i = 0; i < (this.listView1.SelectedItems.Count); i++)
                {
                    //将选中的ID加入listBox
                    listBox1.Items.Add(this.listView1.SelectedItems[i].ToString().Trim());
                }
            }
        }

        private void listView1_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.listView1.SelectedItem == null)
            {
                return;
            }
            if (listid.IsChecked.Value)
            {
                listBox1.Items.Add(this.listView1.SelectedItems[0].ToString().Trim());
            }
            else
            {
                // Outside list mode, the double-clicked ID goes into the single-run box instead.
                OnlyOne_id_text.Text = this.listView1.SelectedItem.ToString();
            }
        }

        //判断输入的是否都是数字 是false返回
        private bool notint(string input)
        {
            // \D matches any non-digit, so the result is true for bad input: "12a" gives true,
            // while "730" and an empty string give false.
            Regex r = new Regex(@"\D");
            return r.IsMatch(input);
        }
    }
}
