/*
 * Checks that GlobalizedObject presents properties to the type descriptor with names, descriptions
 * and categories from a ResourceManager for the object's Culture. The constructor writes neutral
 * and nb-NO resource files to a new temporary folder and builds a file-based ResourceManager over
 * them. Dispose releases the files and deletes the folder. One test follows a culture change on
 * the same descriptor; the other checks the fallback when a key is missing and that the base
 * members stay hidden.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Resources;
using TelreTia.Common.Localization;
using Xunit;

namespace Tests.Localization
{
    public class GlobalizedObjectTests : IDisposable
    {
        // A settings page as the settings classes declare them: resource keys in GlobalizedProperty,
        // plain texts in the standard attributes.
        private class TestSettings : GlobalizedObject
        {
            public TestSettings(ResourceManager rm, CultureInfo culture)
            {
                Culture = culture;
                ResMan = rm;
            }

            [Browsable(true), Description("plain description")]
            [GlobalizedProperty("Test_MediaPath_Name", Description = "Test_MediaPath_Description", Category = "Test_General_Category")]
            [Category("TestSettings")]
            public string MediaPath { get; set; }

            [Browsable(true), Description("plain template description")]
            [GlobalizedProperty("Test_Template_Name", Description = "Test_Template_Description", Category = "Test_Missing_Category")]
            [Category("TestSettings")]
            public string TicketTemplate { get; set; }
        }

        /// <summary>
        /// A GUID in "N" format gives each test instance its own folder. xUnit creates a new
        /// instance for every test.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "LocTests_" + Guid.NewGuid().ToString("N"));
        private readonly ResourceManager m_ResMan;

        public GlobalizedObjectTests()
        {
            Directory.CreateDirectory(m_Folder);
            // The neutral file is named Strings.resources and the culture file
            // Strings.nb-NO.resources. These are the names a file-based ResourceManager with base
            // name "Strings" looks for.
            using (ResourceWriter writer = new ResourceWriter(Path.Combine(m_Folder, "Strings.resources")))
            {
                writer.AddResource("Test_MediaPath_Name", "Media path");
                writer.AddResource("Test_MediaPath_Description", "Folder of the pictures");
                writer.AddResource("Test_General_Category", "General");
            }
            using (ResourceWriter writer = new ResourceWriter(Path.Combine(m_Folder, "Strings.nb-NO.resources")))
            {
                writer.AddResource("Test_MediaPath_Name", "Mediesti");
                writer.AddResource("Test_MediaPath_Description", "Mappe for bildene");
                writer.AddResource("Test_General_Category", "Generelt");
            }
            m_ResMan = ResourceManager.CreateFileBasedResourceManager("Strings", m_Folder, null);
        }

        public void Dispose()
        {
            // Releases the open resource files first; otherwise they may still be open when the
            // folder is deleted. An IOException during the delete is ignored, so cleanup never
            // fails a test.
            m_ResMan.ReleaseAllResources();
            try { Directory.Delete(m_Folder, true); } catch (IOException) { }
        }

        // A settings page shows each property under the texts its resources hold for the
        // object's culture, and follows a change of that culture.
        [Fact]
        public void PropertyGrid_ShowsTextsOfTheObjectsCulture()
        {
            TestSettings settings = new TestSettings(m_ResMan, new CultureInfo("nb-NO"));

            // The descriptor is fetched once. After Culture changes, the same descriptor returns
            // the English texts, so the texts are looked up on each read rather than fixed when
            // the descriptor was made.
            PropertyDescriptor mediaPath = TypeDescriptor.GetProperties(settings)["MediaPath"];
            Assert.Equal("Mediesti", mediaPath.DisplayName);
            Assert.Equal("Mappe for bildene", mediaPath.Description);
            Assert.Equal("Generelt", mediaPath.Category);

            settings.Culture = new CultureInfo("en-US");
            Assert.Equal("Media path", mediaPath.DisplayName);
            Assert.Equal("General", mediaPath.Category);

            // SetValue through the descriptor writes to the real property.
            mediaPath.SetValue(settings, @"C:\Media");
            Assert.Equal(@"C:\Media", settings.MediaPath);
        }

        // Keys the resources do not hold leave the property's own name, description and category;
        // the base members stay out of the grid.
        [Fact]
        public void PropertyGrid_KeepsThePropertysOwnTextsWhereResourcesHaveNone()
        {
            TestSettings settings = new TestSettings(m_ResMan, new CultureInfo("nb-NO"));
            // Filtering on BrowsableAttribute.Yes returns only browsable properties; Culture,
            // ResMan and IsDirty must not be among them.
            PropertyDescriptorCollection shown = TypeDescriptor.GetProperties(settings, new Attribute[] { BrowsableAttribute.Yes });

            PropertyDescriptor template = shown["TicketTemplate"];
            // With no resource text, the name falls back to the property name, and the description
            // and category fall back to the plain attributes, not to the key strings.
            Assert.Equal("TicketTemplate", template.DisplayName);
            Assert.Equal("plain template description", template.Description);
            Assert.Equal("TestSettings", template.Category);
            Assert.Null(shown["Culture"]);
            Assert.Null(shown["ResMan"]);
            Assert.Null(shown["IsDirty"]);
        }
    }
}
