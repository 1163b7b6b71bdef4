/*
 * Describes IIS websites and their bindings. WebSiteInfo holds the server, description, path and
 * site ID, plus two binding lists that its constructor creates empty. Those lists have no setters,
 * so callers fill them in place. WebsiteSSLIdentity pairs an IP with a port. WebsiteIdentity adds
 * a host header, either parsed from an "ip:port:hostHeader" string or given directly, and each
 * ToString joins its fields with colons.
 */
using System;
using System.Collections.Generic;

namespace SetupHelper
{
    /// <summary>
    /// This class represents a website found on the server that we're running on.
    /// </summary>
    public class WebSiteInfo
    {
        /// <summary>
        /// Contains WebsiteSSLIdentity objects
        /// </summary>
        private List<WebsiteSSLIdentity> m_SSLIdentities;

        private List<WebsiteIdentity> m_Identities;
        private string m_Server;
        private string m_Desc;
        private string m_Path;
        private int m_SiteId;  // IIS site ID

        public string Server
        {
            get { return m_Server; }
            set { m_Server = value; }
        }

        public string Description
        {
            get { return m_Desc; }
            set { m_Desc = value; }
        }

        public string Path
        {
            get { return m_Path; }
            set { m_Path = value; }
        }

        public int SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        public List<WebsiteIdentity> Identities { get { return m_Identities; } }

        public List<WebsiteSSLIdentity> SSLIdentities
        {
            get
            {
                return m_SSLIdentities;
            }
        }

        public WebSiteInfo()
        {
            m_SSLIdentities = new List<WebsiteSSLIdentity>();
            m_Identities = new List<WebsiteIdentity>();
        }

        /// <summary>
        /// Returns the description, which is null until Description is set.
        /// </summary>
        public override string ToString()
        {
            return m_Desc;
        }
    }

    public class WebsiteSSLIdentity
    {
        protected string m_IP;
        protected int m_Port;

        public string IP
        {
            get { return m_IP; }
            set { m_IP = value; }
        }

        public int Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }

        public WebsiteSSLIdentity(string ip, int port)
        {
            m_IP = ip;
            m_Port = port;
        }

        public override string ToString()
        {
            return string.Format("{0}:{1}", m_IP, m_Port);
        }

    }

    public class WebsiteIdentity : WebsiteSSLIdentity
    {
        private string m_HostHeader;

        public string HostHeader
        {
            get { return m_HostHeader; }
            set { m_HostHeader = value; }
        }

        /// <summary>
        /// Builds WebsiteIdentity by splitting string on default separator
        /// </summary>
        /// <param name="serverBinding">Format is "ip:port:hostHeader"</param>
        public WebsiteIdentity(string serverBinding)
            : base("", 80)
        {
            // For example, "*:8080:shop" gives IP "*", port 8080 and host header "shop", and
            // ":80:" gives an empty IP and host header. A string with fewer than two colons throws
            // when indexing, a non-numeric port throws from Convert.ToInt32, and any parts after a
            // third colon are dropped.
            string[] values = serverBinding.Split(':');

            m_IP = values[0];
            m_Port = Convert.ToInt32(values[1]);
            m_HostHeader = values[2];
        }

        public WebsiteIdentity(string ip, int port, string hostHeader)
            : base(ip, port)
        {
            m_HostHeader = hostHeader;
        }

        public override string ToString()
        {
            // Uses the same layout the string constructor parses, so a binding whose parts contain
            // no colons parses back to equal values.
            return string.Format("{0}:{1}:{2}", m_IP, m_Port, m_HostHeader);
        }
    }
}
