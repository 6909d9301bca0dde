#region using


using System.Threading;
using System.Net;

#endregion

namespace Verifier.Device
{
    /// <summary>
    /// Mutable holder shared with the broadcast scan; fields are public so the scanning thread and
    /// the caller can read and set them directly.
    /// </summary>
    class UdpState
    {
        public IPEndPoint Sender;                           // Сервер
        public IPEndPoint Destination;                      // Кому отправить данные
        public AutoResetEvent BreakEvent;                   // Событие для отслеживания прерывания
        public Thread Thread;                               // Ссылка для прерывания потока сканирования
     
        public UdpState()
        {
            // Destination and Thread are not assigned here, so they also start as null until the
            // scan sets them.
            this.Sender = null;
            this.BreakEvent = null;
        }
    }
}
