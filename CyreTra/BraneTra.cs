/*
 * Runs an SMTP client session over a SecureSocket from the Valraria SSL library and exposes it to
 * COM callers. Callers set the server, port and credentials, then Connect runs the greeting, EHLO
 * or HELO, an optional STARTTLS upgrade and AUTH LOGIN. After that, SendDirect and
 * ReadDirectResponse pass raw commands and check reply codes, and Disconnect sends QUIT. Every
 * Send and Receive appends to one shared log string that GetLastErrorMsg returns, so that string
 * holds a transcript as well as errors. Replies are read until the last line's code is followed by
 * a space.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using Valraria.SSL.Security.Ssl;
using Valraria.SSL.Security.Certificates;
using System.Runtime;
using System.Text;
using System.Runtime.InteropServices;

namespace CyreTra
{	
	[Guid("F3C88751-B0C0-4182-ABDC-726D56C953FA")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	[ProgId("CyreTra.CyreTraConnection")]
	public class CyreTraConnection : CyreTra.ICyreTraConnection
	{
		#region Bin Data
		
		private string m_sServer;
		private string m_sPort;
		/// <summary>
		/// The live socket; it is replaced on each Connect and closed by Clear, Disconnect and the
		/// finalizer.
		/// </summary>
		private SecureSocket m_Connection;
		private string m_sAuthID;
		private string m_sAuthPassword;
		private bool m_bUsingSSL;
		/// <summary>
		/// When set, the socket starts with TLS 1 from the first byte instead of upgrading later
		/// through STARTTLS.
		/// </summary>
		private bool m_bForceUseSSL;
		/// <summary>
		/// True only after ConnectSMTP has succeeded; DisconnectSMTP checks it before sending QUIT.
		/// </summary>
		private bool m_bConnected;
		/// <summary>
		/// Shared transcript and error text; most steps append to it, but several failure paths and
		/// the direct send and read methods overwrite it.
		/// </summary>
		private string m_sLogMsg;
		#endregion

		/// <summary>
		/// Resets the address, credentials and log and closes the socket, but leaves m_bForceUseSSL
		/// as it was, so a forced-TLS setting survives a Clear.
		/// </summary>
		public void   		Clear()
		{			
			//internal objects
			m_bUsingSSL					= false;
			//data
			m_sPort 					= "";
			m_sServer					= "";
			m_sAuthID					= "";
			m_sAuthPassword				= "";
			if (m_Connection != null)
				m_Connection.Close();
			m_sLogMsg					= "";
			m_bConnected				= false;
		}
		public void SetForceUseSSL(bool b)
		{
			m_bForceUseSSL				= b;
			m_bUsingSSL					= b;
		}
		
		/// <summary>
		/// The port is kept as text and parsed only during Connect, so a non-numeric port surfaces
		/// there as a caught exception.
		/// </summary>
		public void SetSMTPAddress(string sServer, string sPort)
		{
			m_sServer					= sServer;
			m_sPort						= sPort;
		}

		public void SetSMTPAuth(string sID, string sPassword)
		{
			m_sAuthID					= sID;
			m_sAuthPassword				= sPassword;
		}
		public string GetLastErrorMsg()
		{
			return m_sLogMsg;
		}
		public bool IsConnected()
		{
			return m_bConnected;
		}

		public bool Connect()
		{
			return ConnectSMTP();
		}
		public  bool Disconnect()
		{
			return DisconnectSMTP();
		}
		/// <summary>
		/// Writes the string exactly as given, so the caller must add the CRLF terminator; if the
		/// write throws, returns false and puts the exception message in the log.
		/// </summary>
		public bool 	SendDirect(string s)
		{
			bool ret					= true;
			try
			{
				m_sLogMsg			= "";
				Send(s);
			}
			catch (Exception e)
			{
				m_sLogMsg				= "\r\nUnexpected error happened when sending data through TCP/IP\r\n";            
				m_sLogMsg				+= e.Message;
				ret						= false;
			}
			return ret;
		}
		/// <summary>
		/// Returns 0 when the first three characters of the reply equal nExpectedCode, -2 for any
		/// other reply, and -1 if reading throws. For example, the reply "250 OK" with
		/// nExpectedCode 354 gives -2.
		/// </summary>
		public int		ReadDirectResponse(int nExpectedCode)
		{
			int ret						= (int)0;
			try
			{
				m_sLogMsg			= "";
				if (IsReplyOK(Receive(), nExpectedCode))
				{
					ret				= (int)0;
				}
				else
				{
					ret				= (int)-2;
				}
			}
			catch (Exception e)
			{
				m_sLogMsg				= "\r\nUnexpected error happened when sending data through TCP/IP\r\n";            
				m_sLogMsg				+= e.Message;
				ret						= (int)-1;
			}
			return ret;
		}
		/// <summary>
		/// Sends QUIT only if connected and returns true only on a 221 reply; the socket is closed
		/// either way, and any exception is logged and false is returned.
		/// </summary>
		bool 	DisconnectSMTP()
		{
			bool ret					= false;
			
			try
			{

				if(m_bConnected)
				{
					Send("QUIT\r\n");

					if(!IsReplyOK(Receive(), 221))
					{
						m_sLogMsg			+= "\r\nAn unexpected QUIT response was received\r\n";
					}
					else
					{
						ret					= true;
					}

					m_bConnected			= false;
				}
				else
				{
					m_sLogMsg				+= "\r\nAlready disconnected from SMTP server, doing nothing.\r\n";
				}

				Connection.Close();
			}
			catch (Exception e)
			{
				m_sLogMsg					+= "\r\nUnexpected error happened when closing SMTP connection.\r\n";
				m_sLogMsg					+= e.Message;
			}
			return ret;
		}

		/// <summary>
		/// Any earlier session is dropped first. Early returns on protocol failures leave
		/// m_bConnected false, because it was reset here or never set.
		/// </summary>
		bool 	ConnectSMTP()
		{
			//- reset any existing connection.
			if(m_bConnected)
			{
				Connection.Close();
				m_bConnected				= false;
			}
			
			bool ret					= true;
 
			try
			{

				// create and assign a security options object
				SecurityOptions options     = new SecurityOptions(SecureProtocol.Default);
				options.AllowedAlgorithms	= SslAlgorithms.SECURE_CIPHERS_WITH_RC4;
				options.Entity				= ConnectionEnd.CLIENT;
				options.VerificationType	= CredentialVerification.Manual;
				options.Verifier			= new CertVerifyEventHandler(OnVerify);
				options.Flags				= SecurityFlags.Default;
                // The configured server name becomes the CommonName that OnVerify checks the
                // certificate chain against.
                options.CommonName			= m_sServer;

				if(m_bForceUseSSL)
				{
					options.Protocol		= SecureProtocol.Tls1;
				}

				Connection				= new SecureSocket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp, options);
				// Takes the first IPv4 address from DNS, matching the InterNetwork socket created
				// just above.
				IPAddress addr			= Array.Find(Dns.GetHostEntry(m_sServer).AddressList, a => a.AddressFamily == AddressFamily.InterNetwork);
				Connection.Connect(new IPEndPoint(addr, int.Parse(m_sPort)));
				m_sLogMsg				+= "\r\nConnecting to server [" + m_sServer + "(" + addr.ToString() + ")], Port [" + m_sPort + "].";

				///- Expecting "220 "
				if(!IsReplyOK(Receive()))
				{
					m_sLogMsg			+= "\r\nServer disallowed connection.";
					return false;
				}
		
				bool bRequireAuth		= false;
				//- Send greeting.  Try to do the ESMTP version first
				Send("EHLO " + Dns.GetHostName() + "\r\n");
				string sMsg				= Receive();
				// If EHLO is refused the code falls back to HELO, which advertises no extensions,
				// so bRequireAuth stays false on that path.
				if(!IsReplyOK(sMsg, 250))
				{
					Send("HELO " + Dns.GetHostName() + "\r\n");
					sMsg				= Receive();
					if(!IsReplyOK(sMsg, 250))
					{
						return false;
					}
				}
				else
				{//- the EHLO (ESMTP) sent an OK 250 response
					// Authentication is required only when the EHLO reply mentions both AUTH and
					// LOGIN; empty credentials then fail the connection before anything more is
					// sent.
					if(sMsg.IndexOf("AUTH") >= 0 && sMsg.IndexOf("LOGIN")>=0)
					{//- it's asking to authenticate	
						if(m_sAuthID.Length <= 0 || m_sAuthPassword.Length <= 0)
						{
							m_sLogMsg			= "Connection failed. Reason: The email server requires basic authentication.";
							return false;
						}
						bRequireAuth		= true;
					}
					else
					{
						bRequireAuth		= false;
					}
				}
				//- Check authentication
				if(sMsg.IndexOf("STARTTLS")>=0)
				{
					Send("STARTTLS\r\n");

					if (!IsReplyOK(Receive()))
					{
						m_sLogMsg	= "Connection failed when sendding STARTTLS command.";
						return false;
					}

					options.Protocol	= SecureProtocol.Tls1;
					Connection.ChangeSecurityProtocol(options);

					// After the switch to TLS the greeting and the AUTH check are repeated, so the
					// decision to authenticate rests on the EHLO reply sent over the encrypted
					// channel.
					Send("EHLO " + Dns.GetHostName() + "\r\n");
					sMsg				= Receive();
					if(!IsReplyOK(sMsg, 250))
					{
						Send("HELO " + Dns.GetHostName() + "\r\n");
						sMsg				= Receive();
						if(!IsReplyOK(sMsg, 250))
						{
							return false;
						}
					}
					else
					{//- the EHLO (ESMTP) sent an OK 250 response
						if(sMsg.IndexOf("AUTH") >= 0 && sMsg.IndexOf("LOGIN")>=0)
						{//- it's asking to authenticate	
							if(m_sAuthID.Length <= 0 || m_sAuthPassword.Length <= 0)
							{
								m_sLogMsg			= "Connection failed. Reason: The email server requires basic authentication.";
								return false;
							}
							bRequireAuth			= true;
						}
						else
						{
							bRequireAuth			= false;
						}
					}
				}
				
				if(!bRequireAuth)
				{
					//nothing more to do here.
				}
				else
				{
					Send("AUTH LOGIN\r\n");
					bool bAuthOK					= false;
					bool bFinishAuth				= false;
				
					// Reads replies until a final code arrives: 235 succeeds; 535, 502 or any
					// unlisted code fails; 250 is skipped; each 334 is a challenge that gets a
					// base64 answer.
					while(!bFinishAuth)
					{
						sMsg						= Receive();
						if(IsReplyOK(sMsg, 250))
						{
							
						}
						else if(IsReplyOK(sMsg, 535))
						{
							bAuthOK					= false;
							bFinishAuth				= true;
						}
						else if(IsReplyOK(sMsg, 502))
						{
							m_sLogMsg			+= "Authentication command not recongzied\r\n";
							bAuthOK				= false;
							bFinishAuth			= true;
						}
						else if(IsReplyOK(sMsg, 235))
						{
							m_sLogMsg			+= "Authentication Successfull!\r\n";
							bAuthOK				= true;
							bFinishAuth			= true;
						}
						else if(IsReplyOK(sMsg, 334))
						{
								// Trimming and then skipping four characters strip "334 " and the
								// line ending, leaving only the base64 challenge.
								sMsg	= sMsg.Trim();
								sMsg	= sMsg.Substring(4);
							//- CONTAINS UNSOLICITED RESPONSE (VARIABLE) THAT MUST BE PARSED
							string l = System.Text.Encoding.ASCII.GetString(System.Convert.FromBase64String(sMsg));
							m_sLogMsg	+= "\r\n" + l + "\r\n";

							// The decoded prompt is lowercased and compared as a whole, so
							// "Username:" matches, but any other wording leaves sDataBytes null
							// and nothing is sent; the loop then waits for another reply.
							l = l.ToLower();

							byte[] sDataBytes		= null;

							if (l == "username:")
							{
								sDataBytes	= System.Text.Encoding.ASCII.GetBytes(m_sAuthID);
							}
						
							if (l == "password:")
							{
								sDataBytes	= System.Text.Encoding.ASCII.GetBytes(m_sAuthPassword);
							}
							
							if(sDataBytes != null)
							{
								string sReply;

								sReply		= System.Convert.ToBase64String(sDataBytes);
								if(sReply.Length > 2)
									if(sReply.Substring(sReply.Length-1)=="\r" || 
										sReply.Substring(sReply.Length-1)=="\n")
									{
										sReply		= sReply.Substring(0, sReply.Length-1);
									}
								if(sReply.Length > 2)
									if(sReply.Substring(sReply.Length-1)=="\r" || 
										sReply.Substring(sReply.Length-1)=="\n")
									{
										sReply		= sReply.Substring(0, sReply.Length-1);
									}
								sReply	+= "\r\n";

								if(sReply.Length > 0)
								{
									// The password reply is masked in the log as asterisks; the
									// username reply is logged in its base64 form.
									Send(sReply, l == "password:");
								}
							}
						}
						else
						{
							m_sLogMsg			+= "Unexpected error code in Authentication!\r\n";
							bAuthOK				= false;
							bFinishAuth			= true;
						}
					}
					if(!bAuthOK)
					{
						ret						= false;
					}
					else
					{
						ret						= true;
					}
				}
								
			}
			catch (Exception e)
			{
				// Overwrites the log rather than appending to it, so the transcript gathered so
				// far is lost.
				m_sLogMsg						= "An error occurred [" + e.Message + "]";
				ret								= false;
			}
			if(ret)
			{
				m_bConnected					= true;
			}
			else
			{
				m_bConnected					= false;
			}
			return ret;
		}
		#region Constructors and Destructors

		//class constructor
		public CyreTraConnection()
		{
			//internal objects
			m_bUsingSSL							= false;                     
			m_bForceUseSSL						= false;
			m_bUsingSSL							= false;
		}

		//class destructor
		~CyreTraConnection()
		{		
			//internal stuff
			if (m_Connection != null)
				m_Connection.Close();
		}
		
		#endregion


		#region Properties

		private SecureSocket Connection 
		{ 
			get {return m_Connection;}
			set {m_Connection = value;}
		}
		
		/// <summary>
		/// Prints each certificate and the chain status to the console, and accepts the server only
		/// when the chain verifies as a server certificate for the socket's CommonName.
		/// </summary>
		private void OnVerify( SecureSocket socket, Certificate remote, CertificateChain chain, VerifyEventArgs e)
		{
			foreach (Certificate cert in chain.GetCertificates())
			{
			   Console.WriteLine(cert.ToString(true));
			}
			CertificateStatus status = chain.VerifyChain(socket.CommonName, AuthType.SERVER);
			Console.WriteLine(status);
			e.Valid = (status == CertificateStatus.ValidCertificate);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Keeps sending the remaining slice until every byte is written, since one call may write
		/// fewer bytes than requested.
		/// </summary>
		private void Send(string data, bool bHideData = false)
		{
			m_sLogMsg						+= "\r\nSending: " + (bHideData ? "********" : data.TrimEnd());

			byte[] txBytes					= Encoding.ASCII.GetBytes(data);
			int iBytes						= Connection.Send(txBytes);

			while (iBytes != txBytes.Length)
			{
				iBytes						+= Connection.Send(txBytes, iBytes, txBytes.Length - iBytes, SocketFlags.None);
			}
		}
		
		/// <summary>
		/// Reads in 1024-byte chunks until IsComplete sees a finished reply or a read returns zero
		/// bytes; in that case whatever arrived so far is returned.
		/// </summary>
		private string Receive()
		{
			string reply = "";
			byte[] buffer = new byte[1024];

            int receivedBytes = Connection.Receive(buffer);
			while (receivedBytes > 0)
			{
				// save the received buffer in the reply string
				reply					+= Encoding.ASCII.GetString(buffer, 0, receivedBytes);

				// wait until the final character is CRCL
				if (IsComplete(reply))
				{
					break;
				}
                receivedBytes			= Connection.Receive(buffer);
			}
			m_sLogMsg						+= "\r\nServer Response:\r\n" + reply;

            return reply;
		}

		private bool IsComplete(string reply)
		{
			// After a final CRLF the split leaves an empty last element, so the second-to-last
			// element is the last full line. For "250-SIZE\r\n250 HELP\r\n" that line is "250
			// HELP", whose fourth character is a space, so the reply is complete; "250-SIZE\r\n"
			// alone gives "250-SIZE", and reading goes on.
			string[] sMsg				= reply.Replace("\r\n", "\n").Split('\n');
			if(sMsg.Length > 1)
			{
				if(
					(sMsg[sMsg.Length-2].Length > 3 && sMsg[sMsg.Length-2].Substring(3,1).Equals(" "))				|| 
					sMsg[sMsg.Length-2].Length == 3)
				{
					return true;
				}
			}
			return false;
		}
		
		private bool IsReplyOK(string reply)
		{
			//-
			// GROUPING                      PURPOSE
			// ---------------------------------------------------------------------------------
			// x0z SYNTAX                    These are nonspecific syntax errors including errors for
			//                               commands that are not recognized.  The "z" digit of the code
			//							     will usually state more specifically what is wrong with the 
			//								 command.
            // ---------------------------------------------------------------------------------
			// x1z INFORMATION/STATUS        Replies that are returns for requests for information 
			//                               concerning the status of the mail transfer service.
            // ---------------------------------------------------------------------------------
			// x2z CONNECTIONS               Reply codes in this state are basically for error conditions.
			// ---------------------------------------------------------------------------------
			// x3z UNSPECIFIED               Replies which communicate unspecified protocol responses.
            // ---------------------------------------------------------------------------------
			// x4z MAIL SYSTEM               This category is used as the "catch-all" for unspecified 
			//                               error conditions concerning the status of the mail system.
			// ---------------------------------------------------------------------------------
			// x5z NOT USED                  codes currently not used or are reserved for future use.
			//-
			//- We're going to just assume that anything that starts with a 2 or 3 is OK
			try
			{
				// Integer division keeps only the first digit, for example 354 / 100 = 3. Replies
				// shorter than three characters, or not numeric, throw, and the catch turns that
				// into false.
				int	nVal					= int.Parse(reply.Substring(0, 3)) / 100;		
				if(nVal == 2 || nVal == 3)
				{
					return true;
				}
			}
			catch
			{
			}
			return false;
		}

		private bool IsReplyOK(string reply, int iExpected)
		{
			try
			{
				// Compares the whole three-digit code exactly, so 251 does not match an expected
				// 250.
				int nVal				= int.Parse(reply.Substring(0, 3));
				if(nVal == iExpected)
				{
					return true;
				}
			}
			catch
			{
			}
			return false;
		}

		#endregion

	}

	/// <summary>
	/// The COM-facing contract the class implements, with its own fixed GUID.
	/// </summary>
	[GuidAttribute("BF6EE042-EBCD-4207-BBCC-32BAF55DA2B8")]
	public interface ICyreTraConnection
	{
			void   		Clear();
			void 		SetForceUseSSL(bool b);
			void 		SetSMTPAddress(string sServer, string sPort);
			void 		SetSMTPAuth(string sID, string sPassword);
			string 		GetLastErrorMsg();
			bool		IsConnected();

			bool 		Connect();
			bool  		Disconnect();
			bool 		SendDirect(string s);
			int			ReadDirectResponse(int n);

	}
}
