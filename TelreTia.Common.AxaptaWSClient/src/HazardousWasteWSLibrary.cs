/*
 * Wraps a SOAP client for a waste declaration service. The service methods build or serialize a
 * request XML string and send it with the stored key and, for every call except the
 * HentDeklarasjoner fetches, the stored user ID; they then turn the text reply into typed objects
 * or a message string. Initialize must run after construction and before any call, since it sets
 * the endpoint, key and user ID that every call reads. Each reply is scanned for a "<FEIL>" tag
 * and thrown whole as an Exception; most status replies are then split by numeric code, with codes
 * below 3 collected as the result and codes of 3 or above gathered into one thrown error.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.IO.Compression;


namespace TelreTia.Common.AxaptaWSClient
{
    public class HazardousWasteWSLibrary
    {
        /// <summary>
        /// Created once in the constructor and reused for every call; Initialize only swaps its
        /// endpoint address.
        /// </summary>
        private HazardousWasteService.Avfallsdeklarering4Client m_HazardousWasteService;  
        /// <summary>
        /// Passed as the first argument of every service call; null until Initialize sets it.
        /// </summary>
        private string m_WSKey;
        /// <summary>
        /// Second argument of every call except HentDeklarasjoner; null until Initialize sets it.
        /// </summary>
        private string m_WSUserID;

        
        
        public HazardousWasteWSLibrary()
        {         
            // Transport mode means HTTPS with no message-level security. Raising both size limits
            // to Int32.MaxValue lets large declaration lists through instead of failing at the
            // binding's default size limit.
            var binding = new System.ServiceModel.BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.Transport)
            {
                MaxReceivedMessageSize = System.Int32.MaxValue,
                MaxBufferSize = System.Int32.MaxValue
            };
            
            // This endpoint is only a starting value; Initialize replaces the address before real
            // use.
            m_HazardousWasteService = new HazardousWasteService.Avfallsdeklarering4Client(binding, new System.ServiceModel.EndpointAddress("https://ws.avfallsdeklarering-test.no/Service/Avfallsdeklarering4.svc"));                       
            
        }

        public void Initialize(string address, string key, string userID)
        {
            // Only the address is replaced; the binding and size limits set in the constructor
            // stay as they are.
            m_HazardousWasteService.Endpoint.Address = new System.ServiceModel.EndpointAddress(address);
            m_WSKey = key;
            m_WSUserID = userID;
        }

        public Deklarasjoner GetInProgressDeclarations()
        {
            // The filter selects declarations whose status Kode is PABEGYNT; the newlines and
            // indentation inside the string are just whitespace between elements.
            string filter = "<Filtere>\r\n" +
                                    "                                    <Filter>\r\n" +
                                        "                                        <Status>\r\n" +
                                            "                                            <Kode>" + "PABEGYNT" + "</Kode>\r\n" +
                                        "                                        </Status>\r\n" +
                                    "                                    </Filter>\r\n" +
                                "                                </Filtere>";

            string answer = m_HazardousWasteService.HentDeklarasjoner(m_WSKey, filter, false);
            // ToUpper makes the check case-insensitive, and Contains matches the tag anywhere in
            // the reply, so even a lowercase "<feil>" counts as a failure. The whole reply becomes
            // the exception message.
            if (answer.ToUpper().Contains("<FEIL>"))
            {
                throw new Exception(answer);
            }

            // The reply XML is expected to have the root that Deklarasjoner maps to; see
            // Deserialize.
            return Deserialize(answer);
                        
        }


        /// <summary>
        /// Builds a single Filter element from whichever arguments are non-empty. If all of them
        /// are empty, an empty Filter is sent.
        /// </summary>
        public Deklarasjoner GetDeclarationsByStatusAndNumber(string status, string number, string producer, string receiver, int months)
        {
            string filter = "<Filtere><Filter>";
            
            if (!String.IsNullOrEmpty(status))
            {
                filter += "<Status>";
                // Comma-separated statuses each become their own Kode inside one Status element:
                // "A,B" gives <Status><Kode>A</Kode><Kode>B</Kode></Status>. Split does not trim,
                // so "A, B" sends " B" with its leading space.
                string[] statuses = status.Split(',');
                foreach (string oneStatus in statuses)
                {
                    filter += "<Kode>" + oneStatus + "</Kode>";
                }
                filter += "</Status>";
            }

            // The leading space before <Nummere> is whitespace between elements and does not
            // change the filter.
            if (!String.IsNullOrEmpty(number))
                filter +=
                    " <Nummere>" +
                        "<Nummer>" + number + "</Nummer>" +
                    "</Nummere>";

            // producer and receiver are matched against the Orgnr of the respective party, and
            // each is added only when non-empty.
            if (!String.IsNullOrEmpty(producer))
                filter +=
                    "<AvfallsProdusent>" +
                        "<Orgnr>" + producer + "</Orgnr>" +
                    "</AvfallsProdusent>";

            if (!String.IsNullOrEmpty(receiver))
                filter +=
                    "<AvfallsMottak>" +
                        "<Orgnr>" + receiver + "</Orgnr>" +
                    "</AvfallsMottak>";

            filter += "</Filter></Filtere>";

            // Same service call as GetInProgressDeclarations; only the filter text differs.
            string answer = m_HazardousWasteService.HentDeklarasjoner(m_WSKey, filter, false);
            if (answer.ToUpper().Contains("<FEIL>"))
            {
                throw new Exception(answer);
            }

            return Deserialize(answer);
       }


        public Deklarasjoner GetDeclarationsByNumber(string number)
        {
            // Single-number filter with the same shape as the Nummere part built in
            // GetDeclarationsByStatusAndNumber.
            string filter = "<Filtere>\r\n" +
                                    "                                    <Filter>\r\n" +
                                        "                                        <Nummere>\r\n" +
                                            "                                            <Nummer>" + number + "</Nummer>\r\n" +
                                        "                                        </Nummere>\r\n" +
                                    "                                    </Filter>\r\n" +
                                "                                </Filtere>";

            string answer = m_HazardousWasteService.HentDeklarasjoner(m_WSKey, filter, false);

            // For testing
            try
            {
                // Writes the raw reply to "Deklarasjon <number>.xml" in the process's current
                // directory, overwriting any earlier file of that name. It runs before the <FEIL>
                // check, so error replies are written too, and any failure while writing is
                // swallowed so it cannot affect the result.
                TextWriter writer = new StreamWriter("Deklarasjon " + number + ".xml", false);
                writer.WriteLine(answer);
                writer.Flush();
                writer.Close();
            }
            catch
            {
            }

            if (answer.ToUpper().Contains("<FEIL>"))
            {
                throw new Exception(answer);
            }

            return Deserialize(answer);

        }


        public string DeleteDeclarationByNumber(string number)
        {
            // The request wraps the number in a Deklarasjoner root holding one Nummer element.
            string answer = m_HazardousWasteService.SlettDeklarasjon(m_WSKey, m_WSUserID, "<?xml version=\"1.0\" encoding=\"UTF - 8\"?><Deklarasjoner><Nummer>" + number + "</Nummer></Deklarasjoner>");
            
            if (answer.ToUpper().Contains("<FEIL>"))
            {
                throw new Exception(answer);
            }

            // Read as DeklarasjonerAnswerEx2, where each Deklarasjon carries Kode and Melding
            // directly rather than a status list.
            DeklarasjonerAnswerEx2 a = DeserializeAnswerEx2(answer);

            string result = string.Empty;
            string error = string.Empty;

            foreach (DeklarasjonAnswerEx2 d in a.Deklarasjon)
            {
                // Convert.ToInt32 turns a null Kode into 0, which counts as success, and throws
                // FormatException on non-numeric text. For example, Kode "1" adds its Melding to
                // result, while "3" adds it to error.
                if (Convert.ToInt32(d.Kode) < 3)
                {
                    result += d.Melding + "\r\n";
                }
                else
                {
                    error += d.Melding + "\r\n";
                }
            }
            // TrimEnd drops only the trailing separators, so "A\r\nB\r\n" becomes "A\r\nB".
            result = result.TrimEnd('\r', '\n');
            error = error.TrimEnd('\r', '\n');
            
            // A single code of 3 or above is enough to throw, and the success messages collected
            // alongside it are discarded.
            if (!string.IsNullOrEmpty(error))
            {
                throw new Exception(error);
            }
                        
            return result;
        }


        public string AddDeclaration(Deklarasjoner declarations)
        {
            // Serialize turns the whole Deklarasjoner object into the request body; see Serialize
            // for the namespace handling.
            string answer = m_HazardousWasteService.NyeDeklarasjoner(m_WSKey, m_WSUserID, Serialize(declarations));
            if (answer.ToUpper().Contains("<FEIL>"))
            {
                throw new Exception(answer);
            }

            DeklarasjonerAnswer a = DeserializeAnswer(answer);
            
            string result = string.Empty;
            string decNo = string.Empty;
            string error = string.Empty;
        
            // Each declaration here carries a Statuser list, and every status in it is examined,
            // not just the first one.
            foreach(DeklarasjonAnswer d in a.Deklarasjon)
            {
                foreach (StatusAnswer s in d.Statuser.Status)
                {
                    if (Convert.ToInt32(s.Kode) < 3)
                    {
                        result += s.Melding + "\r\n" + s.Info + "\r\n";
                        // decNo is overwritten on each successful status, so with several
                        // declarations it ends up holding the Nummer of the last one that had a
                        // code below 3. If none succeeded, it stays empty.
                        decNo = d.Nummer;
                    }
                    else
                    {
                        error += s.Melding + "\r\n" + s.Info + "\r\n";
                    }
                }
            }

            result = result.TrimEnd('\r', '\n');
            error = error.TrimEnd('\r', '\n');

            if (!string.IsNullOrEmpty(error))
            {
                throw new Exception(error);
            }

            // Status message | Created NO
            return result + "|" + decNo;
        }



        public string ControlDeclaration(Deklarasjoner declarations)
        {
            // Sends the same serialized body as AddDeclaration and SendDeclaration, but the reply
            // is read as DeklarasjonerAnswerEx.
            string answer = m_HazardousWasteService.KontrollerDeklarasjoner(m_WSKey, m_WSUserID, Serialize(declarations));
            if (answer.ToUpper().Contains("<FEIL>"))
            {
                throw new Exception(answer);
            }

            DeklarasjonerAnswerEx a = DeserializeAnswerEx(answer);

            string result = string.Empty;
            string error = string.Empty;

            foreach (DeklarasjonAnswerEx d in a.Deklarasjon)
            {
                // Only the first status of each declaration decides success or error. An empty
                // status collection makes this indexing throw.
                StatusAnswer s = d.Statuser.Status[0];
                if (Convert.ToInt32(s.Kode) < 3)
                {
                    result += s.Melding + "\r\n" + s.Info + "\r\n";
                }
                else
                {
                    error += s.Melding + "\r\n" + s.Info + "\r\n";
                }
            }

            result = result.TrimEnd('\r', '\n');
            error = error.TrimEnd('\r', '\n');

            if (!string.IsNullOrEmpty(error))
            {
                throw new Exception(error);
            }

            return result;
        }

   
        public string NewControlDeclaration(Deklarasjoner declarations)
        {
            // After the call this follows DeleteDeclarationByNumber: per-declaration Kode and
            // Melding, with no Info text.
            string answer = m_HazardousWasteService.NyKontrollDeklarasjon(m_WSKey, m_WSUserID, Serialize(declarations));
            if (answer.ToUpper().Contains("<FEIL>"))
            {
                throw new Exception(answer);
            }

            DeklarasjonerAnswerEx2 a = DeserializeAnswerEx2(answer);
            string result = string.Empty;
            string error = string.Empty;

            foreach (DeklarasjonAnswerEx2 d in a.Deklarasjon)
            {
                if (Convert.ToInt32(d.Kode) < 3)
                {
                    result += d.Melding + "\r\n";
                }
                else
                {
                    error += d.Melding + "\r\n";
                }
            }
            result = result.TrimEnd('\r', '\n');
            error = error.TrimEnd('\r', '\n');
            if (!string.IsNullOrEmpty(error))
            {
                throw new Exception(error);
            }
            
            return result;
        }
        
        
        public string SendDeclaration(Deklarasjoner declarations)
        {
            // Same parsing as AddDeclaration, but no declaration number is captured, so only the
            // joined messages are returned.
            string answer = m_HazardousWasteService.SendDeklarasjoner(m_WSKey, m_WSUserID, Serialize(declarations));
            if (answer.ToUpper().Contains("<FEIL>"))
            {
                throw new Exception(answer);
            }

            DeklarasjonerAnswer a = DeserializeAnswer(answer);
            
            string result = string.Empty;
            string error = string.Empty;

            foreach (DeklarasjonAnswer d in a.Deklarasjon)
            {
                foreach (StatusAnswer s in d.Statuser.Status)
                {
                    if (Convert.ToInt32(s.Kode) < 3)
                    {
                        result += s.Melding + "\r\n" + s.Info + "\r\n";
                    }
                    else
                    {
                        error += s.Melding + "\r\n" + s.Info + "\r\n";
                    }
                }
            }

            result = result.TrimEnd('\r', '\n');
            error = error.TrimEnd('\r', '\n');

            if (!string.IsNullOrEmpty(error))
            {
                throw new Exception(error);
            }
                        
            return result;
        }



        public string ReceiveDeclaration(Deklarasjoner declarations)
        {
            // Only the first declaration's Nummer is sent and any further entries are ignored; an
            // empty Deklarasjon collection makes the indexing throw.
            string answer = m_HazardousWasteService.MottattDeklarasjon(m_WSKey, m_WSUserID, "<?xml version=\"1.0\" encoding=\"UTF - 8\"?><Deklarasjoner><Nummer>" + declarations.Deklarasjon[0].Nummer + "</Nummer></Deklarasjoner>");
            if (answer.ToUpper().Contains("<FEIL>"))
            {
                throw new Exception(answer);
            }

            DeklarasjonerAnswerEx2 a = DeserializeAnswerEx2(answer);

            string result = string.Empty;
            string error = string.Empty;

            foreach (DeklarasjonAnswerEx2 d in a.Deklarasjon)
            {
                if (Convert.ToInt32(d.Kode) < 3)
                {
                    result += d.Melding + "\r\n";
                }
                else
                {
                    error += d.Melding + "\r\n";
                }
            }
            result = result.TrimEnd('\r', '\n');
            error = error.TrimEnd('\r', '\n');

            if (!string.IsNullOrEmpty(error))
            {
                throw new Exception(error);
            }

            return result;
        }

        
        public string RejectDeclaration(Deklarasjoner declarations, string reason)
        {
            // reason goes into a Grunnlag element, and the root here is a single Deklarasjon,
            // unlike the Deklarasjoner root of the other number-only requests.
            string answer = m_HazardousWasteService.AvvisDeklarasjon(m_WSKey, m_WSUserID, "<?xml version=\"1.0\" encoding=\"UTF - 8\"?><Deklarasjon><Nummer>" + declarations.Deklarasjon[0].Nummer + "</Nummer><Grunnlag>" + reason + "</Grunnlag></Deklarasjon>");
            if (answer.ToUpper().Contains("<FEIL>"))
            {
                throw new Exception(answer);
            }

            // No code split happens; the single Melding is returned with a trailing line break,
            // unlike the trimmed results of the other methods.
            DeklarasjonDelete a = DeserializeDelete(answer);
            
            return a.Melding + "\r\n";
        }


        public string GetFinishTime(Deklarasjoner declarations)
        {
            // Same number-only request as ReceiveDeclaration, sent to KarenstidDeklarasjon
            // instead.
            string answer = m_HazardousWasteService.KarenstidDeklarasjon(m_WSKey, m_WSUserID, "<?xml version=\"1.0\" encoding=\"UTF - 8\"?><Deklarasjoner><Nummer>" + declarations.Deklarasjon[0].Nummer + "</Nummer></Deklarasjoner>");
            if (answer.ToUpper().Contains("<FEIL>"))
            {
                throw new Exception(answer);
            }

            DeklarasjonerAnswerEx2 a = DeserializeAnswerEx2(answer);

            string result = string.Empty;
            string error = string.Empty;

            foreach (DeklarasjonAnswerEx2 d in a.Deklarasjon)
            {
                if (Convert.ToInt32(d.Kode) < 3)
                {
                    result += d.Melding + "\r\n";
                }
                else
                {
                    error += d.Melding + "\r\n";
                }
            }
            result = result.TrimEnd('\r', '\n');
            error = error.TrimEnd('\r', '\n');

            if (!string.IsNullOrEmpty(error))
            {
                throw new Exception(error);
            }
            
            return result;
        }

        
        public NyNummerserie GetNewNumberSeries(int howMany)
        {
            // howMany is written into a Lengde element via ToString, so 10 gives
            // <Lengde>10</Lengde>.
            string answer = m_HazardousWasteService.NyNummerserie(m_WSKey, m_WSUserID, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Lengde>" + howMany.ToString() + "</Lengde>");
            if (answer.ToUpper().Contains("<FEIL>"))
            {
                throw new Exception(answer);
            }

            return DeserializeSeries(answer);
        }

        /// <summary>
        /// Reads the reply through an XmlTextReader whose XmlResolver is null, so external
        /// resources referenced by the reply are not resolved. The finally block closes both
        /// readers whether deserialization succeeds or throws.
        /// </summary>
        private NyNummerserie DeserializeSeries(string xml)
        {
            StringReader stringReader = null;
            XmlSerializer serializer = null;
            XmlTextReader xmlTextReader = null;
            Type objType = typeof(NyNummerserie);
            NyNummerserie obj = null;

            try
            {
                stringReader = new StringReader(xml);
                
                xmlTextReader = new XmlTextReader(stringReader);
                xmlTextReader.XmlResolver = null;
              
                // Deserialize the xml created  
                serializer = new XmlSerializer(objType);
                obj = serializer.Deserialize(xmlTextReader) as NyNummerserie;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                }
                if (stringReader != null)
                {
                    stringReader.Close();
                }
            }
            return obj;
        }
        
        
        /// <summary>
        /// Unlike the other readers, this passes a StringReader straight to the serializer. A reply
        /// whose root element does not match Deklarasjoner makes Deserialize throw
        /// InvalidOperationException.
        /// </summary>
        private Deklarasjoner Deserialize(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Deklarasjoner));

            Deklarasjoner d;
            using (TextReader reader = new StringReader(xml))
            {
                d = (Deklarasjoner)serializer.Deserialize(reader);
            }

            return d;
        }


        /// <summary>
        /// A namespace table with one empty prefix and namespace stops XmlSerializer from adding
        /// its default xsi and xsd declarations to the root. The text is taken with ToString inside
        /// the using block, after Serialize has written everything.
        /// </summary>
        private string Serialize(Deklarasjoner deks)
        {
            XmlSerializer xsSubmit = new XmlSerializer(deks.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            using (StringWriterUtf8 sw = new StringWriterUtf8())
            {
               xsSubmit.Serialize(sw, deks, ns);
               return sw.ToString();
            }

        }

        /// <summary>
        /// Same reader setup as DeserializeSeries, used for the replies of AddDeclaration and
        /// SendDeclaration.
        /// </summary>
        private DeklarasjonerAnswer DeserializeAnswer(string xml)
        {
            StringReader stringReader = null;
            XmlSerializer serializer = null;
            XmlTextReader xmlTextReader = null;
            Type objType = typeof(DeklarasjonerAnswer);
            DeklarasjonerAnswer obj = null;
            try
            {
                stringReader = new StringReader(xml);
                xmlTextReader = new XmlTextReader(stringReader);
                xmlTextReader.XmlResolver = null;

                // Deserialize the xml created  
                serializer = new XmlSerializer(objType);
                obj = serializer.Deserialize(xmlTextReader) as DeklarasjonerAnswer;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                }
                if (stringReader != null)
                {
                    stringReader.Close();
                }
            }
            return obj;
        }


        /// <summary>
        /// Same reader setup as DeserializeSeries, used for the ControlDeclaration reply.
        /// </summary>
        private DeklarasjonerAnswerEx DeserializeAnswerEx(string xml)
        {
            StringReader stringReader = null;
            XmlSerializer serializer = null;
            XmlTextReader xmlTextReader = null;
            Type objType = typeof(DeklarasjonerAnswerEx);
            DeklarasjonerAnswerEx obj = null;
            try
            {
                stringReader = new StringReader(xml);
                xmlTextReader = new XmlTextReader(stringReader);
                xmlTextReader.XmlResolver = null;

                // Deserialize the xml created  
                serializer = new XmlSerializer(objType);
                obj = serializer.Deserialize(xmlTextReader) as DeklarasjonerAnswerEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                }
                if (stringReader != null)
                {
                    stringReader.Close();
                }
            }
            return obj;
            
                        
        }


        /// <summary>
        /// Same reader setup as DeserializeSeries, used for the delete, new control, receive and
        /// finish-time replies.
        /// </summary>
        private DeklarasjonerAnswerEx2 DeserializeAnswerEx2(string xml)
        {
            StringReader stringReader = null;
            XmlSerializer serializer = null;
            XmlTextReader xmlTextReader = null;
            Type objType = typeof(DeklarasjonerAnswerEx2);
            DeklarasjonerAnswerEx2 obj = null;
            try
            {
                stringReader = new StringReader(xml);
                xmlTextReader = new XmlTextReader(stringReader);
                xmlTextReader.XmlResolver = null;

                // Deserialize the xml created  
                serializer = new XmlSerializer(objType);
                obj = serializer.Deserialize(xmlTextReader) as DeklarasjonerAnswerEx2;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                }
                if (stringReader != null)
                {
                    stringReader.Close();
                }
            }
            return obj;


        }
        
        /// <summary>
        /// Same reader setup as DeserializeSeries, used for the single-declaration reply of
        /// RejectDeclaration.
        /// </summary>
        private DeklarasjonDelete DeserializeDelete(string xml)
        {
            StringReader stringReader = null;
            XmlSerializer serializer = null;
            XmlTextReader xmlTextReader = null;
            Type objType = typeof(DeklarasjonDelete);
            DeklarasjonDelete obj = null;
            try
            {
                stringReader = new StringReader(xml);
                xmlTextReader = new XmlTextReader(stringReader);
                xmlTextReader.XmlResolver = null;

                // Deserialize the xml created  
                serializer = new XmlSerializer(objType);
                obj = serializer.Deserialize(xmlTextReader) as DeklarasjonDelete;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                }
                if (stringReader != null)
                {
                    stringReader.Close();
                }
            }
            return obj;


        }
        
        /// <summary>
        /// Public, unlike the other readers, so code outside this class can parse XML into Codes
        /// with the same reader setup and closing behaviour.
        /// </summary>
        public Codes DeserializeCODES(string xml)
        {
            StringReader stringReader = null;
            XmlSerializer serializer = null;
            XmlTextReader xmlTextReader = null;
            Type objType = typeof(Codes);
            Codes obj = null;
            try
            {
                stringReader = new StringReader(xml);
                xmlTextReader = new XmlTextReader(stringReader);
                xmlTextReader.XmlResolver = null;

                // Deserialize the xml created  
                serializer = new XmlSerializer(objType);
                obj = serializer.Deserialize(xmlTextReader) as Codes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                }
                if (stringReader != null)
                {
                    stringReader.Close();
                }
            }
            return obj;
        }
    }


}
