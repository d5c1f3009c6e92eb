/*
 * Runs a program with the given argument string and no window, waits up to a timeout in
 * milliseconds, and returns its exit code as this tool's exit code. Main reads the path, arguments
 * and optional timeout, then calls commandline_x64, which maps a launch failure or timeout to a
 * Win32 error code.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;

namespace Config_x64
{
    class Cmd_x64
    {
        const int ERROR_FILE_NOT_FOUND = 2;
        const int ERROR_ACCESS_DENIED = 5;
        const int ERROR_TIMEOUT = 1460;
       
         public Int32 commandline_x64(string AppPath, string AppArgs, Int32 MaxWaitTime)
        {
            Process appProcess = new Process();
            try
            {                   
                appProcess.StartInfo.FileName = AppPath;
                appProcess.StartInfo.Arguments = AppArgs;
                appProcess.StartInfo.CreateNoWindow = true;  
                appProcess.Start();
                // WaitForExit returns false on timeout, and the process is left running.
                if (!appProcess.WaitForExit(MaxWaitTime))
                {
                    Console.WriteLine("ERROR: The app did not exit within MaxWaitTime.");
                    return ERROR_TIMEOUT;
                }

            }
            catch (Win32Exception e)
            {
                if (e.NativeErrorCode == ERROR_FILE_NOT_FOUND)
                {
                    Console.WriteLine("ERROR: File not found. Check the filepath.");
                }
                else if (e.NativeErrorCode == ERROR_ACCESS_DENIED)
                {
                    Console.WriteLine("ERROR: Access Denied.  You do not have permission to run this file.");
                }
                // Other Win32 errors return their native code without a message.
                return e.NativeErrorCode;
            }          
          return appProcess.ExitCode;
      }


        
         static int Main(string[] args)
        {
            Int32 ExitCode = 0;
            // With fewer than two arguments, Main prints usage and returns 0.
            if (args.Length < 2)
            {
                Console.WriteLine("Config_x64 <Full App Path> <Parameter> <MaxWaitTime>");
            }
            else
            {
             Cmd_x64 cmd = new Cmd_x64();
             // The default of 600000 ms is ten minutes.
             ExitCode = cmd.commandline_x64(args[0], args[1], args.Length > 2 ? Int32.Parse(args[2]) : 600000);
            }
            return ExitCode;
        }
    }

}
