/*
 * Starts Host, then sends each stdin line to Host.Execute until it returns false or input ends.
 */
using System;

/// 從標準輸入一行一個指令，直到 quit、App 結束或輸入結束
public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null && Host.Execute(line)) { }
    }
}
