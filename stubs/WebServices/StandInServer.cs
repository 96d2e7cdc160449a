// Stand-in for the program's two SOAP web services, which can't be had: DTInterim.asmx (unit
// software, databases, location files, serial-number validation, version reports) and
// DTUpdates.asmx (program updates). It listens on http://127.0.0.1:<port>/DetectorToolsWS/ (port
// 8750 unless given) and answers in the SOAP 1.1 document/literal wrapped form of the program's
// generated clients, Detector_Tools.DT_WS.DTInterim and
// Tordarix.DetectorTools.Resources.UpdateWS.DTUpdates: the element names, their order and which
// parameters are ref (echoed in the response) are read from those clients' methods. Every reply is
// computed from the data folder (data/ beside the exe); see Replies.cs for the formats.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;

namespace DetectorToolsWS
{
    public sealed partial class StandInServer : IDisposable
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        const string XsiNs = "http://www.w3.org/2001/XMLSchema-instance";

        readonly HttpListener m_listener = new HttpListener();
        readonly Dictionary<string, Type> m_clients = new Dictionary<string, Type>
        {
            { "DTInterim", typeof(Detector_Tools.DT_WS.DTInterim) },
            { "DTUpdates", typeof(Tordarix.DetectorTools.Resources.UpdateWS.DTUpdates) },
        };

        public string DataDir { get; }
        /// <summary>http://127.0.0.1:port/DetectorToolsWS/ – the services are DTInterim.asmx and DTUpdates.asmx under it.</summary>
        public string BaseUrl { get; }

        public StandInServer(int port, string dataDir = null)
        {
            DataDir = dataDir ?? Path.Combine(Path.GetDirectoryName(typeof(StandInServer).Assembly.Location), "data");
            BaseUrl = "http://127.0.0.1:" + port + "/DetectorToolsWS/";
            m_listener.Prefixes.Add(BaseUrl);
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8750;
            using (StandInServer server = new StandInServer(port))
            {
                server.Start();
                Console.WriteLine("Web services stand-in at {0}DTInterim.asmx and DTUpdates.asmx, data {1}", server.BaseUrl, server.DataDir);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        void Listen()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        /// <summary>Reads the call from the SOAP body, runs its reply and writes the response (a SOAP fault for a call no client makes).</summary>
        void Answer(HttpListenerContext context)
        {
            string body;
            try
            {
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                XmlElement call = request.GetElementsByTagName("Body", SoapNs).Cast<XmlElement>().Single().ChildNodes.OfType<XmlElement>().First();
                Type client;
                MethodInfo method = null;
                if (m_clients.TryGetValue(Path.GetFileNameWithoutExtension(context.Request.Url.AbsolutePath), out client))
                    method = client.GetMethod(call.LocalName);
                MethodInfo handler = method == null ? null : GetType().GetMethod(call.LocalName, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Args), typeof(Reply) }, null);
                if (handler == null)
                    throw new InvalidOperationException("No such operation: " + context.Request.Url.AbsolutePath + " " + call.LocalName);

                Args args = new Args(call);
                Reply reply = new Reply(method, args);
                try
                {
                    reply.Result = (string)handler.Invoke(this, new object[] { args, reply });
                }
                catch (TargetInvocationException e)
                {
                    // A request the data can't answer gets the program's encrypted error string.
                    reply = new Reply(method, args) { Result = EncryptString(e.InnerException.Message) };
                }
                body = reply.ToXml(call.NamespaceURI);
                context.Response.StatusCode = 200;
            }
            catch (Exception e)
            {
                body = "<soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body><soap:Fault><faultcode>soap:Client</faultcode><faultstring>"
                    + System.Security.SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
                context.Response.StatusCode = 500;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>The call's parameters by element name; a nil or missing element reads null.</summary>
        sealed class Args
        {
            readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

            public Args(XmlElement call)
            {
                foreach (XmlElement e in call.ChildNodes.OfType<XmlElement>())
                    m_values[e.LocalName] = e.GetAttribute("nil", XsiNs) == "true" ? null : e.InnerText;
            }

            public string Text(string name) => m_values.TryGetValue(name, out string v) ? v : null;
            public int Int(string name) => int.Parse(Text(name), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The response: the Result string and the client method's ref parameters in its order.
        /// Each ref value starts as the request sent it; a reply sets the ones it computes.
        /// </summary>
        sealed class Reply
        {
            readonly MethodInfo m_method;
            readonly Dictionary<string, object> m_refs = new Dictionary<string, object>();
            public string Result = "";

            public Reply(MethodInfo method, Args args)
            {
                m_method = method;
                foreach (ParameterInfo p in RefParameters)
                    m_refs[p.Name] = args.Text(p.Name);
            }

            IEnumerable<ParameterInfo> RefParameters => m_method.GetParameters().Where(p => p.ParameterType.IsByRef);

            public object this[string name] { set { m_refs[name] = value; } }

            public string ToXml(string ns)
            {
                StringBuilder sb = new StringBuilder();
                using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    w.WriteStartElement("soap", "Envelope", SoapNs);
                    w.WriteAttributeString("xmlns", "xsi", null, XsiNs);
                    w.WriteStartElement("Body", SoapNs);
                    w.WriteStartElement(m_method.Name + "Response", ns);
                    w.WriteElementString(m_method.Name + "Result", ns, Result);
                    foreach (ParameterInfo p in RefParameters)
                    {
                        object value = m_refs[p.Name];
                        if (value == null)
                        {
                            // Only a nullable element (bool?) is written as nil; a null array is left out.
                            if (Nullable.GetUnderlyingType(p.ParameterType.GetElementType()) == null)
                                continue;
                            w.WriteStartElement(p.Name, ns);
                            w.WriteAttributeString("nil", XsiNs, "true");
                            w.WriteEndElement();
                        }
                        else if (value is byte[] bytes)
                            w.WriteElementString(p.Name, ns, Convert.ToBase64String(bytes));
                        else if (value is bool b)
                            w.WriteElementString(p.Name, ns, b ? "true" : "false");
                        else
                            w.WriteElementString(p.Name, ns, Convert.ToString(value, CultureInfo.InvariantCulture));
                    }
                    w.WriteEndDocument();
                }
                return sb.ToString();
            }
        }
    }
}
