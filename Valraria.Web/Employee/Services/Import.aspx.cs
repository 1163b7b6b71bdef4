/*
 * Handles an HTTP request that imports an XML-described email, address book entry or customer
 * service case into the data layer, and writes a small XML result back. Page_Load reads its
 * settings from the query string and picks a login string: the stored session value, the plain
 * query value, or one built from an encrypted alternative-auth token. With a non-empty login, the
 * request body is read and passed to one of three Import methods. Each of these streams the XML
 * through the Retrieve helpers and returns a detached Result element, which Page_Load serialises
 * as the response.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.SessionState;
using System.Xml;
using System.IO;
using System.Text;

using Valraria.Data;

namespace Valraria.Employee.Services
{
	/// <summary>
	/// Session access is needed because a loginString of PERSIST is resolved from Session.
	/// </summary>
	public class Import : System.Web.UI.Page, IRequiresSessionState
	{
		/// <summary>
		/// Typed views of the context's profile and application objects; the casts throw if the
		/// runtime objects are of another type.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}
		
		/// <summary>
		/// Each query value is read in its own try block, so a missing parameter only leaves that
		/// variable at its initial value and does not stop the request.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			string ss = null;
			string note = null;
			string loginString = "";
			string listOfFields = null;
			string requestType = "";
			string accessToken;

			#region Get request querystring options
			//get the security to be used with the requests
			try
			{
				ss = Request.QueryString["ss"].ToString();
			}
			catch(Exception ex)
			{
			}

			//get the note to be retrieved
			try
			{
				// The two marker sequences in the note are turned back into angle brackets.
				note = Request.QueryString["note"].ToString().Replace("$LT40444692", "<").Replace("$GT40444692", ">");
			}
			catch(Exception ex)
			{
			}

			//get the requested loginString
			try
			{
				loginString = Request.QueryString["loginString"].ToString();
			}
			catch(Exception ex)
			{
				loginString = "";
			}

			//get the list of fields to retrieve
			try
			{
				listOfFields = Request.QueryString["listOfFields"].ToString();
			}
			catch(Exception ex)
			{
			}

			//get the actual request that is calling this control
			try
			{
				// Uppercased here, but the dispatch below compares without regard to case, so any
				// casing of the parameter selects the same import.
				requestType = Request.QueryString["request"].ToString().ToUpper();
			}
			catch(Exception ex)
			{
			}

			//get logged in access data
			try
			{
				// Any failure, including a missing altauth parameter or a failed decryption,
				// leaves accessToken empty, which skips the alternative login entirely.
				accessToken = Encryptor.Decrypt(Request.QueryString["altauth"].ToString());
			}
			catch(Exception ex)
			{
				accessToken = "";
			}
			
#endregion
			string theNote = "";

			#region Retrieve the login string
			// loginString is never null at this point because it starts as "" and its catch also
			// resets it to "".
			if(loginString.ToUpper().CompareTo("PERSIST") == 0)
				loginString = Convert.ToString(Session["loginString"]);
			
			/* Retrieve the login string -- either alt-auth or query string
			 ****************************************************/
			
			//	handle the alternative form of connecting
			if (accessToken.Length > 0)
			{
				string abKey = "", token = "", loginId = "", password = "";
				// The decrypted altauth text is pipe-separated; abKey receives the address book
				// key whose name matches the first segment, or stays "" when none matches.
				GetAuthenticationComponents(accessToken, ref abKey, ref token, ref loginId, ref password );

				if (token.Length > 0)
				{
					bool bIsTokenValid = false;

					try
					{
						string encryptedToken = Encryptor.Decrypt(token);
						// The decrypted token must be a date-time string, and it is compared with
						// UtcNow, so it is read as a UTC login time.
						DateTime tokenLoginTime = DateTime.Parse(encryptedToken);
						DateTime utcLoginTime = DateTime.UtcNow;
						
						TimeSpan diffTimeSpan = utcLoginTime.Subtract(tokenLoginTime);
						
						//r195277 : reduce token valid period to 15sec
						TimeSpan daysSpan = new TimeSpan(0,0,15);
						
						// A token 10 seconds old gives diff 00:00:10 and is accepted; one exactly
						// 15 seconds old, or one dated in the future (negative diff), is rejected.
						TimeSpan zeroSpan = new TimeSpan(0,0,0,0);

						//the token is valid only if it is not from the future and younger than 15 seconds
						if(diffTimeSpan.CompareTo(zeroSpan) >= 0 && diffTimeSpan.CompareTo(daysSpan) < 0)
						{
							bIsTokenValid = true;
						}
					}						 
					catch
					{
						//if the parse fails, bIsTokenValid would definitely be false and default login would fail
					}
					
					// An invalid or expired token leaves whatever loginString came from the query
					// or session untouched.
					if (bIsTokenValid)
					{
						// Login is attempted when at least one credential part is present; a valid
						// token with no other parts changes nothing.
						if(abKey.Length>0 || loginId.Length >0 || password.Length>0)
						{
							try
							{
								AddressBookMaster abmMaster = new AddressBookMaster(abKey);
								// Address books that require authentication log in with only the
								// login ID and password; the others also pass the key.
								if (abmMaster.GetCurrentRequiresAuthentication()) // AD
								{
									//r174734 must invoke properly names methods
									loginString = abmMaster.LoginAuthSetup(loginId, password);
								}
								else
								{	
									loginString = abmMaster.Login(abKey, loginId, password); 
								}
							}
							catch (Exception abkLoginException)
							{
								// A failed login clears loginString even if the query supplied
								// one, so that request then writes an empty response.
								loginString = ""; //failing this, login is not possible
							}
						}
					}
				}
			}
			#endregion

			#region Retrieve the mail note
			// Without a login string, or with an unknown request type, theNote stays "" and an
			// empty text/xml response is sent.
			if (loginString.Length > 0)
			{
				// Each branch reads the whole request body as a string and hands it to the
				// matching importer, which never throws and always returns a Result element.
				if (string.Compare(requestType,"emailasdoc", true) == 0)
				{
					StreamReader sr = new StreamReader(Request.InputStream);
					string xmlStream = sr.ReadToEnd();

					XmlElement resultElement = ImportEmailFromXml(loginString, xmlStream );
					theNote = resultElement.OuterXml;
				}
				else if (string.Compare(requestType, "abentry", true) == 0)
				{
					StreamReader sr = new StreamReader(Request.InputStream);
					string xmlStream = sr.ReadToEnd();

					XmlElement resultElement = ImportAbEntryFromXml(loginString, xmlStream );
					theNote = resultElement.OuterXml;
				}
				else if (string.Compare(requestType, "cscase", true) == 0)
				{
					StreamReader sr = new StreamReader(Request.InputStream);
					string xmlStream = sr.ReadToEnd();

					XmlElement resultElement = ImportCSCaseFromXml(loginString, xmlStream );
					theNote = resultElement.OuterXml;
				}
			}
				#endregion
			
			//cleanup and output the note content
			Response.ClearContent();
			Response.ClearHeaders();

			// The length is counted with the response's own encoding so that it matches the bytes
			// Response.Write sends for theNote.
			Response.AddHeader("Content-Length", Response.ContentEncoding.GetByteCount(theNote).ToString());
			Response.AddHeader("content-disposition", "inline;filename=ImportResult.xml");
			Response.ContentType = "text/xml";
			
			Response.Write(theNote);
			Response.Flush();
		}
		
		//get 4 wonderfull values using split
		private void GetAuthenticationComponents(string s, ref string abKey, ref string token, ref string loginId, ref string password)
		{
			string[] arr;
			// Empty segments are skipped and each non-empty one fills the next unset slot in the
			// order key, token, login ID, password. For example, "sales||tok|user1|pw" yields key
			// SALES, token tok, login USER1 and password pw.
			arr = s.Split("|".ToCharArray());
			
			string tempAbKey = "";
			string tempToken = "";
			string tempLoginId = "";
			string tempPassword = "";

			foreach(string s1 in arr)
			{
				if (s1.Length == 0)
				{
					continue;
				}
				
				// Key, Token, LoginId can't be empty, Password can.
				if (tempAbKey.Length > 0 && tempLoginId.Length > 0 && tempToken.Length > 0)
				{
					// Once key, token and login are set, every later segment overwrites the
					// password, so with more than four segments the last one wins.
					tempPassword = s1;
				}
				else if (tempAbKey.Length > 0 && tempToken.Length > 0)
				{
					tempLoginId = s1.ToUpper();
				}
				else if (tempAbKey.Length > 0)
				{
					tempToken = s1;
				}
				else
				{
					tempAbKey = s1.ToUpper();
				}
			}

			// These three outputs are always overwritten, while abKey is only assigned when a
			// matching address book is found below.
			loginId = tempLoginId;
			password = tempPassword;
			token = tempToken;

			// Need to convert the tenant name to the key.
			GlobalAccess ga = new GlobalAccess();
			{
				// The uppercased first segment is matched against uppercased address book names,
				// and the first match supplies the real key.
				AddressBookList abl = ga.ReadAddressBookList();
				foreach (AddressBook ab in abl) 
				{
					if (ab.Name.Value.ToUpper().CompareTo(tempAbKey)==0)
					{
						abKey = ab.Key;
						break;
					}
				}
			}
		}

		/// <summary>
		/// UTF-8 is used on both sides, so these two helpers reverse each other for any string.
		/// </summary>
		private string Base64Encode(string str)
		{
			//router706632 
			//change to UTF8 encoding to recognize more than just ASCII
			byte[] encbuff = System.Text.Encoding.UTF8.GetBytes(str);
			return Convert.ToBase64String(encbuff);
		}

		private string Base64Decode(string str)
		{
			//router706632
			//change to UTF8 encoding to recognize more than just ASCII
			byte[] decbuff = Convert.FromBase64String(str);
			return System.Text.Encoding.UTF8.GetString(decbuff);
		}

		/// <summary>
		/// Acts only when the reader sits on an element with exactly this name (case-sensitive).
		/// ReadString consumes its text and moves the reader to the end tag. It returns true once
		/// the name matches, even if the Base64 decoding then fails and value is left unchanged.
		/// </summary>
		private bool RetrieveAndDecodeElementValueFromReader(ref XmlReader reader, string expectedElementName, ref string value)
		{
			bool bRead = false;
			try
			{
				// A matching name with a failed read still counts as handled, so in the callers'
				// && chains that element is never tried against later names.
				if (string.Compare(reader.Name, expectedElementName) == 0)
				{
					bRead = true;
					value = Base64Decode(reader.ReadString());
				}
			}
			catch (Exception)
			{
			}
			return bRead;
		}

		/// <summary>
		/// Same contract as the decoding variant, but it stores the raw text content.
		/// </summary>
		private bool RetrieveElementValueFromReader(ref XmlReader reader, string expectedElementName, ref string value)
		{
			bool bRead = false;
			try
			{
				if (string.Compare(reader.Name, expectedElementName) == 0)
				{
					bRead = true;
					value = reader.ReadString();
				}
			}
			catch (Exception)
			{
			}
			return bRead;
		}

		/// <summary>
		/// Decodes the element's Base64 content into bytes, reading no more than size bytes. With
		/// size 0 the loop never runs and value becomes an empty array.
		/// </summary>
		private bool RetrieveBinaryElementValueFromReader(ref XmlReader reader, string expectedElementName, int size, ref byte[] value)
		{
			bool bRead = false;
			try
			{
				if (string.Compare(reader.Name, expectedElementName) == 0)
				{
					bRead = true;
					using (MemoryStream ms = new MemoryStream())
					{
						byte[] buffer = new byte[4096];
						int remaining = size;
						int read;
						// For size 10000 the loop reads up to 4096, 4096 and then 1808 bytes, and
						// stops when remaining reaches 0 or the content runs out.
						while (remaining > 0 && (read = reader.ReadElementContentAsBase64(buffer, 0, Math.Min(buffer.Length, remaining))) > 0)
						{
							ms.Write(buffer, 0, read);
							remaining -= read;
						}
						value = ms.ToArray();
					}
				}
			}
			catch (Exception)
			{
			}
			return bRead;
		}

		/// <summary>
		/// Joins items with commas, for example ["a","b"] gives "a,b"; an empty list gives "".
		/// </summary>
		private string MakeCommaDelimited(ArrayList list)
		{
			string str = "";
			foreach(string item in list)
			{
				str += item;
				str += ",";
			}

			// Trim also removes leading commas, so ["", "b"] gives "b" rather than ",b".
			return str.Trim(",".ToCharArray());
		}

		/// <summary>
		/// Returns &lt;Result Inserted="n"/&gt;, where n counts the successful saves, or a Result
		/// carrying an Exception attribute with the full exception text if anything throws.
		/// </summary>
		private XmlElement ImportEmailFromXml(string loginString, string xmlStream)
		{
			XmlDocument xdResult = new XmlDocument();
			XmlElement eltResult = xdResult.CreateElement("Result");
			int nInsertedCount = 0;
			try
			{
				ArrayList SaveToKeys= new ArrayList();
				AttachmentList allAttachments = new AttachmentList();
				string From="", To="", CC="", BCC="", Subject="", Body="", bodyIsHTML="", Name="", Description="", Owner="";
				DateTime receivedDate = DateTime.Now;

				XmlReader reader = XmlReader.Create(new StringReader(xmlStream));
				// The very first node must be the Email element. Input that starts with any other
				// node, such as an XML declaration, parses nothing, so the result reports
				// Inserted="0".
				if (reader.Read() && reader.NodeType == XmlNodeType.Element && string.Compare(reader.Name, "Email") == 0)
				{
					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							// SaveToKeys is read through a subtree reader so that only SaveToKey
							// children inside it are collected, and empty keys are dropped.
							if (string.Compare(reader.Name, "SaveToKeys") == 0)
							{
								XmlReader tempReader = reader.ReadSubtree();
								while (tempReader.Read())
								{
									string saveToKey="";
									if (RetrieveElementValueFromReader(ref tempReader, "SaveToKey", ref saveToKey) && saveToKey.Length >0)
									{
										SaveToKeys.Add(saveToKey);
									}
								}
							}
							else if (	!RetrieveAndDecodeElementValueFromReader(ref reader, "From", ref From)
									&&	!RetrieveAndDecodeElementValueFromReader(ref reader, "To", ref To)
									&&	!RetrieveAndDecodeElementValueFromReader(ref reader, "CC", ref CC)
									&&	!RetrieveAndDecodeElementValueFromReader(ref reader, "BCC", ref BCC)
									&&	!RetrieveAndDecodeElementValueFromReader(ref reader, "Subject", ref Subject)
									&&	!RetrieveAndDecodeElementValueFromReader(ref reader, "Body", ref Body)
									&&	!RetrieveAndDecodeElementValueFromReader(ref reader, "Name", ref Name)
									&&	!RetrieveAndDecodeElementValueFromReader(ref reader, "Description", ref Description)
									&&	!RetrieveAndDecodeElementValueFromReader(ref reader, "Owner", ref Owner)
									&&	!RetrieveElementValueFromReader(ref reader, "BodyIsHTML", ref bodyIsHTML))
							{
								// Reached only when the element matched none of the chained names,
								// because each Retrieve call returns true and short-circuits when
								// its name matches.
								string ReceivedDateString="";
								if (RetrieveElementValueFromReader(ref reader, "EmailDate", ref ReceivedDateString))
								{
									try
									{						
										System.Globalization.CultureInfo c = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
										// Dates are parsed with en-US rules; an unparsable
										// EmailDate falls back to the current local time, which is
										// also the default when EmailDate is absent.
										receivedDate = DateTime.Parse(ReceivedDateString, c);
									}
									catch
									{
										receivedDate = DateTime.Now;
									}
								}
								else if (string.Compare(reader.Name, "Attachments") == 0)
								{
									XmlReader tempReader = reader.ReadSubtree();
									while (tempReader.Read())
									{
										if (string.Compare(tempReader.Name, "Attachment") == 0)
										{
											string displayName = "";
											byte[] data = new byte[0];
											string dataSize = "";
											int size =0;
											string CID="";

											// Child elements may come in any order, but AttSize
											// must come before Data, because Data is read only up
											// to the size known at that moment, which is 0 until
											// AttSize is seen.
											XmlReader myReader = tempReader.ReadSubtree();
											while (myReader.Read())
											{
												RetrieveElementValueFromReader(ref myReader, "DisplayName", ref displayName);
												if (RetrieveElementValueFromReader(ref myReader, "AttSize", ref dataSize))
												{
													try
													{
														size = Convert.ToInt32(dataSize);
													}
													catch
													{}
												}
												RetrieveBinaryElementValueFromReader(ref myReader, "Data", size, ref data);
												RetrieveElementValueFromReader(ref myReader, "CID", ref CID);
											}

											// Attachments without a DisplayName are discarded,
											// even when they carry data.
											if (displayName.Length > 0)
											{
												Attachment att = new Attachment();
												att.Filename.Value = displayName;
												att.CID.Value = CID;
												att.Data.Write(data, 0, data.Length);

												allAttachments.Add( att );
											}
										}
									}
								}
							}
						}
					}
				}
	
				// Nothing is saved unless there is at least one target key and a non-empty From,
				// and in that case the result is Inserted="0".
				if (SaveToKeys.Count >0 && From.Length > 0 )
				{
					AddressBookMaster abm = new AddressBookMaster();
					EmailAccess ea = abm.CreateEmailAccess(loginString);
					// Line feeds in the body are expanded to CR LF before saving.
					Body = Body.Replace("\n", "\r\n");
					foreach (string saveToKey in SaveToKeys)
					{
						MxKey key = new MxKey(saveToKey);
						// Keys for CSCase objects are saved as case documents and all other keys
						// as ordinary documents; both receive the same arguments.
						if (key.IsForObject("CSCase"))
						{	
							if (ea.SaveEmailAsCSCaseDocument(saveToKey, receivedDate, From, To, CC, BCC, Subject, Body, string.Compare(bodyIsHTML, "true", true) == 0, allAttachments, 2, Name, "", Description, true, Owner))
								nInsertedCount ++;
						}
						else
						{
							if (ea.SaveEmailAsDocument(saveToKey, receivedDate, From, To, CC, BCC, Subject, Body, string.Compare(bodyIsHTML, "true", true) == 0, allAttachments, 2, Name, "", Description, true, Owner))
								nInsertedCount ++;
						}
					}
				}

				// Only saves that returned true are counted, so a partial failure shows up as a
				// count lower than the number of keys.
				eltResult.SetAttribute("Inserted", nInsertedCount.ToString());
			}
			catch ( Exception e)
			{
				eltResult.SetAttribute("Exception", e.ToString());
			}

			return eltResult;		
		}

		/// <summary>
		/// A root element named Contact marks the input as a company contact, and any other root
		/// element name is accepted as a non-contact entry. It returns Result with a Key attribute,
		/// or an Exception attribute on failure.
		/// </summary>
		private XmlElement ImportAbEntryFromXml(string loginString, string xmlStream)
		{
			XmlDocument xdResult = new XmlDocument();
			XmlElement eltResult = xdResult.CreateElement("Result");
			try
			{
				bool isContact = false;
				
				string firstName="", lastName="", middleName="", mrMs="", companyName="", emailAddress="", parentKey="";
				XmlReader reader = XmlReader.Create(new StringReader(xmlStream));
				if (reader.Read() && reader.NodeType == XmlNodeType.Element)
				{
					if (string.Compare(reader.Name, "Contact") == 0)
					{
						isContact = true;
					}

					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							// The block runs only for an EmailAddresses element; its EmailAddress
							// children each overwrite emailAddress, so the last one wins.
							if (	!RetrieveElementValueFromReader(ref reader, "FirstName", ref firstName)
								&&	!RetrieveElementValueFromReader(ref reader, "LastName", ref lastName)
								&&	!RetrieveElementValueFromReader(ref reader, "MiddleName", ref middleName)
								&&	!RetrieveElementValueFromReader(ref reader, "MrMs", ref mrMs)
								&&	!RetrieveElementValueFromReader(ref reader, "CompanyName", ref companyName)
								&&	!RetrieveElementValueFromReader(ref reader, "EmailAddress", ref emailAddress)
								&&	!RetrieveElementValueFromReader(ref reader, "ParentKey", ref parentKey)
								&&	string.Compare(reader.Name, "EmailAddresses") == 0)
							{
								XmlReader tempReader = reader.ReadSubtree();
								while (tempReader.Read())
								{
									RetrieveElementValueFromReader(ref tempReader, "EmailAddress", ref emailAddress);
								}
							}
						}
					}
				}

				string key = "";
				AddressBookMaster abm = new AddressBookMaster();
				AbEntryAccess aba = abm.CreateAbEntryAccess(loginString);
				DefaultEntry tempDefault = aba.ReadDefaultEntry(aba.GetLoggedInUserKey());

				// Without a parent key the entry type follows from isContact and from whether any
				// name part is present; with a parent key a Contact is always created under it.
				if (parentKey.Length == 0)
				{
					//try to add ab entry as an INDIVIDUAL iff $FirstName$LastName$MiddleName is not empty
					if (!isContact && (firstName.Length > 0 || lastName.Length >0 || middleName.Length > 0))
					{
						// The Individual takes the logged-in user's default entry as its starting
						// values before the parsed fields are applied.
						Individual ind = new Individual(tempDefault);
						ind.FirstName.Value=firstName;
						ind.MiddleName.Value = middleName;
						ind.LastName.Value = lastName;
						ind.MrMs.Value = mrMs;
						ind.CompanyName.Value = companyName;
						aba.Insert(ind);
						key = ind.Key;
					}
					else if (isContact)
					{ //ADD THE COMPANY, THEN THE CONTACT WITHIN IT
						// The company is always inserted first, and the contact then references
						// it; with no name parts the company itself becomes the result key.
						Company comp = new Company(tempDefault);
						comp.CompanyName.Value = companyName;
						aba.Insert(comp);
						
						//if name is provided, add contact within the company
						if (firstName.Length > 0 || lastName.Length >0 || middleName.Length > 0)
						{
							Contact ctct = new Contact(comp, tempDefault);
							ctct.FirstName.Value=firstName;
							ctct.MiddleName.Value = middleName;
							ctct.LastName.Value = lastName;
							ctct.MrMs.Value = mrMs;
							aba.Insert(ctct);
							key = ctct.Key;
						}
						else
						{
							//otherwise, add just the company
							key = comp.Key;
						}
					}
					else
					{ //ADD AS COMPANY CONTACT

						// Reached for non-contact input with no name parts, so only the company
						// name is stored.
						Company comp = new Company(tempDefault);
						comp.CompanyName.Value = companyName;
						aba.Insert(comp);

						key = comp.Key;
					}
				}
				else 
				{	//ADD THE ENTRY WITHIN THE GIVEN PARENT
					// No company is created here, and CompanyName from the input is not applied to
					// this contact.
					Contact ctct = new Contact(parentKey, tempDefault);
					ctct.FirstName.Value=firstName;
					ctct.MiddleName.Value = middleName;
					ctct.LastName.Value = lastName;
					ctct.MrMs.Value = mrMs;
					aba.Insert(ctct);
					
					key = ctct.Key;
				}
					
				//ADD THE EMAIL
				if (key.Length > 0 && emailAddress.Length >0)
				{
					// The email is stored as a field value on the new entry's key and is skipped
					// when the address is empty.
					UdfAccess uda = abm.CreateUdfAccess(loginString);
					uda.SetFieldValue(58850, key, emailAddress);
				}

				eltResult.SetAttribute("Key", key);
			}
			catch ( Exception e)
			{
				eltResult.SetAttribute("Exception", e.ToString());
			}

			return eltResult;		
		}

		/// <summary>
		/// Creates one case per ABEntryKey and adds a Key child holding each new case key to
		/// Result. With no ABEntryKeys, nothing is inserted and Result stays empty.
		/// </summary>
		private XmlElement ImportCSCaseFromXml(string loginString, string xmlStream)
		{
			XmlDocument xdResult = new XmlDocument();
			XmlElement eltResult = xdResult.CreateElement("Result");
			try
			{
				ArrayList ABEntryKeys= new ArrayList();
				string contactKey = "", subject="", description="", products="", categories="";

				XmlReader reader = XmlReader.Create(new StringReader(xmlStream));
				// As with email import, the first node read must be the CSCase element.
				if (reader.Read() && reader.NodeType == XmlNodeType.Element && string.Compare(reader.Name, "CSCase") == 0)
				{
					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							// Outside ABEntryKeys, the known scalar elements are consumed by the
							// chain and any other element is ignored.
							if (string.Compare(reader.Name, "ABEntryKeys") == 0)
							{
								XmlReader tempReader = reader.ReadSubtree();
								while (tempReader.Read())
								{
									string abEntryKey="";
									if (RetrieveElementValueFromReader(ref tempReader, "ABEntryKey", ref abEntryKey) && abEntryKey.Length >0)
									{
										ABEntryKeys.Add(abEntryKey);
									}
								}
							}
							else if (	!RetrieveElementValueFromReader(ref reader, "ContactKey", ref contactKey)
									&&	!RetrieveElementValueFromReader(ref reader, "Subject", ref subject)
									&&	!RetrieveElementValueFromReader(ref reader, "Description", ref description)
									&&	!RetrieveElementValueFromReader(ref reader, "Products", ref products)
									&&	!RetrieveElementValueFromReader(ref reader, "Categories", ref categories))
							{
							}
						}
					}
				}

				AddressBookMaster abm = new AddressBookMaster();
				CSCaseAccess csca = abm.CreateCSCaseAccess(loginString);
				// Each new case is created from the logged-in user's default case entry.
				DefaultCSCaseEntry dflt = csca.ReadDefaultCSCaseEntry(csca.GetLoggedInUserKey());

				DetailFieldAccess dfa = null;
				//r268055 turn lf into crlf
				description = description.Replace("\n", "\r\n");	
				foreach (string abEntryKey in ABEntryKeys)
				{
					MxKey key = new MxKey(abEntryKey);
					if (key.IsForObject("Contact"))
					{
						// contactKey is overwritten and not restored afterwards. With keys [C1,
						// K1, C2], where only K1 is a Contact key, C1 gets the ContactKey from the
						// XML while K1 and C2 both get K1.
						contactKey = abEntryKey;
					}

					CSCase cscast = new CSCase(abEntryKey, dflt);
					cscast.Subject.Value = subject;
					cscast.Description.Value = description;
					cscast.ContactKey.Value = contactKey;
					// Products and categories are passed to the insert and are then also written
					// as detail fields below.
					csca.Insert(cscast, products, categories);

					XmlElement eltKey = xdResult.CreateElement("Key");
					eltKey.SetAttribute("Value", cscast.Key);
					eltResult.AppendChild(eltKey);

					if (products.Length > 0 || categories.Length >0)
					{
						// The detail field access is created only once, for the first case that
						// needs it, and is reused for all later keys.
						if (dfa==null)
						{
							dfa = abm.CreateDetailFieldAccess(loginString);
						}

						/*** CREATE OR UPDATE UDFS HERE ***/
						int productsUdfCode = 60025;
						int categoriesUdfCode = 60028;
						// Each value is written only when it is non-empty, so an empty one leaves
						// that detail field of the new case unset.
						if (categories.Length > 0)
						{
							dfa.SetFieldValue(productsUdfCode, cscast.Key, categories);
						}
						if (products.Length > 0)
						{
							dfa.SetFieldValue(categoriesUdfCode, cscast.Key, products);
						}
					}
				}
			}
			catch ( Exception e)
			{
				eltResult.SetAttribute("Exception", e.ToString());
			}

			return eltResult;		
		}
	}
}
