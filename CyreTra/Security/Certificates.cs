using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Valraria.SSL.Security.Certificates
{
	public enum AuthType
	{
		CLIENT,
		SERVER
	}

	public enum CertificateStatus
	{
		ValidCertificate,
		NoCNMatch,
		Expired,
		UntrustedRoot,
		InvalidCertificate
	}

	public class Certificate
	{
		private readonly X509Certificate2 m_Certificate;

		public Certificate(X509Certificate2 certificate)
		{
			m_Certificate = certificate;
		}

		internal X509Certificate2 X509
		{
			get { return m_Certificate; }
		}

		public override string ToString()
		{
			return m_Certificate.ToString();
		}

		public string ToString(bool verbose)
		{
			return m_Certificate.ToString(verbose);
		}
	}

	/// <summary>
	/// The chain of a certificate up to a root, as the framework builds it from this machine's
	/// certificate stores.
	/// </summary>
	public class CertificateChain
	{
		private readonly Certificate m_Certificate;
		private readonly X509Chain m_Chain;

		public CertificateChain(Certificate certificate)
		{
			m_Certificate = certificate;
			m_Chain = new X509Chain();
			m_Chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
			m_Chain.Build(certificate.X509);
		}

		public Certificate[] GetCertificates()
		{
			List<Certificate> list = new List<Certificate>();
			foreach (X509ChainElement element in m_Chain.ChainElements)
				list.Add(new Certificate(element.Certificate));
			if (list.Count == 0)
				list.Add(m_Certificate);
			return list.ToArray();
		}

		/// <summary>
		/// Valid when the chain ends at a trusted root, no certificate in it is out of date, and the
		/// certificate is the server's (client's) of that name: its subject's CN, a DNS name or an IP
		/// address of its subject alternative names.
		/// </summary>
		public CertificateStatus VerifyChain(string server, AuthType type)
		{
			X509Chain chain = new X509Chain();
			chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
			if (!chain.Build(m_Certificate.X509))
			{
				foreach (X509ChainStatus status in chain.ChainStatus)
				{
					if (status.Status == X509ChainStatusFlags.NotTimeValid)
						return CertificateStatus.Expired;
					if (status.Status == X509ChainStatusFlags.UntrustedRoot || status.Status == X509ChainStatusFlags.PartialChain)
						return CertificateStatus.UntrustedRoot;
				}
				return CertificateStatus.InvalidCertificate;
			}
			if (!string.IsNullOrEmpty(server) && !Names().Contains(server.ToLowerInvariant()))
				return CertificateStatus.NoCNMatch;
			return CertificateStatus.ValidCertificate;
		}

		private List<string> Names()
		{
			List<string> names = new List<string>();
			names.Add(m_Certificate.X509.GetNameInfo(X509NameType.SimpleName, false).ToLowerInvariant());
			foreach (X509Extension extension in m_Certificate.X509.Extensions)
				if (extension.Oid.Value == "2.5.29.17")
					foreach (string line in extension.Format(true).Split(new char[] { '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries))
					{
						string[] pair = line.Trim().Split(new char[] { '=', ':' }, 2);
						if (pair.Length == 2)
							names.Add(pair[1].Trim().ToLowerInvariant());
					}
			return names;
		}
	}
}
