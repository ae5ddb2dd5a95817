/*
 * Converts objects to and from XML text or files and BinaryFormatter bytes or files. The XML
 * methods are static and pass through UTF-8 without a byte-order mark by way of the private
 * helpers. The Binary methods are instance members, so a Binary object must be created first. The
 * file variants of XML reuse the string variants.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;

namespace TelreTia.Common.Helpers
{
    public class ObjectSerializer
    {
        #region Non-public methods

        private static string UnicodeByteArrayToString(byte[] characters)
        {
            // No byte-order mark, and invalid bytes are replaced rather than raising an error.
            var encoding = new UTF8Encoding(false, false);
            string str = encoding.GetString(characters);

            return str;
        }

        private static byte[] StringToUnicodeByteArray(string pXmlString)
        {
            var encoding = new UTF8Encoding(false, false);
            byte[] result = encoding.GetBytes(pXmlString);

            return result;
        }

        #endregion

        public sealed class XML
        {
            #region Public methods

            /// <summary>
            /// T selects the XmlSerializer contract, so the object must be assignable to T. A null
            /// object returns null instead of XML.
            /// </summary>
            public static String Serialize<T>(Object objectToSerialize)
            {
                string result = null;
                if (objectToSerialize != null)
                {
                    MemoryStream stream = new MemoryStream();
                    XmlSerializer serializer = new XmlSerializer(typeof(T));

                    XmlTextWriter xtw = new XmlTextWriter(stream, Encoding.UTF8)
                    {
                        Formatting = Formatting.Indented
                    };


                    serializer.Serialize(xtw, objectToSerialize);
                    // BaseStream is the same MemoryStream. Its bytes are decoded as UTF-8 into the
                    // returned indented XML string.
                    stream = (MemoryStream)xtw.BaseStream;
                    result = ObjectSerializer.UnicodeByteArrayToString(stream.ToArray());
                    stream.Dispose();
                }

                return result;
            }

            /// <summary>
            /// Returns false only for a null object. File errors throw.
            /// </summary>
            public static bool Serialize<T>(Object objectToSerialize, string fileName)
            {
                bool isSerialized = false;
                // Serialize current instance into file
                if (objectToSerialize != null)
                {
                    string sceneContent = XML.Serialize<T>(objectToSerialize);
                    // The false argument overwrites any existing file instead of appending to it.
                    using (TextWriter writer = new StreamWriter(fileName, false))
                    {
                        writer.Write(sceneContent);
                        writer.Close();
                        isSerialized = true;
                    }
                }

                return isSerialized;
            }

            /// <summary>
            /// Null or empty text returns default(T). Otherwise the text is re-encoded as UTF-8 and
            /// parsed against T's contract.
            /// </summary>
            public static T Deserialize<T>(string serializedObject)
            {
                T result = default(T);
                if (!string.IsNullOrEmpty(serializedObject))
                {
                    using (MemoryStream mstream = new MemoryStream(ObjectSerializer.StringToUnicodeByteArray(serializedObject)))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(T));
                        result = (T)serializer.Deserialize(mstream);
                    }
                }

                return result;
            }

            /// <summary>
            /// An empty file name returns default(T) without touching the disk. A missing file or
            /// malformed XML throws.
            /// </summary>
            public static T Deserialize<T>(string fileName, bool removeFile)
            {
                T result = default(T);

                if (!string.IsNullOrEmpty(fileName))
                {
                    using (TextReader tR = new StreamReader(fileName, Encoding.UTF8))
                    {
                        result = XML.Deserialize<T>(tR.ReadToEnd());
                    }
                }

                // The file is deleted only when the result differs from default(T). A null
                // reference result, or a value-type result equal to its default such as 0, leaves
                // the file in place.
                if (removeFile && !object.Equals(result, default(T)))
                {
                    File.Delete(fileName);
                }

                return result;
            }

            #endregion
        }

        public sealed class Binary
        {
            #region Public methods

            /// <summary>
            /// Returns false for a null object or an empty file name. Otherwise the file is created
            /// or truncated and written in full.
            /// </summary>
            public bool Serialize(object objectToSerialize, string fileName)
            {
                bool done = false;

                if (objectToSerialize != null && !string.IsNullOrEmpty(fileName))
                {
                    Stream stream = new FileStream(fileName, FileMode.Create);
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(stream, objectToSerialize);
                    stream.Close();
                    done = true;
                }

                return done;
            }

            public byte[] Serialize(object objectToSerialize)
            {
                // A null object yields a one-byte array holding 0, not an empty array.
                byte[] byteArray = new byte[1] { 0 };

                if (objectToSerialize != null)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(stream, objectToSerialize);
                        byteArray = stream.ToArray();
                    }
                }

                return byteArray;
            }

            public T Deserialize<T>(byte[] bytesToBeDeserialized)
            {
                T result = default(T);
                using (MemoryStream mstream = new MemoryStream())
                {
                    mstream.Write(bytesToBeDeserialized, 0, bytesToBeDeserialized.Length);
                    // The stream must be rewound after writing, or the formatter would start
                    // reading at the end. Null input throws when its Length is read.
                    mstream.Position = 0;
                    BinaryFormatter formatter = new BinaryFormatter();
                    result = (T)formatter.Deserialize(mstream);
                }

                return result;
            }


            /// <summary>
            /// Opens an existing file and reads one object graph from the start of it. A missing
            /// file or a type mismatch throws.
            /// </summary>
            public T Deserialize<T>(string fileName)
            {
                T result = default(T);

                using (Stream stream = new FileStream(fileName,
                                                      FileMode.Open))
                {
                    BinaryFormatter formatter = new BinaryFormatter();

                    result = (T)formatter.Deserialize(stream);
                    stream.Close();
                }

                return result;
            }

            #endregion
        }
    }
}
