/*
 * Saves the window's two lists as plain text files, one item per line: the run log from
 * listplaying and the game ID list from listBox1. It keeps a reference to the MainWindow and reads
 * and writes those controls directly, so it must run on the UI thread. Saving the log appends to
 * the file, while saving the ID list rewrites the file.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.IO;

namespace WpfApplication2
{
    class samFile
    {
        private MainWindow f1;
        /// <summary>
        /// Both paths are relative to the process working directory, and the ID file needs an
        /// existing Data folder.
        /// </summary>
        private string Log_txt = "日志(别删).txt";//保存运行日志
        private string IDList_txt = @"Data/IDList.txt";//保存ID列表
        public samFile(MainWindow F)
        {
            this.f1 = F;
        }
        //保存日志
        public void savelog()
        {
            string[] Log = new string[f1.listplaying.Items.Count];//实例化string数组
            f1.listplaying.Items.CopyTo(Log,0);
            // Appending keeps the entries written in earlier sessions.
            StreamWriter SW = File.AppendText(Log_txt);//以追加的方式写入
            for (int i = 0; i < Log.Length; i++)
            {
                SW.WriteLine(Log[i]);
            }
            SW.Close();
        }
        //删除日志
        public void dellog()
        {
            // A plain StreamWriter truncates the file when it opens it, so writing an empty string
            // leaves the file empty.
            StreamWriter SW = new StreamWriter(Log_txt);
            SW.Write("");
            SW.Close();
        }
        //读取日志
        public void readlog()
        {
            f1.listplaying.Items.Clear();
            StreamReader SR = new StreamReader(Log_txt);
            while (!SR.EndOfStream)
            {
                f1.listplaying.Items.Add(SR.ReadLine());
            }
            SR.Close();
        }
        //读取ID
        public void readList()
        {
            f1.listBox1.Items.Clear();
            //尚未保存过ID列表则列表为空
            if (!File.Exists(IDList_txt))
            {
                return;
            }
            StreamReader SR = new StreamReader(IDList_txt);
            while (!SR.EndOfStream)
            {
                f1.listBox1.Items.Add(SR.ReadLine());
            }
            SR.Close();
        }
        //保存ID
        public void saveList()
        {
            string[] Idlist = new string[f1.listBox1.Items.Count];
            f1.listBox1.Items.CopyTo(Idlist, 0);
            StreamWriter SW = new StreamWriter(IDList_txt);
            for (int i = 0; i < Idlist.Length; i++)
            {
                SW.WriteLine(Idlist[i]);
            }
            SW.Close();
        }
    }
}
