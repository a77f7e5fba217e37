/*
 * Stand-in for the Excel RTD add-in (RTDServer.dll; Excel is its host): the class the program
 * registers for Excel, which hands an RTD topic and item to the program's data pipe and returns its
 * one-line answer. The program's folder holds it, built from this file.
 */
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace RTDServer
{
    [ComVisible(true)]
    [Guid("6E2B7C41-58A3-4F0D-9B1E-3C5D8A7F2E10")]
    [ProgId("IXDEVIK.RTDServer")]
    public class RTDServer
    {
        /// <summary>
        /// The program's answer to "topic|item", or null when it does not answer within a second.
        /// </summary>
        public static string Request(string topic, string item)
        {
            try
            {
                using (var pipe = new NamedPipeClientStream(".", "IXDEVIK_DataPipe", PipeDirection.InOut))
                {
                    pipe.Connect(1000);
                    var writer = new StreamWriter(pipe) { AutoFlush = true };
                    writer.WriteLine(topic + "|" + item);
                    var answer = Task.Run(() => new StreamReader(pipe).ReadLine());
                    return answer.Wait(1000) ? answer.Result : null;
                }
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
