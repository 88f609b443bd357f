/*
 * Runs the hidden helper Data\SAM.Game.exe with a game ID as its argument, either once or for each
 * ID in turn, and writes task, start and end lines to the window's log list. runone starts one
 * process. runlist starts the first ID and arms a repeating timer whose handler, runtime, kills
 * the current process and starts the next. endprogram stops whatever is running. One Process
 * object serves every launch, and appstate records whether one is believed to be running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Timers;

namespace WpfApplication2
{
    class samrun
    {
        private string[] idlist;
        public string[] Idlist
        {
            get { return idlist; }
            set { idlist = value; }
        }
        private bool appstate;
        /// <summary>
        /// This field is static, so every samrun instance shares one Process object, and each Start
        /// reuses its StartInfo with new Arguments.
        /// </summary>
        private static Process samP;
        private System.Timers.Timer t;
        int index;
        private MainWindow f1;

        //构造函数
        public samrun(MainWindow F)
        {
            this.f1 = F;
            appstate = false;
            samP = new Process();
            samP.StartInfo.UseShellExecute = true;
            samP.StartInfo.FileName = "Data\\SAM.Game.exe";
            samP.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        }

        //进程单次执行
        public void runone(String ID)
        {
            samP.StartInfo.Arguments = ID;//添加参数
            samP.Start();
            //更改UI
            f1.Dispatcher.Invoke(new Action(delegate
            {
                f1.playing_text.Content = "当前任务:" + ID;
                f1.start_text.Content = DateTime.Now.ToString();
                f1.listplaying.Items.Add("任务:" + ID);
                f1.listplaying.Items.Add("开始时间:" + DateTime.Now);
            }));
            appstate = true;
        }
        //进程循环
        public void runlist( String[] IDlist,string time)
        {
            // The array is sized from listBox1 rather than from IDlist, so the caller must pass
            // exactly that many items; MainWindow builds the array from the same list.
            idlist = new string[f1.listBox1.Items.Count];
            IDlist.CopyTo(idlist,0);
            index = 0;
            //添加参数
            runone(idlist[index]);
            // Convert.ToInt32 throws FormatException on non-numeric text from the minutes box. The
            // interval is minutes × 1000 × 60 ms: "60" gives 60,000 and then 3,600,000 ms, one
            // hour per game.
            int time1 = Convert.ToInt32(time) * 1000;
            //设置计时器
            t = new System.Timers.Timer(time1 * 60);
            t.Elapsed += new ElapsedEventHandler(runtime);
            t.AutoReset = true;
            t.Enabled = true;
        }
        //循环进程时间结束，切换下一个进程
        private void runtime(object source, ElapsedEventArgs e)
        {
            // This handler runs on a thread-pool thread, so every UI change goes through
            // Dispatcher.Invoke. With three IDs, runlist starts index 0, the next two ticks move
            // index to 1 and 2 and start those, and the third tick makes index 3 and ends the run, unless
            // 循环 is checked: then index goes back to 0 and the first ID starts again.
            index++;
            //循环则从第一个ID重新开始
            if (index == idlist.Length && f1.Dispatcher.Invoke(new Func<bool>(delegate { return f1.repeat_checkBox.IsChecked.Value; })))
            {
                index = 0;
            }
            if (index == idlist.Length)//数组索引需小于数组长度
            {
                t.Stop();
                t.Close();
                if (!(samP.HasExited))
                {
                    samP.Kill();
                }
                samP.Close();
                f1.Dispatcher.Invoke(new Action(delegate
                {
                    f1.playing_text.Content = "当前任务:";
                    f1.start_text.Content = "";
                    f1.listplaying.Items.Add("结束时间:" + DateTime.Now);
                }));
                appstate = false;
            }
            else
            {
                //如果上个进程未关闭则,关闭
                if(!(samP.HasExited))
                {
                    // The old process is killed before Start binds the shared Process object to
                    // the new one, so only one helper runs at a time.
                    samP.Kill();
                    f1.Dispatcher.Invoke(new Action(delegate
                    {
                        f1.listplaying.Items.Add("结束时间:" + DateTime.Now);
                    }));
                    appstate = false;
                }
                //添加参数
                samP.StartInfo.Arguments = idlist[index];//添加参数
                //启动进程
                samP.Start();
                //更改UI
                f1.Dispatcher.Invoke(new Action(delegate
                {
                    f1.playing_text.Content = "当前任务:" + idlist[index];
                    f1.start_text.Content = DateTime.Now.ToString();
                    f1.listplaying.Items.Add("任务:" + idlist[index]);
                    f1.listplaying.Items.Add("开始时间:" + DateTime.Now);
                }));
                appstate = true;
            }

        }
        //停止全部进程
        public void endprogram(bool listmode)
        {
            // Nothing happens unless a launch is recorded. listmode true means list mode is on, so
            // the timer t, if a list run made one, is stopped as well, even when the process has
            // already exited.
            if(appstate)
            {
                if (!(samP.HasExited))
                {
                    //如果处于循环列表状态则,关闭计时器及进程
                    if (listmode && t != null)
                    {
                        t.Stop();
                        t.Close();
                        samP.Kill();
                        f1.Dispatcher.Invoke(new Action(delegate
                        {
                            f1.playing_text.Content = "当前任务:";
                            f1.start_text.Content = "";
                            f1.listplaying.Items.Add("结束时间:" + DateTime.Now);
                        }));

                    }
                    //处于单次模式则仅关闭进程
                    else
                    {
                        samP.Kill();
                        f1.Dispatcher.Invoke(new Action(delegate
                        {
                            f1.playing_text.Content = "当前任务:";
                            f1.start_text.Content = "";
                            f1.listplaying.Items.Add("结束时间:" + DateTime.Now);
                        }));
                    }
                }
                //进程已自行退出,仍关闭计时器
                else if (listmode && t != null)
                {
                    t.Stop();
                    t.Close();
                }
            }
        }
    }
}
