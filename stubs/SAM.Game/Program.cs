/*
 * Stand-in for the outside helper Data\SAM.Game.exe, which cannot be had here. samrun starts it
 * with one game ID as its argument and kills it at the next ID, on Stop and on close; this one
 * only prints the ID it was given and keeps running until it is killed.
 */
using System;
using System.Threading;

namespace SAM.Game
{
    class Program
    {
        static void Main(string[] args)
        {
            //显示游戏ID
            Console.WriteLine(string.Join(" ", args));
            //一直运行到被结束
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
