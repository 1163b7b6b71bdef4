using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using Valraria.SSL.Security.Certificates;

namespace Valraria.SSL.Security.Ssl
{
	/// <summary>
	/// The security protocol of a connection: Default and None leave it plain (a plain connection may
	/// change to TLS later, as SMTP's STARTTLS does, through ChangeSecurityProtocol); Ssl3 and Tls1
	/// make it secure from the connect on. Tls1 takes TLS 1.0 and the later versions.
	/// </summary>
	public enum SecureProtocol
	{
		None = 0,
		Ssl3 = 1,
		Tls1 = 2,
		Default = None
	}

	public enum ConnectionEnd
	{
		CLIENT,
		SERVER
	}

	/// <summary>
	/// How the peer's certificate is checked: Manual hands it to the options' Verifier, Auto accepts
	/// it when the framework finds no fault in its chain and name, None accepts any.
	/// </summary>
	public enum CredentialVerification
	{
		Manual,
		Auto,
		None
	}

	[Flags]
	public enum SecurityFlags
	{
		Default = 0
	}

	/// <summary>
	/// The cipher suites allowed: the framework's TLS chooses them, with the system's settings.
	/// </summary>
	[Flags]
	public enum SslAlgorithms
	{
		ALL = 1,
		SECURE_CIPHERS = 2,
		SECURE_CIPHERS_WITH_RC4 = 4
	}

	public class VerifyEventArgs : EventArgs
	{
		public bool Valid = true;
	}

	public delegate void CertVerifyEventHandler(SecureSocket socket, Certificate remote, CertificateChain chain, VerifyEventArgs e);

	public class SecurityOptions
	{
		public SecureProtocol Protocol;
		public SslAlgorithms AllowedAlgorithms;
		public ConnectionEnd Entity;
		public CredentialVerification VerificationType;
		public CertVerifyEventHandler Verifier;
		public SecurityFlags Flags;
		public string CommonName;

		public SecurityOptions(SecureProtocol protocol)
		{
			Protocol = protocol;
			Entity = ConnectionEnd.CLIENT;
			VerificationType = CredentialVerification.Auto;
			Flags = SecurityFlags.Default;
		}
	}

	/// <summary>
	/// A client socket that is plain or secured by the framework's TLS (SslStream), as its options say.
	/// </summary>
	public class SecureSocket
	{
		private readonly Socket m_Socket;
		private SecurityOptions m_Options;
		private SslStream m_Ssl;

		public SecureSocket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType, SecurityOptions options)
		{
			m_Socket = new Socket(addressFamily, socketType, protocolType);
			m_Options = options;
		}

		public string CommonName
		{
			get { return m_Options.CommonName; }
		}

		public void Connect(EndPoint remoteEP)
		{
			m_Socket.Connect(remoteEP);
			if (m_Options.Protocol != SecureProtocol.None)
				StartSecurity();
		}

		/// <summary>
		/// Takes the new options; a plain connection whose options now ask for a security protocol
		/// does its TLS handshake here.
		/// </summary>
		public void ChangeSecurityProtocol(SecurityOptions options)
		{
			m_Options = options;
			if (m_Ssl == null && options.Protocol != SecureProtocol.None)
				StartSecurity();
		}

		private void StartSecurity()
		{
			if (m_Options.Entity != ConnectionEnd.CLIENT)
				throw new NotSupportedException("Only the client end of a connection is secured here.");
			SslProtocols protocols = m_Options.Protocol == SecureProtocol.Ssl3 ? SslProtocols.Ssl3 : SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;
			m_Ssl = new SslStream(new NetworkStream(m_Socket, false), false, Validate);
			m_Ssl.AuthenticateAsClient(m_Options.CommonName ?? "", null, protocols, false);
		}

		private bool Validate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			switch (m_Options.VerificationType)
			{
				case CredentialVerification.None:
					return true;
				case CredentialVerification.Manual:
					if (m_Options.Verifier == null)
						return true;
					VerifyEventArgs e = new VerifyEventArgs();
					Certificate remote = new Certificate(new X509Certificate2(certificate));
					m_Options.Verifier(this, remote, new CertificateChain(remote), e);
					return e.Valid;
				default:
					return errors == SslPolicyErrors.None;
			}
		}

		public int Send(byte[] buffer)
		{
			return Send(buffer, 0, buffer.Length, SocketFlags.None);
		}

		public int Send(byte[] buffer, int offset, int size, SocketFlags socketFlags)
		{
			if (m_Ssl == null)
				return m_Socket.Send(buffer, offset, size, socketFlags);
			m_Ssl.Write(buffer, offset, size);
			return size;
		}

		public int Receive(byte[] buffer)
		{
			if (m_Ssl == null)
				return m_Socket.Receive(buffer);
			return m_Ssl.Read(buffer, 0, buffer.Length);
		}

		public void Close()
		{
			if (m_Ssl != null)
				m_Ssl.Close();
			m_Socket.Close();
		}
	}
}
