/*
 * The web client every server request goes through.
 */
using System.Net;
using System.Text;

namespace Core
{
    public class CWC : WebClient
    {
        public CWC()
        {
            Encoding = Encoding.UTF8;
        }
    }
}
