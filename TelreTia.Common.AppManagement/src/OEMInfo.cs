/*
 * Holds vendor branding details (contact strings, a logo bitmap and text positions for the
 * welcome, message, version and application captions) that are loaded when an instance is
 * constructed. The constructor reads an OEM.info XML file beside the executable and copies each
 * element's text into the public property with the same name, using reflection. It then loads
 * OEM.png, or OEM.jpg if there is no PNG, as the logo. A missing file, bad XML or an unmatched
 * element is silently skipped.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace TelreTia.Common.AppManagement
{
    public class OEMInfo
    {

        private string m_Name  = string.Empty;
        private string m_Address  = string.Empty;
        private string m_City  = string.Empty;
        private string m_ZIPCode  = string.Empty;
        private string m_State  = string.Empty;
        private string m_Phone = string.Empty;
        private string m_Mobile = string.Empty;
        private string m_Fax = string.Empty;
        private string m_Email = string.Empty;
        private string m_WWW = string.Empty;
        private Bitmap m_Logo = null;
        private string m_WelcomeX;
        private string m_WelcomeY;
        private string m_MessageX;
        private string m_MessageY;
        private string m_VersionX;
        private string m_VersionY;
        private string m_ApplicationX;
        private string m_ApplicationY;


        public string Name { get => m_Name; set => m_Name = value; }
        public string Address { get => m_Address; set => m_Address = value; }
        public string City { get => m_City; set => m_City = value; }
        public string ZIPCode { get => m_ZIPCode; set => m_ZIPCode = value; }
        public string State { get => m_State; set => m_State = value; }
        public string Phone { get => m_Phone; set => m_Phone = value; }
        public string Mobile { get => m_Mobile; set => m_Mobile = value; }
        public string Fax { get => m_Fax; set => m_Fax = value; }
        public string Email { get => m_Email; set => m_Email = value; }
        public string WWW { get => m_WWW; set => m_WWW = value; }
        public Bitmap Logo { get => m_Logo; set => m_Logo = value; }
        public string WelcomeY { get => m_WelcomeY; set => m_WelcomeY = value; }
        public string WelcomeX { get => m_WelcomeX; set => m_WelcomeX = value; }
        /// <summary>
        /// Parses both strings on every read. A null coordinate counts as 0, so X "40" with Y unset
        /// gives (40,0), but unparsable text such as "4a" in either one gives (0,0).
        /// </summary>
        public Point WelcomeLocation {
            get
            {
                try
                {
                    return new Point(Convert.ToInt32(WelcomeX), Convert.ToInt32(WelcomeY));
                }
                catch
                {
                    return new Point(0, 0);
                }
            }
        }
        public string MessageY { get => m_MessageY; set => m_MessageY = value; }
        public string MessageX { get => m_MessageX; set => m_MessageX = value; }
        public Point MessageLocation {
            get
            {
                try
                {
                    return new Point(Convert.ToInt32(MessageX), Convert.ToInt32(MessageY));
                }
                catch
                {
                    return new Point(0, 0);
                }
            }
        }
        public string VersionY { get => m_VersionY; set => m_VersionY = value; }
        public string VersionX { get => m_VersionX; set => m_VersionX = value; }
        public Point VersionLocation {
            get
            {
                try
                {
                    return new Point(Convert.ToInt32(VersionX), Convert.ToInt32(VersionY));
                }
                catch
                {
                    return new Point(0, 0);
                }
            }
        }
        public string ApplicationY { get => m_ApplicationY; set => m_ApplicationY = value; }
        public string ApplicationX { get => m_ApplicationX; set => m_ApplicationX = value; }
        public Point ApplicationLocation
        {
            get
            {
                try
                {
                    return new Point(Convert.ToInt32(ApplicationX), Convert.ToInt32(ApplicationY));
                }
                catch
                {
                    return new Point(0, 0);
                }
            }
        }

        public OEMInfo()
        {
            try
            {
                //Getting the information from OEM.info XML file
                FileInfo f = new FileInfo(Application.StartupPath + "\\OEM.info");
                // Without the file, the using block is skipped and the text properties keep their
                // defaults.
                if (f.Exists == true)
                using (XmlReader r = XmlReader.Create(Application.StartupPath + "\\OEM.info"))
                {
                    // This positions the reader on the root element, and the loop's first Read
                    // moves past it, so the root's name is never treated as a property.
                    r.MoveToContent();
                    while (r.Read())
                    {
                        if(r.NodeType == XmlNodeType.Element)
                        {
                            string nameElement = r.Name;
                            // Steps to the node after the start tag. For <Phone>123</Phone> that
                            // is the text node, so Value is "123". Whitespace or a child element
                            // there yields whitespace or an empty string instead.
                            r.Read();
                            //Check properties by name
                            try
                            {
                                // The lookup is case-sensitive. An unknown name returns null, and
                                // the exception that follows is swallowed. The same happens with
                                // elements named Logo (the types don't match) or WelcomeLocation
                                // (it has no setter).
                                PropertyInfo property = this.GetType().GetProperty(nameElement);
                                property.SetValue(this, r.Value, null);
                            }
                            catch
                            {

                            }

                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // This runs in its own try, so broken XML does not stop the logo from loading.
            try
            {
                //Getting Image
                FileInfo l = new FileInfo(Application.StartupPath + "\\OEM.png");
                if (l.Exists == false) l = new FileInfo(Application.StartupPath + "\\OEM.jpg");
                // A file that isn't a valid image throws here and leaves Logo null.
                if(l.Exists == true) Logo = new Bitmap(l.FullName);
            }
            catch (Exception)
            {
            }
        }
    }
}
