/*
 * Copies enroll.bmp from the working directory to the path in args[1], then appends a success line
 * to the log file at args[3], returning 0 on success and -1 on any failure.
 */
using System;
using System.IO;

namespace V2Get
{
    class Program
    {
        static int Main(string[] args)
        {
            FileStream binFile;
            byte[] image;

            try
            {
                FileStream img = File.OpenRead("enroll.bmp");
                // FileMode.Create truncates an existing file at this path.
                binFile = new FileStream(args[1], FileMode.Create);
                image = new byte[img.Length];
                img.Read(image, 0, (int)img.Length);
                binFile.Write(image, 0, (int)img.Length);
                img.Close();
                binFile.Close();
            }
            catch (Exception)
            {
                // Any exception here, including fewer than two arguments, ends the run before the
                // log line is written.
                return -1;
            }

            try
            {
                // Append creates the log file if it is absent; at least four arguments are
                // required.
                binFile = new FileStream(args[3], FileMode.Append);
                StreamWriter sw = new StreamWriter(binFile);
                // For example, arguments "u1 out.bmp x log.txt" append "u1 out.bmp OK".
                sw.WriteLine(args[0] + " " + args[1] + " OK");
                sw.Flush();
                sw.Close();
                binFile.Close();
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
