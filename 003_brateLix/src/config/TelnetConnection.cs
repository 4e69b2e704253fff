/*
 * One telnet session with the modem's command line, used by the ModemType classes. It refuses
 * every telnet option the modem offers (IAC DONT / WONT), answers the login and password
 * prompts, and returns each command's reply as the modem sent it: the echoed command, the answer
 * and the prompt that ends it. A prompt is the last, unfinished line of what came, ending in
 * ">", "#", "$" or "%".
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;

namespace brateLix.config
{
    class TelnetConnection
    {
        private const byte IAC = 255, DONT = 254, DO = 253, WONT = 252, WILL = 251, SB = 250, SE = 240;
        private TcpClient client;
        private NetworkStream stream;

        public bool connectToServer(string ip, int port)
        {
            try
            {
                client = new TcpClient();
                client.Connect(ip, port);
                stream = client.GetStream();
                return true;
            }
            catch (Exception)
            {
                disconnect();
                return false;
            }
        }

        /// <summary>
        /// Answers "Login:" (or "Username:") with user and "Password:" with password. True once the
        /// command prompt comes; false when the modem asks again, closes, or stays silent.
        /// </summary>
        public bool login(string user, string password)
        {
            string text = read(5000, t => t.EndsWith(":"));
            if (text == null || !text.TrimEnd().EndsWith(":")) return false;
            if (!text.ToLower().TrimEnd().EndsWith("password:"))
            {
                if (!send(user)) return false;
                text = read(5000, t => t.EndsWith(":"));
                if (text == null || !text.ToLower().TrimEnd().EndsWith("password:")) return false;
            }
            if (!send(password)) return false;
            text = read(5000, t => t.EndsWith(":") || isPrompt(t));
            return text != null && isPrompt(lastLine(text).TrimEnd());
        }

        /// <summary>
        /// Sends one line and returns everything received until the prompt or the timeout (ms);
        /// null when nothing came or there is no connection.
        /// </summary>
        public string sendCommand(string text, int timeout)
        {
            if (!send(text)) return null;
            return read(timeout, isPrompt);
        }

        public void disconnect()
        {
            try { if (client != null) client.Close(); }
            catch (Exception) { }
            client = null;
            stream = null;
        }

        private bool send(string line)
        {
            if (stream == null) return false;
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(line + "\r\n");
                stream.Write(data, 0, data.Length);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string lastLine(string text)
        {
            return text.Substring(text.LastIndexOf('\n') + 1);
        }

        private static bool isPrompt(string tail)
        {
            return tail.EndsWith(">") || tail.EndsWith("#") || tail.EndsWith("$") || tail.EndsWith("%");
        }

        /// <summary>
        /// Reads until done(last line without trailing spaces) holds, the modem closes the session
        /// or the timeout passes; telnet commands are answered and left out of the text. Null when
        /// no text came.
        /// </summary>
        private string read(int timeout, Func<string, bool> done)
        {
            if (stream == null) return null;
            StringBuilder text = new StringBuilder();
            Decoder utf8 = Encoding.UTF8.GetDecoder();
            byte[] buffer = new byte[4096], plain = new byte[4096];
            char[] chars = new char[4096];
            Stopwatch watch = Stopwatch.StartNew();
            int state = 0; // 0 text, 1 after IAC, 2 option byte of verb, 3 in SB, 4 IAC in SB
            byte verb = 0;
            try
            {
                while (true)
                {
                    long left = timeout - watch.ElapsedMilliseconds;
                    if (left <= 0 || !client.Client.Poll((int)left * 1000, SelectMode.SelectRead)) break;
                    int n = stream.Read(buffer, 0, buffer.Length);
                    if (n <= 0) break; // the modem closed the session
                    int m = 0;
                    for (int i = 0; i < n; i++)
                    {
                        byte b = buffer[i];
                        if (state == 1)
                        {
                            // After IAC: an option verb, a subnegotiation, an escaped 255 or a
                            // two-byte command.
                            if (b >= WILL && b <= DONT) { verb = b; state = 2; }
                            else if (b == SB) state = 3;
                            else { if (b == IAC) plain[m++] = b; state = 0; }
                        }
                        else if (state == 2)
                        {
                            // Every option is refused: DO gets WONT and WILL gets DONT; the
                            // modem's own refusals need no answer.
                            if (verb == DO) stream.Write(new byte[] { IAC, WONT, b }, 0, 3);
                            else if (verb == WILL) stream.Write(new byte[] { IAC, DONT, b }, 0, 3);
                            state = 0;
                        }
                        else if (state == 3) { if (b == IAC) state = 4; }
                        else if (state == 4) state = b == SE ? 0 : 3;
                        else if (b == IAC) state = 1;
                        else plain[m++] = b;
                    }
                    text.Append(chars, 0, utf8.GetChars(plain, 0, m, chars, 0));
                    if (text.Length > 0 && done(lastLine(text.ToString()).TrimEnd())) break;
                }
            }
            catch (Exception) { }
            return text.Length > 0 ? text.ToString() : null;
        }
    }
}
