/*
 * A SerialPort subtype that talks to a TCP server on the local machine in place of a serial
 * device. It hides the base open, close, write and read members with versions that use a
 * NetworkStream. The TCP port is derived from the port name, so each COM name maps to its own
 * local port. ReadEventAsync polls the stream once per second on a worker task; when data arrives
 * while isRecvEvent is still true, it calls the main form's receive handler with the port name.
 * Because these members use new rather than override, calls through a SerialPort-typed reference
 * reach the base serial code.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using itpak.My_Project;

namespace itpak.Solronix
{
    /// <summary>
    /// デバック用SerialPort(TCPへ転送)
    /// </summary>
    public class SerialPortToTcpDebug : SerialPort
    {
        private TcpClient m_client = null;
        private int m_port = 0;
        private System.Net.Sockets.NetworkStream m_ns = null;
        private Byte[] m_recvBuf = null;
        public bool isRecvEvent = false;        // スレッド停止用フラグ

        /// <summary>
        /// シリアルポートを初期化し、デフォルト値を指定して <see cref="System.IO.Ports.SerialPort"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="portName">Port名</param>
        /// <remarks></remarks>
        public SerialPortToTcpDebug(string portName) : base(portName)
        {
        }

        /// <summary>
        /// 指定された COM ポートの新しいオブジェクトを開きます
        /// </summary>
        public new void Open()
        {
            if (m_client == null) {
                m_client = new TcpClient();
                // The client timeouts come from CommonModule.m_conTimeOut, read as seconds.
                m_client.SendTimeout = CommonModule.m_conTimeOut * 1000;
                m_client.ReceiveTimeout = CommonModule.m_conTimeOut * 1000;

                // The port is "20" followed by the text after the first three characters of the
                // name: "COM5" gives 205 and "COM12" gives 2012. A tail that is not numeric makes
                // Int32.Parse throw.
                String port = "20" + PortName.Substring(3);
                m_port = Int32.Parse(port);
            }
                int timeout = 3 * 1000;
                // Connects to the loopback address with a 3-second limit. On timeout the client is
                // closed and cleared, so the next Open builds a new one, and a SocketException
                // with TimedOut is thrown. A refused connection comes out of Wait as an
                // AggregateException.
                if (!m_client.ConnectAsync(System.Net.IPAddress.Parse("127.0.0.1"), m_port).Wait(timeout)) {
                    //close connection
                    m_client.Close();
                    m_client = null;
                    //throw timeout exception
                    throw new SocketException((int)SocketError.TimedOut);
                }

                m_ns = m_client.GetStream();
                // Stream reads and writes time out after 1 second. A read timeout throws
                // IOException, which Read and ReadExisting turn into 0 or an empty string.
                m_ns.ReadTimeout = 1000;
                m_ns.WriteTimeout = 1000;
        }

        /// <summary>
        /// ポートを閉じる
        /// </summary>
        public new void Close()
        {
            // Each resource is cleared after closing, so calling Close again does nothing and the
            // next Open starts a new client.
            if (m_ns != null) {
                m_ns.Close();
                m_ns = null;
            }
            if (m_client != null) {
                m_client.Close();
                ((IDisposable)m_client).Dispose();
                m_client = null;
            }
        }

        /// <summary>
        /// 出力バッファーにテキスト文字列のコピーを書き込みます。
        /// </summary>
        /// <param name="req">有効な文字列リテラル、または値が "None" の System.IO.Ports.SerialPort.NewLine プロパティを含む文字列リテラル。</param>
        public new void WriteLine(string req)
        {
            // The string is sent as ASCII with no line terminator added, unlike the base method;
            // characters outside ASCII become '?'.
            Byte[] s = ASCIIEncoding.ASCII.GetBytes(req);
            m_ns.Write(s, 0, s.Length);
        }

        /// <summary>
        /// 出力バッファーにバイト配列のコピーを書き込みます。
        /// </summary>
        /// <param name="sendBytes">配列</param>
        public new void Write(byte[] sendBytes)
        {
            m_ns.Write(sendBytes, 0, sendBytes.Length);
        }

        /// <summary>
        /// 入力バッファ内のすべてのバイトを読み取り、ASCIIEncoding オブジェクトを使用してその文字列と返します。
        /// </summary>
        public new string ReadExisting()
        {
            try {
                // Returns only what one read of up to 1024 bytes delivers, so longer input arrives
                // across several calls. A closed connection or a read error gives an empty string.
                if (Read() == 0) {
                    return string.Empty;
                }
            } catch (Exception) {
                return string.Empty;
            }
            return System.Text.ASCIIEncoding.ASCII.GetString(m_recvBuf);
        }

        /// <summary>
        /// 入力バッファを読み取り、それをバイト配列内の指定された位置に書き込みます。
        /// </summary>
        /// <param name="resBytes">指定したバイト配列</param>
        /// <param name="offset">書き込みが開始される buffer 内の 0 から始まるバイト位置
        /// 書き込みを開始する</param>
        /// <param name="size">入力バッファに存在しない場合に読み取るバイト数</param>
        public new int Read(byte[] resBytes, int offset, int size)
        {
            int size2 = 0;

            try
            {
                // Any read failure, including a timeout, is reported as 0 bytes, the same value a
                // closed connection gives.
                size2 = m_ns.Read(resBytes, offset, size);
            } catch (Exception)
            {
                size2 = 0;
            }

            return size2;
        }

        /// <summary>
        /// 入力バッファを読み取ります。
        /// </summary>
        private int Read()
        {
            MemoryStream ms = new MemoryStream();
            byte[] buffer = new byte[1024];
            int size = 0;

            try
            {
                size = m_ns.Read(buffer, 0, buffer.Length);
                if (size == 0)
                {
                    return 0;
                }

                ms.Write(buffer, 0, size);
                // m_recvBuf is replaced only when bytes were read. On 0 it keeps its earlier
                // content, which ReadExisting does not use in that case.
                m_recvBuf = ms.ToArray();

                return m_recvBuf.Length;
            }
            finally
            {
                ms.Close();
            }
        }

        /// <summary>
        /// データ取得するまで待機する
        /// </summary>
        private bool IsDataRead()
        {
            bool retVal = false;


            // Polls once per second while isRecvEvent is true. It returns true as soon as data is
            // waiting and false once the flag is cleared, so a stop can take up to a second to
            // take effect.
            for (; isRecvEvent;)
            {
                if (m_ns.DataAvailable)
                {
                    retVal = true;
                    break;
                }

                Thread.Sleep(1000);
            }

            return retVal;

        }

        /// <summary>
            /// イベントによるシリアル受信用（非同期処理を使用しているけど何もせず呼び出しているだけ）
            /// </summary>
        public async void ReadEventAsync()
        {
            string fnc = "SerialPortToTcpDebug.ReadEventAsync";
            // The flag is set on entry; setting it to false from elsewhere ends the wait.
            isRecvEvent = true;                     // スレッド停止用フラグ

                ComLogger.Log.Debug(fnc, $"Start");
                while (isRecvEvent)
                {
                    // IsDataRead returns only on data or on a cleared flag, so each call handles
                    // one arrival, and ReadEventAsync must be called again to wait for more data.
                    var retVal = await Task.Run(() => IsDataRead());
                    if (retVal)
                    {
                        break;
                    }
                }

                // イベントハンドラ呼び出し
                if (isRecvEvent)
                {
                    // The handler runs only if no stop was requested during the wait. After the
                    // await, the code continues on the caller's synchronization context, so a call
                    // started on the UI thread reaches the handler on that thread.
                    ComLogger.Log.Debug(fnc, $"SerialPortDataReceivedEvent Call");
                    FormFactory.TFormMain.SerialPortDataReceivedEvent(this.PortName);
                }

                ComLogger.Log.Debug(fnc, $"End");
        }

    }
}
